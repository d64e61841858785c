namespace ValdeZa.SpeechExec.UICommon.Enums
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Defines commands for stating dictation after current one is finished.
    /// </summary>
    [ComVisible(false)]
    public enum StartNextDictationEnum
    {
        /// <summary>
        /// Off
        /// </summary>
        OFF, 
        /// <summary>
        /// Auto
        /// </summary>
        AUTO, 
        /// <summary>
        /// Ask User
        /// </summary>
        ASK_USER

    };
}
