/*
 * Exposes ProtocolType as two booleans so a pair of radio buttons can bind to it. Reading either
 * property compares against its protocol.
 */
using System.ComponentModel;
using TORDALOR.Enterprise.HealthScannerInterface;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    public class HealthScanConfigurationItemVM : HealthScanConfigurationItem
    {
        public bool IsTCPChecked
        {
            get
            {
                return ProtocolType == HealthScannerProtocolType.TCP;
            }
            set
            {
                // The assigned value is not read: assigning true or false selects TCP, so only a
                // checked radio button should write here.
                ProtocolType = HealthScannerProtocolType.TCP;
            }
        }

        public bool IsHTTPChecked
        {
            get
            {
                return ProtocolType == HealthScannerProtocolType.HTTP;
            }
            set
            {
                ProtocolType = HealthScannerProtocolType.HTTP;
            }
        }
    }
}
