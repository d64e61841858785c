/*
 * Keeps one shared SpeechAir SDK controller for the process and turns its connect and disconnect
 * callbacks into a single DeviceListChanged event carrying a connected flag. Init must run before
 * ConnectedDevice or GetPSADevice, since both read the static controller field, which is null
 * until then.
 */
using GALNENIA.Common.Logger;
using GALNENIA.SpeechAir.Common.Device;
using GALNENIA.SpeechAir.SDK;

namespace GALNENIA.RemoteDeviceManagement.Common.Device
{
    static class PSAControlWrapper
    {
        private static SpeechAirControl _SpeechAirControl;

        public static void Init()
        {
            Trace.LogEnter(nameof(PSAControlWrapper), nameof(Init));

            _SpeechAirControl = new SpeechAirControl();
            _SpeechAirControl.DeviceConnected += _EventDeviceReady;
            _SpeechAirControl.DeviceDisconnected += PSAControl_PSAEventDeviceDisconnected;
            _SpeechAirControl.AccessMode = SpeechAirControlAccessMode.PRDMUpdaterClientMode;
            _SpeechAirControl.Initialize(SpeechAirControlMode.MasterLockEnabled);
        }

        public static void DeInit()
        {
            Trace.LogEnter(nameof(PSAControlWrapper), nameof(DeInit));
            // Lets DeInit be called before Init without dereferencing the still-null field.
            if (_SpeechAirControl != null)
            {
                _SpeechAirControl.Deinitialize();
            }
        }

        public delegate void DeviceListChangedHandler(bool deviceConnected);
        public static event DeviceListChangedHandler DeviceListChanged;

        public static DeviceInfo ConnectedDevice
        {
            get
            {
                Trace.LogEnter(nameof(PSAControlWrapper), "get_ConnectedDevice");
                var psaDevice = GetPSADevice();
                if (psaDevice==null)
                {
                    return null;
                }
                // Only the device's LFHNumber is kept, paired with the PSA device type.
                return new DeviceInfo(psaDevice.LFHNumber, DeviceType.PSA);
            }
        }

        public static SpeechAirDevice GetPSADevice()
        {
            Trace.LogEnter(nameof(PSAControlWrapper), nameof(GetPSADevice));


            // A null device passes through the cast unchanged, and ConnectedDevice relies on that
            // to return null.
            return (SpeechAirDevice)_SpeechAirControl.ConnectedDevice;

        }



        private static void _EventDeviceReady(GALNENIA.SpeechAir.SDK.ISpeechAirDevice obj)
        {
            Trace.LogEnter(nameof(PSAControlWrapper), nameof(_EventDeviceReady));
            // The SDK device argument is dropped, so listeners read ConnectedDevice to learn which
            // device arrived.
            FireDeviceListChanged(true);
        }

        private static void PSAControl_PSAEventDeviceDisconnected()
        {
            Trace.LogEnter(nameof(PSAControlWrapper), nameof(PSAControl_PSAEventDeviceDisconnected));
            FireDeviceListChanged(false);
        }




        private static void FireDeviceListChanged(bool deviceConnected)
        {
            // The null-conditional call skips raising the event when nothing is subscribed.
            DeviceListChanged?.Invoke(deviceConnected);
        }

    }

}
