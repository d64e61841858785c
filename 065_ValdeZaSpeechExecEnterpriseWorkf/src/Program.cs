/*
 * Allows only one running copy of the Windows Forms client through a named mutex; a later launch
 * instead finds the running window whose caption begins with the application name, restores, shows
 * or foregrounds it, and exits. Main sets up visual styles and the style library, checks that
 * guard, creates local preferences and the main form, runs it, and finally waits briefly for
 * telemetry.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms;
using ValdeZa.SpeechExec.Enterprise.WorkflowManagerClient.Helper;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using API = ValdeZa.SpeechExec.Common.API;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowManagerClient
{
    static class Program
    {
        private static SingleInstance _singleInstance;

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            InfragisticsStyleLibLoader.tryLoadInfragisticsStyleLibraryFromExecutingAssembly();
            // Stored in a static field so the mutex object stays reachable, and thus held, while
            // the application runs.
            _singleInstance = new SingleInstance();
            if (!_singleInstance.IsFirst)
                return;

            LocalPreferencesManager.create();

            FrmTaskManMain mainForm = RouterAdmin.RouterAdmin.CreateTaskManagerClient(true);
            if (mainForm == null)
                return;

            try
            {
            // Run blocks until the form closes; the using then disposes the form before the
            // finally block waits on telemetry.
            using (mainForm)
                {
                System.Windows.Forms.Application.Run(mainForm);
            }
        }
        finally
        {
            // After the form has been closed and just before application shuts down
            // block for up to 10 sec waiting for any telemetry submission.
            global::SpeechExec.Analytics.SEETelemetry.TelemetryFlushingTask?.Wait(TimeSpan.FromSeconds(10));
        }

        }
    }

    internal class SingleInstance : IDisposable
    {
      private static readonly string SPEECHEXEC_COMMON_WINDOW_CAPTION_PREFIX = RouterAdmin.RouterAdmin.ApplicationName;

        private const String SPEECHEXEC_WORKFLOW_MANAGER_MUTEX_NAME = "SpeechExecWorkflowManager_4357644325435";

        private System.Threading.Mutex m_mtxCommonSingleInstance;

        private bool m_bCommonOwnedByThisProcess;

        private bool m_bIsFirst;

        internal SingleInstance()
        {
            Trace.LogEnter("SingleInstance", "SingleInstance");
    // The out flag reports whether this call created the named mutex; with initiallyOwned set to
    // true, that is also exactly when this process owns it.
    m_mtxCommonSingleInstance = new System.Threading.Mutex(true,SPEECHEXEC_WORKFLOW_MANAGER_MUTEX_NAME,out m_bCommonOwnedByThisProcess);
    if (m_bCommonOwnedByThisProcess)
    {
      m_bIsFirst = true;
      return;
    }

    // When its not the first instance bring up the other instance to Front
    try
    {
        IntPtr hwnd = IntPtr.Zero;
            // EnumWindows calls FindWindowCallback for each top-level window; hwnd stays
            // IntPtr.Zero if no caption matches.
            API.APIHelper.EnumWindows(FindWindowCallback, ref hwnd);
        if (API.APIHelper.IsIconic(hwnd))
                API.APIHelper.OpenIcon(hwnd);
        else if (!WinAPIHelper.IsWindowVisible(hwnd))
            API.APIHelper.ShowWindow(hwnd, API.APIHelper.SW_SHOW);
        else
                API.APIHelper.SetForegroundWindow(hwnd);
    }
    catch (Exception e)
    {
      Trace.LogWarning(e.ToString());
    }
    }

        public void Dispose()
        {
        Trace.LogEnter("SingleInstance", "Dispose");
            if (m_bCommonOwnedByThisProcess)
            {
                try
                {
                    // ReleaseMutex throws when the calling thread does not own the mutex; any
                    // exception is swallowed so Dispose cannot fail.
                    m_mtxCommonSingleInstance.ReleaseMutex();
                }
                catch (Exception)
                {
                }
                m_bCommonOwnedByThisProcess = false;
            }
        }

    internal Boolean IsFirst
    {
      get { return m_bIsFirst;}
    }

        private static Boolean FindWindowCallback(IntPtr hWnd, ref IntPtr lParam)
    {
      Trace.LogEnter("SingleInstance", "FindWindowCallback");
      // Get window caption
      System.Text.StringBuilder capText = new System.Text.StringBuilder(100);
      API.APIHelper.GetWindowText(hWnd, capText, capText.Capacity);
      // Returning false stops enumeration at the first window whose caption starts with the
      // application name, and that handle is passed back through lParam.
      if (capText.ToString().StartsWith(SPEECHEXEC_COMMON_WINDOW_CAPTION_PREFIX))
      {
        lParam = hWnd;
        return false;
      }
      return true;
    }
    }
}
