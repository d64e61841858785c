using NLog;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.SDK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GALNENIA.SpeechAir.Common.XML
{
    /// <summary>
    /// Reads and writes the SpeechAir configuration.xml of the SpeechAir(tm) OS
    /// </summary>
    internal class SpeechAirOSConfigurationProcessor : OutConfigurationProcessorBase
    {
        private static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        private string _DestinationPath;
        private int _FileNameCounter;

        private enum BinaryType { FW, IMG, APK }
        /// <summary>
        /// Creates a new instance of GALNENIA.SpeechAir.ConfigurationProcessor.SpeechAirOSConfigurationProcessor.
        /// </summary>
        /// <param name="destinationInStream">the stream that will be written to (only required if destinationInStream != null)</param>
        /// <param name="destinationPath">the path where applications etc should be written (only required if destinationInStream != null)</param>
        public SpeechAirOSConfigurationProcessor(Stream destinationInStream = null, string destinationPath = null) : base(destinationInStream)
        {
            _DestinationPath = destinationPath;
        }
        /// <summary>
        /// Processes the given sourceStream and writes its content to the setting 
        /// objects in the given configuration. Optionally writes out the SpeDive 
        /// in.xml configuration if configured in the CTOR.
        /// </summary>
        /// <param name="config">The SpeechAirOS configuration that should get the settings of this stream</param>
        /// <param name="sourceStream">The stream that contains the configuration.xml content</param>
        /// <returns>true if an in.xml has been written</returns>
        /// <exception cref="ConfigurationParseException">Unknown parsing errors</exception>
        public bool Process(SpeechAirOSConfiguration config, Stream sourceStream)
        {
            SDKLog.Enter(logger);
            try
            {
                XElement root = GetRootElement(sourceStream);
                // AnySettingLocked is taken from the whole source root before any setting is
                // parsed, so it reflects the file as read and not the later changes.
                config.AnySettingLocked = OutConfigurationProcessorBase.AnySettingLocked(root);

                ParseConfigurationBase(config, root, ConfigurationType.SpeechAir);

                if (_DestinationInStream != null)
                {
                    // The destination document has to exist before any Process* call below,
                    // because each one adds its elements to _DestinationInXml.Root in write mode.
                    _DestinationInXml = CreateDestinationInXmlRoot(config.Id);
                }

                // Simple settings run before the wallpaper, app and network steps, so their
                // elements come first in the written in.xml. The order of the calls below fixes
                // the element order in the output.
                ProcessSimpleSettings(config, root);
                ProcessBinaryWithHashSetting(config.Wallpaper, root, "Wallpaper", config.AccessMode);

                // Installed apps are parsed in both read and write mode, because the source file
                // lists what the device currently has.
                ParseInstalledAppsSetting(config, root);
                // Uninstall is written before install, so UninstallApps precedes InstallApps in
                // the output.
                ProcessUninstallAppsSetting(config);
                ProcessInstallAppsSetting(config);
                ProcessWLANNetworksSetting(config, root);
                ProcessFirmware(config, root);

                if (_DestinationInStream != null)
                {
                    _DestinationInXml.Save(_DestinationInStream);
                }

                // Returns true only when a destination stream was given and at least one element
                // was added under the root. The root always carries its four attributes, so a file
                // with no changes still gets saved but yields false.
                return (_DestinationInStream != null && _DestinationInXml.Root.Elements().Count() > 0 ? true : false);
            }
            catch (Exception e)
            {
                // Any failure, including an InvalidSettingException from one setting, is wrapped
                // here, so callers only ever see ConfigurationParseException.
                throw new ConfigurationParseException("SpeechAir OS configuration parse failed.", e);
            }
        }

        string GetURLOfBinary(BinaryType type, string id)
        {
            // Builds a server-relative path from the lower-cased binary type and the id. For
            // example, FW with id "abc" gives "api/DownloadFile/fw/abc".
            return "api/DownloadFile/" + type.ToString().ToLower() + "/" + id;
        }

        protected void ProcessFirmware(SpeechAirOSConfiguration config, XElement root)
        {

            // In read mode the firmware only takes over the configuration's version, and nothing
            // is copied or written.
            if (_DestinationInStream == null)
            {
                ((Firmware)config.Firmware).Version = config.Version;
                return;
            }
            XElement xInstall = new XElement("Setting", new XAttribute("ID", "Firmware"));
            string path = ((Firmware)config.Firmware).Path;

            // A null or empty path means no firmware change, so no Firmware element is added.
            if (!string.IsNullOrEmpty(path) && path != "")
            {
                if (config.Context.AccessMode != SpeechAirControlAccessMode.PRDMServerMode)
                {
                    // The local firmware file always has the fixed name update.img, and
                    // FileMode.Create overwrites any earlier copy in the destination folder.
                    var destination = Path.Combine(_DestinationPath, "update.img");


                    var fw = new FirmwareFile(path);
                    using (var appStream = fw.GetContentSteam())
                    {
                        using (FileStream fileStream = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            appStream.CopyTo(fileStream);
                        }
                    }

                    xInstall.Add(new XAttribute("RelativePath", Path.GetFileName(destination)));
                }
                else
                {
                    // In server mode no file is copied. The device gets a URL built from the file
                    // name without its extension, and the extension is sent separately without its
                    // dot.
                    xInstall.Add(
                        new XAttribute("RelativeURL", GetURLOfBinary(BinaryType.FW, Path.GetFileNameWithoutExtension(path))),
                        new XAttribute("OriginalExtension", Path.GetExtension(path).Replace(".", ""))
                        );
                }
                _DestinationInXml.Root.Add(xInstall);
            }
        }

        /// <summary>
        /// Adds InstallApp elements to the Applications setting if apps should be installed
        /// </summary>
        public void ProcessInstallAppsSetting(SpeechAirOSConfiguration config)
        {
            if (_DestinationInStream == null)
            {
                return;
            }

            // When there is nothing to install, no empty InstallApps element is written, so it
            // cannot make the return value of Process true.
            if (config.InstallAppPaths.Count() == 0)
            {
                return;
            }

            XElement xInstall = new XElement("InstallApps");
            _DestinationInXml.Root.Add(xInstall);

            foreach (var appPath in config.InstallAppPaths)
            {
                if (config.Context.AccessMode != SpeechAirControlAccessMode.PRDMServerMode)
                {
                    // Each copied app gets the next number from the shared counter, which keeps
                    // names unique across wallpaper, apps and WLAN files in one run. File.Copy
                    // throws if the target already exists.
                    var destination = getDestinationPathAndName(_DestinationPath, appPath, ref _FileNameCounter);
                    File.Copy(appPath, destination);
                    (new FileInfo(destination)).IsReadOnly = false;
                    // Only the file name is written, so the device resolves it relative to the
                    // folder that holds in.xml.
                    xInstall.Add(new XElement("InstallApp", new XAttribute("RelativePath", Path.GetFileName(destination))));
                }
                else
                {
                    xInstall.Add(new XElement("InstallApp",
                        new XAttribute("RelativeURL", GetURLOfBinary(BinaryType.APK, Path.GetFileNameWithoutExtension(appPath))),
                        new XAttribute("OriginalExtension", Path.GetExtension(appPath).Replace(".", ""))
                        ));
                }
            }
        }

        /// <summary>
        /// Adds UninstallApp elements to the Applications setting if there are any apps to uninstall
        /// </summary>
        public void ProcessUninstallAppsSetting(SpeechAirOSConfiguration config)
        {
            if (_DestinationInStream == null)
            {
                return;
            }

            // When there is nothing to uninstall, no empty UninstallApps element is written.
            if (config.UninstallApps.Count() == 0)
            {
                return;
            }

            XElement xUninstall = new XElement("UninstallApps");
            _DestinationInXml.Root.Add(xUninstall);

            foreach (var app in config.UninstallApps)
            {
                xUninstall.Add(new XElement("UninstallApp", new XAttribute("PackageName", app)));
            }
        }

        public static string getDestinationPathAndName(string destinationPath, string filename, ref int fileNameCounter)
        {
            // The counter is incremented before use, so the first file is 00000001 followed by the
            // source extension. For example, a counter of 4 with "a.png" gives "00000005.png". The
            // counter is passed by ref so every caller shares one sequence.
            return Path.Combine(destinationPath, (++fileNameCounter).ToString("D08") + Path.GetExtension(filename));
        }

        /// <summary>
        /// Parses the setting identified by settingId in root. Takes the value of the value attribute 
        /// and copies it as path name to the setting. Takes the valueHash attribute and copies it's byte[] 
        /// representation to the setting's ValueHash property.
        /// <para>
        /// If the setting should be read from the application's setting store (_DestinationInStream == null) then it 
        /// copies also the setting's locked attriubte value to the setting object.
        /// </para>
        /// <para>
        /// If the setting should be written to the application's setting store (_DestinationInStream != null) then it 
        /// compares only the last two attributes of the setting with the original setting and if they differ then it 
        /// adds a setting element to the destination DOM and copies the files to the destination path.
        /// </para>
        /// </summary>
        public void ProcessBinaryWithHashSetting(IBinaryWithHashSetting setting, XElement root, string settingId, SpeechAirControlAccessMode? accessMode = null)
        {
            SDKLog.Enter(logger);
            var s = (BinaryWithHashSetting)setting;
            // The parsed XML is put into a fresh setting object so that the caller's setting keeps
            // its pending changes, such as Path, for the comparison below.
            var xSetting = GetSettingElementWithId(root, settingId, true);
            var newSetting = new BinaryWithHashSetting(s.PropertyId,
                                                       s.DefaultValue,
                                                       null);
            try
            {
                base.ParseSettingBase(newSetting, xSetting);
                // A missing ValueHash attribute defaults to an empty hash array rather than
                // failing.
                newSetting.SetValueHash(ParseHashAttribute(xSetting, "ValueHash", new byte[0][]));

                if (_DestinationInStream == null)
                {
                    s.XmlId = newSetting.XmlId;
                    s.SetLocked(newSetting.Locked);
                    s.SetValueHash(newSetting.ValueHash);
                    return;
                }

                // Nothing is written when the lock state is unchanged and no new file was chosen.
                // A null Path means no change, while an empty Path is a request to clear the
                // value.
                if (newSetting.Locked == s.Locked && s.Path == null)
                {
                    return;
                }

                var xNew = new XElement("Setting", new XAttribute("ID", newSetting.XmlId));

                // Only the operator run mode writes the Locked attribute.
                if (s.Context.Mode == PRDMRunMode.PRDMOperatorMode)
                {
                    // new setting is locked setting so always write this to in.xml
                    xNew.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                }

                var valuePathOrUrl = s.Path;
                var newRelativePath = "";
                if (valuePathOrUrl != null)
                {
                    if (accessMode != SpeechAirControlAccessMode.PRDMServerMode)
                    {
                        string newHash = "";
                        // An empty path writes an empty RelativePath and an empty ValueHash, which
                        // clears the value on the device without copying any file.
                        if (valuePathOrUrl != "")
                        {
                            using (var stream = File.OpenRead(valuePathOrUrl))
                            {
                                // The hash is taken from the source file before copying, and it is
                                // stored as Base64 in the output.
                                newHash = Convert.ToBase64String(HashGenerator.CalculateHashFromStream(stream));
                            }
                            newRelativePath = getDestinationPathAndName(_DestinationPath, valuePathOrUrl, ref _FileNameCounter);
                            File.Copy(valuePathOrUrl, newRelativePath);
                            (new FileInfo(newRelativePath)).IsReadOnly = false;
                        }
                        xNew.Add(new XAttribute("RelativePath", Path.GetFileName(newRelativePath)));
                        xNew.Add(new XAttribute("ValueHash", newHash));
                    }
                    else
                    {
                        // In server mode the existing ValueHash of the setting is sent instead of
                        // a hash computed here.
                        xNew.Add(
                            new XAttribute("RelativeURL", GetURLOfBinary(BinaryType.IMG, Path.GetFileNameWithoutExtension(valuePathOrUrl))),
                            new XAttribute("OriginalExtension", Path.GetExtension(valuePathOrUrl).Replace(".", "")),
                            new XAttribute("ValueHash", Convert.ToBase64String(setting.ValueHash))
                        );
                    }
                }

                _DestinationInXml.Root.Add(xNew);
            }
            catch (Exception ex)
            {
                // The error is re-thrown tagged with the setting id, so the caller can tell which
                // setting failed.
                throw InvalidSettingException.CreateFromSettingId(settingId, ex);
            }
        }

        /// <summary>
        /// Reads all simple settings from XML DOM and writes the values to the configuration.
        /// </summary>
        private void ProcessSimpleSettings(SpeechAirOSConfiguration config, XElement root)
        {
            SDKLog.Enter(logger);

            if (config.AccessMode == SpeechAirControlAccessMode.PRDMServerMode)
            {
                this.ProcessSimpleSetting(config.PRDMServerAddress, root, "PRDMServerAddress");
                this.ProcessSimpleSetting(config.PRDMServerPollInterval, root, "PRDMServerPollInterval");
            }
            else if (config.AccessMode == SpeechAirControlAccessMode.PRDMUpdaterClientMode)
            {
                // In updater client mode the allowed values are limited to the default, so only
                // the default is accepted for these settings.
                this.ProcessSimpleSetting(config.PRDMServerAddress, root, "PRDMServerAddress", new string[] { config.PRDMServerAddress.DefaultValue }); // just ohne setting from in.xml
                this.ProcessSimpleSetting(config.PRDMServerPollInterval, root, "PRDMServerPollInterval", new RefreshInterval[] { config.PRDMServerPollInterval.DefaultValue }); // just ohne setting from in.xml
            }

            this.ProcessSimpleSetting(config.WLANEnabled, root, "WLANEnabled");
            this.ProcessSimpleSetting(config.UserNetworksEnabled, root, "UserNetworksEnabled");
            this.ProcessSimpleSetting(config.BluetoothEnabled, root, "BluetoothEnabled");
            this.ProcessSimpleSetting(config.VPNEnabled, root, "VPNEnabled");
            this.ProcessSimpleSetting(config.AutorotateScreenEnabled, root, "AutorotateScreenEnabled");
            this.ProcessSimpleSetting(config.UninstallAppEnabled, root, "UninstallAppEnabled");
            this.ProcessSimpleSetting(config.SmartButtonStartApp, root, "SmartButtonStartApp");
            this.ProcessSimpleSetting(config.LocationAccessEnabled, root, "LocationAccessEnabled");
            this.ProcessSimpleSetting(config.ScreenLockMode, root, "ScreenLockMode");
            // An empty string is passed as an extra allowed value for the PIN and the password.
            this.ProcessSimpleSetting(config.ScreenLockPIN, root, "ScreenLockPIN", new string[] { "" });
            this.ProcessSimpleSetting(config.ScreenLockPassword, root, "ScreenLockPassword", new string[] { "" });
            this.ProcessSimpleSetting(config.ShowOwnerInfoOnLockscreen, root, "ShowOwnerInfoOnLockscreen");
            this.ProcessSimpleSetting(config.OwnerInfo, root, "OwnerInfo");
            this.ProcessSimpleSetting(config.VisiblePasswordsEnabled, root, "VisiblePasswordsEnabled");
            this.ProcessSimpleSetting(config.UnknownSourcesEnabled, root, "UnknownSourcesEnabled");
            this.ProcessSimpleSetting(config.AppVerificationEnabled, root, "AppVerificationEnabled");
            this.ProcessSimpleSetting(config.CameraEnabled, root, "CameraEnabled");
            this.ProcessSimpleSetting(config.USBDataTransferEnabled, root, "USBDataTransferEnabled");
            this.ProcessSimpleSetting(config.Language, root, "Language");
            this.ProcessSimpleSetting(config.SpellCheckerEnabled, root, "SpellCheckerEnabled");
            this.ProcessSimpleSetting(config.BackupRestoreEnabled, root, "BackupRestoreEnabled");
            this.ProcessSimpleSetting(config.GoogleAccountSetupEnabled, root, "GoogleAccountSetupEnabled");
            this.ProcessSimpleSetting(config.AutomaticDateTimeEnabled, root, "AutomaticDateTimeEnabled");
            this.ProcessSimpleSetting(config.NTPServerAddress, root, "NTPServerAddress");
            this.ProcessSimpleSetting(config.TimeZone, root, "TimeZone");
            this.ProcessSimpleSetting(config.Use24HourFormatEnabled, root, "Use24HourFormatEnabled");
            this.ProcessSimpleSetting(config.DateFormat, root, "DateFormat");
            this.ProcessSimpleSetting(config.DeveloperOptionsEnabled, root, "DeveloperOptionsEnabled");
            // The default value is passed as an extra allowed value for this setting.
            this.ProcessSimpleSetting(config.PowerSaving, root, "PowerSaving", new PowerSaving[] { config.PowerSaving.DefaultValue });
            this.ProcessSimpleSetting(config.DictationMode, root, "DictationMode", new bool[] { config.DictationMode.DefaultValue });
        }

        /// <summary>
        /// Parses the list of installed apps element in root for the SpeechAirOSConfiguration setting config.
        /// Sets all list items in config. Different in base class because here the collection is immutable.
        /// InvalidSettingException is thrown if an exceptin in the parsing process occurs.
        /// </summary>
        protected void ParseInstalledAppsSetting(SpeechAirOSConfiguration config, XElement root)
        {
            SDKLog.Enter(logger);
            // The InstalledApps element is fetched outside the try, so a lookup failure is not
            // wrapped with the InstalledApps id.
            var xInstalledAppsElement = GetSettingElementWithName(root, "InstalledApps");
            try
            {
                var installedApps = new List<InstalledApp>();
                foreach (var xApp in xInstalledAppsElement.Elements("App"))
                {
                    installedApps.Add(new InstalledApp(
                        ParseAttribute<string>(xApp, "PackageName"),
                        ParseAttribute<long>(xApp, "VersionCode"),
                        ParseAttribute<string>(xApp, "VersionName"),
                        ParseAttribute<string>(xApp, "DisplayName")));
                }
                // The collection is replaced as a whole through SetInstalledApps rather than
                // filled item by item.
                config.SetInstalledApps(installedApps);
            }
            catch (Exception e)
            {
                throw InvalidSettingException.CreateFromSettingId("InstalledApps", e);
            }
        }

        /// <summary>
        /// Parses the WLAN networks element in root for the SpeechAirOSConfiguration setting config.
        /// Sets the WLAN networks in config. Different in base class because here the collection is immutable.
        /// InvalidSettingException is thrown if an exceptin in the parsing process occurs.
        /// If there is no WLAN networks element in the DOM then no processing is done on the config.
        /// </summary>
        protected void ProcessWLANNetworksSetting(SpeechAirOSConfiguration config, XElement root)
        {
            SDKLog.Enter(logger);
            var xWlanNetworksElements = root.Elements("WLANNetworks").FirstOrDefault();
            // In read mode a missing WLANNetworks element leaves the configuration's networks
            // untouched. In write mode the step still runs, so networks added in config are
            // written out.
            if (xWlanNetworksElements == null && _DestinationInXml == null)
            {
                return;
            }


            try
            {
                var networkList = new WLANList(config);

                if (xWlanNetworksElements != null)
                {
                    foreach (XElement xWlanNetwork in xWlanNetworksElements.Elements("Network"))
                    {
                        // The lock-enabled check is bypassed, so networks read from the file keep
                        // their Locked flag as stored.
                        networkList.AddWithoutLockEnabledCheck(ParseWLAN(xWlanNetwork), ParseAttribute<bool>(xWlanNetwork, "Locked"));
                    }
                }

                if (_DestinationInXml == null)
                {
                    config.SetWLANs(networkList);
                }
                else
                {
                    // save only added, changed, deleted networks
                    foreach (var currentWLANitem in config.WLANs)
                    {
                        // Networks are matched by SSID only. A renamed network therefore counts as
                        // one deletion plus one addition.
                        var originalWLAN = (from w in networkList where w.Value.SSID == currentWLANitem.Value.SSID select w).FirstOrDefault();

                        WLAN x = originalWLAN != null ? originalWLAN.Value : null;
                        // A network is written as AddOrUpdate when it is new, when any stored
                        // field differs, or when its lock state changed.
                        if (x == null || (
                            x.WEPPassword != currentWLANitem.Value.WEPPassword
                            || x.WPAPassword != currentWLANitem.Value.WPAPassword
                            || x.ProxyByPass != currentWLANitem.Value.ProxyByPass
                            || x.ProxyHostName != currentWLANitem.Value.ProxyHostName
                            || x.ProxyMode != currentWLANitem.Value.ProxyMode
                            || x.ProxyPort != currentWLANitem.Value.ProxyPort
                            || x.SecurityMode != currentWLANitem.Value.SecurityMode
                            || (originalWLAN != null && originalWLAN.Locked != currentWLANitem.Locked)
                            ))
                        {
                            // The WLANNetworks element is created lazily, so it appears only when
                            // at least one change exists.
                            if (_DestinationInXml.Root.Element("WLANNetworks") == null)
                            {
                                _DestinationInXml.Root.Add(new XElement("WLANNetworks"));
                            }
                            // GetXElement may copy files and advance the shared counter, which is
                            // why the counter is passed by ref.
                            _DestinationInXml.Root.Element("WLANNetworks").Add(currentWLANitem.Value.GetXElement(settingAction: "AddOrUpdate", settingLocked: currentWLANitem.Locked, destinationPath: _DestinationPath, fileNameCounter: ref _FileNameCounter));
                        }
                    }

                    foreach (var item in networkList)
                    {
                        // Networks found in the source file but no longer present in config are
                        // written as Delete entries keyed by SSID.
                        if (!config.WLANs.Any(w => w.Value.SSID == item.Value.SSID))
                        {
                            // wlan network was deleted
                            if (_DestinationInXml.Root.Element("WLANNetworks") == null)
                            {
                                _DestinationInXml.Root.Add(new XElement("WLANNetworks"));
                            }
                            _DestinationInXml.Root.Element("WLANNetworks").Add(new XElement("Delete", new XAttribute("SSID", item.Value.SSID)));
                        }
                    }

                }
            }
            catch (Exception e)
            {
                throw InvalidSettingException.CreateFromSettingId("WLANNetworks", e);
            }

        }

        /// <summary>
        /// Parses the WLAN setting xml element
        /// </summary>
        private WLAN ParseWLAN(XElement element)
        {
            SDKLog.Enter(logger);
            var wlan = new WLAN();
            wlan.SSID = ParseAttribute<string>(element, "SSID");
            // Missing attributes fall back to these defaults: no security, an empty password, a
            // DIRECT proxy and port 8080. SSID has no default.
            wlan.SecurityMode = ParseAttribute<SecurityMode>(element, "SecurityMode", SecurityMode.NONE);
            wlan.WEPPassword = ParseAttribute<string>(element, "WEPPassword", "");
            wlan.WPAPassword = ParseAttribute<string>(element, "WPAPassword", "");
            wlan.ProxyMode = ParseAttribute<ProxyMode>(element, "ProxyMode", ProxyMode.DIRECT);
            wlan.ProxyHostName = ParseAttribute<string>(element, "ProxyHostName", "");
            wlan.ProxyPort = ParseAttribute<int>(element, "ProxyPort", 8080);
            wlan.ProxyByPass = ParseAttribute<string>(element, "ProxyByPass", "");
            return wlan;
        }

        /// <summary>
        /// Creates the XML DOM for the destination stream that will be applied to SpeechAir OS
        /// </summary>
        private static XDocument CreateDestinationInXmlRoot(string id)
        {
            XDocument doc = new XDocument(new XElement("Configuration"));
            doc.Root.Add(new XAttribute("Type", "SpeechAir"));
            doc.Root.Add(new XAttribute("Direction", "in"));
            doc.Root.Add(new XAttribute("ID", id));
            // Every in.xml starts with these root attributes. CreateEmptyInConfig saves this root
            // with no children.
            doc.Root.Add(new XAttribute("FileVersion", "1"));
            return doc;
        }

        /// <summary>
        /// Creates an in.xml with no content
        /// </summary>
        internal static void CreateEmptyInConfig(Stream destination, string id)
        {
            SDKLog.Enter(logger, "CreateEmptyInConfig", null, id);
            CreateDestinationInXmlRoot(id).Save(destination);
        }
    }


}
