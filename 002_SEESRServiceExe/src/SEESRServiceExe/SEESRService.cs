/*
 * Runs the speech recognition server as a Windows service. OnStart checks the shared blocking
 * preconditions, asks SRServiceFactory for the engine-specific server and starts it. OnStop and
 * OnShutdown stop that server again. The created server, held in _server, is the only state that
 * start and stop share. Each failure in OnStart is logged and then followed by a call to Stop, so
 * a failed start ends with the service being stopped.
 */
using System.ServiceProcess;

using ValdeZa.SpeechExec;
using SEESRServerCommon.Server;
using SEESRServerCommon.Server.Signals;
using System;
using System.ComponentModel;
using SEESRServerCommon.Server.Helpers;
using SEESRServerCommon.Logging;

namespace SEESRServiceExe
{

    public class SEESRService : ServiceBase
    {
        /// <summary>
        /// Null until OnStart has created a server. OnStop checks for null because it also runs
        /// after a failed precondition check or a failed factory call.
        /// </summary>
        private ISRServiceFunctionality _server = null;

        public SEESRService()
        {
            this.InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            Trace.LogEnterC();

            IPreconditionsHelper preconditionsHelper = new PreconditionsHelper(); ;
            ILogger logger = new EventLogger();

            CommonPreconditions commonPreconditions = new CommonPreconditions(null);
            var commonPreconditionFunctions = commonPreconditions.GetCommonPreconditionFunctions();

            bool preconditionsMet = preconditionsHelper.CheckBlockingPreconditions(logger, commonPreconditionFunctions);

            if (!preconditionsMet)
            {
                Trace.LogC("Precondition check failed!");
                // Stop runs OnStop while _server is still null, so only the service state changes.
                this.Stop();
                return;
            }
            SRServiceFactory srf = new SRServiceFactory();
            // create SRServiceMain, this function checks the speech recognition engine setting (which of the engines is active)
            _server = srf.CreateSRService();
            if (_server == null)
            {
                Trace.LogC("CreateSRService failed!");
                this.Stop();
                return;
            }
            try
            {
                _server.Start();
            }
            catch (System.Exception ex)
            {
                Trace.LogErrorC(ex);
                // _server is already set here, so OnStop also calls Stop on the server whose Start
                // threw.
                this.Stop();
            }

        }

        protected override void OnStop()
        {
            Trace.LogC("Service stop requested");
            if (_server != null)
                _server.Stop();
        }

        protected override void OnShutdown()
        {
            Trace.LogEnterC();
            // A system shutdown uses the same teardown as a regular stop request.
            OnStop();
        }

        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.ServiceName = "SEESRService";
        }

        #endregion
    }
}
