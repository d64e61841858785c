/*
 * Supplies the folder and file name that the base CustomSettingsProvider uses: the
 * SpeechExecEnterpriseConfigurationRoot.settings file in a SystemConfiguration folder under the
 * given root path.
 */
using System.IO;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Common.SystemSettings.Enterprise
{
    public sealed class RepositorySettingsProvider : CustomSettingsProvider
    {
        private string _configurationPath;

        internal RepositorySettingsProvider(string seeRootPath)
        {
            _configurationPath = Path.Combine(seeRootPath, "SystemConfiguration");
        }

        public override string ApplicationName
        {
            get { return "RepositorySettingsProvider"; }
            // Assignments are ignored, so the name stays fixed whatever the settings
            // infrastructure sets.
            set { }
        }

        public override string Name
        {
            get { return "RepositorySettingsProvider"; }
        }

        public override string GetAppSettingsPath()
        {
            return _configurationPath;
        }

        public override string GetAppSettingsFilename()
        {
            return "SpeechExecEnterpriseConfigurationRoot.settings";
        }
    }
}
