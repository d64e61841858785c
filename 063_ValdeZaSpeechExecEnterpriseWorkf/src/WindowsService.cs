/*
 * Windows service wrapper: on start it applies the start parameters and starts the workflow
 * server, and on stop or system shutdown it stops the server again.
 */
using System.ServiceProcess;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.CommandLineParsing;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer {
    public class WindowsService: ServiceBase {
        public WindowsService() {
            Trace.LogEnter("WindowsService", "WindowsService");

            // AutoLog off means the base class writes no automatic event log entries; CanShutdown
            // on means OnShutdown runs when the system shuts down.
            AutoLog = false;
            CanHandlePowerEvent = false;
            CanPauseAndContinue = false;
            CanShutdown = true;
            CanStop = true;
            ServiceName = ProjectInstaller.ServiceName;
        }

        protected override void OnStart(string[] args) {
            Trace.LogEnter("WindowsService", "OnStart");
            if (args.Length >= 1) {
                // These are the start parameters from the service control manager; they change the
                // ports only if ServerSettings has not yet been loaded in this process.
                CommandLineParameters.I.ParseParameters(args);
            }

            WorkflowServer.I.Start();
        }

        protected override void OnStop() {
            Trace.LogEnter("WindowsService", "OnStop");

            WorkflowServer.I.Stop();
        }

        protected override void OnShutdown() {
            Trace.LogEnter("WindowsService", "OnShutdown");

            WorkflowServer.I.Stop();
        }
    }
}
