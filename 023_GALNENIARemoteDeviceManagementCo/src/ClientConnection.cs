using System;
using System.Linq;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    ///  Class for connection to server from client point of view 
    /// </summary>
    public class ClientConnection
    {
		/// <summary>
		/// Constructor
		/// </summary>
        public ClientConnection()
        {
        }

        /// <summary>
		///  Connect
        /// </summary>
        /// <param name="managementServerAddress">If not null -> use it as server address otherwise read URL from configuration</param>
        /// <returns></returns>
        public bool Connect(string managementServerAddress)
        {            
            return Connect(managementServerAddress, true);
        }

        /// <summary>
		///  Connect, if getServerInfo == true, also get server info
        /// </summary>
        /// <param name="managementServerAddress">If not null -> use it as server address otherwise read URL from configuration</param>
        /// <param name="getServerInfo">Do we also get server info?</param>
        /// <returns></returns>
        public bool Connect(string managementServerAddress, bool getServerInfo)
        {
            // Connecting only sets the shared server address on WebServiceClient, so every later
            // call goes to this address. It always returns true, and failures surface only as
            // exceptions.
            Trace.LogEnter(nameof(ClientConnection), nameof(Connect), null, managementServerAddress);

            // Read management server address from configuration if request comes from client
            if (managementServerAddress == null)
            {
                // If the setting is missing from both registry hives, the address stays null and
                // is assigned as it is.
                managementServerAddress = Config.GetValue<string>("ManagementServerURL", null);
            }

            WebServiceClient.ServerAddress = managementServerAddress;

            // Call GetServerInfo
            if (getServerInfo)
            {
                // The client version is sent as four parts, for example 1.2.3.4. When the server
                // info is requested, ServerInfo must then contain at least one row, because row
                // zero is read straight away.
                _ServerInfo = WebServiceClient.Call<string, ServerInfoDS>("api/ManagementConsole/GetServerInfo", Globals.ClientVersion.ToString(4));
                Trace.LogInfo("ServerVersion:{0}", _ServerInfo.ServerInfo[0].Version);
            }
			
            return true;
        }

        /// <summary>
        /// This stays null until Connect has been called with getServerInfo set to true.
        /// </summary>
        public ServerInfoDS ServerInfo
        {
            get { return _ServerInfo; }
        }

        private ServerInfoDS _ServerInfo;
    }
}
