/*
 * Turns UI tracking on or off for each application in each installed Dragon environment's
 * nssystem.ini. An application is marked as off by a value of 1 under the "MSAA Modules Disabled"
 * section. GetInstalledDragonSystemIniFiles finds the ini files in the direct subfolders of
 * NuancePath, and the bulk setters call SetUITrackingForAssembly on each file while swallowing
 * per-file failures. SetUITrackingForAssembly reads the current state through
 * IsUITrackingTurnedOnForAssembly and writes only when the state changes. It keeps a one-time
 * backup and edits a temporary copy before copying it over the real file.
 */
using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using IO = System.IO;
using ValdeZa.SpeechExec.Recognition.Dragon;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// This class handles Dragon UI tracking.
    /// </summary>
    public static class DragonUITrackingManager
    {
        private const string NUANCE_SUBDIRNAME = "Nuance";
        /// <summary>
        /// Formatted with the version number: 15 gives "Nuance\NaturallySpeaking15\", relative to
        /// the common application data folder.
        /// </summary>
        private const string INI_SUBPATH_WITHOUT_VERSION_FORMAT = @"Nuance\NaturallySpeaking{0}\";
        /// <summary>
        /// Used instead of the versioned path when the current product is Client_SDK_V14, whatever
        /// version number is passed.
        /// </summary>
        private const string INI_SUBPATH_FOR_DRAGON_14_SDK = @"Nuance\Dragon SDK Client Edition14\";
        public const string INI_FILENAME = "nssystem.ini";
        /// <summary>
        /// Appended to the full ini path, so the backup sits beside the original as
        /// "nssystem.ini.SE.bak".
        /// </summary>
        private const string BAK_EXT = ".SE.bak";
        private const string SECTION_NAME = @"MSAA Modules Disabled";
        /// <summary>
        /// Returned when the section, the key or a parseable number is missing, so an application
        /// without an entry counts as tracked.
        /// </summary>
        private const bool DEFAULT_UITRACKING_VALUE = true;
        /// <summary>
        /// Only this parsed value means off; "0", "2" or any other integer counts as on.
        /// </summary>
        private const int TURNED_OFF_UITRACKING_VALUE = 1;
        private const int TURNED_ON_UITRACKING_VALUE = 0;

        /// <summary>
        /// Resolves NuancePath once, before any member is first used.
        /// </summary>
        static DragonUITrackingManager()
        {
            NuancePath = IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NUANCE_SUBDIRNAME);
        }

        public static string NuancePath { get; private set; }

        /// <summary>
        /// Gets a list of paths of the installed dragon systemini files.
        /// Every dragon environment installed has it's own systemini file.
        /// </summary>
        public static string[] GetInstalledDragonSystemIniFiles()
        {
            Trace.LogEnter("DragonUITrackingManager", "GetInstalledDragonSystemIniFiles");
            // File access goes through the IOOperation from ObjectFactory, and exceptions from it
            // reach the caller.
            var ioOperation = ObjectFactory.GetInstance<IOOperation>();
            var systemIniPaths = new List<string>();
            string[] pathsOfAllPossibleDragonEnvironments = ioOperation.GetDirectories(NuancePath);
            foreach (var pathsOfAllPossibleDragonEnvironment in pathsOfAllPossibleDragonEnvironments)
            {
                // A subfolder without nssystem.ini is skipped, so the result may be empty.
                var systemIniPath = IO.Path.Combine(pathsOfAllPossibleDragonEnvironment, INI_FILENAME);
                if (ioOperation.FileExists(systemIniPath))
                {
                    systemIniPaths.Add(systemIniPath);
                }
            }

            return systemIniPaths.ToArray();
        }

        public static void SetUITrackingForAllInstalledDragonEnvironmentsInAllSeApplications(bool turnOn)
        {
            Trace.LogEnter("DragonUITrackingManager", "SetUITrackingForAllInstalledDragonEnvironmentsInAllSeApplications");
            // Each name becomes a key under SECTION_NAME, so every listed application gets the
            // same state in every installed environment.
            var seAssemblies = new[] {
                                        "SEPlayer",
                                        "SEDict",
                                        "SETrans",
                                        "SEPDict",
                                        "SEPTrans",
                                        "SEEDict",
                                        "SEETrans"
                                     };

            foreach (var seAssembly in seAssemblies)
            {
                SetUITrackingForAllInstalledDragonEnvironments(seAssembly, turnOn);
            }
        }

        public static void SetUITrackingForAllInstalledDragonEnvironments(string assemblyName, bool turnOn)
        {
            Trace.LogEnter("DragonUITrackingManager", "SetUITrackingForAllInstalledDragonEnvironments", "assemblyName: {0}, turnOn: {1}", assemblyName, turnOn);
            // Stays null if enumeration throws, and then no file is touched.
            string[] iniPaths = null;
            try
            {
                iniPaths = GetInstalledDragonSystemIniFiles();                
            }
            catch
            {
                //Never fail.
            }

            if (iniPaths != null)
            {
                foreach (var iniPath in iniPaths)
                {
                    // Each file gets its own try, so one locked or unreadable ini does not stop
                    // the rest; failures are only traced inside SetUITrackingForAssembly.
                    try
                    {
                        SetUITrackingForAssembly(assemblyName, iniPath, turnOn);
                    }
                    catch
                    {
                        //Never fail.
                    }
                }
            }
        }

        public static bool IsUITrackingTurnedOnForAssembly(string assemblyName, string iniFilePath)
        {
            Trace.LogEnter("DragonUITrackingManager", "IsUITrackingTurnedOnForAssembly", "assemblyName: {0}, iniFilePath: {1}", assemblyName, iniFilePath);
            // This constructor calls ReadFile, which returns false instead of throwing; a missing
            // or unreadable file leaves no sections, so the default applies.
            var iniFile = new INIFileHandler(iniFilePath);
            INISection section = iniFile.GetSections().Section(SECTION_NAME);
            bool isUITrackingTurnedOn = DEFAULT_UITRACKING_VALUE;
            if (section != null)
            {
                //Exception should never happen but do the
                //own handling in this IsUITrackingTurnedOnForAssembly to be sure.
                try
                {
                    // NameValueCollection returns null for a missing key, which keeps the default;
                    // an unparseable value such as "off" also keeps it.
                    string value = section.Settings[assemblyName];
                    if (value != null)
                    {
                        var stateValue = 0;
                        if (Int32.TryParse(value, out stateValue))
                        {
                            // For example, "1" gives false and "0" gives true.
                            isUITrackingTurnedOn = stateValue != TURNED_OFF_UITRACKING_VALUE;
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.LogErrorC(e, "IsUITrackingTurnedOnForAssembly");
                }                
            }

            Trace.LogDebugCWithReturnValuePrefix(isUITrackingTurnedOn, "IsUITrackingTurnedOnForAssembly");
            return isUITrackingTurnedOn;            
        }

        public static bool IsUITrackingTurnedOnForAssembly(string assemblyName, int dragonVersion)
        {
            Trace.LogEnter("DragonUITrackingManager", "IsUITrackingTurnedOnForAssembly", "assemblyName: {0}", assemblyName);
            var commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            string iniFileDir = "";
            // The product type comes from the current SingletonManager environment, not from
            // dragonVersion, so the SDK path is used whatever version is passed.
            if (SingletonManager.DragonEnvironment.DragonProductInfo.DragonProduct == Dragon.ProductInfo.DragonProductType.Client_SDK_V14)
            {
                iniFileDir = INI_SUBPATH_FOR_DRAGON_14_SDK;
            }
            else
            {
                iniFileDir = string.Format(INI_SUBPATH_WITHOUT_VERSION_FORMAT, dragonVersion);
            }

            // With version 15, the final path is the common application data folder plus
            // "Nuance\NaturallySpeaking15\nssystem.ini".
            var iniFilePath = IO.Path.Combine(commonAppData, iniFileDir);

            return IsUITrackingTurnedOnForAssembly(assemblyName, IO.Path.Combine(iniFilePath, INI_FILENAME));            
        }

        public static void SetUITrackingForAssembly(string assemblyName, string iniFilePath, bool turnOn)
        {
            Trace.LogEnter("DragonUITrackingManager", "SetUITrackingForAssembly", "assemblyName: {0}, iniFilePath: {1}, turnOn: {2}", assemblyName, iniFilePath, turnOn);
            // Skips all file work, including the backup, when the stored state already matches. A
            // missing ini therefore needs no write for turnOn true, but for false it throws at the
            // copy below.
            if (turnOn == IsUITrackingTurnedOnForAssembly(assemblyName, iniFilePath))
            {
                return;
            }

            string tmpIniFilePath = null;
            try
            {
                //We backup always to a other filename to keep the original one.
                BackupIni(iniFilePath);

                //We don't modify the real ini file but one in the temp path to prevent
                //a weird partial modified state of the original ini file caused by 
                //a hard crash (disk is full, machine shut down ...).
                tmpIniFilePath = iniFilePath + ".tmp";
                // Clears a temp file left by an earlier run so that the copy below does not fail
                // on an existing target.
                IO.File.Delete(tmpIniFilePath);
                IO.File.Copy(iniFilePath, tmpIniFilePath);
                var iniFile = new INIFileHandler();
                // Reading the temp copy also makes it the handler's target, so WriteINIFile below
                // writes to the temp file and not to the original.
                if (!iniFile.ReadFile(tmpIniFilePath))
                {
                    throw new IO.InvalidDataException("Cannot read " + iniFilePath);
                }
                INISections sections = iniFile.GetSections();
                INISection section = sections.Section(SECTION_NAME);
                if (section == null)
                {
                    // The section is created when absent so that the off entry has a place to go;
                    // AddSection returns an existing section instead of adding a duplicate.
                    section = sections.AddSection(SECTION_NAME);
                }

                if (turnOn)
                {
                    // Turning on removes the key instead of writing 0, and relies on the
                    // absent-key default of true.
                    section.RemoveSetting(assemblyName);
                }
                else
                {
                    // Set replaces any earlier value for the key, so repeating this call never
                    // adds a second entry.
                    section.AddSetting(assemblyName, @"1");
                }

                iniFile.WriteINIFile();
                // Only this overwrite touches the original, after the whole edited content is in
                // the temp file.
                IO.File.Copy(tmpIniFilePath, iniFilePath, true);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                // Rethrown after logging so that callers see the failure; the bulk setters catch
                // it.
                throw;
            }
            finally
            {
                try
                {
                    // Null when the failure happened before the temp path was set, for example in
                    // BackupIni.
                    if (tmpIniFilePath != null)
                    {
                        IO.File.Delete(tmpIniFilePath);
                    }
                }
                catch
                {
                    //Never fail due to file deletion.
                }                
            }            
        }

        private static void BackupIni(string iniFilePath)
        {
            Trace.LogEnter("DragonUITrackingManager", "BackupIni");
            // A backup is made only if none exists yet and the ini is present, so it keeps the
            // first version seen and not the latest.
            var backupPath = iniFilePath + BAK_EXT;
            if (!IO.File.Exists(backupPath) && IO.File.Exists(iniFilePath))
            {
                IO.File.Copy(iniFilePath, backupPath);
            }
        }
    }
}
