namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    using NLog;
    using GALNENIA.SpeechAir.Common;

    /// <summary>
    /// Base class for complex settings containing one or more other settings.
    /// </summary>
    internal abstract class CompositeSectionBase
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="settings">settings to be contained -may not be null.</param>
        protected CompositeSectionBase(params ISetting[] settings)
        {
            // Null entries in the given settings are skipped by SettingList, so Settings may hold
            // fewer items than were passed in.
            Settings = new SettingList(settings);            
        }

        /// <summary>
        /// Settings contained in this setting.
        /// </summary>
        public SettingList Settings { get; private set; }

        /// <summary>
        /// Saves the value of this setting into the repository.
        /// </summary>
        public void SaveTo(IConfigurationRepository repository)
        {
            SDKLog.Enter(logger, "SaveTo", null, repository.GetType());
            // Each call forwards to every contained setting in list order, so the composite has no
            // state of its own to save, load or validate.
            Settings.SaveTo(repository);
        }

        /// <summary>
        /// Loads the value of this setting from the repository.
        /// </summary>
        public void LoadFrom(IConfigurationRepository repository, bool withLastKnownValues, bool asTemplateUpdate)
        {
            SDKLog.Enter(logger, "LoadFrom", null, repository.GetType(), withLastKnownValues);
            Settings.LoadFrom(repository, withLastKnownValues, asTemplateUpdate);
        }

        /// <summary>
        /// Loads the last known value(s) from the repository.
        /// </summary>
        public void LoadLastKnownValueFrom(IConfigurationRepository repository)
        {
            SDKLog.Enter(logger, "LoadLastKnownValueFrom", null, repository.GetType());
            Settings.LoadLastKnownValuesFrom(repository);
        }

        /// <summary>
        /// Gets whether the current settings are valid.
        /// </summary>
        public bool IsValid               
        {
            // The section is valid only if every child is valid; an empty section counts as valid.
            get { return Settings.IsValid; }
        }

        /// <summary>
        /// Gets whether there exist unsaved changes.
        /// </summary>
        public bool HasChanges          
        {
            // An empty section never reports changes.
            get { return Settings.HasChanges; }
        }
    }
}
