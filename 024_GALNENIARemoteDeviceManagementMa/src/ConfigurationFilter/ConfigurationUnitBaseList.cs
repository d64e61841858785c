using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    /// <summary>
    /// Liste mit Konfigurationseinheiten (unit)
    /// </summary>
    public class ConfigurationUnitBaseList : ObservableCollection<ConfigurationUnitBase>
    {
        #region Constructors

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public ConfigurationUnitBaseList()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "ConfigurationUnitBaseList");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fügt gezielt die Einheit Newdevices hinzu
        /// </summary>
        public void AddNewDevicesConfigurationUnit()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "AddNewDevicesConfigurationUnit");
            // Always index 0; other code reads this[0] as NewDevices.
            Insert(0, new NewDevices());
        }

        /// <summary>
        /// Fügt gezielt die Einheit UnassignedDevices hinzu
        /// </summary>
        public void AddUnassignedConfigurationUnit()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "AddUnassignedConfigurationUnit");
            // Unassigned goes to index 1 when NewDevices exists, else 0; AddSpecialGroup and
            // SpecialGroup_Defeacated expect it at index 1.
            var position = this.SingleOrDefault(c => c.GetType() == typeof (NewDevices)) == null ? 0 : 1;
            Insert(position, new UnassignedDevices());
        }

        /// <summary>
        /// Fügt eine Organisationseinheit zur Sammlung hinzu
        /// </summary>
        /// <param name="organizationUnit"> OrganisationUnit dem angeschlossen wird </param>
        public void AddOrganizationalUnit(OrganizationalUnit organizationUnit)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "AddOrganizationalUnit");

            // Finds the first unit whose name sorts after the new one, ignoring case; e.g.
            // inserting "beta" before "Gamma" keeps "Alpha, beta, Gamma". Fixed nodes are skipped
            // by OfType, so units always follow them.
            var position = this.OfType<OrganizationalUnit>().FirstOrDefault(o => string.Compare(o.Name, organizationUnit.Name, true) > 0);
            // das Element wird an die Stelle eingefügt
            if (position != null)
            {
                Insert(IndexOf(position), organizationUnit);
            }
            else
            {
                // No later name exists, so the unit goes last.
                Add(organizationUnit);
            }
        }

        /// <summary>
        /// Fügt eine Organisationseinheit anhand von ID und Name zur Sammlung hinzu
        /// </summary>
        /// <param name="id">
        /// identity Id der dem angeschlossen wird
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        private void AddOrganizationalUnit(int id, string name)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "AddOrganizationalUnit");
            GALNENIA.Common.Logger.Trace.LogInfo("id = {0}; name = {1}", id, name);

            var organizationUnit = new OrganizationalUnit(id, name);
            AddOrganizationalUnit(organizationUnit);
        }

        /// <summary>
        /// Fügt eine Organisationseinheit anhand einer row zur Sammlung hinzu
        /// </summary>
        /// <param name="orgUnitRow">
        /// data row der Methode
        /// </param>
        public void AddOrganizationalUnit(OrganizationalUnitRow orgUnitRow)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "AddOrganizationalUnit");

            AddOrganizationalUnit(orgUnitRow.Id, orgUnitRow.Name);
        }

        /// <summary>
        /// Benennt die Organisationseinheit um
        /// </summary>
        /// <param name="orgUnitNameFrom">
        /// Der Name von
        /// </param>
        /// <param name="orgUnitNameTo">
        /// Der neue Name
        /// </param>
        public void RenameOrganizationalUnit(string orgUnitNameFrom, string orgUnitNameTo)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "RenameOrganizationalUnit");
            GALNENIA.Common.Logger.Trace.LogInfo("orgUnitNameFrom = {0}; orgUnitNameTo = {1}", orgUnitNameFrom, orgUnitNameTo);

            // Single throws if no unit has the old name (compared case-sensitively here) or if it
            // is duplicated.
            var orgUnit = this.OfType<OrganizationalUnit>().Single(o => o.Name == orgUnitNameFrom);
            // The unit is removed before renaming and reinserted afterwards so it lands at its new
            // sorted position.
            RemoveAt(IndexOf(orgUnit));
            orgUnit.Rename(orgUnitNameTo);

            AddOrganizationalUnit(orgUnit);
        }

        /// <summary>
        /// Löscht den Knoten
        /// </summary>
        /// <param name="orgUnitToDelete">
        /// Wert der Organisationeinheit
        /// </param>
        public void DeleteOrganizationalUnit(OrganizationalUnit orgUnitToDelete)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationUnitBaseList", "DeleteOrganizationalUnit");
            GALNENIA.Common.Logger.Trace.LogInfo("orgUnitToDelete.Name = {0}", orgUnitToDelete.Name);
            Remove(orgUnitToDelete);
        }

        /// <summary>
        /// Fügt eine spezielle Gruppen hinzu
        /// </summary>
        /// <param name="configRow">
        /// Aktuelle Rows der ConfigurationRow
        /// </param>
        public void AddSpecialGroup(ConfigurationRow configRow)
        {
            SpecialDeviceGroup item;
            // Relies on NewDevices at index 0 and UnassignedDevices at index 1, as built by
            // AddConfigurationUnits.
            if (configRow.Status == (int)ConfigurationState.New)
            {
                item = (this[0] as NewDevices).AddSpecialGroup(configRow.LFH);
            }
            else
            {
                item = (this[1] as UnassignedDevices).AddSpecialGroup(configRow.LFH);
            }

            // Null means a group for this LFH already exists under that node, so no second handler
            // is attached.
            if (item != null)
            {
                item.Defecated += SpecialGroup_Defeacated;
            }
        }

        /// <summary>
        /// Raised when the group's view becomes empty; the group is removed from its parent node.
        /// </summary>
        private void SpecialGroup_Defeacated(object sender, ListChangedEventArgs e)
        {
            var specialGroup = (SpecialDeviceGroup)sender;
            // Detached first so the removed group cannot trigger this handler again.
            specialGroup.Defecated -= SpecialGroup_Defeacated;
            if (specialGroup.ConfigurationStatus == ConfigurationState.New)
            {
                ((NewDevices)this[0]).DeviceGroups.Remove(specialGroup);
            }
            else
            {
                ((UnassignedDevices)this[1]).DeviceGroups.Remove(specialGroup);
            }
        }

        #endregion
    }
}
