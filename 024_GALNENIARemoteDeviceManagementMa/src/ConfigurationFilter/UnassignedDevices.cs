using System;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using Common;

    using global::GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;

    /// <summary>
    /// Darstellungselement für nicht zugewiesene Geräte
    /// </summary>
    public class UnassignedDevices : SpecialUnitBase
    {
        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UnassignedDevices()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("UnassignedDevices", "UnassignedDevices");
            // Matches unassigned devices without a unit, the same rows as the special groups below
            // it.
            _ConfigurationFilter += " AND " + string.Format("Status = {0} AND OrganizationalUnitId IS NULL", (int)ConfigurationState.Unassigned);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets den Namen der Spezialeinheit
        /// </summary>
        public override string Name
        {
            get
            {
                return Res.ManagementConsole_ConfigurationPage_UnassignedDevices;
            }
        }

        /// <summary>
        /// Name des Kontext-Menüs für nicht zugewiesene Geräte
        /// </summary>
        public override string ContextMenuName
        {
            get
            {
                return "UnassignedDevicesMenu";
            }
        }
        /// <summary>
        /// Icon path
        /// </summary>
        public override Uri IconPath
        {
            get
            {
                return ConfigurationFilterIcons.IconFolderUnassigned;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a special group device
        /// </summary>
        /// <param name="lfh">
        /// Identifier LFH (type of device)
        /// </param>
        /// <returns>
        /// <see cref="SpecialDeviceGroup"/> instance
        /// </returns>
        /// <remarks>
        /// Specialized interface comes into action if the configfilter is building the tree
        /// </remarks>
        public SpecialDeviceGroup AddSpecialGroup(int lfh)
        {
            // Returns null when a group for this LFH already exists.
            return AddSpecialGroup(lfh, ConfigurationState.Unassigned);
        }

        #endregion
    }
}
