using System.Collections.ObjectModel;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// A list of NameId objects
    /// </summary>
    public class NameIdList : ObservableCollection<NameId> { }
}
