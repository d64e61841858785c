using System;
using System.Linq;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// The console's connection to the RDM web service. Connect hands the address to 023's ClientConnection (it
    /// sets WebServiceClient.ServerAddress and asks GetServerInfo, which refuses another client version), then asks
    /// the licence state (GetLicenseServer) and the server settings (secure mode). The address last connected to
    /// is kept in the console's settings (ManagementServerURL).
    /// </summary>
    public class ConnectionManager : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        public const string ServerAddressSetting = "ManagementServerURL";

        private static ConnectionManager _Instance;

        private string _ServerAddress;
        private int _ServerPort;
        private bool _Connected;
        private bool _ConnectedAndLicencedAndSecureModeEnabled;
        private string _StatusText;
        private string _ErrorText;
        private LicensingMode _LicensingMode;

        public static ConnectionManager Instance
        {
            get { return _Instance ?? (_Instance = new ConnectionManager()); }
        }

        public ConnectionManager()
        {
            var saved = Config.GetValue<string>(ServerAddressSetting, null);
            Uri uri;
            if (saved != null && Uri.TryCreate(saved, UriKind.Absolute, out uri))
            {
                _ServerAddress = uri.Host;
                _ServerPort = uri.Port;
            }
            else
            {
                _ServerAddress = "localhost";
                _ServerPort = 80;
            }
            _StatusText = Res.ManagementConsole_StatusInfo_NotConnected;
        }

        /// <summary>Server name or address as typed; a whole URL (http://...) is taken as it is.</summary>
        public string ServerAddress
        {
            get { return _ServerAddress; }
            set
            {
                if (SetValue(ref _ServerAddress, (value ?? string.Empty).Trim()))
                    RaisePropertyChangedEvent(nameof(FullServerAddress));
            }
        }

        public int ServerPort
        {
            get { return _ServerPort; }
            set
            {
                if (SetValue(ref _ServerPort, value))
                    RaisePropertyChangedEvent(nameof(FullServerAddress));
            }
        }

        /// <summary>The web service's URL, as the devices and the updater are given it.</summary>
        public string FullServerAddress
        {
            get
            {
                if (ServerAddress.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || ServerAddress.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    return ServerAddress.EndsWith("/") ? ServerAddress : ServerAddress + "/";
                return new UriBuilder(Uri.UriSchemeHttp, ServerAddress, ServerPort).Uri.ToString();
            }
        }

        public bool Connected
        {
            get { return _Connected; }
            set
            {
                if (SetValue(ref _Connected, value))
                    StatusText = value ? string.Format(Res.ManagementConsole_StatusInfo_ConnectedToServer, FullServerAddress) : Res.ManagementConsole_StatusInfo_NotConnected;
            }
        }

        /// <summary>Connected, with a licence (not expired, no licence error) and the server in secure mode.</summary>
        public bool ConnectedAndLicencedAndSecureModeEnabled
        {
            get { return _ConnectedAndLicencedAndSecureModeEnabled; }
            set { SetValue(ref _ConnectedAndLicencedAndSecureModeEnabled, value); }
        }

        public LicensingMode LicensingMode
        {
            get { return _LicensingMode; }
            private set { SetValue(ref _LicensingMode, value); }
        }

        public string StatusText
        {
            get { return _StatusText; }
            private set { SetValue(ref _StatusText, value); }
        }

        /// <summary>Why the last connection failed; empty after a good one.</summary>
        public string ErrorText
        {
            get { return _ErrorText; }
            private set { SetValue(ref _ErrorText, value); }
        }

        public ServerInfoDS ServerInfo { get; private set; }

        /// <summary>Raised after each connection attempt, whatever its result.</summary>
        public event Action ConnectionChanged;

        /// <summary>Connects to the server; false (with ErrorText) when the server can't be reached or refuses.</summary>
        public bool Connect()
        {
            Trace.LogEnter(nameof(ConnectionManager), nameof(Connect), null, FullServerAddress);

            Connected = false;
            ConnectedAndLicencedAndSecureModeEnabled = false;
            StatusText = string.Format(Res.ConnectingToServerX, FullServerAddress);
            try
            {
                var connection = new ClientConnection();
                connection.Connect(FullServerAddress);
                Globals.SetConnection(connection);
                ServerInfo = connection.ServerInfo;
                ErrorText = string.Empty;
                Connected = true;
                Config.SetValue(ServerAddressSetting, FullServerAddress);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);
                ErrorText = GetErrorText(ex);
                StatusText = Res.ManagementConsole_StatusInfo_NotConnected;
                ConnectionChanged?.Invoke();
                return false;
            }

            try
            {
                // Licence state and secure mode both come from the database: a server without one answers with its error.
                LicensingMode = WebServiceClient.Call<GetLicenseServerResponse>("api/ManagementConsole/GetLicenseServer").CurrentMode;
                var settings = Globals.GetServerSettings(false);
                var secureMode = settings.SystemInfo.Count > 0 && !settings.SystemInfo[0].IsNull("SecureModeEnabled") && settings.SystemInfo[0].SecureModeEnabled;
                ConnectedAndLicencedAndSecureModeEnabled = IsLicenced(LicensingMode) && secureMode;
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);
                LicensingMode = LicensingMode.Error;
                ErrorText = GetErrorText(ex);
            }

            ConnectionChanged?.Invoke();
            return true;
        }

        internal static bool IsLicenced(LicensingMode mode)
        {
            return mode == LicensingMode.Dedicated || mode == LicensingMode.Enterprise;
        }

        private static string GetErrorText(Exception ex)
        {
            var aggregate = ex as AggregateException;
            if (aggregate != null)
                ex = aggregate.Flatten().InnerExceptions.First();
            return ex.Message;
        }
    }
}
