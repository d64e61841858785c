/*
 * Converts between DeviceButton and DragonCommandBindingKeys by shifting the underlying integer by
 * one, so button value 1 maps to key 0.
 */
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.UICommon.Enums
{
    public static class DragonCommandBindingKeysExtensions
    {
        public static DragonCommandBindingKeys ToDragonCommandBindingKeys(this DeviceButton button)
        {
            return (DragonCommandBindingKeys)(button - 1);
        }

        public static DeviceButton ToDeviceButton(this DragonCommandBindingKeys button)
        {
            return (DeviceButton)((int)button + 1);
        }
    }
}
