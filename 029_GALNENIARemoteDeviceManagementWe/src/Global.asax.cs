/*
 * Starts the web service when the host starts the application. It registers the Web API
 * configuration first, then sets up logging, forwarding of server-library log messages, the
 * application name, a process-wide handler for unhandled exceptions, license handling and the
 * database. A failure in database startup is logged and swallowed, so the application still starts
 * and the remaining steps still run. Exceptions that reach the application or app-domain level are
 * only logged.
 */
using System;
using System.Web.Http;
using NLog;
using NLog.Config;
using GALNENIA.RemoteDeviceManagement.Server;
using GALNENIA.RemoteDeviceManagement.WebService.Logging;
using SDKLog = GALNENIA.SpeechAir.Common.SDKLog;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Server.Logging;

namespace GALNENIA.RemoteDeviceManagement.WebService
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        protected void Application_Start()   
        {
            logger.Debug(@"########## ---------- starting PRDM IIS Web Service ---------- ##########");
            // WebApiConfig.Register adds the global filters and attribute routes, so they are in
            // place before any controller runs.
            GlobalConfiguration.Configure(WebApiConfig.Register);
            InitializePRDM();
        }

        private void InitializePRDM()
        {
            logger.Enter(nameof(InitializePRDM));
            // NLog.config is resolved to a physical path in the site root through the current
            // context's server object; this factory is handed to the SDK logging only, while this
            // class's own logger keeps the default LogManager configuration.
            var nlogFactory = new LogFactory(new XmlLoggingConfiguration(Context.Server.MapPath("~/NLog.config")));
            SDKLog.InitWithFactory("SDK", nlogFactory, null);

            // The forwarder is hooked up before license and database startup, so messages the
            // server library logs during those steps already reach NLog.
            ServerLibLogReceiver.Init();

            Globals.ApplicationName = "WebService";

            // The handler is static and the subscription is added each time this method runs.
            AppDomain.CurrentDomain.UnhandledException += CurrentAppDomain_UnhandledException;

            EnterpriseLicenseManager.I.Start();
            try
            {
                logger.Debug(@"connecting to database: started");
                Database.Startup();
                logger.Debug(@"connecting to database: finished");
            }
            catch (Exception exc)
            {
                // A database failure ends only this try block; the key-file deletion below still
                // runs.
                logger.Exception(exc, nameof(InitializePRDM));
            }

            ManagementServerInterface.DeleteLicenseKeyFileAsync();
        }

        private void WebApiApplication_Error(object sender, EventArgs e)
        {
            Exception exception = Server.GetLastError();

            // we are handling all exceptions in controllers
            // if some reach the global.asax we are just log them and clear them
            Server.ClearError();

            logger.Exception(exception, nameof(WebApiApplication_Error));
        }

        /// <summary>
        /// gest called when exception 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The exception in e.ExceptionObject.</param>
        private static void CurrentAppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not derive from Exception; the else branch logs its string
            // form, or empty text when it is null.
            if (e.ExceptionObject is Exception exception)
            {
                logger.Exception(exception, nameof(CurrentAppDomain_UnhandledException));
            }
            else
            {
                logger.Error($"unknown error '{e.ExceptionObject?.ToString()}' in {nameof(CurrentAppDomain_UnhandledException)}");
            }
        }
    }
}
