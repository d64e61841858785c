namespace ValdeZa.SpeechExec.Common.Constants
{
    /// <summary>
    /// use this class to hold all general application constants
    /// </summary>
    public sealed class PasswordConstants
    {
        /// <summary>
        /// use this constant to define strong password length in the code
        /// </summary>
        public const int PWD_MIN_LENGTH = 4;

        /// <summary>
        /// use this constant to define PIN\PUK length in the code
        /// </summary>
        public const int PIN_PUK_LENGTH = 4;

        /// <summary>
        /// use this number to define after how many PIN change attempts should user be auto-logged off
        /// </summary>
        public const int PIN_CHANGE_ATTEMPT_NUMBER = 10;
        /// <summary>
        /// Private constructor, the class is not meant to be instantiated
        /// </summary>
        private PasswordConstants()
        {
            // nothing to do, the class holds only consts
        }
    }
}
