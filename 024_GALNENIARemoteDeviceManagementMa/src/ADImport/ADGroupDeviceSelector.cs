/*
 * Holds the caption and command of one add-device button; ADGroup fills both in its constructor.
 */
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public class ADGroupDeviceSelector : NotifyPropertyChangedObjectBase
    {
        public RelayCommand AddDeviceCommand { get; set; }
        public string AddButtonText { get; set; }
    }
}
