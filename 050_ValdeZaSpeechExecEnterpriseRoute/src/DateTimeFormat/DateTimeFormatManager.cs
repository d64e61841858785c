using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
using ValdeZa.SpeechExec.Enterprise.Router.Properties;

namespace ValdeZa.SpeechExec.Enterprise.Router.DateTimeFormat
{
    /// <summary>
    /// A singleton class managing the date time format for all dictations received by the router.
    /// </summary>
    internal class DateTimeFormatManager
    {
        #region Member data

        private static DateTimeFormatManager _instance;
        /// <summary>
        /// Created in the static constructor before the instance, because the instance constructor
        /// already locks on it while loading settings.
        /// </summary>
        private static object _lockSync;

        /// <summary>
        /// Replaced wholesale under the lock by ApplyDateTimeFormatSettings; readers get clones,
        /// never this reference.
        /// </summary>
        private DateTimeFormatSettings _dateTimeFormatSettings;
        /// <summary>
        /// Obtained through ObjectFactory so unit tests can supply a subclass that emulates the
        /// stored settings.
        /// </summary>
        private DateTimeFormatManagerHelper _dateTimeFormatManagerHelper;

        #endregion

        /// <summary>
        /// Constructor: Read the date time format settings from persistent storage
        /// </summary>
        private DateTimeFormatManager()
        {
            Trace.LogEnter(GetType().Name, nameof(DateTimeFormatManager));

            // Must be set before LoadSettings, which reads every value through this helper.
            _dateTimeFormatManagerHelper = ObjectFactory.GetInstance<DateTimeFormatManagerHelper>(true);

            // load settings
            _dateTimeFormatSettings = new DateTimeFormatSettings();

            // Loading also writes the values straight back, so a freshly migrated configuration is
            // persisted on first use.
            LoadSettings();
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static DateTimeFormatManager()
        {
            DateTimeFormatManager._lockSync = new object();
            // Runs after the lock object exists; swapping these two lines would make LoadSettings
            // lock on null.
            DateTimeFormatManager._instance = new DateTimeFormatManager();
        }

        /// <summary>
        /// Destructor: Save the date time format settings to the persistent storage
        /// </summary>
        ~DateTimeFormatManager()
        {
            // Runs on the finalizer thread, so it must not rely on other managed objects still
            // being usable.
            SaveSettings();
        }

        /// <summary>
        /// Load the settings from the persistent storage
        /// </summary>
        private void LoadSettings()
        {
            Trace.LogEnter(GetType().Name, nameof(LoadSettings));

            // Migration has to finish before the reads below, or they would return defaults
            // instead of the carried-over values.
            lock (_lockSync)
            {
                // In case this is the first time the settings are accessed since the user has updated to a new version of the speech client, 
                // this call is needed to properly migrate the old user settings.
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();

                // read
                _dateTimeFormatSettings.DateFormat = _dateTimeFormatManagerHelper.GetDateFormatSetting();
                _dateTimeFormatSettings.TimeFormat = _dateTimeFormatManagerHelper.GetTimeFormatSetting();
                _dateTimeFormatSettings.DateTimeSeparator = _dateTimeFormatManagerHelper.GetDateTimeSeparatorSetting();

                // save
                SaveSettings();
            }
        }

        /// <summary>
        /// Save the current settings
        /// </summary>
        private void SaveSettings()
        {
            Trace.LogEnter(GetType().Name, nameof(SaveSettings));
            lock (_lockSync)
            {
                // write
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DateFormat = _dateTimeFormatSettings.DateFormat;
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.TimeFormat = _dateTimeFormatSettings.TimeFormat;
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DateTimeSeparator = _dateTimeFormatSettings.DateTimeSeparator;

                // save
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Stores a clone, so later changes to the caller's object do not alter the shared settings
        /// until applied again.
        /// </summary>
        internal void ApplyDateTimeFormatSettings(DateTimeFormatSettings dateTimeFormatSettings)
        {
            Trace.LogEnter(GetType().Name, nameof(ApplyDateTimeFormatSettings));

            lock (_lockSync)
            {
                // copy the date time format settings
                _dateTimeFormatSettings = dateTimeFormatSettings.Clone();

                // make the settings persistent
                SaveSettings();
            }
        }

        /// <summary>
        /// Returns null only if no settings exist; callers may modify the copy freely.
        /// </summary>
        internal DateTimeFormatSettings GetSettingsClone()
        {
            Trace.LogEnter(GetType().Name, nameof(GetSettingsClone));

            DateTimeFormatSettings clone = null;

            // Reads the field without the lock; the reference swap in ApplyDateTimeFormatSettings
            // is atomic, so either the old or the new settings are cloned.
            if (_dateTimeFormatSettings != null)
            {
                // return a clone of all the settings
                clone = _dateTimeFormatSettings.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Get the singleton instance
        /// </summary>
        internal static DateTimeFormatManager I
        {
            get
            {
                // Fallback only; this check-and-assign is not locked, so concurrent first calls
                // could each build an instance.
                if (_instance == null)
                {
                    _instance = new DateTimeFormatManager();
                }

                return _instance;
            }
        }
    }

    /// <summary>
    /// class with basic and virtual member functions to fetch the date time settings.
    /// These virtual member functions are overridden by unit tests and are used to emulate how speech
    /// stores these settings.
    /// </summary>
    public class DateTimeFormatManagerHelper
    {
        /// <summary>
        /// this function fetches the date format setting from the router app config store.
        /// </summary>
        /// <returns>returns the date format setting.</returns>
        public virtual string GetDateFormatSetting()
        {
            return ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DateFormat;
        }

        /// <summary>
        /// this function fetches the time format setting from the router app config store.
        /// </summary>
        /// <returns>returns the time format setting.</returns>
        public virtual string GetTimeFormatSetting()
        {
            return ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.TimeFormat;
        }

        /// <summary>
        /// this function fetches the date time separator setting from the router app config store.
        /// </summary>
        /// <returns>returns the date time format setting.</returns>
        public virtual string GetDateTimeSeparatorSetting()
        {
            return ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DateTimeSeparator;
        }
    }
}
