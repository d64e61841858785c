namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using System;

    using Common;

    /// <summary>
    /// Basisklasse für verschiedene Element einer Konfiguration. z.B. DeviceConfiguration, OrganizationalUnit etc.
    /// </summary>
    public abstract class ConfigurationUnitBase : ConfigurationFilterBase, IConfigurationFilter
    {
        #region Fields

        /// <summary>
        /// Filter für das spezifische Element
        /// </summary>
        protected string _ConfigurationFilter;

        #endregion

        #region Constructors

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public ConfigurationUnitBase()
        {
            // The base filter restricts every unit to device rows; derived constructors append "
            // AND ..." clauses to it, so it must be set first.
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBase", "ConfigurationUnitBase");

            // filter wird benötigt, um nur Geräte anzuzeigen
            _ConfigurationFilter = "(Serial is not null or Login is not null)";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the icon path.
        /// </summary>
        /// <value>
		/// The icon path.
        /// </value>
        public abstract Uri IconPath
        {
            // Each concrete unit supplies its own folder icon.
            get;
        }

        /// <summary>
        /// Filter für die darunterhängenden Elemente
        /// </summary>
        public string ConfigurationFilter
        {
            get
            {
                return _ConfigurationFilter;
            }

            set
            {
                // Replacing the filter discards the clauses appended by derived constructors.
                _ConfigurationFilter = value;
            }
        }

        #endregion
    }
}
