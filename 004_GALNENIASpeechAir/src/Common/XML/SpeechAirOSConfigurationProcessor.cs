/*
 * Reads a SpeechAir OS configuration XML and either copies its values into a
 * SpeechAirOSConfiguration or, when a destination stream is given, writes an "in" XML that lists
 * only where the caller's configuration differs from the source. Process runs the steps in a fixed
 * order: base fields, then simple settings, wallpaper, installed apps, uninstall and install
 * lists, WLAN networks and firmware. All of these steps add their change elements to the same
 * destination document, which is saved once at the end. Binaries are either copied into
 * _DestinationPath under counter-based names or, in PRDM server mode, referenced by a download
 * URL.
 */
using NLog;
using GALNENIA.SpeechAir.Common.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Setting;

namespace GALNENIA.SpeechAir.Common.XML
{
    internal class SpeechAirOSConfigurationProcessor : OutConfigurationProcessorBase
	{
		/// <summary>
		/// The lower-cased member name becomes a URL path segment in GetURLOfBinary, so FW gives
		/// "fw", IMG gives "img" and APK gives "apk".
		/// </summary>
		private enum BinaryType
        {
			FW,
			IMG,
			APK
        }

		#region Fields

		private static Logger logger = SDKLog.Factory.GetCurrentClassLogger();

		/// <summary>
		/// Directory that wallpaper, app, firmware and WLAN-related files are copied into, except
		/// in PRDM server mode.
		/// </summary>
		private string _DestinationPath;

		/// <summary>
		/// Shared by every step of one Process call, so copied files never collide; it is
		/// incremented before use, so the first file gets number 1.
		/// </summary>
		private int _FileNameCounter;

		#endregion
		#region Constructors

		/// <summary>
		/// Without a destination stream the processor only reads the source into the configuration
		/// and writes nothing.
		/// </summary>
		public SpeechAirOSConfigurationProcessor(Stream destinationInStream = null, string destinationPath = null) : base(destinationInStream)
		{
			this._DestinationPath = destinationPath;
		}

		#endregion

		#region Instance methods

		/// <summary>
		/// Returns true only when a destination stream was given and at least one change element
		/// was written; any failure is rethrown wrapped in ConfigurationParseException.
		/// </summary>
		public bool Process(SpeechAirOSConfiguration config, Stream sourceStream)
		{
			Common.SDKLog.Enter(logger, "Process");
			XElement root;
			try
			{
				root = base.GetRootElement(sourceStream);
				config.AnySettingLocked = AnySettingLocked(root);
				base.ParseConfigurationBase(config, root, ConfigurationType.SpeechAir);
				if (this._DestinationInStream != null)
				{
					// The destination document must exist before the steps below run, because each
					// of them appends to its root.
					this._DestinationInXml = CreateDestinationInXmlRoot(config.Id);
				}
				ProcessSimpleSettings(config, root);
				this.ProcessBinaryWithHashSetting(config.Wallpaper, root, "Wallpaper", config.AccessMode);
				this.ParseInstalledAppsSetting(config, root);
				ProcessUninstallAppsSetting(config);
				ProcessInstallAppsSetting(config);
				this.ProcessWLANNetworksSetting(config, root);
				this.ProcessFirmware(config, root);
				if (this._DestinationInStream != null)
				{
					this._DestinationInXml.Save(this._DestinationInStream);
				}
				// Only child elements are counted, so a document holding just the root attributes
				// returns false.
				return this._DestinationInStream != null && this._DestinationInXml.Root.Elements().Count() > 0;
			}
			catch (Exception ex)
			{
				throw new ConfigurationParseException("SpeechAir OS configuration parse failed.", ex);
			}
		}

		string GetURLOfBinary(BinaryType type, string id)
        {
			// For example, IMG with id "wall" gives "api/DownloadFile/img/wall".
			return "api/DownloadFile/" + type.ToString().ToLower() + "/" + id;
        }

