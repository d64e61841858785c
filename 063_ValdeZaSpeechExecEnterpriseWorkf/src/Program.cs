/*
 * Entry point that registers the event log source and applies any command-line switches. It then
 * either runs the workflow server interactively in a console until Enter is pressed, or hands
 * control to the Windows service runtime.
 */
using System;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.CommandLineParsing;
using System.ServiceProcess;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer {
    internal class Program {
        private static void Main(string[] args) {
            Trace.Log("Starting Workflow Manager Service...");
            try {
                // Checking for or creating an event source needs administrative rights; a failure
                // is only logged, and startup continues without the source.
                if (!System.Diagnostics.EventLog.SourceExists("SpeechExec Workflow Manager")) {
                    System.Diagnostics.EventLog.CreateEventSource("SpeechExec Workflow Manager", "");
                }
            }
            catch {
                Trace.LogError("Start SpeechExec Workflow Manager Service with an user with administrator privilege to enable it to access Event Log.");
            }
            if (args.Length >= 1) {
                // Must run before WorkflowServer.Start, because the port overrides are read once,
                // when ServerSettings is first used.
                CommandLineParameters.I.ParseParameters(args);
            }
            if (CommandLineParameters.I.RunsFromConsole) {
                Console.WriteLine("SpeechExec Workflow Manager Service");
                Console.WriteLine("Starting...");

                WorkflowServer.I.Start();

                Console.WriteLine("Started server in the singleton mode");
                Console.WriteLine("Press <ENTER> to terminate server");

                // Blocks until Enter is pressed, keeping the channels registered by Start alive.
                Console.ReadLine();
                Console.WriteLine("Stopping...");

                WorkflowServer.I.Stop();

                Console.WriteLine("Stopped");
            }
            else {
                System.ServiceProcess.ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] { new WindowsService() };
                // Blocks until the service is stopped; start and stop requests arrive through
                // WindowsService.OnStart and OnStop.
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
