/*
 * Builds one shared help object that opens a compiled help file and shows topics by numeric ID. On
 * the first read of I, the file location is chosen once. If CustomHelpFileSpecification is empty,
 * the file is the fixed name in a culture-named subfolder of the common SpeechExec directory.
 * Otherwise the custom specification is split into a directory and a file name. The instance is
 * then cached, so changing CustomHelpFileSpecification after that first read has no effect.
 */
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using SpeechExec.Core.UI.Help;

using ValdeZa.SpeechExec.Dictation.Enums;
using System.IO;

namespace ValdeZa.SpeechExec.Dictation
{
    internal sealed class Help:HelpWrapper
    {
        private static readonly string HELP_FILE_NAME="SpeechExecDictation.chm";

        internal static string CustomHelpFileSpecification = ""; 

        private static Help m_I;

        private Help(string sHelpFileDirectory, string sHelpFileName)
            : base(sHelpFileDirectory, sHelpFileName)
        {
            Trace.LogEnter("Help", "Help", "{0}, {1}", sHelpFileDirectory, sHelpFileName);
        }

        internal static Help I
        {
            get
            {
                if (m_I == null)
                {
                    // Both parts start empty and stay empty if splitting the custom specification
                    // throws.
                    string sHelpFileDirectory = "";
                    string sHelpFileName = "";
                    // Only the exact empty string selects the standard location; any other value,
                    // even whitespace, is treated as a custom path.
                    if (CustomHelpFileSpecification == "")
                    {
                        // IMPORTANT: Use correct chm, when running custom standalone!
                        // SpeechExec standard:
                        sHelpFileDirectory = DirectoryHelper.getSpeechExecCommonDirectory(true);
                        // Language subdirectory:
                        sHelpFileDirectory += CultureInfoManager.CurrentSpeechExecCultureInfo.Name;
                        // For a culture name such as "de-DE", the directory ends in "de-DE\" and
                        // the help file is looked up there.
                        sHelpFileDirectory += @"\";
                        sHelpFileName = HELP_FILE_NAME;
                    }
                    else
                    {
                        // Path.GetDirectoryName and Path.GetFileName can throw on malformed paths.
                        // The error is only logged, and the instance is still created with empty
                        // strings.
                        try
                        {
                            sHelpFileDirectory = Path.GetDirectoryName(
                                CustomHelpFileSpecification);
                            sHelpFileName = Path.GetFileName(CustomHelpFileSpecification);
                        }
                        catch (System.Exception e)
                        {
                            Trace.LogError(e);
                        }
                    }
                    // The instance is created on the first read and returned unchanged on every
                    // later read.
                    m_I = new Help(sHelpFileDirectory, sHelpFileName);
                }
                return m_I;
            }
        }

        /// <summary>
        /// The enum value is passed to the base class as its underlying integer, so each HelpIDs
        /// value must equal the topic number used in the help file.
        /// </summary>
        internal void Show(HelpIDs helpID)
        {
            Trace.LogEnter("Help", "Show");
            base.Help((int)helpID);
        }
    }
}