		protected void ProcessFirmware(SpeechAirOSConfiguration config, XElement root)
		{
			// In read mode the configuration's version is copied onto the firmware object and no
			// element is produced.
			if (_DestinationInStream == null)
			{
				((Firmware)config.Firmware).Version = config.Version;
				return;
            }
			XElement st = new XElement("Setting", new XAttribute("ID", "Firmware"));
			string fp = ((Firmware)config.Firmware).Path;
			// A null or empty firmware path produces no Firmware element.
			if (fp != "" && fp != null)
			{
				if (config.Context.AccessMode != SpeechAirControlAccessMode.PRDMServerMode)
				{
					// The firmware is always stored as "update.img" whatever its source extension,
					// and FileMode.Create overwrites an earlier copy; the counter is not used
					// here.
					string fileName = System.IO.Path.Combine(this._DestinationPath, "update.img");
					FirmwareFile f = new FirmwareFile(fp);
					using (Stream s = f.GetContentSteam())
                    {
						using (FileStream valueFile = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
						{
							s.CopyTo(valueFile);
						}
					}
					st.Add(new XAttribute("RelativePath", Path.GetFileName(fileName)));
				}
				else
                {
					// Server mode: a path like "C:\fw\v2.img" gives RelativeURL
					// "api/DownloadFile/fw/v2" and OriginalExtension "img".
					st.Add(
						new XAttribute("RelativeURL", GetURLOfBinary(BinaryType.FW, System.IO.Path.GetFileNameWithoutExtension(fp))),
						new XAttribute("OriginalExtension", System.IO.Path.GetExtension(fp).Replace(".", ""))
						);
				};
				this._DestinationInXml.Root.Add(st);
			}
		}

		public void ProcessInstallAppsSetting(SpeechAirOSConfiguration config)
		{
			if (this._DestinationInStream == null)
				return;
			// An empty list adds no InstallApps element, so it does not make Process return true.
			if (config.InstallAppPaths.Count() == 0)
				return;
			XElement installApps = new XElement("InstallApps");
			this._DestinationInXml.Root.Add(installApps);
			foreach (String name in config.InstallAppPaths)
			{
				if (config.Context.AccessMode != SpeechAirControlAccessMode.PRDMServerMode)
				{
					// File.Copy does not overwrite an existing file, and it keeps the source
					// attributes, so the read-only flag is cleared on the copy afterwards.
					string fileName = getDestinationPathAndName(this._DestinationPath, name, ref _FileNameCounter);
					System.IO.File.Copy(name, fileName);
					new System.IO.FileInfo(fileName).IsReadOnly = false;
					installApps.Add(new XElement("InstallApp", new XAttribute("RelativePath", Path.GetFileName(fileName))));
				}
				else
					installApps.Add(new XElement("InstallApp",
						new XAttribute("RelativeURL", GetURLOfBinary(BinaryType.APK, System.IO.Path.GetFileNameWithoutExtension(name))),
						new XAttribute("OriginalExtension", System.IO.Path.GetExtension(name).Replace(".", ""))
						));
			}
		}

		/// <summary>
		/// Uninstall entries carry only the package name; no files are involved.
		/// </summary>
		public void ProcessUninstallAppsSetting(SpeechAirOSConfiguration config)
		{
			if (this._DestinationInStream == null)
				return;
			if (config.UninstallApps.Count() == 0)
				return;
			XElement uninstallApps = new XElement("UninstallApps");
			this._DestinationInXml.Root.Add(uninstallApps);
			foreach (String name in config.UninstallApps)
			{
				uninstallApps.Add(new XElement("UninstallApp", new XAttribute("PackageName", name)));
			}
		}

		public static string getDestinationPathAndName(string destinationPath, string filename, ref int fileNameCounter)
		{
			// For example, with the counter at 4 and "app.apk", the counter becomes 5 and the
			// result is destinationPath combined with "00000005.apk".
			return System.IO.Path.Combine(destinationPath, (++fileNameCounter).ToString("D08") + System.IO.Path.GetExtension(filename));
		}

		/// <summary>
		/// Parses the source element into a fresh setting with the caller's PropertyId and default,
		/// so the source state can be compared with the caller's setting without changing it.
		/// </summary>
		public void ProcessBinaryWithHashSetting(IBinaryWithHashSetting setting, XElement root, String settingId, SpeechAirControlAccessMode? accessMode = null)
		{
			Common.SDKLog.Enter(logger, "ProcessBinaryWithHashSetting");
			BinaryWithHashSetting theirSetting = (BinaryWithHashSetting)setting;
			XElement settingElement = base.GetSettingElementWithId(root, settingId, true);
			BinaryWithHashSetting ourSetting = new BinaryWithHashSetting(theirSetting.PropertyId, theirSetting.DefaultValue, null);
			try
			{
				base.ParseSettingBase<byte[]>(ourSetting, settingElement);
				ourSetting.SetValueHash(ParseHashAttribute(settingElement, "ValueHash"));
				// Read mode: the parsed id, lock state and hash are copied onto the caller's
				// setting.
				if (this._DestinationInStream == null)
				{
					theirSetting.XmlId = ourSetting.XmlId;
					theirSetting.SetLocked(ourSetting.Locked);
					theirSetting.SetValueHash(ourSetting.ValueHash);
					return;
				}
				// Nothing is written when the lock state is unchanged and no new file was chosen.
				if (ourSetting.Locked == theirSetting.Locked && theirSetting.Path == null)
					return;

				var binaryChange = new XElement("Setting", new XAttribute("ID", ourSetting.XmlId));

				// The Locked attribute, taken from the caller's setting, is written only in
				// MasterLockEnabled mode.
				if(theirSetting.Context.Mode == SpeechAirControlMode.MasterLockEnabled)
				{
					binaryChange.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
				}

				if (theirSetting.Path != null)
				{
					if(accessMode != SpeechAirControlAccessMode.PRDMServerMode)
                    {
						string valueHash = "";
						string fileName = "";
						// An empty path copies no file and writes empty RelativePath and ValueHash
						// attributes.
						if (theirSetting.Path != "")
                        {
							using (FileStream fs = File.OpenRead(theirSetting.Path))
							{
								// The hash is computed from the source file and stored as Base64.
								valueHash = Convert.ToBase64String(HashGenerator.CalculateHashFromStream(fs));
							}
							fileName = getDestinationPathAndName(this._DestinationPath, theirSetting.Path, ref _FileNameCounter);
							System.IO.File.Copy(theirSetting.Path, fileName);
							new System.IO.FileInfo(fileName).IsReadOnly = false;
						}
						binaryChange.Add(new XAttribute("RelativePath", Path.GetFileName(fileName)));
						binaryChange.Add(new XAttribute("ValueHash", valueHash));
					}
					else
                    {
						// Server mode takes the hash already held by the caller's setting instead
						// of reading a file.
						binaryChange.Add(
							new XAttribute("RelativeURL", GetURLOfBinary(BinaryType.IMG, System.IO.Path.GetFileNameWithoutExtension(theirSetting.Path))),
							new XAttribute("OriginalExtension", System.IO.Path.GetExtension(theirSetting.Path).Replace(".", "")),
							new XAttribute("ValueHash", Convert.ToBase64String(setting.ValueHash))
							);
					}
				}
				this._DestinationInXml.Root.Add(binaryChange);
			}
			catch (Exception exception)
			{
				throw InvalidSettingException.CreateFromSettingId(settingId, exception);
			}
		}

		private void ProcessSimpleSettings(SpeechAirOSConfiguration config, XElement root)
		{
			Common.SDKLog.Enter(logger, "ProcessSimpleSettings");
			// The PRDM server settings are processed only in the two PRDM access modes; the
			// updater-client branch also passes each setting's default value.
			if(config.AccessMode == SpeechAirControlAccessMode.PRDMServerMode)
            {
				base.ProcessSimpleSetting(config.PRDMServerAddress, root, "PRDMServerAddress");
				base.ProcessSimpleSetting(config.PRDMServerPollInterval, root, "PRDMServerPollInterval");
			}
			else if (config.AccessMode == SpeechAirControlAccessMode.PRDMUpdaterClientMode)
			{
				base.ProcessSimpleSetting(config.PRDMServerAddress, root, "PRDMServerAddress", config.PRDMServerAddress.DefaultValue);
				base.ProcessSimpleSetting(config.PRDMServerPollInterval, root, "PRDMServerPollInterval", config.PRDMServerPollInterval.DefaultValue);
			}
			base.ProcessSimpleSetting(config.WLANEnabled, root, "WLANEnabled");
			base.ProcessSimpleSetting(config.UserNetworksEnabled, root, "UserNetworksEnabled");
			base.ProcessSimpleSetting(config.BluetoothEnabled, root, "BluetoothEnabled");
			base.ProcessSimpleSetting(config.VPNEnabled, root, "VPNEnabled");
			base.ProcessSimpleSetting(config.AutorotateScreenEnabled, root, "AutorotateScreenEnabled");
			base.ProcessSimpleSetting(config.UninstallAppEnabled, root, "UninstallAppEnabled");
			base.ProcessSimpleSetting(config.SmartButtonStartApp, root, "SmartButtonStartApp");
			base.ProcessSimpleSetting(config.LocationAccessEnabled, root, "LocationAccessEnabled");
			base.ProcessSimpleSetting(config.ScreenLockMode, root, "ScreenLockMode");
			// The PIN and password pass an empty string as the extra argument, unlike most other
			// settings.
			base.ProcessSimpleSetting(config.ScreenLockPIN, root, "ScreenLockPIN", "");
			base.ProcessSimpleSetting(config.ScreenLockPassword, root, "ScreenLockPassword", "");
			base.ProcessSimpleSetting(config.ShowOwnerInfoOnLockscreen, root, "ShowOwnerInfoOnLockscreen");
			base.ProcessSimpleSetting(config.OwnerInfo, root, "OwnerInfo");
			base.ProcessSimpleSetting(config.VisiblePasswordsEnabled, root, "VisiblePasswordsEnabled");
			base.ProcessSimpleSetting(config.UnknownSourcesEnabled, root, "UnknownSourcesEnabled");
			base.ProcessSimpleSetting(config.AppVerificationEnabled, root, "AppVerificationEnabled");
			base.ProcessSimpleSetting(config.CameraEnabled, root, "CameraEnabled");
			base.ProcessSimpleSetting(config.USBDataTransferEnabled, root, "USBDataTransferEnabled");
			base.ProcessSimpleSetting(config.Language, root, "Language");
			base.ProcessSimpleSetting(config.SpellCheckerEnabled, root, "SpellCheckerEnabled");
			base.ProcessSimpleSetting(config.BackupRestoreEnabled, root, "BackupRestoreEnabled");
			base.ProcessSimpleSetting(config.GoogleAccountSetupEnabled, root, "GoogleAccountSetupEnabled");
			base.ProcessSimpleSetting(config.AutomaticDateTimeEnabled, root, "AutomaticDateTimeEnabled");
			base.ProcessSimpleSetting(config.NTPServerAddress, root, "NTPServerAddress");
			base.ProcessSimpleSetting(config.TimeZone, root, "TimeZone");
			base.ProcessSimpleSetting(config.Use24HourFormatEnabled, root, "Use24HourFormatEnabled");
			base.ProcessSimpleSetting(config.DateFormat, root, "DateFormat");
			base.ProcessSimpleSetting(config.DeveloperOptionsEnabled, root, "DeveloperOptionsEnabled");
			base.ProcessSimpleSetting(config.PowerSaving, root, "PowerSaving", config.PowerSaving.DefaultValue);
			base.ProcessSimpleSetting(config.DictationMode, root, "DictationMode", config.DictationMode.DefaultValue);
		}

		/// <summary>
		/// Always reads the source into the configuration, even when a destination is being
		/// written; it never adds output elements.
		/// </summary>
		protected void ParseInstalledAppsSetting(SpeechAirOSConfiguration config, XElement root)
		{
			Common.SDKLog.Enter(logger, "ParseInstalledAppsSetting");
			XElement settingElement = base.GetSettingElementWithName(root, "InstalledApps");
			try
			{
				List<InstalledApp> apps = new List<InstalledApp>();
				foreach (XElement element in settingElement.Elements("App"))
				{
					apps.Add(new InstalledApp(
						base.ParseAttribute<string>(element, "PackageName", new string[0]),
						base.ParseAttribute<long>(element, "VersionCode", new long[0]),
						base.ParseAttribute<string>(element, "VersionName", new string[0]),
						base.ParseAttribute<string>(element, "DisplayName", new string[0])));
				}
				config.SetInstalledApps(apps);
			}
			catch (Exception exception)
			{
				throw InvalidSettingException.CreateFromSettingId("InstalledApps", exception);
			}
		}

		protected void ProcessWLANNetworksSetting(SpeechAirOSConfiguration config, XElement root)
		{
			Common.SDKLog.Enter(logger, "ProcessWLANNetworksSetting");
			XElement settingElement = root.Elements("WLANNetworks").FirstOrDefault<XElement>();
			// In read mode, a source without a WLANNetworks element leaves the configuration's
			// networks unchanged.
			if (settingElement == null && this._DestinationInXml == null)
			{
				return;
			}
			try
			{
				WLANList wlans = new WLANList(config);
				if (settingElement != null)
				{
					foreach (XElement element in settingElement.Elements("Network"))
					{
						// The source networks are gathered with their Locked attribute and without
						// the lock-enabled check, so they can serve as the baseline for
						// comparison.
						wlans.AddWithoutLockEnabledCheck(ParseWLAN(element), base.ParseAttribute<bool>(element, "Locked", new bool[0]));
					}
				}

				if (this._DestinationInXml == null)
				{
					// Read mode replaces the configuration's network list with the parsed one.
					config.SetWLANs(wlans);
				}
				else
				{
					// Networks are matched by SSID; a caller network that is absent from the
					// source, differs in any password, proxy or security field, or differs in lock
					// state is written as AddOrUpdate.
					foreach (var currentWLANitem in config.WLANs)
					{
						ICompositeSetting<WLAN> ourWLANitem = wlans.FirstOrDefault(w => w.Value.SSID == currentWLANitem.Value.SSID);
						WLAN ourWLAN = ourWLANitem?.Value;
						
						// Logic to determine if WLAN has to be considered added or deleted on diff
						if ((ourWLAN == null)
							|| (ourWLAN.WEPPassword != currentWLANitem.Value.WEPPassword)
							|| (ourWLAN.WPAPassword != currentWLANitem.Value.WPAPassword)
							|| (ourWLAN.ProxyByPass != currentWLANitem.Value.ProxyByPass)
							|| (ourWLAN.ProxyHostName != currentWLANitem.Value.ProxyHostName)
							|| (ourWLAN.ProxyMode != currentWLANitem.Value.ProxyMode)
							|| (ourWLAN.ProxyPort != currentWLANitem.Value.ProxyPort)
							|| (ourWLAN.SecurityMode != currentWLANitem.Value.SecurityMode)
							|| ((ourWLANitem != null) && (ourWLANitem.Locked != currentWLANitem.Locked)))
						{
							// The WLANNetworks container is created only when the first change
							// needs it, so no empty element is written.
							if (this._DestinationInXml.Root.Element("WLANNetworks") == null)
							{
								this._DestinationInXml.Root.Add(new XElement("WLANNetworks"));
							}
							// The destination path and counter are passed on, so writing a network
							// can take file names from the same numbering.
							this._DestinationInXml.Root.Element("WLANNetworks").Add(currentWLANitem.Value.GetXElement("AddOrUpdate", currentWLANitem.Locked, this._DestinationPath, ref _FileNameCounter));
						}
					}

					// Source networks whose SSID is missing from the caller's list are written as
					// Delete; a renamed SSID therefore appears as one Delete plus one AddOrUpdate.
					foreach (ICompositeSetting<WLAN> item in wlans)
					{
						if (!config.WLANs.Any(w => w.Value.SSID == item.Value.SSID))
						{
							if (this._DestinationInXml.Root.Element("WLANNetworks") == null)
							{
								this._DestinationInXml.Root.Add(new XElement("WLANNetworks"));
							}
							this._DestinationInXml.Root.Element("WLANNetworks").Add(
								new XElement("Delete", new XAttribute("SSID", item.Value.SSID))
								);
						}
					}
				}
			}
			catch (Exception exception)
			{
				throw InvalidSettingException.CreateFromSettingId("WLANNetworks", exception);
			}
		}

		/// <summary>
		/// Builds a WLAN from one Network element; its SSID is the key used when comparing lists
		/// above.
		/// </summary>
		private WLAN ParseWLAN(System.Xml.Linq.XElement element)
		{
			Common.SDKLog.Enter(logger, "ParseWLAN");
			WLAN wlan = new WLAN();
			wlan.SSID = base.ParseAttribute<string>(element, "SSID", new string[0]);
			wlan.SecurityMode = base.ParseAttribute<SecurityMode>(element, "SecurityMode", new SecurityMode[] { SecurityMode.None });
			wlan.WEPPassword = base.ParseAttribute<string>(element, "WEPPassword", new string[] { "" });
			wlan.WPAPassword = base.ParseAttribute<string>(element, "WPAPassword", new string[] { "" });
			wlan.ProxyMode = base.ParseAttribute<ProxyMode>(element, "ProxyMode", new ProxyMode[] { ProxyMode.None });
			wlan.ProxyHostName = base.ParseAttribute<string>(element, "ProxyHostName", new string[] { "" });
			wlan.ProxyPort = base.ParseAttribute<int>(element, "ProxyPort", new int[] { 8080 });
			wlan.ProxyByPass = base.ParseAttribute<string>(element, "ProxyByPass", new string[] { "" });
			return wlan;
		}

		#endregion
		#region Static methods

		/// <summary>
		/// Builds the destination root with the type, direction "in", configuration id and file
		/// version; the steps in Process append their changes below it.
		/// </summary>
		private static XDocument CreateDestinationInXmlRoot(string id)
		{
			XDocument doc = new XDocument(new XElement("Configuration"));
			doc.Root.Add(new XAttribute("Type", "SpeechAir"));
			doc.Root.Add(new XAttribute("Direction", "in"));
			doc.Root.Add(new XAttribute("ID", id));
			doc.Root.Add(new XAttribute("FileVersion", "1"));

			return doc;
		}

		/// <summary>
		/// Writes a configuration that has only the root element and no changes, the same output
		/// Process produces when it finds no differences.
		/// </summary>
		internal static void CreateEmptyInConfig(Stream destination, string id)
		{
			Common.SDKLog.Enter(logger, "CreateEmptyInConfig", id);

			XDocument doc = CreateDestinationInXmlRoot(id);

			doc.Save(destination);
		}

		#endregion
	}
}
