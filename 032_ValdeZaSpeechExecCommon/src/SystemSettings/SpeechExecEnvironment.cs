/*
 * Holds process-wide paths and credentials: the system default settings file, the dictation
 * property configuration file, the supported audio formats file, the central user configuration
 * directory, a user name and a password. initialize creates the single shared instance reachable
 * through I. Further initialize calls are ignored until deinitialize clears that instance. Every
 * value except UserName is fixed once the instance is constructed.
 */
namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	///  contains global environment info 
	/// (canonical names of global settings, speech files, UDL files)
	/// </summary>
	/// <since>3.0.6.13</since>
	public class SpeechExecEnvironment
	{
		private string m_SystemDefaultSettingsFilePath;
		private string m_DictationPropertyConfigurationFilePath;
		private string m_SupportedAudioFormatsFilePath;
		private string m_CentralUserConfigDirPath;
		private string m_UserName;
		private string m_Password;

		public SpeechExecEnvironment(string sysDefSettFile,
									 string dictPropConfFile,
									 string suppAudioFormatsFile,
									 string centralUserConfigDirPath,
									 string userName, string password
			)
		{
			// The password is left out of the trace arguments.
			Trace.LogEnter("SpeechExecEnvironment", "SpeechExecEnvironment", "{0}, {1}, {2}, {3}, {4}",
				new object[] { sysDefSettFile, dictPropConfFile, suppAudioFormatsFile, centralUserConfigDirPath, userName });

			m_SystemDefaultSettingsFilePath = sysDefSettFile;
			m_DictationPropertyConfigurationFilePath = dictPropConfFile;
			m_SupportedAudioFormatsFilePath = suppAudioFormatsFile;
			m_CentralUserConfigDirPath = centralUserConfigDirPath;
			m_UserName = userName;
			m_Password = password;
		}

		public static void initialize(string sysDefSettFile,
									 string dictPropConfFile,
									 string suppAudioFormatsFile,
									 string centralUserConfigDirPath,
									 string userName, string password
			)
		{
			Trace.LogEnter("SpeechExecEnvironment", "initialize", "{0}, {1}, {2}, {3}, {4}",
				new object[] { sysDefSettFile, dictPropConfFile, suppAudioFormatsFile, centralUserConfigDirPath, userName });

			// The first call wins. Later calls with different paths do not replace the stored
			// values.
			if (m_Inst == null)
				m_Inst = new SpeechExecEnvironment(sysDefSettFile, dictPropConfFile, suppAudioFormatsFile, centralUserConfigDirPath, userName, password);
		}

		public static void deinitialize()
		{
			Trace.LogEnter("SpeechExecEnvironment", "deinitialize");

			try
			{
				m_Inst = null;
			}
			catch { }
		}

		public static SpeechExecEnvironment I
		{
			get { return m_Inst; }
		}

		public string SystemDefaultSettingsFilePath
		{
			get { return m_SystemDefaultSettingsFilePath; }
		}

		public string DictationPropertyConfigurationFilePath
		{
			get { return m_DictationPropertyConfigurationFilePath; }
		}

		public string SupportedAudioFormatsFilePath
		{
			get { return m_SupportedAudioFormatsFilePath; }
		}

		public string CentralUserConfigDirPath
		{
			get { return m_CentralUserConfigDirPath; }
		}

		public string UserName
		{
			get { return m_UserName; }
			// UserName is the only value that can change after construction.
			set { m_UserName = value; }
		}

		public string Password
		{
			get { return m_Password; }
		}

		private static SpeechExecEnvironment m_Inst;
	}
}
