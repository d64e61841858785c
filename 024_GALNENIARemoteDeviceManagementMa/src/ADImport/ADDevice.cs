/*
 * A bindable record of one device for a directory import: its type, serial, removal command and a
 * State that, unlike the other properties, raises change notification through SetValue when set.
 */
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public class ADDevice : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        public ADNameLFH DeviceType { get; set; }
        public string Serial { get; set; }

        public RelayCommand<ADDevice> RemoveDeviceCommand { get; set; }

        /// <summary>
        /// This object has property state to define its status.
        /// </summary>
        private ADState _State = ADState.New;
        public ADState State
        {
            get
            {
                return _State;
            }

            set
            {
                SetValue(ref _State, value);
            }
        }
    }
}
