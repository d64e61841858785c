/*
 * Provides one shared help object that opens topics by numeric id through its HelpWrapper base.
 * Its directory is a subdirectory, named by the language code read from the registry, under a
 * directory taken from the executing assembly's location. The help file name lives in a static
 * field, so SetHelpFileType can switch between the two help files both before and after the shared
 * instance exists. GetHelpFileType maps the current name back to the enum.
 */
namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool
{
    using System;
    using System.Reflection;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Helper;
    using global::SpeechExec.Core.UI.Help;

    internal sealed class Help : HelpWrapper
    {
        internal enum HelpFileType
        { 
            DICT_PROP_CONF,
            SYSTEM_CONFIGURATION_CENTER
        };

        private static readonly string HELP_FILE_NAME_DICT_PROP_CONF = @"SpeechExecDictationPropertiesConfiguration.chm";
        private static readonly string HELP_FILE_NAME_SCC = @"SpeechExecSystemConfigurationCenter.chm"; 

        /// <summary>
        /// Current help file name; it changes only through SetHelpFileType and is used when the
        /// shared instance is first built.
        /// </summary>
        private static string HELP_FILE_NAME = HELP_FILE_NAME_DICT_PROP_CONF; // default value

        private static Help m_I;

        #region Constructor
        private Help(string sHelpFileDirectory, string sHelpFileName)
            : base(sHelpFileDirectory,sHelpFileName)
        {
            Trace.LogEnter("Help", "Help", "{0}, {1}", sHelpFileDirectory, sHelpFileName);
        }
        #endregion

        #region Instance

        /// <summary>
        /// Builds the instance on first access. The directory, including the language code, is
        /// computed only then, so later registry changes do not alter it.
        /// </summary>
        internal static Help I
        {
            get
            {
                if (m_I == null)
                {
                    //parent directory of the assmebly + language specific subdirectory
                    string fileDirectory =
                        DirectoryHelper.addMissingBackslash(
                        DirectoryHelper.getDirectory(Assembly.GetExecutingAssembly().Location, true) +
                        DictPropHelper.GetLanguageCodeFromRegistry());
                    
                    Trace.Log("Helpfile directory:" + fileDirectory);
                    m_I = new Help(fileDirectory, HELP_FILE_NAME);
                }
                return m_I;
            }
        }


        #endregion

        #region Methods
        internal void Show(int helpID)
        {
            Trace.LogEnter("Help", "Show", "{0}", helpID);
            Help(helpID);
        }

        internal static void SetHelpFileType(HelpFileType helpType)
        {
            Trace.LogEnter("Help", "SetHelpFileType");

            switch (helpType)
            { 
                case HelpFileType.DICT_PROP_CONF:
                    HELP_FILE_NAME = HELP_FILE_NAME_DICT_PROP_CONF;
                    break;
                case HelpFileType.SYSTEM_CONFIGURATION_CENTER:
                    HELP_FILE_NAME = HELP_FILE_NAME_SCC;
                    break;
            }
            I.SetHelpFileName(HELP_FILE_NAME);
        }

        internal static HelpFileType GetHelpFileType()
        {
            Trace.LogEnter("Help", "GetHelpFileType");
            // Compares trimmed, lower-cased names, so case and surrounding spaces don't matter. A
            // name that matches neither file yields the default.
            if (HELP_FILE_NAME.Trim().ToLower() == HELP_FILE_NAME_DICT_PROP_CONF.Trim().ToLower())
            {
                return HelpFileType.DICT_PROP_CONF;
            }
            else if (HELP_FILE_NAME.Trim().ToLower() == HELP_FILE_NAME_SCC.Trim().ToLower())
            {
                return HelpFileType.SYSTEM_CONFIGURATION_CENTER;
            }

            return HelpFileType.DICT_PROP_CONF; // default
        }

        #endregion
    }

    internal sealed class HelpIDs
    {
        public const int IDH_SPEECHEXEC_WELCOME = 1;
        public const int IDH_SPEECHEXEC_PROPERTY_WIZARD_1 = 2;
        public const int IDH_SPEECHEXEC_PROPERTY_WIZARD_2 = 3;
        public const int IDH_SPEECHEXEC_PROPERTY_WIZARD_3 = 4;
        public const int IDH_SPEECHEXEC_CUSTOM_PROPERTY_ENUM = 5;
        public const int IDH_SPEECHEXEC_PROGRAM_START = 6;
        public const int IDH_SPEECHEXEC_CUSTOM_PROPERTY_INTEGER = 7;
        public const int IDH_SPEECHEXEC_CUSTOM_PROPERTY_STRING = 8;
    }
}
