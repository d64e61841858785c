/*
 * Installer found by the install tooling through RunInstaller; it registers the service to run
 * under the LocalSystem account, using the same service name constant that WindowsService assigns.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer {
    [RunInstaller(true)]
    public class ProjectInstaller : Installer {
        internal static readonly string ServiceName = "SpeechExec Workflow Manager Service";
        internal static readonly string ServiceDisplayName = "SpeechExec Workflow Manager Service";

        private ServiceProcessInstaller m_processInstaller;
        private ServiceInstaller  m_serverServiceInstaller;
        public ProjectInstaller() {
            m_processInstaller = new ServiceProcessInstaller();
            m_processInstaller.Account = ServiceAccount.LocalSystem;
            this.Installers.Add(m_processInstaller);
            m_serverServiceInstaller = new ServiceInstaller();
            // WindowsService sets ServiceName from this same constant; the two must agree for the
            // installed entry to match the running service.
            m_serverServiceInstaller.ServiceName = ProjectInstaller.ServiceName;
            m_serverServiceInstaller.DisplayName = ProjectInstaller.ServiceDisplayName;
            this.Installers.Add(m_serverServiceInstaller);
        }
    }
}
