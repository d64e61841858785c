using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// The one license server of the process and the id of the machine it runs on.
    /// </summary>
    internal static class ServerGlobals
    {
        /// <summary>
        /// No master password code is shipped: no password code equals null, so CheckPassword accepts only the
        /// administrator's password.
        /// </summary>
        internal const string c_Master = null;

        private static readonly Lazy<LicenseServer> _server = new Lazy<LicenseServer>(() => new LicenseServer());

        /// <summary>
        /// Created on first use; its constructor loads and checks the database.
        /// </summary>
        public static LicenseServer Server => _server.Value;

        /// <summary>
        /// The hardware id a licence file is bound to: the lowest MAC address of the machine's network adapters,
        /// with its processor count; the machine name when it has no adapter address.
        /// </summary>
        public static string GetServerId()
        {
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(nic => nic.GetPhysicalAddress().ToString())
                .Where(address => address.Length > 0 && address.Trim('0').Length > 0)
                .OrderBy(address => address, StringComparer.Ordinal)
                .FirstOrDefault();
            return (mac ?? Environment.MachineName.ToUpperInvariant()) + "-" + Environment.ProcessorCount;
        }
    }
}
