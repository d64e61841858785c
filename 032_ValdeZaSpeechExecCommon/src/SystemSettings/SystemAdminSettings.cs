/*
 * A struct for the result of finding a system settings file, and an enum recording who created a
 * folder.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Data;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	/// Pairs a system settings file path with a flag telling whether that file may be saved.
	/// </summary>
	public struct DetermineSettFileRetVal
	{
		public string SysSettFile;
		public bool Saveable;
	}

	public enum enFolderCreatedByAdmin
	{
		CREATED_NOT_BY_ADMIN,
		CREATED_BY_SYSADMIN,
		CREATED_BY_USERADMIN,
		CREATED_BY_USER_RELATIONSHIP
	}
}
