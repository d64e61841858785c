/*
 * Registers the server as a Windows service when an installer tool runs this assembly, found
 * through RunInstaller(true). The constructor adds two installers to Installers so they run
 * together: one sets the process account, the other names the service from Res.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    [RunInstaller(true)]
    public class ManagamentServerServiceInstaller : Installer
    {
        ServiceProcessInstaller _ProcessInstaller;
        ServiceInstaller _ServerServiceInstaller;

        private System.ComponentModel.IContainer components;

        public ManagamentServerServiceInstaller()
        {
            InitializeComponent();

            _ProcessInstaller = new ServiceProcessInstaller();
            // LocalSystem runs the service with full local machine rights and needs no user name
            // or password at install time.
            _ProcessInstaller.Account = ServiceAccount.LocalSystem;
            Installers.Add(_ProcessInstaller);

            _ServerServiceInstaller = new ServiceInstaller();
            // This name must equal the ServiceName the running service sets so the installed entry
            // and the process agree.
            _ServerServiceInstaller.ServiceName = Res.ServiceName;
            _ServerServiceInstaller.DisplayName = Res.ServiceDisplayName;
            Installers.Add(_ServerServiceInstaller);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
