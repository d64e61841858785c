using TORDALOR.Enterprise.HealthScannerInterface.Configuration;
using TORDALOR.Enterprise.HealthScannerServer.Server;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer.HealthScannerServerRemoting
{
    /// <summary>
    /// The Health Scanner's remoting object: remoting creates it for each call, over the license server's settings.
    /// </summary>
    public class HealthScannerServerRemoting : HealthScannerServer
    {
        public HealthScannerServerRemoting() : base(new LicenseServerSettingsStore(Properties.Settings.Default))
        {
        }
    }
}
