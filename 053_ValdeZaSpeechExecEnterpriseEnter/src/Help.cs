/*
 * Keeps one lazily created help wrapper per process, pointed at the SpeechExec application folder
 * for the current language, and lets callers switch it between the Enterprise Manager and System
 * Configuration Center help files. Callers open a topic through I.Show with a numeric ID.
 * SetHelpFileType changes the file on that same shared instance.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Core.UI.Help;

// ReSharper disable once CheckNamespace
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager
{
    internal sealed class Help : HelpWrapper
    {
        internal enum HelpFileType
        {
            ENTERPRISE_MANAGER,
            SYSTEM_CONFIGURATION_CENTER
        }

        private static Help m_I;

        private static readonly string HELP_FILE_NAME_EM = "SpeechExecEnterpriseManager.chm";
        private static readonly string HELP_FILE_NAME_SCC = "SpeechExecSystemConfigurationCenter.chm";

        /// <summary>
        /// Most recently selected file name; it starts as the Enterprise Manager file and only
        /// SetHelpFileType changes it.
        /// </summary>
        private static string HELP_FILE_NAME = HELP_FILE_NAME_EM;

        private Help(string sHelpFileDirectory, string sHelpFileName)
            : base(sHelpFileDirectory, sHelpFileName)
        {
            Trace.LogEnter("Help", "Help", "{0}, {1}", sHelpFileDirectory, sHelpFileName);
        }

        internal static Help I
        {
            get
            {
                // On first access the language-specific directory is resolved and given a trailing
                // backslash. The instance always starts with the Enterprise Manager file, whatever
                // HELP_FILE_NAME holds at that moment.
                if (m_I == null)
                {
                    var language = DirectoryHelper.addMissingBackslash(DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage());
                    Trace.Log($"Helpfile directory: {language}");
                    m_I = new Help(language, HELP_FILE_NAME_EM);
                }

                return m_I;
            }
        }

        internal void Show(int helpID)
        {
            Trace.LogEnter("Help", "Show", "{0}", helpID);
            // Passes the topic ID unchanged to the inherited Help method.
            Help(helpID);
        }

        internal static void SetHelpFileType(HelpFileType helpType)
        {
            Trace.LogEnter("Help", "SetHelpFileType");
            // A value outside the two enum members matches no case, so the previous name is kept
            // and passed on again below.
            switch (helpType)
            {
                case HelpFileType.ENTERPRISE_MANAGER:
                    HELP_FILE_NAME = HELP_FILE_NAME_EM;
                    break;
                case HelpFileType.SYSTEM_CONFIGURATION_CENTER:
                    HELP_FILE_NAME = HELP_FILE_NAME_SCC;
                    break;
            }

            I.SetHelpFileName(HELP_FILE_NAME);
        }
    }
}
