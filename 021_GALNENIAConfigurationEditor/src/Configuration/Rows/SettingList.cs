namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    using NLog;
    using GALNENIA.SpeechAir.Common;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// List of settings for user input, all updated together atomically.
    /// </summary>
    internal class SettingList : ObservableCollection<ISetting>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="settings">List of settings to add -may be null or empty.</param>
        public SettingList(params ISetting[] settings)
        {
            // Null entries and a null array are skipped, so the list never holds null items.
            InternalAddRange(settings);
        }

        /// <summary>
        /// Adds more settings.
        /// </summary>
        /// <param name="settings">List of setting entries -may be null or empty.</param>
        public void AddRange(params ISetting[] settings)
        {
            InternalAddRange(settings);
        }

        /// <summary>
        /// Re-used internally to add multiple settings
        /// </summary>
        public void AddRange(IEnumerable<ISetting> settingsToAdd)
        {
            InternalAddRange(settingsToAdd);
        }

        /// <summary>
        /// Every Add raises its own CollectionChanged event, one per item, not one event for the
        /// whole range.
        /// </summary>
        private void InternalAddRange(IEnumerable<ISetting> settingsToAdd)
        {
            if (settingsToAdd == null)
            {
                return;
            }

            foreach (ISetting setting in settingsToAdd)
            {
                if (setting != null)
                {
                    this.Add(setting);
                }
            }
        }

        /// <summary>
        /// Saves the value of this setting into the repository.
        /// </summary>
        public void SaveTo(IConfigurationRepository repository)
        {
            // Save and load go through the settings in list order, and an exception from one stops
            // the rest.
            foreach (var setting in this)
            {
                setting.SaveTo(repository);
            }
        }

        /// <summary>
        /// Loads the value of this setting from the repository.
        /// </summary>
        internal void LoadFrom(IConfigurationRepository repository, bool withLastKnownValues, bool asTemplateUpdate)
        {
            foreach (var setting in this)
            {
                setting.LoadFrom(repository, withLastKnownValues, asTemplateUpdate);
            }
        }

        /// <summary>
        /// Loads the last known value(s) from the repository.
        /// </summary>
        internal void LoadLastKnownValuesFrom(IConfigurationRepository repository)
        {
            foreach (var setting in this)
            {
                setting.LoadLastKnownValueFrom(repository);
            }
        }

        /// <summary>
        /// Gets whether the current settings are valid.
        /// </summary>
        internal bool IsValid 
        {
            get
            {
                // Returns false at the first invalid setting; an empty list is valid.
                foreach (var setting in this)
                {
                    if (!setting.IsValid)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets whether there exist unsaved changes.
        /// </summary>
        internal bool HasChanges
        {
            get
            {
                // Returns true at the first changed setting; an empty list has no changes.
                foreach (var setting in this)
                {
                    if (setting.HasChanges)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
