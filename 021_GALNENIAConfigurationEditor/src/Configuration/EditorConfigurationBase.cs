using System.Windows.Controls;

using NLog;

using GALNENIA.Common.UI;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Diagnostics;

namespace GALNENIA.ConfigurationEditor.Configuration
{
  /// <summary>
  ///   Base for all editor configurations
  /// </summary>
  internal abstract class EditorConfigurationBase : NotifyPropertyChangedObjectBase
  {
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>
    ///   Constructor of the base class. Sets the line feed character which is displayed in a cell.
    /// </summary>
    public EditorConfigurationBase(int LFH)
    {
      logger.Enter(LFH);
      this.LFH = LFH;
      Settings = new SettingList();
    }

    /// <summary>
    ///   If LastKnown Column should be visible
    /// </summary>
    public abstract bool IsLastKnownValueColumnVisible { get; }

    /// <summary>
    ///   List of Columns
    /// </summary>
    public abstract GridViewColumnCollection EditorColumnList { get; }

    /// <summary>
    ///   Gets or sets the line feed character which is displayed in a cell.
    /// </summary>
    public int LFH { get; private set; }

    /// <summary>
    ///   Returns the list of settings.
    /// </summary>
    public SettingList Settings { get; private set; }

    public void SaveTo(IConfigurationRepository repository)
    {
      logger.Enter(repository.GetType());

      Settings.SaveTo(repository);
    }

    public void LoadFrom(IConfigurationRepository repository, bool asTemplateUpdate = false)
    {
      logger.Enter(repository.GetType());

      // Last known values are only loaded when this configuration shows their column.
      // asTemplateUpdate is passed through unchanged.
      Settings.LoadFrom(repository, IsLastKnownValueColumnVisible, asTemplateUpdate);
    }

    public void LoadWithoutLastKnownValues(IConfigurationRepository repository)
    {
      logger.Enter(repository.GetType());

      // Same load as LoadFrom, but always skips last known values, whatever the column visibility.
      Settings.LoadFrom(repository, withLastKnownValues: false, asTemplateUpdate: false);
    }

    internal void LoadLastKnownValuesFrom(IConfigurationRepository repository)
    {
      logger.Enter(repository.GetType());

      Settings.LoadLastKnownValuesFrom(repository);
    }

    /// <summary>
    ///   Return whether the content of the object is valid (not check Lock status).
    /// </summary>
    public bool IsValid
    {
      // Validity and change state are computed from Settings on every read; nothing is cached
      // here.
      get
      {
        logger.Enter();
        return Settings.IsValid;
      }
    }

    /// <summary>
    ///   Return whether the content of the object has been modified.
    /// </summary>
    public bool HasChanges
    {
      get
      {
        logger.Enter();
        return Settings.HasChanges;
      }
    }

    private bool _storageof_IsAsyncLoadingLastKnownValue;
    /// <summary>
    /// Called Async
    /// </summary>
    public bool IsAsyncLoadingLastKnownValue
    {
      get { return _storageof_IsAsyncLoadingLastKnownValue; }
      // Goes through SetValue so bound UI, such as a loading label, is notified when the flag
      // changes.
      set { SetValue(ref _storageof_IsAsyncLoadingLastKnownValue, value); }
    }
  }
}
