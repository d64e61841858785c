    /*
     * Extends the settings class so that every setting is stored through a
     * RouterClientSettingsProvider, and adds a one-time import of an older per-version
     * user.config. MigrateOldUserSettingsIfNeeded searches two base folders under local
     * application data for subfolders named like versions and picks the highest version found in
     * either. It passes that folder's user.config to Load, then calls Save, then renames the base
     * folder it came from. Load parses the XML, walks down to this class's section, and hands each
     * entry to LoadSetting, which copies known names onto the typed properties. The Upgraded
     * setting, set in finally, makes later calls return at once.
     */
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.Utility;
    using System;
    using System.Xml.Linq;
    using System.IO;
    using System.Configuration;
    using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties {
    internal sealed partial class Settings {
        
        /// <summary>
        /// The single shared instance, which Default returns. SettingsBase.Synchronized wraps it so
        /// that access to its property values is synchronized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));
                
        /// <summary>
        /// Registers one provider instance and points every declared property at it. This replaces
        /// the provider the attributes would otherwise select, so all values are loaded and saved
        /// through it.
        /// </summary>
        public Settings() {
             Enterprise.RouterAdmin.Settings.RouterClientSettingsProvider settingsProvider = new Enterprise.RouterAdmin.Settings.RouterClientSettingsProvider();
            base.Providers.Add(settingsProvider);
            foreach (SettingsProperty prop in Properties)
            {
                prop.Provider = settingsProvider;
            }
        }

        // Migrate user.config settings (which are per-version to the new per-user scheme)
        // Call this only once at the application startup
        internal void MigrateOldUserSettingsIfNeeded()
        {
            // Upgraded is itself a stored user setting, so once it is true the search and import
            // never run again.
            if (Upgraded) // check whether we have done this migration before
            {
                return;
            }

            // Exceptions from any step are swallowed, including one thrown by the rename after
            // Save has already written the imported values, and finally still sets Upgraded.
            try
            {
                // Determine directory that includes version numbers
                // The current default configuration for our user is like this:
                // C|\Users\<User>\AppData\Local\Zentevik_Austria_GmbH_-_Sp\GalneniaRouterClientView.exe_Path_4tc3o15vbncvlms4kop1rvoc03oopofi\109.0.4.5\user.config
                string configFolderName = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath)));

                string speechExecBaseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zentevik_Austria_GmbH_-_Sp");
                string routerClientBaseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BribeRia");
                string[] migrationDirectories =
                {
                    Path.Combine(speechExecBaseFolder, configFolderName),
                    Path.Combine(routerClientBaseFolder, configFolderName) 
                };

                // Find newest (= highest version number)
                Version newestVersion = null;
                string newestVersionDirectory = null;
                string newestVersionBaseDirectory = null; // Let's remember which base directory contained the file, for the later rename
                foreach (var migrateDir in migrationDirectories)
                {
                    Trace.Log("Try to migrate any old user configuration from " + migrateDir);

                    if (DirectoryHelper.directoryExists(migrateDir))
                    {
                        foreach (var subDir in Directory.GetDirectories(migrateDir))
                        {
                            Version version;
                            // Subfolders whose names do not parse as a Version, such as "backup",
                            // are skipped.
                            if (Version.TryParse(Path.GetFileName(subDir), out version))
                            {
                                if (newestVersion == null || version > newestVersion)
                                {
                                    newestVersion = version;
                                    newestVersionDirectory = subDir;
                                    newestVersionBaseDirectory = migrateDir;
                                }
                            }
                        }
                    }
                }

                if (newestVersionDirectory != null)
                {
                    var oldSettingsFile = Path.Combine(newestVersionDirectory, "user.config");
                    // Only the single newest folder is tried. If it holds no user.config, older
                    // versions are not considered, and finally still marks the import as done.
                    if (!DirectoryHelper.CommonFastFileExists(oldSettingsFile, FileExistsCheckMethod.FileExists))
                    {
                        return;
                    }

                    // The order matters: Load applies the old values, Save writes them into the
                    // current user.config, and only then is the folder renamed. Renaming the whole
                    // base folder, not just the version subfolder, hides every version under it
                    // from any later search.
                    Trace.Log("Migrate old user configuration from " + oldSettingsFile);

                    // Read the settings from the file and apply it onto the current settings
                    Load(oldSettingsFile);

                    // Save the new user.config
                    Save();

                    // And rename the migration directory, so that nobody uses that any more accidentally
                    DirectoryHelper.renameDirectory(newestVersionBaseDirectory, newestVersionBaseDirectory + "_imported");
                }
            }
            catch
            {
                // ignore
            }
            finally
            {
                // no retries, always just ignore any error or not finding of the old config paths
                Upgraded = true;
            }
        }

        /// <summary>
        /// If the file cannot be read or is not well-formed XML, content stays null and nothing is
        /// applied, without any exception reaching the caller. Names are matched by LocalName, so
        /// XML namespaces are ignored.
        /// </summary>
        private void Load(string filename)
        {
            XElement content = null;
            try
            {
                content = XElement.Parse(File.ReadAllText(filename));
            }
            catch
            {
                // ignore
            }

            if (content != null)
            {
                // Find the <userSettings>, <specific-section>, <settings > structure
                foreach (XElement section in content.Elements())
                {
                    if (section.Name.LocalName == "userSettings")
                    {
                        foreach (XElement specificSection in section.Elements())
                        {
                            // Only the section named with this class's full type name is read;
                            // other settings sections in the same file are skipped.
                            if (specificSection.Name.LocalName == "ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Settings")
                            {
                                foreach (XElement setting in specificSection.Elements())
                                {
                                    LoadSetting(setting);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expects entries shaped like &lt;setting
        /// name="X"&gt;&lt;value&gt;v&lt;/value&gt;&lt;/setting&gt;. Any other element, or one
        /// missing its name attribute or value child, leaves name or value null and is ignored. An
        /// empty value is also skipped, so it never overwrites the current value.
        /// </summary>
        private void LoadSetting(XElement setting)
        {
            // while flat structure is not yet supported, we need to handle int only the fast forwarded settings (which are in <setting> nodes)
            string name = null;
            string value = null;
            if (setting.Name.LocalName == "setting")
            {
                var settingName = setting.Attribute("name");
                if (settingName != null)
                {
                    name = settingName.Value;
                }

                var settingValue = setting.Element("value");
                if (settingValue != null)
                {
                    value = settingValue.Value;
                }
            }

            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
            {
                // StartRouterManagerAtStartup  bool
                // DictPropConfigFilePath       string
                // Upgraded                     bool
                // AutoRun                      bool
                // StartInHiddenMode            bool
                // WorkflowServerAddress        string
                // WorkflowServerPort           string
                // EmailAddressHistory          string
                try
                {
                    bool result;
                    // String settings are copied as they are. The bool settings use bool.TryParse,
                    // which accepts "True" or "false" in any case but rejects "1"; a value that
                    // fails to parse leaves the current setting unchanged. Unknown names match no
                    // case and are ignored.
                    switch (name)
                    {
                        case "DictPropConfigFilePath":
                            DictPropConfigFilePath = value;
                            break;
                        case "WorkflowServerAddress":
                            WorkflowServerAddress = value;
                            break;
                        case "WorkflowServerPort":
                            WorkflowServerPort = value;
                            break;
                        case "EmailAddressHistory":
                            EmailAddressHistory = value;
                            break;
                        case "StartRouterManagerAtStartup":
                            if (!bool.TryParse(value, out result))
                            {
                                break;
                            }
                            StartRouterManagerAtStartup = result;
                            break;
                        case "AutoRun":
                            if (!bool.TryParse(value, out result))
                            {
                                break;
                            }
                            AutoRun = result;
                            break;
                        case "StartInHiddenMode":
                            if (!bool.TryParse(value, out result))
                            {
                                break;
                            }
                            StartInHiddenMode = result;
                            break;
                        case "Upgraded":
                            Upgraded = true;
                            break;
                    }
                }
                catch
                {
                    // ignore
                }
            }
        }
    }
}
