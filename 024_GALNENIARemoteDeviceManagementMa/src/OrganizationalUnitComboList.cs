/*
 * Builds the combo box entries once, at construction. First comes an unassigned-devices item with
 * no Tag, then a separator, then one item per organizational unit row.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class OrganizationalUnitComboList : ObservableCollection<Control>
    {
        public OrganizationalUnitComboList()
        {
            // assign unassigned devices
            Add(new ComboBoxItem
            {
                Content = Common.Res.ManagementConsole_ConfigurationPage_UnassignedDevices
            });
            // asign separator
            Add(new Separator());

            // fill device organization list with active OUs
            foreach (var rOU in ConfigurationManager.ConfigDS.OrganizationalUnit)
            {
                // Tag holds the unit Id, which tells units with equal names apart. Later changes
                // to the table are not picked up.
                Add(new ComboBoxItem
                {
                    Content = rOU.Name,
                    Tag = rOU.Id
                });
            }
        }
    }
}
