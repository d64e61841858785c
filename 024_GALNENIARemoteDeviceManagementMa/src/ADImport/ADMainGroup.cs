/*
 * Holds one top-level AD category with its child groups. Its device selector's add button offers
 * only device types that need no serial, and adds the chosen device to every user in every child
 * group.
 */
using System.Collections.ObjectModel;
using System.Windows;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
	public class ADMainGroup
	{
		public ADState State { get; set; }
		public string Name { get; set; }
		public string FriendlyName { get; set; }

		public ObservableCollection<ADGroup> Groups { get; private set; } = new ObservableCollection<ADGroup>();

		public ADGroupDeviceSelector DeviceSelector { get; set; } = new ADGroupDeviceSelector();

		public ADMainGroup()
		{
			DeviceSelector.AddDeviceCommand = new RelayCommand(AddDevicePressed);
		}

		private void AddDevicePressed()
		{
			AddDeviceWindow wndAddDevice = new AddDeviceWindow();
			var vm = new AddDeviceVM();
			vm.Text = string.Format(Res.ManagementConsole_ADImport_SelectDeviceToAdd_MainGroup, Name);
			foreach (var device in AddDeviceVM.AllDevices)
			{
				if (!device.IsSerialNeeded)
					vm.DeviceList.Add(device);
			}
			vm.SetLastSelectedDevice();

			wndAddDevice.DataContext = vm;
			if (wndAddDevice.ShowDialog(Application.Current.MainWindow) == true)
			{
				foreach (var group in Groups)
					group.AddDeviceToAllUsers(vm.SelectedADDevice);
			}
		}
	}
}
