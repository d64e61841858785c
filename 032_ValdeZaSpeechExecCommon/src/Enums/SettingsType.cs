
namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Enum representing the data types for a Setting
  /// Only USER settings are editable. Other settings dont have any ui value..
  /// But are accessible via the get/put calls of the central config api
  /// </summary>
  public enum SettingsType
  {
    /// <summary>
    /// system setting-global & guaranted works..works in s3 and s4 env
    /// </summary>
    SYSTEM, 
    /// <summary>
    /// user settings, loaded by name variable $COMPUTERNAME and 
    /// stored locally in a specific format..USER_SETTINGS folder in current CONFIG folder...
    /// </summary>
    USER,
    /// <summary>
    /// audio settings type
    /// </summary>
    AUDIO,
    /// <summary>
    /// enterprise manager settings
    /// </summary>
    ENTERPRISE_MANAGER,
    /// <summary>
    /// special..Represents a virtual type..that is used for document only types...
    /// Do NOT save settings of this type
    /// Used only to fetch/put transient application state like last selected doc audio type,font
    /// </summary>
    UNKNOWN = 1000,
    /// <summary>
    /// the folders table on its own (the folder list's FolderSettings)
    /// </summary>
    FOLDERS
  }
}
