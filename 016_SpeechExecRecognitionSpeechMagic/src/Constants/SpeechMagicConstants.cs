/*
 * Holds folder paths derived from the executing assembly's location, together with fixed attribute
 * names, limits and file extensions used by the SpeechMagic recognition code.
 */
using System.IO;
using System.Reflection;

namespace SpeechExec.Recognition.SpeechMagic.Constants
{
    internal static class SpeechMagicConstants
    {
        /// <summary>
        /// The folder sits beside the executing assembly; the next two paths are appended to it by
        /// string concatenation with a backslash separator.
        /// </summary>
        public static readonly string SpeechMagicInterActiveFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "SpeechMagic.InterActive");
        public static readonly string SpeechAccuracyTrainerTemplate = SpeechMagicInterActiveFolder + @"\Themes\Templates.xaml";
        public static readonly string GrammarFolder = SpeechMagicInterActiveFolder + @"\Grammars";

        internal const string JumpPointPhoneticTranscription = "PhonTrans";
        internal const string JumpPointGotoName = "GotoNAME";
        internal const string NamedFieldItem = "Named_Field_Item";
        internal const string AutotextItem = "Autotext_Item";

        internal const int WaitForIdleStateTimeoutMilliseconds = 5000;
        /// <summary>
        /// CoreSession_OnCommand drops command results with confidence below this value, but only
        /// while the command recognizer is active.
        /// </summary>
        internal const double CommandRecognitionConfidenceThreshold = 0.6;

        public const string GrammarFileExtension = ".sgf";
        public const string SrrFileExtension = ".srr";
    }
}
