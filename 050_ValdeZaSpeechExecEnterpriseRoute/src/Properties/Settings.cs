/*
 * Routes every setting through the router's own settings provider and performs a one-time
 * migration of older stored settings. The constructor binds that provider to all properties. The
 * default instance uses the product store, while an instance built with isTemplate set reads the
 * template store. MigrateOldUserSettingsIfNeeded first absorbs a leftover template file. Then,
 * unless Updated is already set, it imports the newest older per-user config found under local
 * application data. Load walks that XML file and hands each setting element to LoadSetting, which
 * maps known keys onto properties.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using RouterSettings = ValdeZa.SpeechExec.Enterprise.Router.Settings;

namespace ValdeZa.SpeechExec.Enterprise.Router.Properties
{
	internal sealed partial class Settings
    {
        /// <summary>
        /// Passing true makes the provider serve the template store; the migration code builds such
        /// an instance to read values left in the template file.
        /// </summary>
        public Settings(bool isTemplate = false)
        {
            var settingsProvider = new RouterSettings.RouterServerSettingsProvider(isTemplate);
            this.Providers.Add(settingsProvider);

            // Adding the provider to Providers does not by itself rebind the properties, so each
            // one is assigned here and all reads and saves go through this provider.
            foreach (SettingsProperty property in this.Properties)
            {
                property.Provider = settingsProvider;
            }
        }

        /// <summary>
        /// Migrate deprecated user-specific settings as a last resort.
        /// </summary>
        internal void MigrateOldUserSettingsIfNeeded()
        {
            // Stage one folds a template settings file left in the template directory into the
            // product store. Any failure here is swallowed so that stage two still runs.
            try
            {
                // For migrating from the ValdeZa.SpeechExec.Enterprise.Router_Default config file.
                string templateSettingsFileName = new RouterSettings.RouterServerSettingsProvider(true).GetAppSettingsFilename();
                string templateSettingsFilePath = Path.Combine(RouterSettings.AppSettings.TemplateDirectory, templateSettingsFileName);
                if (DirectoryHelper.CommonFastFileExists(templateSettingsFilePath))
                {
                    // move if appdata file doesn't exist
                    string productSettingsFileName = new RouterSettings.RouterServerSettingsProvider(false).GetAppSettingsFilename();
                    string productSettingsFilePath = Path.Combine(RouterSettings.AppSettings.SettingsDirectory, productSettingsFileName);
                    // When no product file exists, the whole template file is copied over.
                    // Otherwise only the four values below are taken from it, and every other
                    // value in the product file is kept.
                    if (!DirectoryHelper.CommonFastFileExists(productSettingsFilePath, FileExistsCheckMethod.FileExists))
                    {
                        DirectoryHelper.createDirectorySafe(RouterSettings.AppSettings.SettingsDirectory);
                        DirectoryHelper.copyFile(templateSettingsFilePath, productSettingsFilePath);
                    }
                    else
                    {
                        // Manually hard-move older specific values to new settings-storage.
                        var migrationSettings = new Settings(true);
                        // The template instance reads through a template-mode provider, so these
                        // reads come from the old file while the assignments go to this
                        // product-backed instance.
                        this.DictPropConfigXmlPath = migrationSettings.DictPropConfigXmlPath;
                        this.LicenseServerAddress = migrationSettings.LicenseServerAddress;
                        this.LicenseServerPort = migrationSettings.LicenseServerPort;
                        this.Updated = migrationSettings.Updated;
                    }

                    // backup old file
                    string now = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    // Renaming the template file with a yyyyMMddHHmmss prefix takes it off the
                    // path checked above. Stage one therefore runs once, while the old content is
                    // still kept.
                    DirectoryHelper.moveFile(templateSettingsFilePath, Path.Combine(RouterSettings.AppSettings.TemplateDirectory, now + "_" + templateSettingsFileName));
                }
            }
            catch
            {
                // not much we can do about it...
            }

            // Updated records that the stage-two import has already been tried; once it is true,
            // this method returns here and the older per-user store is not searched.
            if (this.Updated)
            {
                return;
            }

            // Stage two imports an older per-user config once. Updated is set in finally after the
            // Save below, so that flag reaches disk only through a later Save call.
            try
            {
                // Are we migrating from version 1.0.x.x to 1.1+? Importing files from old setting store.
                // Try to determine the previous application settings path from the current config path
                // This is how it should look in both old and new versions:
                // C:\Users\<username>\AppData\Local\<company>\<application>.<hash>\1.0.12.1\user.config

                string versionStr = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath)));
                // versionStr is the name of the folder two levels above the current user.config,
                // i.e. the folder holding the version folder. That name is looked for under two
                // fixed folders in local application data.
                string[] searchDirs = new string[]
                {
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zentevik_Austria_GmbH_-_Sp", versionStr),
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BribeRia", versionStr)
                };

                System.Version foundVersion = null;
                string foundPath = null;
                string foundBackupDir = null;
                // Across both roots, the subfolder whose name parses as a Version and is highest
                // wins. The comparison is numeric, so 2.10 beats 2.9 although it sorts lower as
                // text. Names that do not parse are skipped, and on a tie the first one found
                // stays.
                foreach (var searchDir in searchDirs)
                {
                    Trace.Log("Try to migrate any old user configuration from " + searchDir);
                    if (DirectoryHelper.directoryExists(searchDir))
                    {
                        foreach (var subDir in Directory.GetDirectories(searchDir))
                        {
                            System.Version dirVersion = null;
                            if (System.Version.TryParse(Path.GetFileName(subDir), out dirVersion))
                            {
                                if (foundVersion == null || dirVersion > foundVersion)
                                {
                                    foundVersion = dirVersion;
                                    foundPath = subDir;
                                    foundBackupDir = searchDir;
                                }
                            }
                        }
                    }
                }

                // When no versioned folder was found, nothing is imported; the finally block still
                // sets Updated.
                if(foundPath != null)
                {
                    // Load config from file
                    string previousConfigPath = Path.Combine(foundPath, "user.config");
                    // A missing user.config returns early, but the return passes through finally,
                    // so Updated becomes true and the search is not repeated.
                    if (!DirectoryHelper.CommonFastFileExists(previousConfigPath, FileExistsCheckMethod.FileExists))
                    {
                        return;
                    }

                    Trace.Log("Migrate old user configuration from " + previousConfigPath);

                    // Load copies known values into this instance and Save persists them before
                    // the old folder is renamed, so a failed rename still leaves the import
                    // stored.
                    Load(previousConfigPath);
                    this.Save();

                    // Rename the folder of the old config to avoid conflicts
                    DirectoryHelper.renameDirectory(foundBackupDir, foundBackupDir + "_imported");
                }
            }
            catch
            {
                // not much we can do about it...
            }
            finally
            {
                // Anyway, do not try to migrate any setting in next application run!
                this.Updated = true;
            }
        }

        /// <summary>
        /// Any read or parse error leaves xconfig null and nothing changes. Only root, then
        /// userSettings, then the element named after this settings class, then its children are
        /// visited. Elements are matched by local name, so XML namespaces do not matter.
        /// </summary>
        private void Load(string filename)
        {
            XElement xconfig = null;

            try
            {
                xconfig = XElement.Parse(File.ReadAllText(filename));
            }
            catch
            {
                //failed to load file
            }

            if (xconfig != null)
            {
                foreach (XElement xelem in xconfig.Elements())
                {
                    if ("userSettings" == xelem.Name.LocalName)
                    {
                        foreach (XElement xsettings in xelem.Elements())
                        {
                            if ("ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings" == xsettings.Name.LocalName)
                            {
                                foreach (XElement xsetting in xsettings.Elements())
                                {
                                    LoadSetting(xsetting);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void LoadSetting(XElement setting)
        {
            string key = null;
            string value = null;
            // A setting counts only if it is a setting element with a name attribute and a value
            // child. An empty name or empty value is skipped, so an empty stored value never
            // overwrites a current one.
            if ("setting" == setting.Name.LocalName)
            {
                XAttribute nameAttribute = setting.Attribute("name");
                if (nameAttribute != null)
                {
                    key = nameAttribute.Value;
                }
                XElement valueElement = setting.Element("value");
                if(valueElement != null)
                {
                    value = valueElement.Value;
                }
            }

            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                try
                {
                    //try to set the value
                    bool boolSetting;
                    // Keys not listed are ignored. Bool and int values that fail to parse leave
                    // the property unchanged; for example, a stored port of "abc" keeps the
                    // current LicenseServerPort.
                    switch (key)
                    {
                        case "FileLogDirectoryPath":
                            this.FileLogDirectoryPath = value;
                            break;
                        case "DictPropConfigXmlPath":
                            this.DictPropConfigXmlPath = value;
                            break;
                        case "LicenseServerAddress":
                            this.LicenseServerAddress = value;
                            break;
                        case "DeliverySettings":
                            this.DeliverySettings = value;
                            break;
                        case "DateFormat":
                            this.DateFormat = value;
                            break;
                        case "TimeFormat":
                            this.TimeFormat = value;
                            break;
                        case "DateTimeSeparator":
                            this.DateTimeSeparator = value;
                            break;
                        case "NotificationRecipients":
                            this.NotificationRecipients = value;
                            break;
                        case "FileLogEnabled":
                            if (bool.TryParse(value, out boolSetting))
                            {
                                this.FileLogEnabled = boolSetting;
                            }
                            break;
                        case "LicenseServerPort":
                            int intSetting;
                            if(int.TryParse(value, out intSetting))
                            {
                                this.LicenseServerPort = intSetting;
                            }
                            break;
                        case "EmailSendingEnabled":
                            if (bool.TryParse(value, out boolSetting))
                            {
                                this.EmailSendingEnabled = boolSetting;
                            }
                            break;
                        // Any non-empty stored value for Updated sets it true, whatever the text
                        // says.
                        case "Updated":
                            this.Updated = true;
                            break;
                    }
                }
                catch
                {
                    //not a problem : keep current value
                }
            }
        }
    }
}
