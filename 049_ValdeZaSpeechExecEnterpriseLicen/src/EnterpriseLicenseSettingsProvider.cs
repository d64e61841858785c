using System;
using System.IO;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// Provides a custom settings provider for the Enterprise License Server
    /// </summary>
    public class EnterpriseLicenseSettingsProvider : SpeechExec.Core.CustomSettingsProvider
    {
        /// <summary>
        /// Gets the application name
        /// </summary>
        /// <value>The application name.</value>
        public override string ApplicationName { get { return "EnterpriseLicenseServer"; } set { } }
        /// <summary>
        /// Gets the name of the settings provider
        /// </summary>
        /// <value>The name.</value>
        public override string Name { get { return "EnterpriseLicenseSettingsProvider"; } }

        /// <summary>
        /// Gets the path to the applications settings directory
        /// </summary>
        /// <returns>The path to the applications settings directory</returns>
        public override string GetAppSettingsPath()
        {
            // The folder sits under the per-user roaming application data folder, so it resolves
            // against the account the service runs as.
            string exePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zentevik Speech\\SpeechExec\\EnterpriseLicenseServer");

            return exePath;

        }

        /// <summary>
        /// Gets the Filename for the applications user settings
        /// </summary>
        /// <returns>The Filename to be used for the user application settings</returns>

        public override string GetAppSettingsFilename()
        {
            // Gives "EnterpriseLicenseServer.settings", since ApplicationName is fixed and its
            // setter ignores assignments.
            return ApplicationName + ".settings";

        }
    }

}
