// Stands in for the product's client of an outside telemetry service, which can't be had here: it records its events in the log, nothing more.
using System.Threading.Tasks;
using ValdeZa.SpeechExec.Internal.Logging;

namespace SpeechExec.Analytics
{
    /// <summary>
    /// The programs that report telemetry.
    /// </summary>
    public enum TelemetryClientApp
    {
        EM,
        EM_ST,
        SpeechExecEnterpriseLicenseManager,
        WorkflowManager,
        ZentevikSpeechExecWorkflowManagerClient
    }

    /// <summary>
    /// Names of the tracked events.
    /// </summary>
    public static class SEETelemetryConstants
    {
        public const string SEETelemetryEvent_LicenseManagerStarted = "LicenseManagerStarted";
        public const string SEETelemetryEvent_StatisticsStarted = "StatisticsStarted";
        public const string SEETelemetryEvent_WorkflowManagerClientStarted = "WorkflowManagerClientStarted";
        public const string SEETelemetryEvent_WorkflowManagerServiceStarted = "WorkflowManagerServiceStarted";
    }

    /// <summary>
    /// Records the events of one program in the log once Initialize has named the program.
    /// </summary>
    public static class SEETelemetry
    {
        private static readonly object s_lock = new object();
        private static readonly ILog s_log = Logger.GetLogger("SEETelemetry");
        private static TelemetryClientApp s_app;
        private static int s_pending;

        /// <summary>True once Initialize has run.</summary>
        public static bool IsActive { get; private set; }

        /// <summary>The last flush started by FlushTelemetryInTaskSafe, or null.</summary>
        public static Task TelemetryFlushingTask { get; private set; }

        public static void Initialize(TelemetryClientApp app, int version = 1)
        {
            lock (s_lock)
            {
                s_app = app;
                IsActive = true;
                s_log.Info(string.Format("Telemetry of {0} (version {1}) started", app, version));
            }
        }

        public static void TrackEvent(string eventName)
        {
            lock (s_lock)
            {
                if (!IsActive)
                    return;
                s_pending++;
                s_log.Info(string.Format("Telemetry event of {0}: {1}", s_app, eventName));
            }
        }

        /// <summary>
        /// Starts writing the count of recorded events to the log in a task; never throws.
        /// </summary>
        public static void FlushTelemetryInTaskSafe()
        {
            lock (s_lock)
            {
                if (!IsActive)
                    return;
                int count = s_pending;
                s_pending = 0;
                TelemetryFlushingTask = Task.Run(() => s_log.Info(string.Format("Telemetry of {0} flushed: {1} event(s)", s_app, count)));
            }
        }
    }
}
