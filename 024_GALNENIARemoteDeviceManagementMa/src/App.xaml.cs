using System;
using System.Threading;
using System.Data;
using System.Net.Sockets;
using System.Windows;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
        #region Private Methods
        /// <summary>
        /// On application startup event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // A thread's name can be set only once; setting it again throws
            // InvalidOperationException.
            Thread.CurrentThread.Name = "Main";
            Common.Globals.InitTrace();

            Common.Globals.InitExceptionHandler();
            // These handlers are registered before the main window is built, so exceptions thrown
            // while it is constructed reach them.
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            GALNENIA.SpeechAir.Common.SDKLog.InitWithFactory("PSAM", new Common.NLogToLog4NetLogFactory());
            GALNENIA.SpeechAir.Common.SDKLog.DuplicateFactoryForKey("PSAM", "SDK");
            GALNENIA.Common.Logger.Trace.AttachToTraceSource(System.Diagnostics.PresentationTraceSources.DataBindingSource);

            GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry.PRDMTelemetry.Initialize();

            // Styles are merged before the main window exists, so its elements pick them up when
            // first created.
            LoadStyles();

            // Override the default values so a Culture value is served to avoid being displayed in Czech (Backup's Timestamp..)
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
			GALNENIA.ConfigurationEditor.Res.AddStringSource(GALNENIA.ConfigurationEditor.SpeechAir.Properties.Resources.ResourceManager.GetString);

			var mainWindow = new GALNENIA.RemoteDeviceManagement.ManagementConsole.ManagementMainWindow();
			mainWindow.Show();
			// HandleApplicationException uses this window as dialog owner and casts it to
			// ManagementMainWindow.
			MainWindow = mainWindow;
		}

        /// <summary>
        /// Load WPF styles
        /// </summary>
        private void LoadStyles()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("App", "LoadStyles");
            // Only workstation editions of major version 6 or later get the Vista style; a server
            // edition, such as version 6.2, gets the XP style.
            if (Environment.OSVersion.Version.Major >= 6 && this.IsWorkstationOS())
            {
                // This is for Windows Vista+ OS
                GALNENIA.Common.Logger.Trace.LogInfo("App.LoadStyles: loading Vista style");
                var vistaStyleExtension = (ResourceDictionary)Application.LoadComponent(new Uri(@"/;component/Resources/VistaStyleExtension.xaml", UriKind.Relative));
                Application.Current.Resources.MergedDictionaries.Add(vistaStyleExtension);
            }
            else
            {
                // This is for Windows XP
                GALNENIA.Common.Logger.Trace.LogInfo("App.LoadStyles: loading XP style");
                var xpStyleExtension = (ResourceDictionary)Application.LoadComponent(new Uri(@"/;component/Resources/XPStyleExtension.xaml", UriKind.Relative));
                Application.Current.Resources.MergedDictionaries.Add(xpStyleExtension);
            }
        }

        /// <summary>
        /// Checks if the current OS is a Workstation OS
        /// </summary>
        /// <returns></returns>
        private bool IsWorkstationOS()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("App", "IsWorkstationOS");

            // Initialize the OSVERSIONINFOEX structure.
            WinApi.OSVERSIONINFOEX osInfo = new WinApi.OSVERSIONINFOEX();
            // VerifyVersionInfo requires the structure size to be filled in before the call.
            osInfo.dwOSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(WinApi.OSVERSIONINFOEX));
            osInfo.wProductType = WinApi.VER_NT_WORKSTATION;

            // Initialize the condition mask.
            ulong dwlConditionMask = 0;
            // Only the product type is in the mask, so version numbers are not compared here.
            dwlConditionMask = WinApi.VerSetConditionMask(dwlConditionMask, WinApi.VER_PRODUCT_TYPE, WinApi.VER_EQUAL);

            // Perform the test.
            bool result = WinApi.VerifyVersionInfo(ref osInfo, WinApi.VER_PRODUCT_TYPE, dwlConditionMask);
            // False means either a non-workstation product or a failed call; both lead to the XP
            // style.
            GALNENIA.Common.Logger.Trace.LogInfo("App.IsWorkstationOS={0}", result);
            return result;
        }

        /// <summary>
        /// Shared by the dispatcher and task handlers; a configuration-limit exception, direct or
        /// inside an AggregateException, gets its own dialog instead of the generic error.
        /// </summary>
        private static void HandleApplicationException(Exception ex)
        {
            if (Globals.IsTypeOfExceptionOrFoundInAggregate<RemoteDeviceManagementConfigurationLimitReachedException>(ex))
            {
                var configLimitWindow = new ConfigurationLimitReachedWindow();
                configLimitWindow.Owner = Current.MainWindow;
                configLimitWindow.ShowDialog();

                return;
            }

            Globals.ShowError(ex);

            if (ex is System.Data.DBConcurrencyException)
            {
                GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationPage.ConfigManager.Refresh();
            }

            if (ex is SocketException)
            {
                var window = (ManagementMainWindow)Application.Current.MainWindow;
                // Both connection flags are cleared before the troubleshooter tab is selected.
                GALNENIA.RemoteDeviceManagement.ManagementConsole.ConnectionManager.Instance.Connected = false;
                GALNENIA.RemoteDeviceManagement.ManagementConsole.ConnectionManager.Instance.ConnectedAndLicencedAndSecureModeEnabled = false;
                window.TroubleshooterTabPage.IsSelected = true;
            }
        }

        /// <summary>
        /// Trap unhandled exceptions here
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Information about the event</param>
        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Flushed first, because the recursion case below is left unhandled and may end the
            // process.
            GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry.PRDMTelemetry.Flush();

            // Matched by exact message text, so changing that text where it is thrown breaks this
            // check.
            if (e.Exception is System.InvalidOperationException && e.Exception.Message == "EDITOR LOAD RECURSION ERROR")
            {
                e.Handled = false;
                return;
            }

            // Marking it handled keeps the application running after the error is reported.
            e.Handled = true;
            HandleApplicationException(e.Exception);
        }

        /// <summary>
        /// Trap unhandled excpetion from Tasks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskScheduler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry.PRDMTelemetry.Flush();

            // e.Exception is always an AggregateException here.
            // This event is raised on the finalizer thread, so the handling runs on the UI thread.
            var exception = e.Exception;
            this.Dispatcher.BeginInvoke(new Action(() => HandleApplicationException(exception)));
            
        }

        /// <summary>
        /// On application exit event
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the event object</param>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry.PRDMTelemetry.Flush();

            GALNENIA.Common.Logger.Trace.LogEnter("App", "Application_Exit");
            // Closed last, so nothing can be traced after it.
            GALNENIA.Common.Logger.Trace.Close();
        }
        #endregion
    }
}
