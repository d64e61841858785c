namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// The number box of the console's windows; the up/down text box of the device control center does the work.
    /// </summary>
    public class UpDownControl : GALNENIA.DeviceControlCenter.Common.UpDownControl
    {
    }
}
