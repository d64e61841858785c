#region using

using System;
using System.Windows.Forms;
using System.Threading;

using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry;

#endregion using

namespace GALNENIA.RemoteDeviceManagement.UpdaterClient
{
    /// <summary>
    /// Program class: application entry point
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The updater application object
        /// </summary>
        private static UpdaterApplication _UpdaterApplication;
        /// <summary>
        /// Held in a static field for the whole process so the named mutex stays alive while the
        /// message loop runs; if it were only a local in Main, it could be collected and released,
        /// letting a second copy start.
        /// </summary>
        private static Mutex _SingleProcessMutex;

        /// <summary>
        /// Application entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Thread.CurrentThread.Name = "UpdaterClientMain";

            // init trace settings
            Globals.InitTrace();
            Globals.InitExceptionHandler();

            UpdaterApplication.InitializeSpeechAirSDKLog();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // isNewMutex is false when another process already created this name, which is how a
            // second running copy is detected.
            _SingleProcessMutex = new Mutex(false, "PRDM_UpdaterClient", out var isNewMutex);
            if (!isNewMutex)
            {
                MessageBox.Show(null, Res.ERROR_UpdaterAlreadyRun, Res.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The delay is in milliseconds; zero or a negative value skips the wait.
            int iStartupDelay = Config.GetValue<int>("StartupDelay", 0);
            if (iStartupDelay > 0)
            {
                // wait for a given amount of time before starting the application
                Thread.Sleep(iStartupDelay);
            }

            // init the telemetry library
            PRDMTelemetry.Initialize();

            // Subscribed before Run so that telemetry is flushed and the updater is notified when
            // the loop ends.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            _UpdaterApplication = new UpdaterApplication();

            // this call will return when Updater Client process exits
            Application.Run();

            // finally close the log file upon exit
            Trace.Close();
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            Trace.LogEnter("UpdaterClient/Program", "Application_ApplicationExit");
            PRDMTelemetry.Flush();

            // Null when exit fires before construction completes.
            if (_UpdaterApplication != null)
            {
                _UpdaterApplication.ExitCalled();
            }
        }
    }
}
