namespace ValdeZa.SpeechExec.Enterprise.Router
{
    using System.Threading;
    using ValdeZa.SpeechExec.Enterprise.Router.Settings;
    using ValdeZa.SpeechExec.Enterprise.Router.TaskManagement;

    /// <summary>
    /// Helper class for the RouterManager
    /// </summary>
    public class RouterManagerHelper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RouterManagerHelper"/> class.
        /// </summary>
        public RouterManagerHelper()
        {
            Trace.LogEnter(nameof(RouterManagerHelper), nameof(RouterManagerHelper));
        }

        /// <summary>
        /// Check whether the settings directory exists
        /// </summary>
        internal virtual void CheckSettingsDirectoryStatus()
        {
            // Despite the name, this triggers the full AppSettings initialization rather than only
            // a directory check.
            Trace.LogEnter(nameof(RouterManagerHelper), nameof(CheckSettingsDirectoryStatus));
            AppSettings.I.Initialize();
        }

        /// <summary>
        /// Creates a timer object with necessary arguments. Can be used for polymorphism.
        /// </summary>
        /// <param name="callBack">Callback to be executed.</param>
        /// <returns>An instance</returns>
        internal virtual Timer CreateTimer(TimerCallback callBack)
        {
            Trace.LogEnter(nameof(RouterManagerHelper), nameof(CreateTimer));
            // The timer is created disarmed; the caller must call Change to start it.
            return new Timer(callBack, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Loads tasks from the tasklist directory
        /// </summary>
        internal virtual void LoadTasks()
        {
            Trace.LogEnter(nameof(RouterManagerHelper), nameof(LoadTasks));
            // Initialize must run before LoadTasks so the tasklist manager is ready to read the
            // directory.
            TasklistManager.I.Initialize();
            TasklistManager.I.LoadTasks();
        }
    }
}
