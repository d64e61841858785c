/*
 * Checks a workflow manager service through .NET Remoting. Initialize registers a client channel
 * for the configured protocol, TCP or HTTP, unless a channel of that name is already registered,
 * and builds the URL of the settings interface from host and port. Run creates a proxy for
 * ISettingsManager at that URL, then reads SettingsVersion, the call that actually reaches the
 * server; that second step is marked SKIPPED when creating the proxy failed. Cleanup unregisters
 * only the channels this instance registered and drops the proxy, so a channel registered
 * elsewhere under the same name is left in place.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerServer.HealthScannerPerformer;
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;

namespace TORDALOR.Enterprise.HealthScannerServer.HealthScannerPerformer
{
    internal class HealthScannerPerformerWorkflowManager : HealthScannerPerformerBase
    {
        /// <summary>
        /// Set only when this instance registered the channel itself; Cleanup unregisters exactly
        /// these.
        /// </summary>
        private TcpChannel _tcpChannel;
        private HttpChannel _httpChannel;
        private ISettingsManager _settingsManager;
        /// <summary>
        /// Stays empty when Initialize fails before building it, because Initialize only logs its
        /// errors.
        /// </summary>
        private string _url = "";

        public HealthScannerPerformerWorkflowManager(HealthScanItem settings) : base(settings)
        {
        }

        public override HealthScanResult PerformHealthScan()
        {
            return base.PerformHealthScan();
        }

        #region internal

        protected override void Initialize()
        {
            Trace.LogEnter(nameof(HealthScannerPerformer), nameof(Initialize));

            try
            {
                if (this.IsProtocolTypeTCP())
                {
                    // Channel names are registered process-wide; if the name is already taken,
                    // that channel is reused and _tcpChannel stays null, so this instance will not
                    // unregister it.
                    if (ChannelServices.GetChannel("SpExecWorfklowManagerClientTcp") == null)
                    {
                        var clientProperties = new Hashtable();
                        clientProperties["includeVersions"] = false; // Create our own channel and specify that we don't want versioning

                        var clientSinkProvider = new SoapClientFormatterSinkProvider(clientProperties, null);

                        Hashtable serverProperties = new Hashtable();
                        serverProperties["name"] = "SpExecWorfklowManagerClientTcp";
                        _tcpChannel = new TcpChannel(serverProperties, clientSinkProvider, null);

                        // Register the channel and set the "ensureSecurity" flag to false.
                        ChannelServices.RegisterChannel(_tcpChannel, false);
                    }
                }

                if (this.IsProtocolTypeHTTP())
                {
                    // Same reuse rule as the TCP branch, under the HTTP channel's own name.
                    if (ChannelServices.GetChannel("SpExecWorfklowManagerClientHttp") == null)
                    {
                        var clientProperties = new Hashtable();
                        clientProperties["includeVersions"] = false; // Create our own channel and specify that we don't want versioning

                        var clientSinkProvider = new SoapClientFormatterSinkProvider(clientProperties, null);

                        Hashtable serverProperties = new Hashtable();
                        serverProperties["name"] = "SpExecWorfklowManagerClientHttp";

                        _httpChannel = new HttpChannel(serverProperties, clientSinkProvider, null);

                        // Register the channel and set the "ensureSecurity" flag to false.
                        ChannelServices.RegisterChannel(_httpChannel, false);
                    }
                }

                string adjServerURL = _Settings.ServerURL.Contains(":") && !_Settings.ServerURL.StartsWith("[") ? "[" + _Settings.ServerURL + "]" : _Settings.ServerURL;

                this._url = this.IsProtocolTypeTCP() ?
                    $"tcp://{adjServerURL}:{_Settings.ServerPort}/SpeechExecWorkflowManagerSettingsInterface.rem" :
                    $"http://{adjServerURL}:{_Settings.ServerPort}/SpeechExecWorkflowManagerSettingsInterface.rem";
            }
            catch (Exception e)
            {
                // Errors are only logged; Run still executes and records the outcome of its steps.
                Trace.LogDebug(e);
            }
        }
        protected override HealthScanResult Run()
        {
            Trace.LogEnter(nameof(HealthScannerPerformer), nameof(Run));

            try
            {
                // Creating the proxy does not contact the server, so this step succeeds even when
                // the service is down; the SettingsVersion read below is the real test.
                _settingsManager = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), this._url);

                this.AddScanResult(HealthScanResultCode.SUCCESSFUL, HealthScanStep.CREATE_REMOTING_INTERFACE);
            }
            catch (Exception ex)
            {
                Trace.LogDebug(ex);
                this.AddScanResult(HealthScanResultCode.FAILED, HealthScanStep.CREATE_REMOTING_INTERFACE, ex, ex.Message);
            }

            try
            {
                if (this.ContinueScanning)
                {
                    // The value read is discarded; only whether the remote call returns matters.
                    var ver = _settingsManager.SettingsVersion;

                    this.AddScanResult(HealthScanResultCode.SUCCESSFUL, HealthScanStep.TEST_SERVER_STATUS);
                }
                else
                {
                    // When creating the proxy failed, the communication step is marked
                    // SKIPPED instead of being tried.
                    this.AddScanResult(HealthScanResultCode.SKIPPED, HealthScanStep.TEST_SERVER_STATUS);
                }
            }
            catch (Exception ex)
            {
                Trace.LogDebug(ex);
                // A failed remote call, such as an unreachable host or a refused connection, is
                // recorded against TEST_SERVER_STATUS.
                this.AddScanResult(HealthScanResultCode.FAILED, HealthScanStep.TEST_SERVER_STATUS, ex, ex.Message);
            }

            return ConstructHealthScanResult();
        }

        protected override void Cleanup()
        {
            Trace.LogEnter(nameof(HealthScannerPerformer), nameof(Cleanup));

            try
            {
                // Runs after Run even when Run throws; unregistering frees the channel name so the
                // next scan's Initialize registers a fresh channel.
                if (this._tcpChannel != null)
                {
                    ChannelServices.UnregisterChannel(this._tcpChannel);
                    this._tcpChannel = null;
                }

                if (this._httpChannel != null)
                {
                    ChannelServices.UnregisterChannel(this._httpChannel);
                    this._httpChannel = null;
                }

                this._settingsManager = null;
            }
            catch (Exception ex)
            {
                Trace.LogDebug(ex);
            }
        }
        #endregion
    }

}
