/*
 * Chooses between dongle licensing and enterprise server licensing for a dictation object and
 * decides whether recording is allowed. The Initialize calls set the mode: a non-blank server
 * address selects enterprise mode and forwards to the EnterpriseLicense instance, while a blank or
 * null one selects dongle mode and converts the id to a DongleLicenseId. With no license id at
 * all, requests and checks fall back to testing for the AudioManager's reserved mutex.
 * RequestLicense and GetCurrentLicense route to the active backend. CheckLicenseForRecording
 * combines an optional new request with a check of the acquired license against the dictation's
 * app mode, under a lock on this instance.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing;
using ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing;
using ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions;
using ValdeZa.SpeechExec.Dictation.Licensing.WebLicensing;

namespace ValdeZa.SpeechExec.Dictation.Licensing
{
    /// <summary>
    /// Implements both licensing interfaces explicitly, so most members are reachable only through
    /// an interface reference.
    /// </summary>
    [ComVisible(false)]
    public sealed class LicenseController : ISpeechExecLicensing, IEnterpriseLicensing
    {
        #region Constructor

        internal LicenseController(SpeechExecDictation dictation)
        {
            Trace.LogEnter(nameof(LicenseController), nameof(LicenseController));

            // Both backends are created up front; later Initialize calls decide which one is used.
            m_entLicensing = new EnterpriseLicense();
            m_dongleLicensing = new DongleLicenseManager();
            m_dictation = dictation;
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Enterprise Licensing object.
        /// </summary>
        private EnterpriseLicense m_entLicensing;

        /// <summary>
        /// Dongle Licensing object.
        /// </summary>
        private DongleLicenseManager m_dongleLicensing;

        /// <summary>
        /// License type to use.
        /// </summary>
        private uint? m_licenseId;

        /// <summary>
        /// Set to true when License-controller is in Dongle-licensing mode, false otherwise.
        /// </summary>
        private bool m_isDongleLicensing = true;

        /// <summary>
        /// Contains the last received EnterpriseLicenseInfo object.
        /// </summary>
        private EnterpriseLicenseInfo m_entLicInfo;

        /// <summary>
        /// Its AppMode and NewAppMode decide whether CheckLicenseForRecording inspects the acquired
        /// license at all.
        /// </summary>
        private SpeechExecDictation m_dictation;

        #endregion

        #region Public methods

        /// <summary>
        /// Checks if we have a license available for recording and if not requests a new license.
        /// </summary>
        /// <param name="requestAgain">When set to true it requests License.</param>
        internal void CheckLicenseForRecording(bool requestAgain)
        {
            Trace.LogEnter(nameof(LicenseController), nameof(CheckLicenseForRecording), "{0}", requestAgain);
            // Locks on this instance, so concurrent calls of this method run one at a time.
            lock (this)
            {
                // Without a license id, recording is allowed only when the reserved mutex named by
                // AudioManager already exists; OpenExisting throws otherwise, and any failure
                // becomes LicenseNotFoundException.
                if (!m_licenseId.HasValue)
                {
                    try
                    {
                        //check for the "Reserved Resource Use"
                        Mutex.OpenExisting(AudioManager.AudioManager.Reserved);
                        return;
                    }
                    catch
                    {
                        throw new LicenseNotFoundException();
                    }
                }
                if (this.IsDongleLicensing)
                {
                    // A new request may throw; the error is traced and rethrown unchanged.
                    if (requestAgain)
                    {
                        try
                        {
                            ((IEnterpriseLicensing)this).RequestLicense();
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                            throw;
                        }
                    }

                    // check for license to use!
                    if (m_dictation.NewAppMode == enAppMode.Recorder || m_dictation.AppMode == enAppMode.Recorder)
                    {
                        // Checked only when the current or pending app mode is Recorder, otherwise
                        // the method returns without checking; recording needs an Enterprise,
                        // ProDictate or ProDictate60 license in a full, old or fully downloaded
                        // state, or a 30-day download with time left, so e.g. Downloaded30day with
                        // RemainingTime 0 falls through to the exception.
                        if (m_dongleLicensing.LicenseInformation.LicenseId == DongleLicenseId.Enterprise ||
                            m_dongleLicensing.LicenseInformation.LicenseId == DongleLicenseId.ProDictate ||
                            m_dongleLicensing.LicenseInformation.LicenseId == DongleLicenseId.ProDictate60)
                        {
                            // only use a license when it's a trial or a fulldongle!
                            if (m_dongleLicensing.LicenseInformation.AcquiredLicenseState == DongleLicenseState.ConnectedFullDongle ||
                                m_dongleLicensing.LicenseInformation.AcquiredLicenseState == DongleLicenseState.ConnectedOldDongle ||
                                m_dongleLicensing.LicenseInformation.AcquiredLicenseState == DongleLicenseState.DownloadedFull ||
                                (m_dongleLicensing.LicenseInformation.AcquiredLicenseState == DongleLicenseState.Downloaded30day &&
                                 m_dongleLicensing.LicenseInformation.RemainingTime > 0))
                            {
                                return;
                            }
                        }

                        // Reached both for a license id outside the list and for an unusable
                        // state.
                        throw new LicenseNotAvailableException("There is no acquired license available for recording.");
                    }
                }
                else
                {
                    if (requestAgain)
                    {
                        try
                        {
                            ((IEnterpriseLicensing)this).RequestLicense();
                        }
                        catch (Exception e)
                        {
                            Trace.LogError(e);
                            throw;
                        }
                    }

                    // check for license to use!
                    if ((m_dictation.NewAppMode == enAppMode.Recorder || m_dictation.AppMode == enAppMode.Recorder))
                    {
                        // Asks the server client for the current license on each check; only
                        // EnterpriseDictate and SDK product types permit recording.
                        IEnterpriseLicenseInfo licInfo = m_entLicensing.GetCurrentLicense();
                        if (licInfo.ProductType == EnterpriseLicType.EnterpriseDictate || licInfo.ProductType == EnterpriseLicType.SDK)
                        {
                            return;
                        }
                        else
                        {
                            throw new LicenseNotAvailableException("There is no acquired license available for recording.");
                        }
                    }
                }
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Access to the Dongle License Manager.
        /// </summary>
        public DongleLicenseManager DongleLicenseManager
        {
            get { return m_dongleLicensing; }
        }

        /// <summary>
        /// Returns true when Dongle-licensing is used, false otherwise.
        /// </summary>
        private bool IsDongleLicensing
        {
            get { return m_isDongleLicensing; }
        }

        /// <summary>
        /// Determines if WebLicensing is in use 
        /// </summary>
        internal bool IsWebLicensing
        {
            get
            {
                // Web licensing here means only that no Initialize call has set a license id.
                return !m_licenseId.HasValue;
            }
        }

        #endregion

        #region ISpeechExecLicensing Members

        bool ISpeechExecLicensing.WorkingOffline
        {
            // Every call throws a plain Exception; the same holds for CustomerInformation,
            // RemainingDaysForOfflineWork, SetSiteLicenseServer, FreeLicense(int) and
            // FreeSiteLicenseEx.
            get { throw new Exception("The method or operation is not supported anymore."); }
        }

        int ISpeechExecLicensing.RemainingDaysForOfflineWork
        {
            get { throw new Exception("The method or operation is not supported anymore."); }
        }

        string ISpeechExecLicensing.CustomerInformation
        {
            get { throw new Exception("The method or operation is not supported anymore."); }
        }

        string ISpeechExecLicensing.DongleType
        {
            get
            {
                if (this.IsDongleLicensing)
                {
                    // Reports the dongle license id by its enum name.
                    return this.DongleLicenseManager.LicenseInformation.LicenseId.ToString();
                }
                else
                {
                    return "Not dongle-licensing was used.";
                }
            }
        }

        string ISpeechExecLicensing.DongleSerialNumber
        {
            get
            {
                if (this.IsDongleLicensing)
                {
                    return this.DongleLicenseManager.LicenseInformation.SerialNumber;
                }
                else
                {
                    return "Not dongle-licensing was used.";
                }
            }
        }

        bool ISpeechExecLicensing.SetSiteLicenseServer(string serveraddress)
        {
            throw new Exception("The method or operation is not supported anymore.");
        }

        /// <summary>
        /// A null address selects dongle mode, so type is converted as a license id; the method
        /// returns true or throws.
        /// </summary>
        bool ISpeechExecLicensing.RequestLicense(int type)
        {
            ((IEnterpriseLicensing)this).Initialize(null, 0, type);
            ((IEnterpriseLicensing)this).RequestLicense();

            return true;
        }

        bool ISpeechExecLicensing.FreeLicense(int type)
        {
            throw new Exception("The method or operation is not supported anymore.");
        }

        /// <summary>
        /// Same path as RequestLicense(int), using the subtype's numeric value as the license id.
        /// </summary>
        bool ISpeechExecLicensing.RequestLicenseEx(LicenseSubType licenseSubType)
        {
            ((IEnterpriseLicensing)this).Initialize(null, 0, (int)licenseSubType);
            ((IEnterpriseLicensing)this).RequestLicense();

            return true;
        }

        bool ISpeechExecLicensing.FreeSiteLicenseEx(LicenseSubType licenseSubType)
        {
            throw new Exception("The method or operation is not supported anymore.");
        }

        #endregion

        #region IEnterpriseLicensing Members

        void IEnterpriseLicensing.Initialize(string licenseServerAddress, int licenseId)
        {
            // Splits a port after the last colon: 'server:14000' gives host 'server' and port
            // 14000, 'server:abc' gives host 'server' with port 13667, while 'server', 'server:'
            // and ':80' pass whole with port 13667 because the colon is absent, last, or first.
            int indexPort = licenseServerAddress.LastIndexOf(':');
            if ((indexPort > 0) &&
                (indexPort < (licenseServerAddress.Length - 1)))
            {
                int licPort;
                if (!int.TryParse(licenseServerAddress.Substring(indexPort + 1), out licPort))
                {
                    licPort = 13667;
                }
                ((IEnterpriseLicensing)this).Initialize(licenseServerAddress.Substring(0, indexPort), licPort, licenseId);
            }
            else
            {
                ((IEnterpriseLicensing)this).Initialize(licenseServerAddress, 13667, licenseId);
            }
        }

        void IEnterpriseLicensing.Initialize(string licenseServerAddress, int licenseServerPort, int licenseId)
        {
            // A non-blank address selects enterprise mode and keeps the id unconverted; otherwise
            // dongle mode is set first and the conversion below may then throw ArgumentException
            // before m_licenseId changes.
            if (!string.IsNullOrWhiteSpace(licenseServerAddress))
            {
                m_isDongleLicensing = false;

                // The uint cast wraps a negative id, as in EnterpriseLicense.
                m_licenseId = (uint)licenseId;

                m_entLicensing.Initialize(licenseServerAddress, licenseServerPort, licenseId);

            }
            else
            {
                m_isDongleLicensing = true;
                // convert license-id from SpeechExec 3.x to DongleLicenseId
                DongleLicenseId donglelicenseId = this.ConvertLicenseIdToDongleLicenseId((uint)licenseId);

                m_licenseId = (uint)donglelicenseId;
            }

        }

        void IEnterpriseLicensing.RequestLicense()
        {
            // Without a license id only the reserved mutex is checked, and its absence raises
            // WebLicenseNotFoundException rather than the LicenseNotFoundException used by
            // CheckLicenseForRecording.
            if (!m_licenseId.HasValue)
            {
                try
                {
                    //check for the "Reserved Resource Use"
                    Mutex.OpenExisting(AudioManager.AudioManager.Reserved);
                }
                catch
                {
                    throw new WebLicenseNotFoundException();
                }
            }
            else
            {
                if (this.IsDongleLicensing)
                {
                    // Dongle-licensing used.
                    m_dongleLicensing.RequestLicense((DongleLicenseId)m_licenseId.Value);

                    // Snapshots the dongle state right after the request; GetCurrentLicense
                    // returns this copy in dongle mode.
                    m_entLicInfo = new EnterpriseLicenseInfo(m_dongleLicensing.LicenseInformation);
                }
                else
                {
                    // Enterprise-licensing used!
                    m_entLicensing.RequestLicense();
                }
            }
        }

        void IEnterpriseLicensing.FreeLicense()
        {
            // In dongle mode freeing does nothing.
            if (!this.IsDongleLicensing)
            {
                m_entLicensing.FreeLicense();
            }
        }

        IEnterpriseLicenseInfo IEnterpriseLicensing.GetCurrentLicense()
        {
            if (!this.IsDongleLicensing)
            {
                return m_entLicensing.GetCurrentLicense();
            }
            else
            {
                // Null until a dongle-mode RequestLicense has completed.
                return m_entLicInfo;
            }
        }

        void IEnterpriseLicensing.SetLanguage(string languageId)
        {
            // Only the enterprise client takes a language; the call is ignored in dongle mode.
            if (!this.IsDongleLicensing)
            {
                m_entLicensing.SetLanguage(languageId);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Maps license ids from the older numbering to DongleLicenseId; the listed values have
        /// fixed targets, and both 1 and 2 map to Enterprise.
        /// </summary>
        private DongleLicenseId ConvertLicenseIdToDongleLicenseId(uint licenseId)
        {
            Trace.LogEnter(nameof(LicenseController), nameof(ConvertLicenseIdToDongleLicenseId), "{0}", licenseId);

            if (licenseId == 65537u)
            {
                return DongleLicenseId.ProDictate;
            }
            else if (licenseId == 131073u)
            {
                return DongleLicenseId.ProTranscribe;
            }
            else if (licenseId == 262145u)
            {
                return DongleLicenseId.Transcribe;
            }
            else if (licenseId == 393217u)
            {
                return DongleLicenseId.ProDictate60;
            }
            else if (licenseId == 327681u)
            {
                return DongleLicenseId.ProTranscribe60;
            }
            else if (licenseId == 196609u)
            {
                return DongleLicenseId.Transcribe60;
            }
            else if (licenseId == 1u)
            {
                return DongleLicenseId.Enterprise;
            }
            else if (licenseId == 2u)
            {
                return DongleLicenseId.Enterprise;
            }
            else
            {
                // Any other value is cast directly to the enum.
                DongleLicenseId dongleLicId = 0;
                try
                {
                    dongleLicId = (DongleLicenseId)licenseId;
                }
                catch (Exception e)
                {
                    throw new ArgumentException("The licenseId argument must be a valid license-id!", e);
                }

                // Rejects values whose low 16 bits are zero; e.g. 65536 casts to ushort 0 and
                // raises ArgumentException, and so does 0.
                if ((ushort)dongleLicId == 0) // no valid conversion
                {
                    throw new ArgumentException("The licenseId argument must be a valid license-id!");
                }

                return dongleLicId;
            }
        }

        #endregion
    }
}
