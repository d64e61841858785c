using System.Collections.ObjectModel;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// Collection of ConfigEditRow
    /// </summary>
    public class ConfigEditList : ObservableCollection<ConfigEditRow> { }
}
