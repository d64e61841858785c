/*
 * Starts the license manager application. Unhandled exceptions from both the UI thread and the app
 * domain go to one handler. The UI language read from the registry is applied to the culture
 * manager, the UI thread and the license client, and then the main form is run. After the message
 * loop ends, the form's license is freed and pending telemetry gets up to ten seconds to flush.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using ValdeZa.SpeechExec.Enterprise.LicenseManager.SystemSettings;
using ValdeZa.SpeechExec.Core.Exceptions;
using System.Reflection;
using System.Drawing;
using System.IO;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using CommonRegistrySettings = ValdeZa.SpeechExec.Enterprise.LicenseManager.SystemSettings.CommonRegistrySettings;
using CultureInfoManager = ValdeZa.SpeechExec.Enterprise.LicenseManager.SystemSettings.CultureInfoManager;
using SpeechExec.Analytics;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{	
	public abstract class Startup
	{
		private static LicenseManagerMainForm _MainForm;
		
		[STAThread]
		static void Main()
		{
	        Application.EnableVisualStyles();
	        Trace.Log("starting LicenseManagerExecutable");

			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
	        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

	        string strLanguageCode = CommonRegistrySettings.CommonInstance.UILanguage;
	        CultureInfoManager.changeCulture(strLanguageCode);
	        // Uses the culture the manager resolved. That is the invariant culture when the stored
	        // code matches no known culture name exactly.
	        Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
	        LicenseClient.LicenseClient.SetLanguage(strLanguageCode);

			AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.Undefined, false, true, true, ManagerAppType.LICENSE_MANAGER);
			
			_MainForm = new LicenseManagerMainForm();
			_MainForm.Icon = loadAppIcon();
			_MainForm.ShowInTaskbar = true;
			_MainForm.MinimizeBox = true;
			try {
				Application.Run(_MainForm);
			}
			finally
			{
				try 
				{
					// Errors while releasing the license are swallowed so that the telemetry flush
					// below still runs during shutdown.
					_MainForm.FreeLicense();
				}
				catch { }
				SEETelemetry.TelemetryFlushingTask?.Wait(TimeSpan.FromSeconds(10));
			}
		}

		/// <summary>
		/// Returns the first embedded resource of the entry assembly whose name contains
		/// ".App.ico", or null when none matches. The stream is closed once the icon has been built
		/// from it.
		/// </summary>
		private static Icon loadAppIcon()
		{
	        Assembly currentAssembly = System.Reflection.Assembly.GetEntryAssembly();
	        string[] strResources = currentAssembly.GetManifestResourceNames();

			foreach(string strResource in strResources)
			{
				if (strResource.IndexOf(".App.ico") > -1)
				{
					Stream appIconStream = currentAssembly.GetManifestResourceStream(strResource);
	                var appIcon = new System.Drawing.Icon(appIconStream);
					appIconStream.Close();
					return appIcon;
				}
			}
			return null;
		}


		#region Error handlers

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			commonExceptionHandler(e.Exception);
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			commonExceptionHandler(e.ExceptionObject as Exception);
		}

		private static void commonExceptionHandler(Exception ex)
		{
			Trace.LogEnter("Startup", "commonExceptionHandler");

            // Invalid-password exceptions are still shown to the user but are not written to the
            // error log.
            var invalidPasswordException = ex as EnterpriseLicenseInvalidPasswordException;
            if (invalidPasswordException == null)
                Trace.LogError(ex);

            var speechExecLocalizedException = ex as SpeechExecLocalizedException;
			string strCaption = "Zentevik SpeechExec Enterprise License Manager";
			string strMessage = speechExecLocalizedException != null ? speechExecLocalizedException.LocalizedMessage : ex.Message;
			MessageBox.Show(Form.ActiveForm, strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

			// An invalid session ends the application by closing the main form, which makes
			// Application.Run return and runs the cleanup in Main's finally block.
			if (ex as EnterpriseLicenseInvalidSessionException != null)			
			{
				if (_MainForm != null)
					_MainForm.Close();
			}			
		}
		#endregion Error handlers
	}
}
