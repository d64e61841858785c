/*
 * Hosts the management server either as a Windows service or in a console window. Main names its
 * thread and sets up tracing first, then picks the mode from the first argument. Both modes call
 * Start and then Stop on the shared ManagamentServer.Server.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Threading;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    class ManagamentServerWindowsService : ServiceBase
    {
        private System.ComponentModel.IContainer components;

        public ManagamentServerWindowsService()
        {
            InitializeComponent();

            // Replaces the name set in InitializeComponent with Res.ServiceName, the name the
            // installer registers.
            this.ServiceName = Res.ServiceName;
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            Trace.LogEnter("ManagamentServerWindowsService", "OnStart");

            // OnStart returns only after Start does, so the service is reported as running once
            // the server has started.
            ManagamentServer.Server.Start();
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        protected override void OnStop()
        {
            Trace.LogEnter("ManagamentServerWindowsService", "OnStop");

            ManagamentServer.Server.Stop();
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
            this.CanShutdown = true;
            // 
            // ManagamentServerWindowsService
            // 
            this.ServiceName = "ManagamentServerWindowsService";
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            Thread.CurrentThread.Name = "ServerMain";
            Globals.InitTrace();

            // The compare ignores case, so "Console" or "CONSOLE" also runs the server in the
            // foreground until ENTER is pressed; no argument falls through to service mode.
            if (args.Length >= 1 && string.Compare(args[0], "console", true) == 0)
            {
                Console.WriteLine("Contoso Remote Device Manager Server");
                Console.WriteLine(" starting");
                ManagamentServer.Server.Start();
                Console.WriteLine(" started");
                Console.WriteLine("press ENTER to exit");
                Console.ReadLine();
                Console.WriteLine(" stopping");
                ManagamentServer.Server.Stop();
                Console.WriteLine(" stopped");
                return;
            }

            // A service does not start in its program folder, so this moves the working directory
            // there before the service runs.
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(Program).Assembly.Location);
            ServiceBase.Run(new ManagamentServerWindowsService());
        }
    }
}
