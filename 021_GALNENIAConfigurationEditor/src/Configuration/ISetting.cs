namespace GALNENIA.ConfigurationEditor.Configuration
{
  /// <summary>
  ///   One row of the settings grid: a setting, a header or a section of rows.
  /// </summary>
  internal interface ISetting
  {
    string Caption { get; set; }

    bool Locked { get; set; }

    bool IsValid { get; }

    bool HasChanges { get; }

    void SaveTo(IConfigurationRepository repository);

    void LoadFrom(IConfigurationRepository repository, bool withLastKnownValues, bool asTemplateUpdate);

    void LoadLastKnownValueFrom(IConfigurationRepository repository);
  }
}
