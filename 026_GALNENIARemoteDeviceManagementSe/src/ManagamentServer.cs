/*
 * Starts the remote device management server by first checking the configured database and then
 * exposing ManagementServerInterface to clients over .NET Remoting TCP channels. Start tries the
 * database check, retrying on SQL errors. If the check finally fails, it stores the error in
 * Database.DatabaseStartupError instead of aborting and goes on to set up remoting. It then
 * registers an IPv4 and an IPv6 channel on the same port, both using one SOAP formatter sink.
 * Last, it publishes the service type under the name "ManagementServer2". Stop only logs and
 * closes tracing, and the static Server property hands out one lazily created instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    public class ManagamentServer
    {
        /// <summary>
        /// Backing field for the Server property; it stays null until that property is first read.
        /// </summary>
        private static ManagamentServer _Server = null;

        public ManagamentServer()
        {
            Trace.LogEnter("ManagamentServer", "ctor");
        }

        public void Start()
        {
            Trace.LogEnter("ManagamentServer", "Start");
            try
            {
                //  check database
                if (Database.Configured == true)
                {
                    // Retry budget for SqlException only: with 5, the check runs at most five
                    // times with 15-second pauses between tries, so 4 × 15 = 60 seconds of waiting
                    // at most before the fifth failure is stored and startup continues.
                    int connectRetry = 5;
                    while (true)
                    {
                        try
                        {
                            Database.CheckDatabase(Database.GetConnectionInfo(), true);
                            break;
                        }
                        catch (SqlException ex1)
                        {
                            Trace.LogException(ex1, "connectRetry={0}", connectRetry);
                            // The counter is decremented before the test, so the fifth
                            // SqlException brings it to 0 and ends the loop without a further
                            // sleep.
                            connectRetry--;
                            if (connectRetry == 0)
                            {
                                Database.DatabaseStartupError = ex1;
                                break;
                            }
                            Thread.Sleep(15 * 1000);
                            continue;
                        }
                        catch (Exception ex2)
                        {
                            // Any non-SQL failure is stored at once without retrying, and remoting
                            // setup still proceeds.
                            Database.DatabaseStartupError = ex2;
                            break;
                        }
                    } // while connectRetry
                }
                else
                {
                    Trace.LogWarn("No database configuration has specified");
                }
                //
                RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;

                // Create properties for the formatter sink provider
                IDictionary props = new Hashtable();
                // Turning off includeVersions makes the SOAP formatter leave assembly version
                // details out of type information.
                props["includeVersions"] = false;
                SoapServerFormatterSinkProvider srv_sink_provider = new SoapServerFormatterSinkProvider(props, null);
                // Low filter level limits which types the formatter will deserialize from incoming
                // calls.
                srv_sink_provider.TypeFilterLevel = TypeFilterLevel.Low;

                // Create a properties for the channel (on which port it listenes)
                int srv_port = Config.GetValue<int>("ServerPort", 13775);
                IDictionary srv_channel_props = new Hashtable();
                // Each registered channel needs its own name, so the IPv4 and IPv6 channels are
                // named differently even though they share port and sink provider.
                srv_channel_props["name"] = "RemoteManamentServerChannel_IPv4";
                srv_channel_props["port"] = srv_port;
                srv_channel_props["bindTo"] = Config.GetValue<string>("ServerBindTo", "0.0.0.0");

                // Create the channel on which clients can connect (not secured)
                TcpServerChannel srv_channel = new TcpServerChannel(srv_channel_props, srv_sink_provider);

                // Register the channel
                ChannelServices.RegisterChannel(srv_channel, false);

                // IPv6
                {
                    // Create a properties for the channel (on which port it listenes)
                    IDictionary srv_channel_props_v6 = new Hashtable();
                    srv_channel_props_v6["name"] = "RemoteManamentServerChannel_IPv6";
                    srv_channel_props_v6["port"] = srv_port;
                    // The IPv6 bind address defaults to the any-address and listens on the same
                    // srv_port as the IPv4 channel.
                    srv_channel_props_v6["bindTo"] = Config.GetValue<string>("ServerBindToIPv6", "[::]");

                    // An IPv6 channel failure is only logged, so the server still starts with the
                    // IPv4 channel alone.
                    try
                    {
                        // Create the channel on which clients can connect (not secured)
                        TcpServerChannel srv_channel_v6 = new TcpServerChannel(srv_channel_props_v6, srv_sink_provider);

                        // Register the channel
                        ChannelServices.RegisterChannel(srv_channel_v6, false);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogException(ex, "Failed to create tcp channel for IPv6 connections.");
                    }
                }

                // We have to say to the remoting framework that we have a class
                // that is known by a name (ManagementServer2)
                RemotingConfiguration.RegisterWellKnownServiceType(
                                                typeof(ManagementServerInterface),
                                                "ManagementServer2",
                                                WellKnownObjectMode.SingleCall);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "ManagementServer.Start");
                // Rethrowing after logging lets the caller see that startup failed; the database
                // retry path never reaches here because it breaks out instead of throwing.
                throw;
            }
        }

        public void Stop()
        {
            Trace.LogEnter("ManagamentServer", "Stop");

            // Tracing is closed after the Stop entry is logged so that the entry is still written.
            Trace.Close();
        }

        /// <summary>
        /// singleton of ManagementServer
        /// </summary>
        public static ManagamentServer Server
        {
            get
            {
                // The instance is created on the first read and the same object is returned on
                // every later read.
                if (ManagamentServer._Server == null)
                {
                    ManagamentServer._Server = new ManagamentServer();
                }
                return ManagamentServer._Server;
            }
        }
    }
}
