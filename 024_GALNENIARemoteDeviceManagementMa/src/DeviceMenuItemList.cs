/*
 * Wraps each integer LFH code in a DeviceMenuItemData, whose display name is the device-type name
 * for that code plus an ellipsis. The items sit in an observable collection, so bound menus update
 * as FillFromArray appends them; the method never clears existing items.
 */
using System.Collections.ObjectModel;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
	public class DeviceMenuItemData
	{
		public int LFH { get; private set; }

		public string DeviceTypeMenuItemName
		{
			get 
			{
				return DeviceInfo.GetDeviceTypeNameWithLFH(LFH) + "...";
			}
		}

		public DeviceMenuItemData(int lfh)
		{
			Trace.LogEnter("DeviceMenuItem", "DeviceMenuItem");
			Trace.LogInfo("lfh = {0}", lfh);
			LFH = lfh;
		}
	}

	public class DeviceMenuItemList : ObservableCollection<DeviceMenuItemData>
	{
        public void FillFromArray(int[] lfhList)
		{
			Trace.LogEnter("DeviceMenuItemList", "FillFromArray");
            foreach (var item in lfhList)
            {
                Add(new DeviceMenuItemData(item));
            }
		}
	}
}
