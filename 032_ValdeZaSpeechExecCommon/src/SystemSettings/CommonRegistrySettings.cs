using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	public class CommonRegistrySettings
	{
		/// <summary>
		/// Key for speech registry settings
		/// </summary>
		public const string REGKEY_SPEECHEXEC_ROOT_KEY_BASE = "SOFTWARE\\Zentevik Speech\\SpeechExec\\";
		public readonly string REGKEY_SPEECHEXEC_ROOT_KEY ;

		/// <summary>
		/// Key (under HKCU) of the application life-cycle values, e.g. the machine ID type of each product
		/// </summary>
		public string REGKEY_SPEECHEXEC_APPLIFECYCLE_KEY => REGKEY_SPEECHEXEC_ROOT_KEY_BASE + "AppLifecycle";
		
		/// <summary>
		/// Key for foot control registry settings
		/// </summary>
		private const string REGKEY_FOOTCONTROL_KEY = "SOFTWARE\\Zentevik Speech\\Control Panel\\0210_VEC_serial";
		
		/// <summary>
		/// Key for "auto-run" registry settings
		/// </summary>
		private const string REGKEY_AUTORUN_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
		
		/// <summary>
		/// Key for Windows setup registry settings
		/// </summary>
		private const string REGKEY_WINDOWS_SETUP_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Setup";
		
		/// <summary>
		/// Key for default Email program settings
		/// </summary>
		private const string REGKEY_DEFAULT_MAIL_KEY = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Clients\\Mail";

        /// <summary>
        /// Key for  Current User\Control Panel\Internationa
        /// </summary>
        private const string REGKEY_CP_INTERNATIONAL = "Control Panel\\International";

        /// <summary>
        /// Key for Installation path name
        /// </summary>
		private const string REGVALUE_SPEECHEXEC_INSTALLATION_PATH = "Path";

		/// <summary>
		/// Key for system default settings path name
		/// </summary>
		public const string REGVALUE_SPEECHEXEC_SYSTEM_DEFAULT_SETTINGS_FILE = "SystemDefFile";

		/// <summary>
		/// Key for dictation property configuration path name
		/// </summary>
		public const string REGVALUE_SPEECHEXEC_PROPERTY_CONFIGURATION_FILE = "DictationCfgFile";
		
		/// <summary>
		/// Key for user settings path name
		/// </summary>
		public const string REGVALUE_SPEECHEXEC_USER_SETTINGS_PATH = "UserCfgDir";
		
		/// <summary>
		/// Key for supported audio formats file name
		/// </summary>
		public const string REGVALUE_SPEECHEXEC_SUPPORTED_AUDIO_FORMATS_FILE = "SupportedAudioFormatsFile";
		
		/// <summary>
		/// Key for path name of Windows service pack files
		/// /// </summary>	
		private const string REGVALUE_WINDOWS_SERVICEPACK_PATH = "ServicePackSourcePath";

		/// <summary>
		/// Key for SEE root path name
		/// </summary>
		public const string REGVALUE_SPEECHEXEC_SEE_ROOT = "SEE_Root";

		/// <summary>
		/// Key for UI language
		/// </summary>
		public const string REGVALUE_SPEECHEXEC_UI_LANGUAGE = "Language";

		public const string REGVALUE_SPEECHEXEC_DPM_DELETE_AFTER_DOWNLOAD = "DPM_DeleteAfterDownload";
		public const string REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL = "SEE_ConfigServerURL";
        public const string REGVALUE_SPEECHEXEC_SEE_EM_LICENSE_SERVER_NAME = "ServerNameWithoutPort";
        public const string REGVALUE_SPEECHEXEC_DRAGON_BACKGROUNDSR_USEHIDDENWINDOWHANDLE = "Dragon.BackgroundSR.UseHiddenWindowHandle";
        public const string REGVALUE_SPEECHEXEC_FORCE_QUIT_AT_MAINFUNC_END = "ForceQuitAtMainFuncEnd";
        public const string REGVALUE_SPEECHEXEC_SHOW_SR_TEASER = "ShowSRTeaser";
        public const string REGVALUE_SPEECHEXEC_SPEECHPROFILE_SERVICE_URL = "SpeechProfileServiceUrl";
        public const string REGVALUE_SPEECHEXEC_DEALER_DIRECTORY_SERVICE_URL = "DealerDirectoryServiceUrl";
        public const string REGVALUE_SPEECHEXEC_DEALER_DIRECTORY_API_KEYS_FOR_GET = "DealerDirectoryAPIKeysForGet";

		public readonly string APPTYPE_NAME;

        public const string DICTATE_EXENAME = "Dictate";
		public const string TRANSCRIBE_EXENAME = "Transcribe";
		public const string PRODICTATE_EXENAME = "ProDictate";
		public const string PROTRANSCRIBE_EXENAME = "ProTranscribe";
		public const string ENTERPRISEDICTATE_EXENAME = "EnterpriseDictate";
		public const string ENTERPRISETRANSCRIBE_EXENAME = "EnterpriseTranscribe";
        public const string ENTERPRISEMANAGER_EXENAME = "EnterpriseManager";
        public const string WORKFLOWMANAGER_EXENAME = "WorkflowManager";
        public const string SRSERVER_EXENAME = "SRServer";

		private string REGVALUE_SPEECHEXEC_AUTORUN  = "ZentevikSpeechExecAutoRun";

		private const string REGVALUE_FOOTCONTROL_SERIAL_PORT = "SerialPortNr";

		/// Default name of system default settings file
		public const string DEF_SPEECHEXEC_SYSTEM_DEFAULT_SETTINGS_FILE_NAME = "GALNENIA.SpeechExec.SystemDefaultSettings.xml";
		
		/// <summary>
		/// Default name of dictation property configuration file
		/// </summary>
		public const string DEF_SPEECHEXEC_PROPERTY_CONFIGURATION_FILE_NAME = "GALNENIA.SpeechExec.DictationPropConfiguration.xml";
		
		/// <summary>
		/// Default name of supported audio formats file
		/// </summary>
		public const string DEF_SPEECHEXEC_SUPPORTED_AUDIO_FORMATS_FILE_NAME = "GALNENIA.SpeechExec.SupportedAudioFormats.xml";

		/// <summary>
		/// Filename of user management xml file
		/// </summary>
		public const string DEF_SPEECHEXEC_USER_MOBILE_DEVICE_ASSIGNMENTS_FILE_NAME = "UserToMobileDeviceAssignment.xml";

		/// <summary>
		/// Filename of master data associations xml file
		/// </summary>
		public const string DEF_SPEECHEXEC_MASTER_DATA_ASSOCATIONS_FILE_NAME = "MasterDataAssociations.xml";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bTrial">Running trial version or not</param>
		protected CommonRegistrySettings(bool bTrial, WorklistAppType appType, enWorklistUserRoleEnum userRole, bool isEnterpriseApp, ManagerAppType managerType)
		{
			Trace.LogEnter("CommonRegistrySettings", "CommonRegistrySettings", "{0}, {1}", bTrial, isEnterpriseApp);
            // The first matching branch wins. SRSERVER, DPM_DICTATE and TRANSCRIBE are checked
            // before the enterprise flag, so those app types ignore isEnterpriseApp, managerType
            // and userRole.
            if ( appType == WorklistAppType.SRSERVER)
            {
                APPTYPE_NAME = SRSERVER_EXENAME;
            }
			else if ( appType == WorklistAppType.DPM_DICTATE )
	        {
                APPTYPE_NAME = DICTATE_EXENAME;
            }
			else if ( appType == WorklistAppType.TRANSCRIBE )
			{
                APPTYPE_NAME = TRANSCRIBE_EXENAME;
            }
            else if (isEnterpriseApp)
            {
                switch (managerType)
                {
                    case ManagerAppType.WORKFLOW_MANAGER:
                        APPTYPE_NAME = WORKFLOWMANAGER_EXENAME;
                        break;
                    case ManagerAppType.ENTERPRISE_MANAGER:
                        APPTYPE_NAME = ENTERPRISEMANAGER_EXENAME;
                        break;
                    default:
                        // Any managerType other than the two manager apps falls back to the user
                        // role. Only Author maps to the dictate edition; every other
                        // role maps to transcribe.
                        APPTYPE_NAME = ((userRole == enWorklistUserRoleEnum.Author)) ? ENTERPRISEDICTATE_EXENAME : ENTERPRISETRANSCRIBE_EXENAME;
                        break;
                }
	        }
			else
			{
				// Non-enterprise editions use the same role rule: only Author gives
				// ProDictate, every other role gives ProTranscribe.
				APPTYPE_NAME = (userRole == enWorklistUserRoleEnum.Author) ? PRODICTATE_EXENAME : PROTRANSCRIBE_EXENAME;
			}

            // Trial builds share one "Trial" subkey whatever the edition; every other edition gets
            // its own subkey under the base, e.g. "SOFTWARE\Zentevik
            // Speech\SpeechExec\ProDictate". Every HKLM and HKCU read and write below goes through
            // this path.
            REGKEY_SPEECHEXEC_ROOT_KEY = REGKEY_SPEECHEXEC_ROOT_KEY_BASE + ((bTrial) ? "Trial" : APPTYPE_NAME);
			
            // Only the DPM_DICTATE and TRANSCRIBE app types get a suffixed Run value name, e.g.
            // "ZentevikSpeechExecAutoRunDictate". All other editions share the bare
            // "ZentevikSpeechExecAutoRun" name, so they read and overwrite the same autostart
            // entry.
            if ( appType == WorklistAppType.DPM_DICTATE )
               this.REGVALUE_SPEECHEXEC_AUTORUN += DICTATE_EXENAME;
            else if ( appType == WorklistAppType.TRANSCRIBE )
                this.REGVALUE_SPEECHEXEC_AUTORUN += TRANSCRIBE_EXENAME;
		}

		protected static CommonRegistrySettings m_commonInstance;
		public static CommonRegistrySettings CommonInstance 
		{
			get
			{
				return m_commonInstance;
			}
		}

		public static void initialize(bool bTrial, WorklistAppType appType, enWorklistUserRoleEnum userRole, bool isEnterprise, ManagerAppType managerType)
		{
			Trace.LogEnter("CommonRegistrySettings", "initialize", "{0}, {1}", bTrial, isEnterprise);
			// The first call fixes the edition and root key for the whole process. Later calls
			// with other arguments are ignored, and CommonInstance stays null until this has run.
			if (m_commonInstance == null)
				m_commonInstance = new CommonRegistrySettings(bTrial, appType, userRole, isEnterprise, managerType);
		}

		/// <summary>
		/// Open Local Machine or CurrentUser registry path
		/// </summary>
		protected RegistryKey openLMKey(string sNodePath)
		{
			Trace.LogEnter("CommonRegistrySettings", "openLMKey", "{0}", sNodePath);
			// The one-argument overload always opens read-only. Callers that write must use the
			// two-argument overload with bReadOnly set to false.
			return openLMKey(sNodePath, true);
		}

		/// <summary>
		/// Open Local Machine or CurrentUser registry path
		/// </summary>
		protected RegistryKey openLMKey(string sNodePath, bool bReadOnly)
		{
			Trace.LogEnter("CommonRegistrySettings", "openLMKey", "{0}, {1}", sNodePath, bReadOnly);

			RegistryKey regKey = null;

			try
			{
				// OpenSubKey takes a writable flag, so it gets the negation of bReadOnly. An open
				// failure, such as missing access rights, is logged and yields null, the same
				// result as a missing key. Callers must handle null and cannot tell the two cases
				// apart.
				regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sNodePath, !bReadOnly);
			}
			catch (Exception ex)
			{
				Trace.LogError(getOpenKeyError("HKLM", sNodePath, ex), null);
			}

			return regKey;
		}

		/// <summary>
		/// Open Current User registry path
		/// </summary>
		protected RegistryKey openCUKey(string sNodePath)
		{
			Trace.LogEnter("CommonRegistrySettings", "openCUKey", "{0}", sNodePath);

			return openCUKey(sNodePath, true);
		}

		/// <summary>
		/// Open Current User registry path
		/// </summary>
		protected RegistryKey openCUKey(string sNodePath, bool bReadOnly)
		{
			Trace.LogEnter("CommonRegistrySettings", "openCUKey", "{0}, {1}", sNodePath, bReadOnly);

			RegistryKey regKey = null;

			try
			{
				regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sNodePath, !bReadOnly);
			}
			catch (Exception ex)
			{
				Trace.LogError(getOpenKeyError("HKCU", sNodePath, ex), null);
			}

			return regKey;
		}

		/// <summary>
		/// Return error string for Open Key
		/// </summary>
		protected string getOpenKeyError(string sHivePrefix, string sNodePath, Exception ex)
		{
			Trace.LogEnter("CommonRegistrySettings", "getOpenKeyError", "{0}, {1}", sHivePrefix, sNodePath);

			return "Unable to open registry key: " + sHivePrefix + "\\" + sNodePath + System.Environment.NewLine +  ex.Message;
		}

		/// <summary>
		/// Returns the SpeechExec.exe full path using registry settings
		/// </summary>
		public string AppExeFullPath
		{
			get
			{
				return DirectoryHelper.addMissingBackslash(this.InstallationPath)+AppExeName;
			}
		}


		/// <summary>
		/// Returns the SpeechExec.exe name
		/// </summary>
		public string AppExeName
		{
			get
			{
                if (APPTYPE_NAME == DICTATE_EXENAME)
                    return "SEDict.exe";
                if (APPTYPE_NAME == TRANSCRIBE_EXENAME)
                    return "SETrans.exe";
                if (APPTYPE_NAME == PRODICTATE_EXENAME)
                    return "SEPDict.exe";
                if (APPTYPE_NAME == PROTRANSCRIBE_EXENAME)
                    return "SEPTrans.exe";
                if (APPTYPE_NAME == ENTERPRISEDICTATE_EXENAME)
                    return "SEEDict.exe";
                if (APPTYPE_NAME == ENTERPRISETRANSCRIBE_EXENAME)
                    return "SEETrans.exe";
                return "GALNENIA.SpeechExec." + APPTYPE_NAME + ".exe";
			}
		}

		/// <summary>
		/// Get registry value
		/// </summary>
		/// <param name="name">Name value</param>
		/// <returns>Value</returns>
		public object GetRegValue(RegistryKey baseKey, string name)
		{
			Trace.LogEnter("CommonRegistrySettings", "GetRegValue", "{0}", name);

			Object value = null;

			// The hive is chosen by the caller through baseKey, while the subpath is always the
			// edition root key. The key is opened read-only here.
			RegistryKey regKey = baseKey.OpenSubKey(REGKEY_SPEECHEXEC_ROOT_KEY, false);

			if (regKey != null)
			{
				// The value name is checked first, so a missing value returns null rather than a
				// default.
				if (Array.IndexOf(regKey.GetValueNames(), name) != -1)
					value = regKey.GetValue(name);

				regKey.Close();
			}

			return value;
		}

		/// <summary>
		/// method sets a value of the registry path "HKLM\SOFTWARE\Zentevik Speech\SpeechExec/Trial" for a value name
		/// </summary>
		public void SetRegValue(RegistryKey baseKey, string name, object value)
		{
			Trace.LogEnter("CommonRegistrySettings", "SetRegValue", "{0}", name);

			RegistryKey regKey = baseKey.OpenSubKey(REGKEY_SPEECHEXEC_ROOT_KEY, true);
			
			/* don't create - do not do: if (regKey != null)  "Zentevik Speech\SpeechExec" path doesn't exist, create new path */

			if (regKey != null)
			{
				// The value is written only when the edition root key already exists. The key is
				// never created here, so on a machine without that key the write is silently
				// skipped.
				regKey.SetValue(name, value);
				regKey.Close();
			}
		}

        /// <summary>
        /// method Deletes a value of the registry path "HKLM\SOFTWARE\Zentevik Speech\SpeechExec/Trial" for a value name
        /// </summary>
        public void DeleteRegValue(RegistryKey baseKey, string name, bool throwOnMissingValue)
        {
            Trace.LogEnter("CommonRegistrySettings", "DeleteRegValue", "{0}, {1}", name, throwOnMissingValue);

            RegistryKey regKey = baseKey.OpenSubKey(REGKEY_SPEECHEXEC_ROOT_KEY, true);

            /* don't create - do not do: if (regKey != null)  "Zentevik Speech\SpeechExec" path doesn't exist, create new path */

            if (regKey != null)
            {
                // When throwOnMissingValue is true, DeleteValue throws for an absent value. A
                // missing root key is still skipped without an error.
                regKey.DeleteValue(name, throwOnMissingValue);

                regKey.Close();
            }
		}
		
		/// <summary>
		/// SpeechExec installation node path name
		/// </summary>
		public string InstallationPath
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sPath = "";

				if (regKey != null)
					sPath = regKey.GetValue(REGVALUE_SPEECHEXEC_INSTALLATION_PATH, "") as string;

				closeNodeSafe(regKey);

				// This should only happen if the SpeechExec has been uninstalled, but with certain
				// CultureInfos we still log errors on application hang or shut down. So we just make
				// a default assumption here.

				if (sPath == null || sPath == "")
					sPath = DirectoryHelper.getDirectory(Assembly.GetEntryAssembly().Location, true);

				return DirectoryHelper.addMissingBackslash(sPath);
			}
		}

		/// <summary>
		/// SpeechExec User Settings path
		/// </summary>
		public string UserSettingsPath
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sPath = "";

				if (regKey != null)
					sPath = regKey.GetValue(REGVALUE_SPEECHEXEC_USER_SETTINGS_PATH, "") as string;

				closeNodeSafe(regKey);

				if (sPath == null)
					sPath = "";

				sPath = sPath.Trim();

				// An empty or whitespace-only setting stays "" and gets no backslash, so callers
				// can test for "not configured" by comparing with "".
				if (sPath != "")
					sPath = DirectoryHelper.addMissingBackslash(sPath);

				return sPath;
			}
		}
		
		/// <summary>
		/// File name of the speechExec system default settings file as it is read from the registry
		/// </summary>
		public string SystemDefaultSettingsFileFromRegistry
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sFile = "";

				if (regKey != null)
					sFile = regKey.GetValue(REGVALUE_SPEECHEXEC_SYSTEM_DEFAULT_SETTINGS_FILE, "") as string;

				closeNodeSafe(regKey);

				if (sFile == null)
					sFile = "";

				return sFile.Trim();
			}
		}

		private string m_SystemDefaultSettingsFile = null;
		/// <summary>
		/// File name of the speechExec system default settings file
		/// </summary>
		public string SystemDefaultSettingsFile
		{
			get
			{
				// A path assigned through the setter overrides the registry until it is set back
				// to null. An empty string counts as an override and does not fall back to the
				// registry.
				if (m_SystemDefaultSettingsFile == null)
					return SystemDefaultSettingsFileFromRegistry;

				return m_SystemDefaultSettingsFile;
			}
			set
			{
				m_SystemDefaultSettingsFile = value;
			}
		}
		
		/// <summary>
		/// File name of the speechExec dictation property configuration file as it is read from the registry
		/// </summary>
		public string PropertyConfigurationFileFromRegistry
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sFile = "";

				if (regKey != null)
					sFile = regKey.GetValue(REGVALUE_SPEECHEXEC_PROPERTY_CONFIGURATION_FILE, "") as string;

				closeNodeSafe(regKey);

				if (sFile == null)
					sFile = "";

				return sFile.Trim();
			}
		}
		
		/// <summary>
		/// File name of the speechExec dictation property configuration file or the installation default if not specificed in the registry
		/// </summary>
		public string PropertyConfigurationFile
		{
			get
			{
				string sFile = this.PropertyConfigurationFileFromRegistry;
				// Only an empty result triggers the default. The registry getter has already
				// trimmed the value and turned null into "", so a whitespace-only entry also falls
				// back to InstallationPath plus the default file name.
				if (sFile == "")
					sFile = this.InstallationPath + DEF_SPEECHEXEC_PROPERTY_CONFIGURATION_FILE_NAME;
				return sFile;
			}
		}
		
		/// <summary>
		/// File name of the speechExec supported audio formats file
		/// </summary>
		public string SupportedAudioFormatsFile
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sFile = "";

				if (regKey != null)
					sFile = regKey.GetValue(REGVALUE_SPEECHEXEC_SUPPORTED_AUDIO_FORMATS_FILE, "") as string;

				closeNodeSafe(regKey);

				// Unlike the other file getters, this value is not trimmed, so a whitespace-only
				// entry is returned as it stands.
				if (sFile == null || sFile == "")
					sFile = this.InstallationPath + DEF_SPEECHEXEC_SUPPORTED_AUDIO_FORMATS_FILE_NAME;

				return sFile;
			}
		}
		
		/// <summary>
		/// SEE root path
		/// </summary>
		public string SEERoot
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sRoot = "";

				if (regKey != null)
					sRoot = regKey.GetValue(REGVALUE_SPEECHEXEC_SEE_ROOT, "") as string;

				closeNodeSafe(regKey);

				// Can return null when the stored value is not a string, because "as string"
				// yields null for other value kinds.
				return sRoot;
			}
		}
		
		
		/// <summary>
		/// SEE configuration server url
		/// </summary>
		public string SEEConfigServerURL
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sURL = "";

				if (regKey != null)
					sURL = regKey.GetValue(REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, "") as string;

				closeNodeSafe(regKey);

				return (!String.IsNullOrEmpty(sURL)) ? sURL : CommonStrings.TEXT_EMPTY;
			}
		}

		/// <summary>
		/// Command line used for entry in let SD user settings for auto starting the application
		/// </summary>
		public string AutoRunCommandLine
		{
			get 
			{
				// The autostart entry lives in the HKCU Run key, so it is per user.
				RegistryKey regKey = openCUKey(REGKEY_AUTORUN_KEY);
				string sKey = "";

				if (regKey != null)
					sKey = regKey.GetValue(REGVALUE_SPEECHEXEC_AUTORUN, "") as string;

				closeNodeSafe(regKey);

				if (sKey == null)
					sKey = "";

				return sKey;
			}
		}

        public void InstallAutoRunCommandLine(string autoRunAppKeyName, string registryValue)
        {
            Trace.LogEnter("CommonRegistrySettings", "InstallAutoRunCommandLine", "{0}, {1}", autoRunAppKeyName, registryValue);

            RegistryKey regKey = openCUKey(REGKEY_AUTORUN_KEY, false);

            try
            {
                // A missing Run key is created. If creation also fails, regKey stays null and the
                // SetValue below throws a null reference, which the inner catch logs as an install
                // failure.
                if (regKey == null)
                {
                    try
                    {
                        regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REGKEY_AUTORUN_KEY);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError("Unable to create SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run registry key." + ex.Message, null);
                    }
                }

                try
                {
                    regKey.SetValue(autoRunAppKeyName, registryValue);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Unable to install auto-run command-line. " + ex.Message, null);
                }
            }
            finally
            {
                closeNodeSafe(regKey);
            }
        }

		public void installAutoRunCommandLine(string registryValue)
		{
			Trace.LogEnter("CommonRegistrySettings", "installAutoRunCommandLine", "{0}",registryValue);
            InstallAutoRunCommandLine(REGVALUE_SPEECHEXEC_AUTORUN, registryValue);
        }

        public void DeleteAutoRunCommandLine(string autoRunAppKeyName)
        {
            Trace.LogEnter("CommonRegistrySettings", "DeleteAutoRunCommandLine", "{0}", autoRunAppKeyName);

            RegistryKey regKey = openCUKey(REGKEY_AUTORUN_KEY, false);

            try
            {
                if (regKey != null)
                {
                    try
                    {
                        // Passing false means an absent value is not an error, so deleting twice
                        // is harmless.
                        regKey.DeleteValue(autoRunAppKeyName, false);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError("Unable to delete auto-run command-line. " + ex.Message, null);
                    }
                }
            }
            finally
            {
                closeNodeSafe(regKey);
            }
        }
		
		public void deleteAutoRunCommandLine()
		{
			Trace.LogEnter("CommonRegistrySettings", "deleteAutoRunCommandLine");

            DeleteAutoRunCommandLine(REGVALUE_SPEECHEXEC_AUTORUN);
		}

		private void closeNodeSafe(RegistryKey regKey)
		{
			Trace.LogEnter("CommonRegistrySettings", "closeNodeSafe");

			if (regKey != null)
			{
				// Exceptions from Close are swallowed so that cleanup in finally blocks never
				// masks the original outcome.
				try { regKey.Close(); } catch {}
			}
		}
		
		/// <summary>
		/// UI language
		/// </summary>
		public string UILanguage
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sLanguage = null;

				if (regKey != null)
					sLanguage = regKey.GetValue(REGVALUE_SPEECHEXEC_UI_LANGUAGE, "") as string;

				closeNodeSafe(regKey);

				if (sLanguage == null || sLanguage == "")
					sLanguage = CultureInfoManager.LanguageCodeOfCurrentCulture;

				return sLanguage;
			}
		}
				
		
		/// <summary>
		/// Footcontrol Serial port number if it configured, otherwise -1
		/// </summary>
		public int FootControlSerialPort
		{
			get
			{
				RegistryKey regKey = openLMKey(REGKEY_FOOTCONTROL_KEY);
				int iSerialPort = -1;

				if (regKey != null)
				{
					// Only a REG_DWORD value unboxes to int. A string or QWORD value makes the
					// cast throw, and the result falls back to -1, meaning not configured.
					Object regValue = regKey.GetValue(REGVALUE_FOOTCONTROL_SERIAL_PORT, -1);
					if (regValue != null)
					{
						try { iSerialPort = (int)regValue; }
						catch { iSerialPort = -1; }
					}
				}
		
				closeNodeSafe(regKey);
		
				return iSerialPort;
			}
		}

		public string SoundsAndAudioDevicesControl
		{
			get
			{
				//If we are running the new Microsoft Server 2003 OS
				//with service pack 2, then we need to use an alternate Control Panel
				//applet file path name
				//Made This change to resolve Defect ID: 6103 and Defect ID: 12274
				if( SystemInfo.IsWindowsServer2003 == true )
				{
					RegistryKey regKey = openLMKey(REGKEY_WINDOWS_SETUP_KEY);
					string sCPLAppPathName = "";
			
					if (regKey != null)
						sCPLAppPathName = regKey.GetValue(REGVALUE_WINDOWS_SERVICEPACK_PATH) as string;

					closeNodeSafe(regKey);
			
					if (sCPLAppPathName != null)
					{
						// The appended path is used only if the file exists; otherwise the plain
						// "mmsys.cpl" name is returned.
						sCPLAppPathName = sCPLAppPathName + "\\amd64\\mmsys.cpl";
						//Check to make sure the service pack name exists
						if( File.Exists(sCPLAppPathName) )
							return sCPLAppPathName;
					}
				}

				return "mmsys.cpl";
			}
		}

		/// <summary>
		/// Retrieves the default email program name, first from the Current User (CU) settings, if null, from the Local machine (LM) hive
		/// </summary>
		public string DefaultEmailProgramName
		{
			get
			{
				string sInfo = null;
				// The HKLM prefix is stripped so the same subpath can be looked up under HKCU
				// first. An empty value name reads the key's default value. Registry.GetValue
				// returns null when the key is missing, which falls through to the HKLM lookup.
				sInfo = Microsoft.Win32.Registry.GetValue(Microsoft.Win32.Registry.CurrentUser.ToString() + "\\" + REGKEY_DEFAULT_MAIL_KEY.Replace("HKEY_LOCAL_MACHINE\\", ""),"", "") as string;
				if (!String.IsNullOrEmpty(sInfo)) return sInfo;
				sInfo = Microsoft.Win32.Registry.GetValue(Microsoft.Win32.Registry.LocalMachine.ToString() + "\\" + REGKEY_DEFAULT_MAIL_KEY.Replace("HKEY_LOCAL_MACHINE\\", ""),"", "") as string;
				// Can return null or "" when neither hive has a default mail client.
				return sInfo;
			}
		}

        /// <summary>
		/// Remote Entreprise Manager ServerName if setup in the Log On configuration page by the user
		/// </summary>
		public string EMLicenseServerName
		{
			get
			{
				// This setting is per user and is read from HKCU under the edition root key, not
				// from HKLM like the installation settings.
				RegistryKey regKey = openCUKey(REGKEY_SPEECHEXEC_ROOT_KEY);
                string sEMServerName = null;
		
				if (regKey != null)
                    sEMServerName = regKey.GetValue(REGVALUE_SPEECHEXEC_SEE_EM_LICENSE_SERVER_NAME, "") as string;
		
				closeNodeSafe(regKey);

                // Returns null when the HKCU key is missing, but "" when the key exists and the
                // value does not.
                return sEMServerName;
			}
		}


        /// <summary>
        /// Dragon background SR setting overwriting the dictation driver setting
        /// </summary>
        public int DragonBackgroundSRUseHiddenWindowHandle
        {
            get
            {
                // -1 means unset, so the dictation driver setting applies. This holds also when
                // the value is not a DWORD.
                int dragonBackgroundSRUseHiddenWindowHandle = -1;

                RegistryKey regKey = openCUKey(REGKEY_SPEECHEXEC_ROOT_KEY);

                if (regKey != null)
                {
                    Object regValue = regKey.GetValue(REGVALUE_SPEECHEXEC_DRAGON_BACKGROUNDSR_USEHIDDENWINDOWHANDLE, -1);
                    if (regValue != null)
                    {
                        try { dragonBackgroundSRUseHiddenWindowHandle = (int)regValue; }
                        catch { dragonBackgroundSRUseHiddenWindowHandle = -1; }
                    }
                }

                closeNodeSafe(regKey);

                return dragonBackgroundSRUseHiddenWindowHandle;
            }
        }


        /// <summary>
        /// Setting for forcing quitting the application at end of any main function calls, without doing a normal quit
        /// </summary>
        public bool ForceQuitAtMainFuncEnd
        {
            get
            {
                int forceQuitAtMainFuncEnd = -1;

                RegistryKey regKey = openCUKey(REGKEY_SPEECHEXEC_ROOT_KEY);

                if (regKey != null)
                {
                    Object regValue = regKey.GetValue(REGVALUE_SPEECHEXEC_FORCE_QUIT_AT_MAINFUNC_END, -1);
                    if (regValue != null)
                    {
                        try { forceQuitAtMainFuncEnd = (int)regValue; }
                        catch { forceQuitAtMainFuncEnd = -1; }
                    }
                }

                closeNodeSafe(regKey);

                // Only a positive DWORD turns force-quit on. Missing values, 0, negative values
                // and values that are not DWORDs all count as off.
                return (forceQuitAtMainFuncEnd > 0); 
            }
        }


        /// <summary>
        /// Setting whether the SR teaser is shown; shown unless the value is 0
        /// </summary>
        public bool ShowSRTeaser
        {
            get
            {
                int showSRTeaser = -1;

                RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);

                if (regKey != null)
                {
                    Object regValue = regKey.GetValue(REGVALUE_SPEECHEXEC_SHOW_SR_TEASER, -1);
                    if (regValue != null)
                    {
                        try { showSRTeaser = (int)regValue; }
                        catch { showSRTeaser = -1; }
                    }
                }

                closeNodeSafe(regKey);

                // A missing value or a value that is not a DWORD gives -1, so the teaser is shown.
                // Only an explicit 0 in HKLM hides it.
                return (showSRTeaser != 0); 
            }
        }

	
        /// <summary>
        /// The address of the licence registration service (SpeechProfile) set for this machine;
        /// empty when none is set and the built-in one is used.
        /// </summary>
        public string SpeechProfileServiceUrl => readLMString(REGVALUE_SPEECHEXEC_SPEECHPROFILE_SERVICE_URL);

        /// <summary>The address of the dealer directory service set for this machine; empty when none is set.</summary>
        public string DealerDirectoryServiceUrl => readLMString(REGVALUE_SPEECHEXEC_DEALER_DIRECTORY_SERVICE_URL);

        /// <summary>The key the dealer directory service is queried with, when one is set for this machine.</summary>
        public string DealerDirectoryAPIKeysForGet => readLMString(REGVALUE_SPEECHEXEC_DEALER_DIRECTORY_API_KEYS_FOR_GET);

        /// <summary>
        /// The two-letter code of the user's country in the Windows regional settings (LocaleName of
        /// Control Panel\International, "en-US" gives "US"); the region of the current culture when
        /// that is not set or names no country.
        /// </summary>
        public string TwoLetterCountryCode
        {
            get
            {
                RegistryKey regKey = openCUKey(REGKEY_CP_INTERNATIONAL);
                string localeName = regKey != null ? regKey.GetValue("LocaleName", "") as string : null;
                closeNodeSafe(regKey);
                try
                {
                    if (!String.IsNullOrEmpty(localeName))
                        return new System.Globalization.RegionInfo(localeName).TwoLetterISORegionName;
                }
                catch (ArgumentException)
                {
                    // a neutral or unknown locale names no country
                }
                return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
            }
        }

        private string readLMString(string valueName)
        {
            RegistryKey regKey = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
            string value = regKey != null ? regKey.GetValue(valueName, "") as string : null;
            closeNodeSafe(regKey);
            return value ?? "";
        }
	}
}
