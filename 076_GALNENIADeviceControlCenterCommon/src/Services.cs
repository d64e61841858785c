using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common.DeviceList;
using GALNENIA.DeviceControlCenter.Common.Telemetry;
using PIA.SMEXAudio;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>
    /// Watches whether the updater client of the Remote Device Manager runs (it holds the named mutex
    /// PRDM_UpdaterClient): while it runs, the device settings are its to change.
    /// </summary>
    public class PRDMCheck
    {
        public const string MutexName = "PRDM_UpdaterClient";

        public static PRDMCheck I { get; } = new PRDMCheck();

        private Timer _Timer;

        /// <summary>Raised with the new state when the updater starts or ends.</summary>
        public event Action<bool> StateChanged;

        public bool IsRunning { get; private set; }

        /// <summary>Checks now and then every interval (15 s unless given).</summary>
        public void Start(int intervalMilliseconds = 15000)
        {
            IsRunning = IsUpdaterRunning();
            _Timer = new Timer(_ => Check(), null, intervalMilliseconds, intervalMilliseconds);
        }

        public void Stop()
        {
            _Timer?.Dispose();
            _Timer = null;
        }

        /// <summary>Reads the state again; raises StateChanged when it changed.</summary>
        public void Check()
        {
            bool running = IsUpdaterRunning();
            if (running == IsRunning)
                return;
            IsRunning = running;
            StateChanged?.Invoke(running);
        }

        public static bool IsUpdaterRunning()
        {
            try
            {
                using (Mutex.OpenExisting(MutexName))
                    return true;
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                // the mutex exists, it is only not ours to open
                return true;
            }
        }
    }

    /// <summary>SmartMike devices: this build has no SmartMike control, so it lists none of them.</summary>
    public static class SmartMike
    {
        public static void Init()
        {
            Trace.LogInfo("SmartMike: no SmartMike control, no SmartMike devices are listed");
        }
    }

    public static class DragonWrapper
    {
        /// <summary>How the Device Control Center finds Dragon (setting DragonIntegrationMode).</summary>
        public enum DragonIntegrationMode
        {
            Auto,
            Network,
            Constant,
        }
    }

    /// <summary>The audio control of the test recorder, created on first use.</summary>
    public static class SmExAudioWrapper
    {
        private static readonly Lazy<SmXAudioControlClass> _Control = new Lazy<SmXAudioControlClass>(() => new SmXAudioControlClass());

        public static SmXAudioControlClass SmAudioControl => _Control.Value;
    }

    public class GenericComboItem<T>
    {
        public T Value { get; set; }

        public string DisplayText { get; set; }

        public override string ToString() => DisplayText;
    }

    /// <summary>The members of an enum for a combo box, each with the text of the resource prefix + member name.</summary>
    public class GenericComboItemList<T> : ObservableCollection<GenericComboItem<T>>
    {
        public static GenericComboItemList<T> BuildFromEnum(string resourcePrefix, ResourceManager resources, params T[] excluded)
        {
            var list = new GenericComboItemList<T>();
            foreach (T value in Enum.GetValues(typeof(T)).Cast<T>().Distinct().Where(v => !excluded.Contains(v)))
                list.Add(new GenericComboItem<T> { Value = value, DisplayText = resources.GetString(resourcePrefix + value) ?? value.ToString() });
            return list;
        }
    }
}

namespace GALNENIA.DeviceControlCenter.Common.Telemetry
{
    /// <summary>
    /// Stand-in for the QUARAVEX usage telemetry service (no outside service is reached): the events go to the log.
    /// </summary>
    public static class QUARAVEXTelemetry
    {
        public static bool IsEnabled { get; private set; }

        public static void Initialize()
        {
            IsEnabled = Config.GetValue<int>("TelemetryEnabled", 1, false) != 0;
        }

        public static void TrackEvent(string eventName, params (string Name, object Value)[] properties)
        {
            if (!IsEnabled)
                return;
            Trace.LogInfo("telemetry: {0} {1}", eventName, string.Join(", ", properties.Select(p => p.Name + "=" + p.Value)));
        }

        public static void Flush()
        {
        }

        /// <summary>The kind of session ("console" or "remote") and of Windows ("workstation" or "server").</summary>
        public static void GetSessionInfo(StringBuilder remoteMode, int remoteModeCapacity, StringBuilder windowsType, int windowsTypeCapacity)
        {
            remoteMode.Append(Helpers.IsInTerminalSession ? "remote" : "console");
            windowsType.Append(Environment.OSVersion.Platform == PlatformID.Win32NT ? "workstation" : Environment.OSVersion.Platform.ToString());
        }
    }
}

namespace GALNENIA.DeviceControlCenter.Common.DeviceList
{
    using GALNENIA.DeviceControlCenter.Common.Telemetry;

    /// <summary>Reports the devices that come and go (telemetry "Device connected"/"Device disconnected").</summary>
    public class DeviceListManager
    {
        public static DeviceListManager I { get; } = new DeviceListManager();

        public void Start()
        {
            foreach (var device in SpeechMike.DeviceList)
                QUARAVEXTelemetry.TrackEvent("Device connected", ("LFH", device.LFH));
            SpeechMike.DeviceListChanged += (operation, deviceId) =>
                QUARAVEXTelemetry.TrackEvent(operation == SpeechMike.DeviceListChangeOperation.DeviceAdded ? "Device connected" : "Device disconnected", ("id", deviceId));
        }
    }
}
