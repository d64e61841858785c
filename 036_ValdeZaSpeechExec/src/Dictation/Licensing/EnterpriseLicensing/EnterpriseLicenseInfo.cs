/*
 * Holds a read-only snapshot of license data, built either from an enterprise license client's
 * LicenseInfo or from a dongle's license information. The enterprise constructor copies each field
 * and casts the numeric license and product ids to EnterpriseLicType. The dongle constructor fills
 * only what a dongle provides and leaves the rest empty or at defaults. The properties return the
 * stored values, so later changes at the source are not seen.
 */
using System;

namespace ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing
{
    public sealed class EnterpriseLicenseInfo : IEnterpriseLicenseInfo
    {
        private string m_customerAddress;
        private string m_customerName;
        private EnterpriseLicType m_licType;
        private string m_licenseName;
        private EnterpriseLicType m_productType;
        private string m_warningMessage;
        private bool m_isOffline;
        private string m_errorMessage;

        private DateTime m_validUntil;

        #region Constructor

        internal EnterpriseLicenseInfo(ValdeZa.SpeechExec.Enterprise.LicenseClient.LicenseInfo entLicInfo)
        {
            m_customerAddress = entLicInfo.CustomerAddress;
            m_customerName = entLicInfo.CustomerName;
            // The enum cast does not validate, so an id with no matching EnterpriseLicType member
            // is kept as a bare number.
            m_licType = (EnterpriseLicType)entLicInfo.LicenseId;
            m_licenseName = entLicInfo.LicenseName;
            m_productType = (EnterpriseLicType)entLicInfo.ProductId;
            m_warningMessage = entLicInfo.WarningMessage;
            m_isOffline = entLicInfo.Offline;
            m_errorMessage = entLicInfo.ErrorMessage;

            m_validUntil = entLicInfo.ValidUntil;
        }

        /// <summary>
        /// m_licType and m_productType are not assigned here and keep the zero value of
        /// EnterpriseLicType.
        /// </summary>
        internal EnterpriseLicenseInfo(DongleLicensing.DongleLicenseInformation dongleLicInfo)
        {
            m_customerAddress = "";
            m_customerName = "";
            m_licenseName = dongleLicInfo.LicenseId.ToString();
            m_warningMessage = "";
            // Offline exactly when the acquired state is zero.
            m_isOffline = dongleLicInfo.AcquiredLicenseState == 0;
            m_errorMessage = "";

            // Expiry is counted in local time from the moment of construction; e.g. a
            // RemainingTime of 5 yields now plus five days.
            m_validUntil = DateTime.Now.AddDays(dongleLicInfo.RemainingTime);
        }

        #endregion

        public DateTime ValidUntil
        {
            get { return m_validUntil; }
        }

        public string ErrorMessage
        {
            get { return m_errorMessage; }
        }

        public bool IsOffline
        {
            get { return m_isOffline; }
        }

        public string CustomerAddress
        {
            get { return m_customerAddress; }
        }

        public string CustomerName
        {
            get { return m_customerName; }
        }

        public EnterpriseLicType LicenseType
        {
            get
            {
                return m_licType;
            }
        }

        public EnterpriseLicType ProductType
        {
            get { return m_productType; }
        }

        public string LicenseName
        {
            get { return m_licenseName; }
        }

        public string WarningMessage
        {
            get { return m_warningMessage; }
        }
    }
}
