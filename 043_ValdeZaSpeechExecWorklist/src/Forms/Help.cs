using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Worklist.Controllers;
using global::SpeechExec.Core.UI.Help;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The worklist's help file in the application folder of the current language: the dictation or the
    /// transcription help by role, the System Management Center's help for the administrators' wizard.
    /// </summary>
    internal sealed class Help : HelpWrapper
    {
        private static Help s_instance;

        internal static string HELP_FILE_NAME = RoleInfo.IsAuthor ? "SpeechExecDictate.chm" : "SpeechExecTranscribe.chm";

        private Help(string sHelpFileDirectory, string sHelpFileName)
            : base(sHelpFileDirectory, sHelpFileName)
        {
        }

        internal static Help I => s_instance ?? (s_instance = new Help(
            DirectoryHelper.addMissingBackslash(DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage()), HELP_FILE_NAME));

        internal static void SetHelpFileType(HelpFileType helpType)
        {
            switch (helpType)
            {
                case HelpFileType.WorklistDictate:
                    HELP_FILE_NAME = "SpeechExecDictate.chm";
                    break;
                case HelpFileType.WorklistTranscribe:
                    HELP_FILE_NAME = "SpeechExecTranscribe.chm";
                    break;
                case HelpFileType.SystemManagementCenter:
                    HELP_FILE_NAME = "SpeechExecSystemConfigurationCenter.chm";
                    break;
            }
            s_instance = null;
        }

        /// <summary>Opens the help file at its contents; false when it is not there.</summary>
        internal bool Show()
        {
            if (!File.Exists(HelpFilePath))
            {
                return false;
            }
            System.Windows.Forms.Help.ShowHelp(null, HelpFilePath);
            return true;
        }

        /// <summary>Help is shown by the framework's help viewer, which ends with the application: nothing to end.</summary>
        internal void KillHelpProcessIfExists()
        {
        }
    }

    /// <summary>The worklist's help topics that its dialogs name.</summary>
    internal enum eSynWinHelpProg
    {
        LicenseInvalid = 139,
        WorklistPropertyList = 140
    }
}
