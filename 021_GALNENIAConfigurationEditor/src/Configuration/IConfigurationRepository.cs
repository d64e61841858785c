namespace GALNENIA.ConfigurationEditor.Configuration
{
  /// <summary>
  ///   Source and destination of the editor's settings: a device, a file, a database row or factory defaults.
  ///   Each setting is addressed by its property name.
  /// </summary>
  internal interface IConfigurationRepository
  {
    /// <summary>Whether the setting's value is set (locked) in this configuration.</summary>
    bool LoadLocked(string propertyName);

    DATATYPE LoadValue<DATATYPE>(string propertyName);

    /// <summary>Whether the setting is set by the group configuration and so can't be set here.</summary>
    bool IsLockedInGroup(string propertyName);

    DATATYPE LoadGroupConfigValue<DATATYPE>(string propertyName);

    bool HasLastKnownValue(string propertyName);

    /// <summary>The value the device reported last.</summary>
    DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName);

    /// <summary>Stores a setting with its lock state.</summary>
    void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value);
  }
}
