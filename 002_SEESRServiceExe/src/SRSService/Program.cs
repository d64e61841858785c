/*
 * Entry point that either runs the server interactively or hands it to the service control
 * manager. It first enforces a single running instance through SingleInstance. When the first
 * argument is "console", it repeats the service's start sequence itself: precondition check,
 * factory creation, Start, waiting for ENTER, then Stop. Otherwise it sets the working directory
 * and runs SEESRService under ServiceBase.Run.
 */
using System;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.IO;
using System.Threading;
using SEESRServerCommon;
using SEESRServerCommon.Logging;
using SEESRServerCommon.Server.Helpers;
using SEESRServerCommon.Server;
using SEEDNSSrServerImpl;
using SEEDNSSrServerImpl.Threading;
using SEESpKitSrServerImpl;
using SEESRServiceExe;
using ValdeZa.SpeechExec;

namespace SRSService
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field, so the SingleInstance and its mutex stay referenced for the
        /// whole run.
        /// </summary>
        static SingleInstance _singleInstance;

        static void Main(string[] args)
        {
            ValdeZa.SpeechExec.Trace.Log("Starting SRSService");
            ChangeThreadProperties chProp = new ChangeThreadProperties(Thread.CurrentThread);
            chProp.changeName("SRSService");

            // Creating SingleInstance already runs the mutex check. A second process logs the
            // error there and returns here.
            _singleInstance = new SingleInstance();
            // the following returns TRUE if this is the first instance of the application
            if (_singleInstance.IsFirst == false)
                return;

            // string.Compare is called with ignoreCase true, so "console", "Console" or "CONSOLE"
            // all select console mode. Any other argument, or none, selects service mode.
            if (args.Length >= 1 && string.Compare(args[0], "console", true) == 0)
            {
                Console.WriteLine("Zentevik SpeechExec Enterprise Speech Recognition Service");
                Console.WriteLine(" starting");

                Trace.Log("Checking common blocking preconditions");

                IPreconditionsHelper preconditionsHelper = new PreconditionsHelper();
                ILogger logger = new EventLogger();

                CommonPreconditions commonPreconditions = new CommonPreconditions(null);
                var commonPreconditionFunctions = commonPreconditions.GetCommonPreconditionFunctions();

                bool preconditionsMet = preconditionsHelper.CheckBlockingPreconditions(logger, commonPreconditionFunctions);

                if (!preconditionsMet)
                {
                    Console.WriteLine("A necessary common pre-condition has failed, service is not started.");

                    Console.WriteLine("press ENTER to exit");
                    Console.ReadLine();
                    return;
                }

                // !!! create the SRService or handle null return
                Trace.Log("Creating ISRServiceFunctionality main instance");
                SRServiceFactory srf = new SRServiceFactory();
                ISRServiceFunctionality srService = srf.CreateSRService();

                // Exits without any console message when the configured engine type has no
                // implementation.
                if (srService == null)
                    return;

                Trace.Log("Checking blocking preconditions");

                bool bStarted = false;

                try
                {
                    srService.Start();
                    bStarted = true;
                }
                catch {

                    Console.WriteLine("A necessary pre-condition has failed, service is not started.");

                    // Stop is still called after a failed Start, matching SEESRService, where
                    // OnStop runs in the same case.
                    srService.Stop();
                    Console.WriteLine("press ENTER to exit");
                    Console.ReadLine();
                }

                if (bStarted == true)
                {
                    Console.WriteLine(" started");
                    Console.WriteLine("press ENTER to exit");
                    Console.ReadLine();

                    Console.WriteLine(" stopping");
                    srService.Stop();
                    Console.WriteLine(" stopped");

                }
            }
            else
            {
                // A service process starts with the system directory as its working directory.
                // Setting it to the executable's folder makes relative paths resolve there.
                Trace.LogC("Running in Service Mode!");
                // Make sure that any relative paths work; this includes in particular finding audio configuration files, etc.
                Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Service mode:
                ServiceBase.Run(new SEESRService());
            }
        }
    }
}
