namespace ValdeZa.SpeechExec.Worklist.Constants
{
    /// <summary>
    /// Single purpose of this class is to contain the constants used for parsing the WORKLIST.exe command line
    /// parameters. So that they can be changed easily in the future to avoid related future bugs.
    /// </summary>
    internal sealed class CommandLineConsts
    {
        /// <summary>
        /// Each switch keeps its own surrounding spaces, so a match needs the command line padded
        /// with a space on both ends; trimming these values would let one switch match inside a
        /// longer one.
        /// </summary>
        internal const string SYSADMIN = " /systemadmin ";
        internal const string USERADMIN = " /useradmin ";
        internal const string HIDDENMODE = " /h ";
        internal const string DPM_PROTECTED = " /p ";
        internal const string VIEW_PROTECTED = " /v ";
        /// <summary>
        /// Only a leading space here, so it also matches text that continues after the letter, such
        /// as an attached value.
        /// </summary>
        internal const string WAIT_AT_STARTUP = " /w";
        /// <summary>
        /// Ends in an equals sign, so the value follows directly and has to be read from the text
        /// after the match.
        /// </summary>
        internal const string UPDATE_REGKEYS = " /update_regkeys=";
        internal const string FORCED_HIDDEN_MODE = " /forcedhidden ";
        /// <summary>
        /// No trailing space, so this matches even when it is the last thing on an unpadded command
        /// line.
        /// </summary>
        internal const string SUPPRESS_PROFILE_MISSING_WARNING = " /suppress_profile_missing_warning";
        internal const string QUICKLOAD = " /quickload ";
    }
}
