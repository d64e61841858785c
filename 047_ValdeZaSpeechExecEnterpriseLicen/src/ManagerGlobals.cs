using ValdeZa.SpeechExec.Enterprise.LicenseClient;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager {
    /// <summary>
    /// Globals for the LicenseManager
    /// Inherits from LicensingGlobals
    /// </summary>
    abstract class ManagerGlobals: LicensingGlobals {

        /// <summary>
        /// Shared by all forms of the manager; stays null until client info is assigned.
        /// </summary>
        private static ClientInfoDS _ClientInfo;

        /// <summary>
        /// Get/set the clientinfo
        /// </summary>
        public static ClientInfoDS ClientInfo {
            get { return _ClientInfo; }
            set { _ClientInfo = value; }
        }
    }
}
