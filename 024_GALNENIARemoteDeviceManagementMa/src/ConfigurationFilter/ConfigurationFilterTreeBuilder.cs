using System.Linq;
using System.Text;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    /// <summary>
    ///     Baut einen Konfigurationbaum auf
    /// </summary>
    public class ConfigurationFilterTreeBuilder
    {
        #region Fields

        private readonly ConfigurationUnitBaseList _list;
        private readonly object _selectedItem;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ConfigurationFilterTreeBuilder"/> Klasse.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="selectedItem">The selected item.</param>
        public ConfigurationFilterTreeBuilder(ConfigurationUnitBaseList list, object selectedItem)
        {
            _list = list;
            _selectedItem = selectedItem;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Baut den Baum auf
        /// </summary>
        public void BuildTree()
        {
            // Order matters: the fixed nodes must sit at index 0 and 1 before special groups are
            // added, because AddSpecialGroup and the reselection below address them by position.
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationFilterTreeBuilder", "BuildTree");

            // alle Unterknoten löschen
            _list.Clear();

            // Fügt die Organisationseinheiten hinzu
            AddConfigurationUnits();

            // Fügt die speziellen Gruppen hinzu, welche in keiner OrgUnit enthalten sind
            AddSpecialDeviceGroups();

            // den vorher selektierten Knoten wieder selektieren
            if (_selectedItem == null)
            {
                // Nothing was selected before the rebuild, so the tree is left with no selection.
                return;
            }

            // die Knoten "Neue Geräte" bzw. "Zugehörige Geräte" werden
            //erkannt und selektiert, falls diese Knoten vorher markiert waren
            if (_selectedItem is UnassignedDevices || _selectedItem is NewDevices)
            {
                // den zuvor ausgewählten Knoten suchen und selektieren
                var node = _list.Single(o => o.GetType() == _selectedItem.GetType());

                // Single throws unless exactly one node of that type exists; BuildTree always adds
                // one NewDevices and one UnassignedDevices, so the match is unique.
                node.Row.IsSelected = true;
            }
            else if (_selectedItem is SpecialDeviceGroup)
            {
                // für die speziellen Geräte muss der entsprechende Knoten gesucht werden (ist tiefer in der Hierarchie eingeordnet)
                var oldItem = _selectedItem as SpecialDeviceGroup;

                // A previous group is matched by its filter text, which encodes LFH and status,
                // not by reference, because the rebuild creates new group instances.
                void SelectSpecialDeviceGroup(SpecialUnitBase b)
                {
                    // SingleOrDefault returns null when the group no longer exists (for example
                    // its last device was moved), and the pattern test then fails, so nothing is
                    // selected.
                    if (!(b.DeviceGroups.SingleOrDefault(o => o.ConfigurationFilter == oldItem.ConfigurationFilter) is SpecialDeviceGroup item) )
                    {
                        return;
                    }

                    item.Row.IsSelected = true;
                }

                // Both fixed nodes are searched because the old group may belong to either; its
                // filter carries the status, so only one of them can match.
                SelectSpecialDeviceGroup(_list[0] as SpecialUnitBase);
                SelectSpecialDeviceGroup(_list[1] as SpecialUnitBase);
            }
            else if (_selectedItem is OrganizationalUnit)
            {
                // die Knoten mit Organizationseinheiten werden erkannt und selektiert, falls diese Knoten vorher markiert waren
                var oldItem = _selectedItem as OrganizationalUnit;

                // den zuvor ausgewählten Knoten suchen
                var node = _list.SingleOrDefault(o => o.Name == oldItem.Name) as OrganizationalUnit;

                // wenn gefunden dann selektieren
                if (node != null)
                {
                    // The match is by name, so a renamed or deleted unit is simply not reselected.
                    node.Row.IsSelected = true;
                }
            }
            else if (_selectedItem is System.Data.DataRowView dataRowView)
            {
                // der entsprechende LFH Knoten wird erkannt und selektiert, falls dieser Knoten vorher markiert war

                // configRow ermitteln, um LFH, ggf. Serial, und OrganizationalUnitId zu selektieren
                var parentRow = dataRowView.Row as ConfigurationRow;

                // Auswahl anhand des Parent-Knoten wird eingeschränkt nur Geräte mit gleichem LFH, Serial und OUID ein Knoten gefunden wird (bitte nur Root Knoten in der Select Expression angeben)
                var dataTable = ConfigurationManager.ConfigDS.Configuration;

                // The filter is built to find exactly one root device row with the same LFH,
                // identity and unit as the old selection; only a single hit is selected.
                var expression = new StringBuilder();

                // LFH is numeric and appended unquoted, e.g. "LFH=5 AND ".
                expression.Append(dataTable.LFHColumn.ColumnName + "=" + parentRow.LFH + " AND ");

                // Login takes precedence over Serial as the identity, matching GetDeviceName.
                if (!parentRow.IsLoginNull())
                {
                    // Single quotes are doubled so a login such as O'Neil stays a valid DataTable
                    // filter literal.
                    expression.Append(dataTable.LoginColumn.ColumnName + "='" + parentRow.Login.Replace("'", "''") + "'");
                }
                else if (!parentRow.IsSerialNull() && parentRow.IsLoginNull())
                {
                    expression.Append(dataTable.SerialColumn.ColumnName + "='" + parentRow.Serial.Replace("'", "''") + "'");
                }
                else
                {
                    // Neither identity is set, so the row is a group row and is matched on both
                    // columns being null.
                    expression.Append(dataTable.SerialColumn.ColumnName + " IS NULL AND " + dataTable.LoginColumn.ColumnName + " IS NULL");
                }

                if (parentRow.IsOrganizationalUnitIdNull())
                {
                    expression.Append(" AND " + dataTable.OrganizationalUnitIdColumn.ColumnName + " IS NULL");
                }
                else
                {
                    expression.Append(" AND " + dataTable.OrganizationalUnitIdColumn.ColumnName + "=" + parentRow.OrganizationalUnitId);
                }

                var res = dataTable.Select(expression.ToString());

                // Zero or several matches leave the selection empty rather than guessing.
                if (res.Length == 1 && res[0] is ConfigurationRow node)
                {
                    node.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Stellt die Spezielle Geräte dar
        /// </summary>
        private void AddSpecialDeviceGroups()
        {
            // Only device rows (with serial or login) outside any unit feed the new and unassigned
            // groups; group rows with neither are excluded.
            var serialAndLoginConfigurations = ConfigurationManager.ConfigDS.Configuration.Select("((serial is not null) or (login is not null)) and OrganizationalUnitId is null");

            foreach (ConfigurationRow configRow in serialAndLoginConfigurations)
            {
                _list.AddSpecialGroup(configRow);
            }
        }

        /// <summary>
        /// Fügt die Organisationseinheiten hinzu
        /// </summary>
        private void AddConfigurationUnits()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationFilterTreeBuilder", "AddConfigurationUnits");
            // NewDevices is inserted at index 0 and UnassignedDevices after it, so they precede
            // all organisational units.
            _list.AddNewDevicesConfigurationUnit();
            _list.AddUnassignedConfigurationUnit();

            // alle gespeicherten OrganisationUnits auslesen und Knoten zufügen
            foreach (OrganizationalUnitRow orgUnitRow in ConfigurationManager.ConfigDS.OrganizationalUnit.Rows)
            {
                // Each unit is inserted in case-insensitive name order by AddOrganizationalUnit.
                _list.AddOrganizationalUnit(orgUnitRow);
            }
        }

        #endregion
    }
}
