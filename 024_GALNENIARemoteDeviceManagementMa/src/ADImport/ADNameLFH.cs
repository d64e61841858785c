/*
 * Pairs a device LFH number with its type name. LFH values 1100 and 2100, and any value of 7000 or
 * above, count as serial devices.
 */
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
	public class ADNameLFH
	{
		public static bool IsSerialDevice(int lfh)
		{
			return lfh == 1100 || lfh == 2100 || lfh >= 7000;
		}

		public int LFH { get; private set; }
		public string Name { get; private set; }

		public ADNameLFH()
		{
		}

		public ADNameLFH(int lfh)
		{
			LFH = lfh;
			Name = DeviceInfo.GetDeviceTypeNameWithLFH(LFH);
		}

		public bool IsSerialNeeded
		{
			get { return IsSerialDevice(LFH); }
		}
	}
}
