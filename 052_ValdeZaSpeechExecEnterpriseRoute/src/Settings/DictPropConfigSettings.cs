/*
 * Carries the path of a dictation property configuration file, fixed at construction, together
 * with an error message that can be set later.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings
{
    [Serializable]
    public sealed class DictPropConfigSettings
    {
        private string m_dictPropConfigFilePath;
        private string m_errorMessage;

        public DictPropConfigSettings(string filePath)
        {
            Trace.LogEnter("DictPropConfigSettings", "DictPropConfigSettings", "{0}", filePath);
            // Stored as given, with no check for null or for the file existing.
            m_dictPropConfigFilePath = filePath;
        }

        public string DictationPropertyConfigurationFilePath
        {
            get { return m_dictPropConfigFilePath; }
        }

        public string ErrorMessage
        {
            get { return m_errorMessage; }
            set { m_errorMessage = value; }
        }
    }
}
