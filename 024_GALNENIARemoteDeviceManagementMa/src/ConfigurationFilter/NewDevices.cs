namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using System;

    using Common;

    using global::GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;

    /// <summary>
    /// Darstellungselement für neue Geräte
    /// </summary>
    public class NewDevices : SpecialUnitBase
    {
        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public NewDevices()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("NewDevices", "NewDevices");
            // Restricts the base device filter to new devices, e.g. "(Serial is not null or Login
            // is not null) AND Status = <New>".
            _ConfigurationFilter += " AND " + string.Format("Status = {0}", (int)ConfigurationState.New);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Anzeigename (neue Geräte)
        /// </summary>
        public override string Name
        {
            get
            {
                return Res.ManagementConsole_ConfigurationPage_NewDevices;
            }
        }

        /// <summary>
        /// Leerstring, da hier der gleiche Kontext-Menü wie beim Org-Folder verwendet wird.
        /// </summary>
        public override string ContextMenuName
        {
            get
            {
                // An empty name makes the view fall back to the organisational-folder menu, as the
                // summary states.
                return string.Empty;
            }
        }
        /// <summary>
        /// Icon path
        /// </summary>
        public override Uri IconPath
        {
            get
            {
                return ConfigurationFilterIcons.IconFolderNew;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fügt einen Nod mit Gruppe bei, wenn noch unvorhanden.
        /// </summary>
        /// <param name="lfh">
        /// identifier LFH
        /// </param>
        /// <returns>
        /// <see cref="SpecialDeviceGroup"/>-Instanz
        /// </returns>
        /// <remarks>
        /// Specialized interface comes into action if the configfilter is building the tree
        /// </remarks>
        public SpecialDeviceGroup AddSpecialGroup(int lfh)
        {
            // Returns null when a group for this LFH already exists.
            return AddSpecialGroup(lfh, ConfigurationState.New);
        }

        #endregion
    }
}
