/*
 * Keeps a list of the connected SpeechMike devices that the SpeechMike control reports, and
 * forwards button assignments and firmware work to that control. Init creates the control and
 * subscribes to its connect and disconnect events. The handlers change the shared list under a
 * lock and then raise DeviceListChanged. DeviceList hands out copies, so a reader never walks the
 * list while a handler changes it. The button and firmware members call through Control, so they
 * need Init to have run first. Firmware reads files from a folder and lets the control tell which
 * of them are firmware.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALNENIA.Common.Logger;
using PIA.SpMikeCtrl;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>
    /// The SpeechMike control of the application and the list of the connected devices that the factory defaults know.
    /// </summary>
    public static class SpeechMike
    {
        public enum DeviceListChangeOperation
        {
            DeviceAdded,
            DeviceRemoved,
        }

        public delegate void DeviceListChangedDelegate(DeviceListChangeOperation operation, int deviceId);

        /// <summary>Raised on the control's thread after a device was added to or removed from DeviceList.</summary>
        public static event DeviceListChangedDelegate DeviceListChanged;

        /// <summary>
        /// Guards _DeviceList; every read and write of the list, including the copy made by
        /// DeviceList, takes this lock.
        /// </summary>
        private static readonly object _Sync = new object();
        private static readonly DeviceInfoList _DeviceList = new DeviceInfoList();

        public static SpeechMikeControlClass Control { get; private set; }

        /// <summary>A copy of the list of the connected devices.</summary>
        public static DeviceInfoList DeviceList
        {
            get
            {
                lock (_Sync)
                {
                    // The copy can be enumerated or changed without affecting the shared list; it
                    // holds the same DeviceInfo objects.
                    var copy = new DeviceInfoList();
                    foreach (var device in _DeviceList)
                        copy.Add(device);
                    return copy;
                }
            }
        }

        /// <summary>Creates the control and lists the connected devices.</summary>
        public static void Init()
        {
            Trace.LogEnter("SpeechMike", "Init");
            Control = new SpeechMikeControlClass();
            // The handlers are attached before Activate, so devices the control reports as
            // Activate runs still reach the list.
            Control.SPMEventDeviceConnected += Control_DeviceConnected;
            Control.SPMEventDeviceDisconnected += Control_DeviceDisconnected;
            Control.Activate();
        }

        public static void Shutdown()
        {
            Trace.LogEnter("SpeechMike", "Shutdown");
            // A Shutdown before Init finds no control and does nothing.
            if (Control == null)
                return;
            Control.Deactivate();
            Control.SPMEventDeviceConnected -= Control_DeviceConnected;
            Control.SPMEventDeviceDisconnected -= Control_DeviceDisconnected;
            // Clearing raises no DeviceRemoved events, so listeners are not told that these
            // devices are gone.
            lock (_Sync)
                _DeviceList.Clear();
        }

        private static void Control_DeviceConnected(int deviceId)
        {
            Trace.LogEnter("SpeechMike", "Control_DeviceConnected", null, deviceId);
            // A device the control gives no info for is dropped silently, with no event.
            ISpmDeviceInfo info = Control.get_DeviceInfoFromId(deviceId);
            if (info == null)
                return;
            var device = new DeviceInfo(deviceId, info.LFHNumber);
            lock (_Sync)
            {
                // devices the factory defaults don't know are not shown
                if (!device.IsKnown || _DeviceList.Any(d => d.Id == deviceId))
                    return;
                _DeviceList.Add(device);
            }
            // The event is raised only after the lock is released, so a handler does not hold up
            // other threads that read the list. It is not raised for unknown devices or for
            // repeated connects of the same id.
            DeviceListChanged?.Invoke(DeviceListChangeOperation.DeviceAdded, deviceId);
        }

        private static void Control_DeviceDisconnected(int deviceId)
        {
            Trace.LogEnter("SpeechMike", "Control_DeviceDisconnected", null, deviceId);
            lock (_Sync)
            {
                // An id that is not in the list, such as an unknown device or one already removed,
                // returns without an event, so every removal matches an earlier addition.
                DeviceInfo device = _DeviceList.FirstOrDefault(d => d.Id == deviceId);
                if (device == null)
                    return;
                _DeviceList.Remove(device);
            }
            DeviceListChanged?.Invoke(DeviceListChangeOperation.DeviceRemoved, deviceId);
        }

        /// <summary>What a button of a device in keyboard or browser mode sends besides a key: a microphone event, or none.</summary>
        public enum MicrophoneEvent
        {
            SM_MICROPHONEEVENT_NO_OPERATION = 0,
            SM_MICROPHONEEVENT_DOWN = 1,
            SM_MICROPHONEEVENT_UP = 2,
            SM_MICROPHONEEVENT_SHORTCLICK = 3,
            SM_MICROPHONEEVENT_LONGCLICK = 4,
        }

        /// <summary>The keyboard-mode assignment of a button as the device holds it: a microphone event, or a key with its modifiers.</summary>
        public static void GetButtonKeyboardEvent(DeviceInfo device, spmSpeechMikeButtons button, out MicrophoneEvent microphoneEvent, out bool control, out bool shift, out bool alt, out bool windows, out System.Windows.Input.Key? key)
        {
            bool gamepad;
            // Keyboard mode has no gamepad assignment, so that value is read and discarded.
            GetButtonEvent(device, button, false, out microphoneEvent, out control, out shift, out alt, out windows, out key, out gamepad);
        }

        public static void SetButtonKeyboardEvent(DeviceInfo device, spmSpeechMikeButtons button, MicrophoneEvent microphoneEvent, bool control, bool shift, bool alt, bool windows, System.Windows.Input.Key? key)
        {
            // Keyboard mode always writes the gamepad flag as false.
            SetButtonEvent(device, button, false, microphoneEvent, control, shift, alt, windows, key, false);
        }

        /// <summary>The browser-mode assignment of a button: a hotkey, the gamepad button, and a microphone event.</summary>
        public static void GetButtonBrowserEvent(DeviceInfo device, spmSpeechMikeButtons button, out MicrophoneEvent microphoneEvent, out bool control, out bool shift, out bool alt, out bool windows, out System.Windows.Input.Key? key, out bool gamepad)
        {
            GetButtonEvent(device, button, true, out microphoneEvent, out control, out shift, out alt, out windows, out key, out gamepad);
        }

        public static void SetButtonBrowserEvent(DeviceInfo device, spmSpeechMikeButtons button, MicrophoneEvent microphoneEvent, bool control, bool shift, bool alt, bool windows, System.Windows.Input.Key? key, bool gamepad)
        {
            SetButtonEvent(device, button, true, microphoneEvent, control, shift, alt, windows, key, gamepad);
        }

        private static void GetButtonEvent(DeviceInfo device, spmSpeechMikeButtons button, bool browserMode, out MicrophoneEvent microphoneEvent, out bool control, out bool shift, out bool alt, out bool windows, out System.Windows.Input.Key? key, out bool gamepad)
        {
            Trace.LogEnter("SpeechMike", "GetButtonEvent", null, device, button, browserMode);
            int micEvent, modifiers, keyCode;
            Control.GetButtonHotkeyEvent(device.Id, button, browserMode, out micEvent, out modifiers, out keyCode, out gamepad);
            microphoneEvent = (MicrophoneEvent)micEvent;
            // The raw modifier bits are read as WPF ModifierKeys flags (Alt 1, Control 2, Shift 4,
            // Windows 8). For example, 6 gives control and shift true and alt and windows false.
            var keys = (System.Windows.Input.ModifierKeys)modifiers;
            control = keys.HasFlag(System.Windows.Input.ModifierKeys.Control);
            shift = keys.HasFlag(System.Windows.Input.ModifierKeys.Shift);
            alt = keys.HasFlag(System.Windows.Input.ModifierKeys.Alt);
            windows = keys.HasFlag(System.Windows.Input.ModifierKeys.Windows);
            // A key code of 0 means no key and gives null; any other value is cast straight to a
            // WPF Key.
            key = keyCode == 0 ? (System.Windows.Input.Key?)null : (System.Windows.Input.Key)keyCode;
        }

        private static void SetButtonEvent(DeviceInfo device, spmSpeechMikeButtons button, bool browserMode, MicrophoneEvent microphoneEvent, bool control, bool shift, bool alt, bool windows, System.Windows.Input.Key? key, bool gamepad)
        {
            Trace.LogEnter("SpeechMike", "SetButtonEvent", null, device, button, browserMode);
            // This is the inverse of GetButtonEvent. Control with alt gives 3, and a null key is
            // written as 0.
            var keys = System.Windows.Input.ModifierKeys.None;
            if (control) keys |= System.Windows.Input.ModifierKeys.Control;
            if (shift) keys |= System.Windows.Input.ModifierKeys.Shift;
            if (alt) keys |= System.Windows.Input.ModifierKeys.Alt;
            if (windows) keys |= System.Windows.Input.ModifierKeys.Windows;
            Control.SetButtonHotkeyEvent(device.Id, button, browserMode, (int)microphoneEvent, (int)keys,
                key.HasValue ? (int)key.Value : 0, gamepad);
        }

        /// <summary>The event id of a button message: "spmRecordPressed" gives "Record"; 0 gives "NoEvent".</summary>
        public static string GetEventId(spmControlDeviceEvent controlEvent)
        {
            // A value of 0 returns before any name is built.
            if ((int)controlEvent == 0)
                return "NoEvent";
            // A value with no named member turns into its digits and passes through unchanged. A
            // name without the prefix or suffix keeps that part.
            string name = controlEvent.ToString();
            if (name.StartsWith("spm"))
                name = name.Substring(3);
            if (name.EndsWith("Pressed"))
                name = name.Substring(0, name.Length - "Pressed".Length);
            return name;
        }

        /// <summary>
        /// The firmware files the application can install: those of its firmware folder (the setting FirmwareFolder,
        /// else %ProgramData%\Zentevik Speech\Device Control Center\Firmware), read through the control.
        /// </summary>
        public static class Firmware
        {
            public static string Folder
            {
                get
                {
                    string folder = Config.GetValue<string>("FirmwareFolder", null, false);
                    // A setting that is missing or empty falls back to the folder under
                    // CommonApplicationData. The setting is read again on every access.
                    return string.IsNullOrEmpty(folder)
                        ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zentevik Speech", "Device Control Center", "Firmware")
                        : folder;
                }
            }

            /// <summary>The firmware files of the folder with their data; files that are no firmware are left out.</summary>
            private static IEnumerable<Tuple<string, CFirmwareData>> GetFiles(string folder)
            {
                // A missing folder yields nothing, so the version list is empty, no upgrade is
                // found and ImportFiles copies nothing.
                if (!Directory.Exists(folder))
                    yield break;
                foreach (string file in Directory.GetFiles(folder))
                {
                    CFirmwareData data;
                    try
                    {
                        // Each file is read whole and handed to the control. Only a COMException
                        // marks a file as no firmware; other errors, such as I/O errors, reach the
                        // caller. The iterator is lazy, so files are read only while the result is
                        // enumerated.
                        data = Control.CreateFirmwareData(File.ReadAllBytes(file));
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        Trace.LogInfo("no firmware file: {0} ({1})", file, ex.Message);
                        continue;
                    }
                    yield return Tuple.Create(file, data);
                }
            }

            /// <summary>The versions the firmware folder holds for a device family.</summary>
            public static IEnumerable<Version> GetFirmwareVersionList(spmFirmwareDeviceType deviceType)
            {
                // Versions are built from major and minor only. Distinct merges files that hold
                // the same version, and ToList reads all files once, at the time of the call.
                return GetFiles(Folder).Where(f => f.Item2.TargetDeviceType == deviceType)
                    .Select(f => new Version(f.Item2.FirmwareVersionMajor, f.Item2.FirmwareVersionMinor))
                    .Distinct().ToList();
            }

            /// <summary>Whether the folder holds a newer firmware for the device than the one it runs.</summary>
            public static bool HasAnyUpgradeAvailable(DeviceInfo device)
            {
                // FirmwareTargetDeviceType is read through .Value only after this check. A device
                // without a known firmware version gives false.
                if (!device.IsFirmwareUpgradeSupported)
                    return false;
                Version current = device.FirmwareVersion;
                // For example, a device running 2.1 with files for 2.0 and 2.3 gives true, because
                // 2.3 is greater than 2.1.
                return current != null && GetFirmwareVersionList(device.FirmwareTargetDeviceType.Value).Any(v => v > current);
            }

            /// <summary>Copies the firmware files of a folder into the firmware folder; gives their number.</summary>
            public static int ImportFiles(string sourceFolder)
            {
                Trace.LogEnter("SpeechMike.Firmware", "ImportFiles", null, sourceFolder);
                string target = Folder;
                // This does nothing when the folder already exists.
                Directory.CreateDirectory(target);
                int count = 0;
                foreach (var file in GetFiles(sourceFolder))
                {
                    string destination = Path.Combine(target, Path.GetFileName(file.Item1));
                    // Full paths are compared without regard to case, so importing from the
                    // firmware folder itself does not copy a file onto itself. A file with the
                    // same name in the target is overwritten.
                    if (!string.Equals(Path.GetFullPath(destination), Path.GetFullPath(file.Item1), StringComparison.OrdinalIgnoreCase))
                        File.Copy(file.Item1, destination, true);
                    // Files that were already in place are counted too.
                    count++;
                }
                return count;
            }

            /// <summary>Starts writing the firmware of that version to the device; the control reports the progress.</summary>
            public static void StartFirmwareUpgrade(DeviceInfo device, Version version)
            {
                Trace.LogEnter("SpeechMike.Firmware", "StartFirmwareUpgrade", null, device, version);
                // The version must have two parts, as GetFirmwareVersionList gives, because a
                // Version with a build part never equals one built from major and minor. If no
                // file matches, for example because it was removed after the list was built, First
                // throws InvalidOperationException.
                var file = GetFiles(Folder).First(f => f.Item2.TargetDeviceType == device.FirmwareTargetDeviceType
                                                       && new Version(f.Item2.FirmwareVersionMajor, f.Item2.FirmwareVersionMinor) == version);
                Control.UpgradeFirmware(device.Id, file.Item2);
            }
        }
    }
}
