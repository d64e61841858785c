using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    /// <summary>The root of the configuration tree ("all configurations"); the units and device groups hang under it.</summary>
    public class ConfigurationFilterRootItem : TreeViewItem
    {
    }
}
