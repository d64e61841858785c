using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;

using ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing;
using ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// The helper for work with licenses
    /// </summary>
    internal sealed class EntLicHelper
    {
        ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing.EnterpriseLicenseInfo m_entLicInfo;
        bool m_bIsDongleLicensing;
        private static EntLicHelper m_instance = new EntLicHelper();

        internal EntLicHelper()
        {
        }

        /// <summary>
        /// Gets the license id to request 
        /// </summary>
        /// <returns>Id of a license</returns>
        public static DongleLicenseId GetRequestableLicenseId()
        {
            // Transcription always asks for the transcription licence; Author picks the SpeechMike
            // licence by role; any other application type falls back to ProControl.
            if ( WorklistMainClass.AppType == Common.Enums.WorklistAppType.TRANSCRIBE
            )
            {
                return DongleLicenseId.Transcribe;
            }
            else if (WorklistMainClass.AppType == Common.Enums.WorklistAppType.PRO)
            {
                // Within the Author application, users whose role is not author get SpeechMike_2_0
                // and authors get SpeechMike_3_0.
                if (!RoleInfo.IsAuthor) return DongleLicenseId.ProTranscribe;
                else  return DongleLicenseId.ProDictate;
            }
            else return DongleLicenseId.Enterprise;
        }

        /// <summary>
        /// Gets the license information from the enterprise license server.
        /// </summary>
        internal ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing.EnterpriseLicenseInfo EntLicInfo
        {
            get { return m_entLicInfo;}
            set { m_entLicInfo = value;}
        }

        /// <summary>
        /// Gets the instance of an object
        /// </summary>
        internal static EntLicHelper I
        {
            // Not synchronized; first use from two threads after a reset to null could create two
            // instances.
            get
            {
                if (m_instance == null)
                    m_instance = new EntLicHelper();
                return m_instance;
            }
        }

        /// <summary>
        /// if bIsDongleLicensing the license was got from USB dongle if the second one from enterprise licensing
        /// </summary>
        internal bool IsDongleLicensing
        {
            get { return m_bIsDongleLicensing; }
            set { m_bIsDongleLicensing = value; }
        }
    }
}
