namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using System;
using System.Data;

    using Common;

    using global::GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;
    
    /// <summary>
    /// Erstellt ein Organisationseinheitenobjekt
    /// </summary>
    public class OrganizationalUnit : ConfigurationUnitBase
    {
        #region Fields

        private string _Name;
        private int _Id;
        private DataView _DeviceGroupsView;

        #endregion

        #region Properties

        /// <summary>
        ///  Liefert DataView der Gruppen
        /// </summary>
        public DataView DeviceGroupsView
        {
            get
            {
                return _DeviceGroupsView;
            }
        }

        /// <summary>
        /// Gets the icon path.
        /// </summary>
        /// <value>
		/// The icon path.
        /// </value>
        public override Uri IconPath
        {
            get
            {
                return ConfigurationFilterIcons.IconFolderOrganizationalUnit;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="id">
        /// Id
        /// </param>
        /// <param name="name">
        /// Name
        /// </param>
        public OrganizationalUnit(int id, string name)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("OrganizationalUnit", "OrganizationalUnit");
            GALNENIA.Common.Logger.Trace.LogInfo("id = {0}; name = {1}", id, name);

            // Appended to the base device filter, so this unit shows only devices assigned to it.
            _ConfigurationFilter += string.Format(" AND OrganizationalUnitId = {0}", id);
            _Name = name;
            _Id = id;
            _DeviceGroupsView = new DataView(ConfigurationManager.ConfigDS.Configuration);

            // The second view holds the group rows (no login and no serial) of this unit, the
            // opposite of its device filter.
            _DeviceGroupsView.RowFilter = "Login is null and Serial is null and OrganizationalUnitId = " + id;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Gets den Namen der Organisationseinheit
        /// </summary>
        public override string Name
        {
            get
            {
                return _Name;
            }
        }
        /// <summary>
        /// Gets the identity of the organizational unit
        /// </summary>
        public int Id
        {
            get
            {
                return _Id;
            }
        }

        /// <summary>
        /// Gets den Name des Kontext-Menüs
        /// </summary>
        public override string ContextMenuName
        {
            get
            {
                    return "OrganizationalUnitMenu";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fügt der Organisationseinheit einen Namen zu
        /// </summary>
        /// <param name="newName">
        /// Der neue Namen der Organisationseinheit
        /// </param>
        public void Rename(string newName)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("OrganizationalUnit", "Rename");
            GALNENIA.Common.Logger.Trace.LogInfo("newName = {0}", newName);

            // SetValue raises the change notification for Name;
            // ConfigurationUnitBaseList.RenameOrganizationalUnit re-sorts the list around this
            // call.
            SetValue(ref _Name, newName, "Name");
        }
        #endregion
    }
}
