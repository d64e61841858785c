/*
 * Hosts the workflow manager over .NET Remoting. Start registers TCP server channels on IPv4 and
 * IPv6 plus an HTTP server channel, then publishes the router manager, settings manager and
 * license manager singletons at fixed URIs. It then starts task execution and sends a telemetry
 * start event. Ports come from ServerSettings, which must already reflect any command-line
 * overrides. Start succeeds as long as at least one TCP channel or the HTTP channel binds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.Exceptions;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.Settings;
using ValdeZa.SpeechExec.Enterprise.Router;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer {
    /*
     * Class used for starting and stopping the executing part of Workflow Manager
     */

    /// <summary>
    /// Represents both - management and executing part of SpeechExec Workflow Manager 
    /// framework. This class is defined as a singleton, provides methods - only for
    /// the Server application side for starting and shutting down the management and
    /// execuitng parts of the Workflow Manager.
    /// </summary>
    internal class WorkflowServer {
        /// <summary>
        /// Created lazily on the first read of I.
        /// </summary>
        static WorkflowServer m_instance;

        RouterManager m_manager;
        SettingsManager m_settManager;
        TcpServerChannel m_tcpChannelIPv4;
        TcpServerChannel m_tcpChannelIPv6;
        HttpServerChannel m_httpChannel;

        #region INITIALIZATION
        /// <summary>
        /// Private constructor
        /// </summary>
        WorkflowServer() {
            Trace.LogEnter("WorkflowServer", "WorkflowServer");
        }

        /// <summary>
        /// Static access to the single instance of the WorkflowServer
        /// </summary>
        internal static WorkflowServer I {
            get {
                if (m_instance == null) {
                    m_instance = new WorkflowServer();
                }
                return m_instance;
            }
        }
        #endregion INITIALIZATION

        /// <summary>
        /// This method initalizes and starts both - management and executing parts of 
        /// the Workflow Manager framework, as well as both server remoting channels (TCP and HTTP)
        /// </summary>
        internal void Start() {
            Trace.LogEnter("WorkflowServer", "Start");
            Trace.Log("WorkflowServer.Start");
            try {
                // With custom errors off, remote callers receive full exception details rather
                // than a generic error.
                RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;

                m_manager = RouterManager.I;
                m_settManager = SettingsManager.I;

                bool failureTCPv4 = false;
                bool failureHTTP = false;

                IDictionary props = new Hashtable();
                // Shared by both sinks, so type versions are left out of messages in both formats.
                props["includeVersions"] = false;
                SoapServerFormatterSinkProvider soapSink = new SoapServerFormatterSinkProvider(props, null);
                // Low limits deserialization to the basic remoting types for incoming calls.
                soapSink.TypeFilterLevel = TypeFilterLevel.Low;
                // Binary first, as the client speaks it (under Mono the SOAP formatter can't carry the service's
                // exceptions back); SOAP clients are still served.
                BinaryServerFormatterSinkProvider serverSink = new BinaryServerFormatterSinkProvider(props, null) { TypeFilterLevel = TypeFilterLevel.Low, Next = soapSink };

                try {
                    // tcp server channel IPv4
                    IDictionary tcpchannelprops4 = new Hashtable();
                    tcpchannelprops4["name"] = "wfm_tcp_v4_channel";  // if there are multiple instances running, then specific names are needed, for now we don't support more instances anyway
                    tcpchannelprops4["port"] = ServerSettings.I.WorkflowServerTcpPort;
                    // Listens on all IPv4 addresses; the IPv6 channel below uses the same port on
                    // [::] under a different channel name.
                    tcpchannelprops4["bindTo"] = "0.0.0.0";
                    tcpchannelprops4["secure"] = false;
                    m_tcpChannelIPv4 = new TcpServerChannel(tcpchannelprops4, serverSink);
                    ChannelServices.RegisterChannel(m_tcpChannelIPv4, false);
                }
                catch (Exception tcpIPv4e) {
                    Trace.LogErrorC("Binding to TCP IPv4 port failed");
                    Trace.LogErrorC(tcpIPv4e);
                    failureTCPv4 = true;
                }

                try {
                    // tcp server channel IPv6
                    IDictionary tcpchannelprops6 = new Hashtable();
                    tcpchannelprops6["name"] = "wfm_tcp_v6_channel";  // if there are multiple instances running, then specific names are needed, for now we don't support more instances anyway
                    tcpchannelprops6["port"] = ServerSettings.I.WorkflowServerTcpPort;
                    tcpchannelprops6["bindTo"] = "[::]";
                    tcpchannelprops6["secure"] = false;
                    m_tcpChannelIPv6 = new TcpServerChannel(tcpchannelprops6, serverSink);
                    ChannelServices.RegisterChannel(m_tcpChannelIPv6, false);
                    // A working IPv6 channel clears the IPv4 failure, so failureTCPv4 ends true
                    // only when both TCP channels failed. For example, if IPv4 fails and IPv6
                    // binds, TCP still counts as available.
                    failureTCPv4 = false;
                }
                catch (Exception tcpIPv6e) {
                    Trace.LogErrorC("Binding to TCP IPv6 port failed");
                    Trace.LogErrorC(tcpIPv6e);
                }

                try {
                    // http server channel
                    m_httpChannel = new HttpServerChannel(ServerSettings.I.WorkflowServerHttpPort);
                    ChannelServices.RegisterChannel(m_httpChannel, false);
                }
                catch (Exception httpe) {
                    Trace.LogErrorC("Binding to HTTP port failed");
                    Trace.LogErrorC(httpe);
                    failureHTTP = true;
                }

                // Startup aborts only when no TCP channel and no HTTP channel could bind; a single
                // failed transport is logged, and the service runs on the other.
                if (failureTCPv4 && failureHTTP) {
                    throw new InitializationException("The Workflow Manager service couldn't bind itself neither for TCP nor HTTP ports. Please check whether these port are not used by any other application, and try to restart the server.");
                }
                else if (failureTCPv4) {
                    Trace.Log("Couldn't create TCP server interface on port " + ServerSettings.I.WorkflowServerTcpPort + ", the port may be used. Check whether the port is not used by any other application, or change the port value.");
                }
                else if (failureHTTP) {
                    Trace.Log("Couldn't create HTTP server interface on port " + ServerSettings.I.WorkflowServerHttpPort + ", the port may be used. The server is still available through TCP channels.");
                }


                // A zero lease time gives the published objects an infinite lifetime, so they are
                // not collected between client calls.
                LifetimeServices.LeaseTime = TimeSpan.Zero;
                // Clients reach the objects through these URIs on any registered channel, so
                // changing them cuts off clients that use the old names.
                RemotingServices.Marshal(m_manager, "SpeechExecWorkflowManagerRouterInterface.rem");
                RemotingServices.Marshal(m_settManager, "SpeechExecWorkflowManagerSettingsInterface.rem");
                RemotingServices.Marshal(WorkflowLicenseManager.I, @"SpeechExecWorkflowManagerLicensingInterface.rem");
            }
            catch (Exception e) {
                Trace.LogError(e);

                // Only the router manager is disposed before rethrowing; the caller receives the
                // original exception.
                if (m_manager != null) {
                    m_manager.Dispose();
                }
                throw;
            }

            try {
                IRouterManager routerManager = m_manager;
                // Executor failures are logged but not rethrown, so the remoting endpoints stay
                // published even if task execution did not start.
                routerManager?.StartExecutor();
            }
            catch (Exception e) {
                Trace.LogError("An error occurred while starting task execution!");
                Trace.LogError(e.Message);
                Trace.LogDebug(e);
            }

            // Runs after the endpoints are up; its failures are logged inside and never stop
            // startup.
            InitializeTelemetryAndTrackStartEvent();
        }

        private void InitializeTelemetryAndTrackStartEvent()
        {
            Trace.LogEnterC();
            try
            {
                Trace.Log("Initializing application analytics");
                
                // Both calls share one try block, so a failed initialization also skips the start
                // event.
                global::SpeechExec.Analytics.SEETelemetry.Initialize(global::SpeechExec.Analytics.TelemetryClientApp.WorkflowManager, 1);
                global::SpeechExec.Analytics.SEETelemetry.TrackEvent(global::SpeechExec.Analytics.SEETelemetryConstants.SEETelemetryEvent_WorkflowManagerServiceStarted);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// This method closes Workflow Manager by calling Exit on the router manager,
        /// disconnects it from remoting, unregisters the remoting channels and
        /// flushes the telemetry.
        /// </summary>
        internal void Stop() {
            Trace.LogEnter("WorkflowServer", "Stop");
            Trace.Log("WorkflowServer.Stop");
            if (m_manager != null) {
                // Exit runs before the disconnect; if Start never ran, m_manager is null and this
                // block is skipped.
                m_manager.Exit();
                try { RemotingServices.Disconnect(m_manager); }
                catch (Exception) { }
            }
            // Each unregister is guarded separately, so a channel that was never created or
            // registered does not keep the others from being removed.
            try { ChannelServices.UnregisterChannel(m_tcpChannelIPv4); }
            catch { }
            try { ChannelServices.UnregisterChannel(m_tcpChannelIPv6); }
            catch { }
            try { ChannelServices.UnregisterChannel(m_httpChannel); }
            catch { }

            global::SpeechExec.Analytics.SEETelemetry.FlushTelemetryInTaskSafe();
            // Waits at most 10 seconds for the flushing task, if one exists, so a slow flush
            // cannot hold up stopping indefinitely.
            global::SpeechExec.Analytics.SEETelemetry.TelemetryFlushingTask?.Wait(TimeSpan.FromSeconds(10));
        }
    }
}
