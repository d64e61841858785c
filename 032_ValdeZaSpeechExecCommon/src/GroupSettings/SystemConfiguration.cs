using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
	/// <summary>
	/// type of supported authentication
	/// </summary>
	public enum LDAPAuthenticationType
	{
		/// <summary>
		/// supported authentication type
		/// </summary>
		Basic = 0,

		/// <summary>
		/// supported authentication type
		/// </summary>
		Ntlm = 1,
		/// <summary>
		/// Values are explicit, so reordering members never changes the numbers of existing ones.
		/// </summary>
		BasicLDAPv3 = 2,
		NtlmLDAPv3 = 3,
	}

	/// <summary>
	/// login type
	/// </summary>
	public enum LoginTypeEnum
	{
		NoLogin,
		WindowsAuthentication,
		LDAP
	}

	public enum enFileAccesError
	{
		NO_ERROR,
		FILE_DOES_NOT_EXIST,
		ACCES_DENIED,
		INVALID_FILE
	}

	public enum enSystemConfigFileType
	{
		/// <summary>
		/// UNKNOWN is -1, so GROUP_DEFINITION_FILE gets 0 and is the default value, not UNKNOWN.
		/// </summary>
		UNKNOWN = -1,
		GROUP_DEFINITION_FILE,
		SYSTEM_DEFAULT_SETTINGS_FILE,
		SUPPORTED_AUDIO_FORMATS_FILE,
		DICT_PROP_CFG_FILE
	}
}
