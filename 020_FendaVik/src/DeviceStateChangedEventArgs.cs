/*
 * Event data holding a device name and its DeviceState, both fixed by the constructor; the name is
 * stored unchecked, so it may be null.
 */
using System;

namespace FendaVik
{
    public class DeviceStateChangedEventArgs : EventArgs
    {
        private string deviceName;
        private DeviceState state;

        public DeviceStateChangedEventArgs(string  deviceName, DeviceState state)
        {
            this.deviceName = deviceName;
            this.state = state;
        }

        public string DeviceName
        {
            get { return deviceName; }
        }

        public DeviceState State
        {
            get { return state; }
        }
    }
}
