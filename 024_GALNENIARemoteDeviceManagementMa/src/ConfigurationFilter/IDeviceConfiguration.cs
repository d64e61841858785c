/*
 * Exposes the configuration row that backs a device configuration item.
 */
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    public interface IDeviceConfiguration
    {
        ConfigurationRow ConfigurationRow
        {
            get;
        }
    }
}
