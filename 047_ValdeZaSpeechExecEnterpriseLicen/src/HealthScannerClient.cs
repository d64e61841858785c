using System;
using System.Runtime.Remoting;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Configuration;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Collections;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    public class HealthScannerClient
    {
        private IHealthScanner _HealthScannerServer=null;

        public IHealthScanner HealthScannerServer
        {
            get
            {
                return _HealthScannerServer;
            }
        }

        public HealthScannerClient() { }

        public void CreateHealthScannerInterface(string serverName, int serverPort)
        {
            Trace.LogEnter("HealthScannerClient", "CreateHealthScannerInterface", "{0}, {1}", serverName, serverPort);

            // Any earlier proxy is just dropped before a new one is made.
            if(_HealthScannerServer!=null)
            {
                _HealthScannerServer=null;
            }

            //Register the client channel if it does not exist yet
            IChannel channel=ChannelServices.GetChannel("LicenseServerClientChannel");
            // The channel is looked up by name so that repeated calls reuse it rather than
            // registering a second channel with the same name.
            if(channel==null)
            {
                Hashtable htProps=new Hashtable();
                // Tells the SOAP formatter to leave assembly version information out of messages.
                htProps["includeVersions"]=false;
                SoapClientFormatterSinkProvider formater=new SoapClientFormatterSinkProvider(htProps, null);
                // A fresh table holds the channel's own properties, kept apart from the
                // formatter's.
                htProps=new Hashtable();
                htProps["name"]="LicenseServerClientChannel";
                ChannelServices.RegisterChannel(new TcpChannel(htProps, formater, null), false);
            }

            //Determine if serverName is an IPv6 address.
            //Format names accordingly for IPv6 address
            if(serverName.Contains(":") && !serverName.StartsWith("["))
            {
                // For example, fe80::1 becomes [fe80::1], so the colon before the port is not read
                // as part of the address.
                serverName="["+serverName+"]";
            }

            //Create the remoting URL
            string healthScannerServerURL=string.Format("tcp://{0}:{1}/{2}", serverName, serverPort, HealthScannerRemotingConfiguration.c_HealthScannerServerInterfaceName);

            //Create Client interface
            _HealthScannerServer=(IHealthScanner)Activator.GetObject(typeof(IHealthScanner), healthScannerServerURL);
        }
    }
}
