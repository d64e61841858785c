using System.Linq;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry
{
    /// <summary>
    /// Usage events of the Remote Device Manager clients (console and updater). No telemetry
    /// service is reached from here: each event is written to the log.
    /// </summary>
    public static class PRDMTelemetry
    {
        private static bool _Initialized;

        public static void Initialize()
        {
            _Initialized = true;
            Trace.LogInfo("PRDMTelemetry: initialized");
        }

        /// <summary>Events tracked before Initialize are dropped.</summary>
        public static void TrackEvent(string name, params (string key, string value)[] properties)
        {
            if (!_Initialized)
            {
                return;
            }
            Trace.LogInfo("PRDMTelemetry: {0} {1}", name,
                string.Join(", ", properties.Select(p => p.key + "=" + p.value)));
        }

        public static void Flush()
        {
            Trace.LogInfo("PRDMTelemetry: flush");
        }
    }
}
