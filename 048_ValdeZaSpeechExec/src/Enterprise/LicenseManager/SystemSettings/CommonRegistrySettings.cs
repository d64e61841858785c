/*
 * Reads the license manager's UI language from a value under a fixed HKEY_LOCAL_MACHINE key. When
 * the value is missing or empty, it falls back to the two-letter code of the thread's current
 * culture. One instance is created on first access through CommonInstance and reused. The
 * key-opening helpers for the machine and user hives log failures and return null instead of
 * throwing, and opened keys are closed through closeNodeSafe.
 */
using System;
using Microsoft.Win32;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager.SystemSettings
{
	internal sealed class CommonRegistrySettings
	{
		// Common settings
	    private const string REGKEY_SPEECHEXEC_ROOT_KEY_BASE = @"SOFTWARE\TelvaTro\SpeechExec\"; 
        private readonly string REGKEY_SPEECHEXEC_ROOT_KEY = REGKEY_SPEECHEXEC_ROOT_KEY_BASE + @"EnterpriseLicenseManager";

        private const string REGVALUE_SPEECHEXEC_UI_LANGUAGE = "Language";

		private static CommonRegistrySettings m_commonInstance;

		private CommonRegistrySettings()
		{
            Trace.LogEnter("CommonRegistrySettings", "CommonRegistrySettings");
		}

		private RegistryKey openLMKey(string sNodePath)
		{
            Trace.LogEnter("CommonRegistrySettings", "openLMKey", "{0}" ,sNodePath);
            return openLMKey(sNodePath, true);
		}

		/// <summary>
		/// bReadOnly is negated because OpenSubKey takes a writable flag, so the one-argument
		/// overloads open keys read-only. Returns null both when the key does not exist and when
		/// opening fails, so callers must check for null.
		/// </summary>
		private RegistryKey openLMKey(string sNodePath, bool bReadOnly)
		{
            Trace.LogEnter("CommonRegistrySettings", "openLMKey","{0}, {1}" , sNodePath, bReadOnly);
			RegistryKey regKey = null;
			try
			{
				regKey = Registry.LocalMachine.OpenSubKey(sNodePath, !bReadOnly);
			}
			catch (Exception ex)
			{
                Trace.LogError(getOpenKeyError("HKLM", sNodePath, ex));
			}

			return regKey;
		}


		private RegistryKey openCUKey(string sNodePath)
		{
            Trace.LogEnter("CommonRegistrySettings", "openCUKey", "{0}", sNodePath);
            return openCUKey(sNodePath, true);
		}

		private RegistryKey openCUKey(string sNodePath, bool bReadOnly)
		{
            Trace.LogEnter("CommonRegistrySettings", "openCUKey", "{0}, {1}", sNodePath, bReadOnly);
			RegistryKey regKey = null;

			try
			{
				regKey = Registry.CurrentUser.OpenSubKey(sNodePath, !bReadOnly);
			}
			catch (Exception ex)
			{
				Trace.LogError(getOpenKeyError("HKCU", sNodePath, ex));
			}

			return regKey;
		}

		private string getOpenKeyError(string sHivePrefix, string sNodePath, Exception ex)
		{
            Trace.LogEnter("CommonRegistrySettings", "getOpenKeyError", "{0}, {1}", sHivePrefix, sNodePath);
			return "Unable to open registry key: " + sHivePrefix + @"\" + sNodePath + Environment.NewLine + ex.Message;
		}

		private void closeNodeSafe(RegistryKey regKey)
		{
            Trace.LogEnter("CommonRegistrySettings", "closeNodeSafe");
			if (regKey != null)
			{
				try
				{
					regKey.Close();
				}
				catch {}
			}
		}

		public string UILanguage
		{
			get
			{
				RegistryKey regKeyRoot = openLMKey(REGKEY_SPEECHEXEC_ROOT_KEY);
				string sLanguage = null;
				if (regKeyRoot != null)
				{
					// Passing "" as the default makes a missing value yield an empty string. A
					// value that is not a string, such as a DWORD, becomes null through the as
					// cast.
					sLanguage = regKeyRoot.GetValue(REGVALUE_SPEECHEXEC_UI_LANGUAGE, "") as string;
				}
				closeNodeSafe(regKeyRoot);

				if (sLanguage == null || sLanguage == "")
				{
					// For example, a current culture named "de-DE" yields "de".
					sLanguage = CultureInfoManager.LanguageCodeOfCurrentCulture;
				}
				return sLanguage;
			}
		}

		public static CommonRegistrySettings CommonInstance
		{
			get
			{
				if (m_commonInstance == null)
				{
					m_commonInstance = new CommonRegistrySettings();
				}
				return m_commonInstance;
			}
		}
	}
}
