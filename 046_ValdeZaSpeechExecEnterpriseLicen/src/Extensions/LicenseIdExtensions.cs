using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Extensions
{
    /// <summary>
    /// Which licence ids count users instead of sessions, and which session licence may change their user count.
    /// </summary>
    public static class LicenseIdExtensions
    {
        /// <summary>
        /// Throws unless the licence counts users: the mobile service CAL and the mobile server user CAL.
        /// </summary>
        public static void ValidateIfLicenseTypeIsUserBasedLicenseType(this LicenseClient.LicenseId licenseId)
        {
            if (licenseId != LicenseClient.LicenseId.EnterpriseMobileServiceCAL && licenseId != LicenseClient.LicenseId.MobileServerUserCAL)
            {
                throw new EnterpriseLicenseNotUserBasedLicenseTypeException();
            }
        }

        /// <summary>
        /// Throws unless a session may read and set the user count of the licence: only the mobile server user CAL;
        /// the mobile service CAL has its own calls.
        /// </summary>
        public static void ValidateIfLicenseTypeIsSupportedForUserBasedLicenseOperations(this LicenseClient.LicenseId licenseId)
        {
            if (licenseId != LicenseClient.LicenseId.MobileServerUserCAL)
            {
                throw new EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException();
            }
        }

        /// <summary>
        /// The licence the session must hold to change the user count: the mobile server's for its user CAL.
        /// </summary>
        public static LicenseClient.LicenseId GetSupportedSessionLicenseTypeForUserBasedLicenseOperations(this LicenseClient.LicenseId licenseId)
        {
            licenseId.ValidateIfLicenseTypeIsSupportedForUserBasedLicenseOperations();
            return LicenseClient.LicenseId.MobileServer;
        }
    }
}
