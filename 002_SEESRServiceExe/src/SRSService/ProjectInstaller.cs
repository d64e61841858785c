/*
 * Installer found by install tools through RunInstaller(true). It registers "SEESRService" with
 * delayed automatic start and a dependency on LanmanWorkstation and LanmanServer, so those
 * services start first.
 */
using System.Collections.Generic;
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;

namespace SRSService
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the process and service installers. The service name equals the one SEESRService
        /// sets, and no account credentials are given here.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceProcessInstaller serviceProcessInstaller1 = new ServiceProcessInstaller();
            ServiceInstaller serviceInstaller1 = new ServiceInstaller();

            // 
            // serviceProcessInstaller
            // 
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;

            // 
            // serviceInstaller1
            // 

            serviceInstaller1.DelayedAutoStart = true;
            serviceInstaller1.Description = "SpeechExec Enterprise Speech Recognition Service";
            serviceInstaller1.DisplayName = "SpeechExec Enterprise Speech Recognition Service";
            serviceInstaller1.ServiceName = "SEESRService";
            serviceInstaller1.ServicesDependedOn = new string[] {
            "LanmanWorkstation",
            "LanmanServer"};

            // 
            // Installer1
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            serviceProcessInstaller1,
            serviceInstaller1});

        }

        #endregion
    }
}
