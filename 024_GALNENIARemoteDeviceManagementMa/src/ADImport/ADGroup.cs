/*
 * Models a directory group for import: its users and a selector whose single button adds one
 * device to every user. The constructor wires that button to AddDevicePressed. It offers only
 * device types that need no serial in a modal dialog and, on confirmation, hands the chosen device
 * to each user through AddCopyOfLoginBasedDevice.
 */
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public class ADGroup : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        #region Members

        public string FriendlyName { get; set; }

        private ADState _State;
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

        public string Name { get; set; }
        public ObservableCollection<ADUser> Users { get; private set; } = new ObservableCollection<ADUser>();


        #endregion

        #region DeviceSelector Part

        /// <summary>
        /// Created once per group; the constructor fills its caption and command, so both are set
        /// before anything reads them.
        /// </summary>
        public ADGroupDeviceSelector DeviceSelector { get; private set; } = new ADGroupDeviceSelector();

        public ADGroup ()
        {
            DeviceSelector.AddButtonText = Res.ManagementConsole_ADImport_AddDeviceToAll;
            DeviceSelector.AddDeviceCommand = new RelayCommand(AddDevicePressed);
        }

        private void AddDevicePressed()
        {
            AddDeviceWindow dialog = new AddDeviceWindow();
            AddDeviceVM vm = new AddDeviceVM();
            vm.Text = string.Format(Res.ManagementConsole_ADImport_SelectDeviceToAdd_Group, Name);
            foreach (ADNameLFH device in AddDeviceVM.AllDevices)
            {
                // Only devices without a serial number can be added
                if (!device.IsSerialNeeded)
                {
                    vm.DeviceList.Add(device);
                }
            }
            // Preselects the type added last time, if that type is in this filtered list.
            vm.SetLastSelectedDevice();
            dialog.DataContext = vm;
            // A null dialog result counts as cancel through GetValueOrDefault.
            if (dialog.ShowDialog(Application.Current.MainWindow).GetValueOrDefault())
            {
                // SelectedADDevice is read once here, so every user receives the same ADDevice
                // instance to copy from.
                AddDeviceToAllUsers(vm.SelectedADDevice);
            }
        }

        public void AddDeviceToAllUsers(ADDevice device)
        {
            foreach (ADUser user in Users)
            {
                user.AddCopyOfLoginBasedDevice(device);
            }
        }

        #endregion
    }
}
