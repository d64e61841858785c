/*
 * Represents one device type, by LFH, under the New or Unassigned node. It keeps a live, filtered
 * and sorted DataView of the matching device rows in the shared configuration table. The filter is
 * built once in the constructor and copied into ConfigurationFilter, which the tree builder
 * compares to find the group again after a rebuild. When a change leaves the view empty, the group
 * raises Defecated. ConfigurationUnitBaseList handles that by unsubscribing and removing the group
 * from its parent's DeviceGroups.
 */
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using System;
    using System.ComponentModel;
using System.Data;

    using Common;
    using Common.Device;

    using global::GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;

    /// <summary>
    /// Speziellen Gruppen auf unterschiedlichem Level
    /// </summary>
    public class SpecialDeviceGroup : ConfigurationFilterBase, IConfigurationFilter
    {
        #region Fields

        private string _ConfigurationFilter;
        private string _Name;
        private int _LFH;
        private ConfigurationState _ConfigurationStatus;
        private DataView _DeviceConfigurationsView;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SpecialDeviceGroup"/> Klasse.
        /// </summary>
        /// <param name="lfh">Ldentification Geräteart</param>
        /// <param name="configurationStatus">Device status</param>
        public SpecialDeviceGroup(int lfh, ConfigurationState configurationStatus)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("SpecialDeviceGroup", "SpecialDeviceGroup");
            GALNENIA.Common.Logger.Trace.LogInfo("lfh = {0}", lfh.ToString());

            // The display name is derived from the LFH alone, so two groups with the same LFH
            // under different parents show the same name.
            _Name = DeviceInfo.GetDeviceTypeNameWithLFH(lfh);
            _LFH = lfh;
            _ConfigurationStatus = configurationStatus;

            _DeviceConfigurationsView = new DataView(ConfigurationManager.ConfigDS.Configuration);

            // Only device rows (serial or login set) that sit in no organizational unit and have
            // this LFH qualify. For lfh 7 and a status whose integer value is n, the final filter
            // ends with "LFH=7 and Status = n".
            _DeviceConfigurationsView.RowFilter = "(Serial is not null or login is not null) and OrganizationalUnitId is null and LFH=" + lfh;
            _DeviceConfigurationsView.RowFilter += " and Status = " + (int)_ConfigurationStatus;

            // Devices are listed by login first, then by serial.
            _DeviceConfigurationsView.Sort = "Login, Serial";

            // Copying the filter after both parts are set makes ConfigurationFilter equal to the
            // exact expression the view uses.
            _ConfigurationFilter = _DeviceConfigurationsView.RowFilter;

            _DeviceConfigurationsView.ListChanged += _DeviceConfigurationsView_ListChanged;
        }

        /// <summary>
        /// Raised after any view change that leaves it with no rows. A handler that stays
        /// subscribed can be called again on later changes while the view is still empty.
        /// </summary>
        public event ListChangedEventHandler Defecated;

        private void _DeviceConfigurationsView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any list change that leaves no rows raises Defecated with the original change
            // arguments, for example when the last matching device is deleted, assigned to a unit
            // or changes status. Nothing happens while rows remain.
            if (DeviceConfigurationsView.Count == 0)
            {
                Defecated?.Invoke(this, e);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the icon path.
        /// </summary>
        /// <value>
		/// The icon path.
        /// </value>
        public Uri IconPath
        {
            get
            {
                return ConfigurationFilterIcons.GetIconPath(_LFH);
            }
        }

        /// <summary>
        /// Überschreibt den Namen in der Beschreibung
        /// </summary>
        public override string Name
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// Ldentification Geräteart
        /// </summary>
        public int LFH
        {
            get
            {
                return _LFH;
            }
        }

        /// <summary>
        /// Device configuration view
        /// </summary>
        public DataView DeviceConfigurationsView
        {
            get
            {
                return _DeviceConfigurationsView;
            }
        }

        /// <summary>
        /// Device status
        /// </summary>
        public ConfigurationState ConfigurationStatus
        {
            get
            {
                return _ConfigurationStatus;
            }
        }

        /// <summary>
        /// Name des Context-Menüs
        /// </summary>
        public override string ContextMenuName
        {
            get
            {
                // New-status groups get no context menu name; every other status uses the
                // unassigned group menu.
                if (_ConfigurationStatus != ConfigurationState.New)
                {
                    return "UnassignedDeviceGroupMenu";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Describes the device filter
        /// </summary>
        public string ConfigurationFilter
        {
            get
            {
                return _ConfigurationFilter;
            }

            // Setting this only replaces the stored string; the DataView's RowFilter stays as
            // built in the constructor.
            set
            {
                _ConfigurationFilter = value;
            }
        }

        /// <summary>
        /// Description of parent
        /// </summary>
        public string ParentDescription
        {
            get;
            set;
        }

        #endregion
    }
}
