// Stand-in for the SpeechMike COM control (coclass SpeechMikeControlClass of PIA.SpMikeCtrl): the devices
// are those of the device file (see DeviceStore); settings and button assignments are read from and
// written to it, and while the control is active, a change of a device's Connected or RemoteControl
// value in the file is reported as the matching event.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace PIA.SpMikeCtrl
{
    public class SpeechMikeControlClass : SpeechMikeControl
    {
        private const int POLL_MS = 300;
        private const int E_INVALIDARG = unchecked((int)0x80070057);

        private readonly object _sync = new object();
        private DeviceStore _store;
        private Timer _watch;

        public event _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler SPMEventDeviceConnected;
        public event _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler SPMEventDeviceDisconnected;
        public event _DSpeechMikeControlEvents_SPMEventBarcodeScannedEventHandler SPMEventBarcodeScanned;
        public event _DSpeechMikeControlEvents_SPMEventRemoteControlStatusChangedEventHandler SPMEventRemoteControlStatusChanged;
        /// <summary>A button of a device was pressed or released (the stand-in's devices have no buttons to press: never raised).</summary>
        public event _DSpeechMikeControlEvents_SPMEventButtonEventHandler SPMEventButton;
        /// <summary>The stand-in's devices have no docking station and no radio link: these two are never raised.</summary>
        public event _DSpeechMikeControlEvents_SPMEventDockStatusChangedEventHandler SPMEventDockStatusChanged;
        public event _DSpeechMikeControlEvents_SPMEventWirelessStatusChangedEventHandler SPMEventWirelessStatusChanged;
        public event _DSpeechMikeControlEvents_SPMEventFirmwareUpgradeProgressEventHandler SPMEventFirmwareUpgradeProgress;
        public event _DSpeechMikeControlEvents_SPMEventFirmwareTransferErrorEventHandler SPMEventFirmwareTransferError;

        public SpeechMikeControlClass()
        {
            _store = DeviceStore.Load();
            NumberOfDevices = new IndexedProperty<int>(CountDevices);
            DeviceInfoFromId = new IndexedProperty<CSpmDeviceInfo>(id =>
            {
                Device d = Find(id, false);
                return d == null ? null : new CSpmDeviceInfo(d);
            });
            DeviceInfo = new IndexedProperty<CSpmDeviceInfo>(get_DeviceInfo);
            DeviceConfiguration = new IndexedProperty<CSpmDeviceConfiguration>(id => new CSpmDeviceConfiguration(this, Find(id, true)));
            BarcodeMode = SettingProperty<spmBarcodeMode>("BarcodeMode", v => (spmBarcodeMode)v, v => (int)v);
            ScrollWheel = SettingProperty("ScrollWheel", v => v != 0, v => v ? 1 : 0);
            ScrollWheelVolume = SettingProperty("ScrollWheelVolume", v => v != 0, v => v ? 1 : 0);
            Lock = SettingProperty("Lock", v => v != 0, v => v ? 1 : 0);
            LowPowerMode = SettingProperty("LowPowerMode", v => v != 0, v => v ? 1 : 0);
            SwitchClicks = SettingProperty("SwitchClicks", v => v != 0, v => v ? 1 : 0);
            Trackball = SettingProperty("Trackball", v => v != 0, v => v ? 1 : 0);
            TrackballSensitivity = SettingProperty("TrackballSensitivity", v => (spmTrackballSensitivity)v, v => (int)v);
        }

        /// <summary>
        /// Reports the connected devices and starts watching the device file.
        /// </summary>
        public void Activate()
        {
            int[] connected;
            lock (_sync)
            {
                _store = DeviceStore.Load();
                connected = _store.Devices.Where(d => d.Connected).Select(d => d.Id).ToArray();
                if (_watch == null)
                {
                    _watch = new Timer(Watch, null, POLL_MS, POLL_MS);
                }
            }
            foreach (int id in connected)
            {
                SPMEventDeviceConnected?.Invoke(id);
            }
        }

        public void Deactivate()
        {
            lock (_sync)
            {
                if (_watch != null)
                {
                    _watch.Dispose();
                    _watch = null;
                }
            }
        }

        public IndexedProperty<int> NumberOfDevices { get; private set; }
        public IndexedProperty<CSpmDeviceInfo> DeviceInfoFromId { get; private set; }
        public IndexedProperty<CSpmDeviceConfiguration> DeviceConfiguration { get; private set; }
        /// <summary>The same as get_DeviceInfo, as an indexed property.</summary>
        public IndexedProperty<CSpmDeviceInfo> DeviceInfo { get; private set; }
        public IndexedProperty<spmBarcodeMode> BarcodeMode { get; private set; }
        public IndexedProperty<bool> ScrollWheel { get; private set; }
        public IndexedProperty<bool> ScrollWheelVolume { get; private set; }
        public IndexedProperty<bool> Lock { get; private set; }
        public IndexedProperty<bool> LowPowerMode { get; private set; }
        public IndexedProperty<bool> SwitchClicks { get; private set; }
        public IndexedProperty<bool> Trackball { get; private set; }
        public IndexedProperty<spmTrackballSensitivity> TrackballSensitivity { get; private set; }

        /// <summary>The index counts the connected devices in the order of the device file.</summary>
        public CSpmDeviceInfo get_DeviceInfo(int index)
        {
            lock (_sync)
            {
                Device d = _store.Devices.Where(x => x.Connected).ElementAtOrDefault(index);
                return d == null ? null : new CSpmDeviceInfo(d);
            }
        }

        public void GetButtonEvent(int deviceId, spmSpeechMikeButtons button, out spmConfigurationEvents configEvent)
        {
            lock (_sync)
            {
                int value;
                configEvent = (spmConfigurationEvents)(Find(deviceId, true).Buttons.TryGetValue((int)button, out value) ? value : 0);
            }
        }

        public void SetButtonEvent(int deviceId, spmSpeechMikeButtons button, spmConfigurationEvents configEvent)
        {
            Change(deviceId, d => d.Buttons[(int)button] = (int)configEvent);
        }

        /// <summary>
        /// The assignment of a button in keyboard mode, or in browser mode: a microphone event, modifier keys, a
        /// key code (0: none) and, in browser mode, the gamepad button.
        /// </summary>
        public void GetButtonHotkeyEvent(int deviceId, spmSpeechMikeButtons button, bool browserMode, out int microphoneEvent, out int modifiers, out int keyCode, out bool gamepad)
        {
            lock (_sync)
            {
                int[] value;
                if (!Find(deviceId, true).Hotkeys.TryGetValue(Device.HotkeyIndex(button, browserMode), out value))
                {
                    value = new int[4];
                }
                microphoneEvent = value[0];
                modifiers = value[1];
                keyCode = value[2];
                gamepad = value[3] != 0;
            }
        }

        public void SetButtonHotkeyEvent(int deviceId, spmSpeechMikeButtons button, bool browserMode, int microphoneEvent, int modifiers, int keyCode, bool gamepad)
        {
            Change(deviceId, d => d.Hotkeys[Device.HotkeyIndex(button, browserMode)] = new[] { microphoneEvent, modifiers, keyCode, gamepad ? 1 : 0 });
        }

        public void GetBarcodeTriggerButton(int deviceId, spmSpeechMikeButtons button, out bool enabled)
        {
            lock (_sync)
            {
                enabled = Find(deviceId, true).BarcodeTriggers.Contains((int)button);
            }
        }

        public void SetBarcodeTriggerButton(int deviceId, spmSpeechMikeButtons button, bool enabled)
        {
            Change(deviceId, d =>
            {
                if (enabled)
                {
                    d.BarcodeTriggers.Add((int)button);
                }
                else
                {
                    d.BarcodeTriggers.Remove((int)button);
                }
                if (!d.Buttons.ContainsKey((int)button))
                {
                    d.Buttons[(int)button] = 0;
                }
            });
        }

        public void GetFootControlPedalMessage(spmDeviceID deviceId, int pedal, out spmControlDeviceEvent message)
        {
            lock (_sync)
            {
                int value;
                message = (spmControlDeviceEvent)(FootControl((int)deviceId).Pedals.TryGetValue(pedal, out value) ? value : 0);
            }
        }

        public void SetFootControlPedalMessage(spmDeviceID deviceId, int pedal, spmControlDeviceEvent message)
        {
            Change(FootControl((int)deviceId).Id, d => d.Pedals[pedal] = (int)message);
        }

        public void GetFootControlButtonMessage(int button, out spmControlDeviceEvent message)
        {
            GetFootControlTypeButtonMessage(0, button, out message);
        }

        public void SetFootControlButtonMessage(int button, spmControlDeviceEvent message)
        {
            SetFootControlTypeButtonMessage(0, button, message);
        }

        public void GetFootControlTypeButtonMessage(spmDeviceID deviceId, int button, out spmControlDeviceEvent message)
        {
            lock (_sync)
            {
                int value;
                message = (spmControlDeviceEvent)(FootControl((int)deviceId).FootButtons.TryGetValue(button, out value) ? value : 0);
            }
        }

        public void SetFootControlTypeButtonMessage(spmDeviceID deviceId, int button, spmControlDeviceEvent message)
        {
            Change(FootControl((int)deviceId).Id, d => d.FootButtons[button] = (int)message);
        }

        /// <summary>
        /// Writes a device configuration back (CSpmDeviceConfiguration.UploadConfiguration).
        /// </summary>
        internal void Upload(int deviceId, System.Collections.Generic.Dictionary<string, int> settings)
        {
            Change(deviceId, d =>
            {
                foreach (var setting in settings)
                {
                    d.Settings[setting.Key] = setting.Value;
                }
            });
        }

        /// <summary>The information of a connected device; null when no connected device has the id.</summary>
        public CSpmDeviceInfo get_DeviceInfoFromId(int deviceId)
        {
            return DeviceInfoFromId[deviceId];
        }

        /// <summary>Sets what a device's display shows (device id 0: every connected device); kept as its DisplayState.</summary>
        public void DisplayState(int deviceId, spmDisplayState state)
        {
            lock (_sync)
            {
                foreach (Device d in _store.Devices.Where(x => x.Connected && (deviceId == 0 || x.Id == deviceId)))
                {
                    d.Settings["DisplayState"] = (int)state;
                }
                _store.Save();
            }
        }

        public CFirmwareData CreateFirmwareData(byte[] firmwareFileContent)
        {
            return new CFirmwareData(firmwareFileContent);
        }

        /// <summary>
        /// Writes the file's firmware version to the device (for a combined wireless file, the
        /// device's own part and the AirBridge version), reporting progress in steps of 20 percent.
        /// </summary>
        public void UpgradeFirmware(int deviceId, CFirmwareData firmware)
        {
            lock (_sync)
            {
                Find(deviceId, true);
            }
            for (int percent = 0; percent < 100; percent += 20)
            {
                SPMEventFirmwareUpgradeProgress?.Invoke(deviceId, percent);
            }
            Change(deviceId, d =>
            {
                if (firmware.TargetDeviceType == spmFirmwareDeviceType.spmFirmwareSpeechMike_Wireless_Combined)
                {
                    d.Settings["FirmwareVersionMajorAirBridge"] = firmware.FirmwareVersionMajor;
                    d.Settings["FirmwareVersionMinorAirBridge"] = firmware.FirmwareVersionMinor;
                    d.FirmwareMajor = firmware.FirmwareVersionMajorSpeechMikePremiumAir;
                    d.FirmwareMinor = firmware.FirmwareVersionMinorSpeechMikePremiumAir;
                }
                else
                {
                    d.FirmwareMajor = firmware.FirmwareVersionMajor;
                    d.FirmwareMinor = firmware.FirmwareVersionMinor;
                }
            });
            SPMEventFirmwareUpgradeProgress?.Invoke(deviceId, 100);
            // the device restarts with its new firmware
            SPMEventDeviceDisconnected?.Invoke(deviceId);
            SPMEventDeviceConnected?.Invoke(deviceId);
        }

        private IndexedProperty<T> SettingProperty<T>(string name, Func<int, T> fromValue, Func<T, int> toValue)
        {
            return new IndexedProperty<T>(
                id => { lock (_sync) { return fromValue(Find(id, true).Setting(name)); } },
                (id, value) => Change(id, d => d.Settings[name] = toValue(value)));
        }

        /// <summary>Device type 0 counts every connected device; a device id counts that device.</summary>
        private int CountDevices(int deviceType)
        {
            lock (_sync)
            {
                return _store.Devices.Count(d => d.Connected && (deviceType == 0 || d.Type == deviceType || d.Id == deviceType));
            }
        }

        private Device Find(int deviceId, bool required)
        {
            lock (_sync)
            {
                Device d = _store.Devices.FirstOrDefault(x => x.Connected && x.Id == deviceId);
                if (d == null && required)
                {
                    throw new COMException("No connected SpeechMike device with id " + deviceId.ToString("X8"), E_INVALIDARG);
                }
                return d;
            }
        }

        /// <summary>
        /// The foot control with the given id; an id that names no single device (an "all foot
        /// controls" id or 0) takes the first connected one.
        /// </summary>
        private Device FootControl(int deviceId)
        {
            const int FOOT_CONTROL_TYPE = 3;
            Device d = _store.Devices.FirstOrDefault(x => x.Connected && x.Type == FOOT_CONTROL_TYPE && x.Id == deviceId)
                ?? _store.Devices.FirstOrDefault(x => x.Connected && x.Type == FOOT_CONTROL_TYPE && (deviceId & 0xFFFF) != Device.VendorId);
            if (d == null)
            {
                throw new COMException("No connected foot control with id " + deviceId.ToString("X8"), E_INVALIDARG);
            }
            return d;
        }

        private void Change(int deviceId, Action<Device> change)
        {
            lock (_sync)
            {
                change(Find(deviceId, true));
                _store.Save();
            }
        }

        /// <summary>
        /// Reloads the device file when its text changed and reports what changed for each device.
        /// </summary>
        private void Watch(object state)
        {
            Action raise = null;
            lock (_sync)
            {
                if (_watch == null)
                {
                    return;
                }
                DeviceStore now;
                try
                {
                    now = DeviceStore.Load();
                }
                catch (Exception)
                {
                    return; // the file is being written; the next poll reads it
                }
                if (now.Text == _store.Text)
                {
                    return;
                }
                foreach (Device d in now.Devices)
                {
                    Device before = _store.Devices.FirstOrDefault(x => x.Id == d.Id);
                    int id = d.Id;
                    if (d.Connected && (before == null || !before.Connected))
                    {
                        raise += () => SPMEventDeviceConnected?.Invoke(id);
                    }
                    else if (!d.Connected && before != null && before.Connected)
                    {
                        raise += () => SPMEventDeviceDisconnected?.Invoke(id);
                    }
                    if (before != null && d.Connected && before.RemoteControl != d.RemoteControl)
                    {
                        var status = (spmRemoteControlStatus)d.RemoteControl;
                        raise += () => SPMEventRemoteControlStatusChanged?.Invoke(id, status);
                    }
                }
                foreach (Device gone in _store.Devices.Where(b => b.Connected && now.Devices.All(d => d.Id != b.Id)))
                {
                    int id = gone.Id;
                    raise += () => SPMEventDeviceDisconnected?.Invoke(id);
                }
                _store = now;
            }
            raise?.Invoke();
        }
    }
}
