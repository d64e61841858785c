/*
 * Wraps a LicenseClient from the enterprise license client library so that callers see only this
 * namespace's exceptions. One of the Initialize overloads must run first, because it builds the
 * client. Until then GetCurrentLicense, RequestLicense and FreeLicense throw
 * LicensingNotInitializedException. RequestLicense raises EnterpriseLicenseBeginRequest, asks the
 * client for a license and translates each client exception type into a local one.
 * GetCurrentLicense and FreeLicense wrap any failure in EnterpriseLicenseBaseException. Calling
 * Initialize again deinitializes the previous client before replacing it.
 */
using System;

using ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;

using EntExceptions = ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;

namespace ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing
{
    internal sealed class EnterpriseLicense : IEnterpriseLicensing
    {
        #region Constructor

        internal EnterpriseLicense()
        {
            Trace.LogEnter(nameof(EnterpriseLicense), nameof(EnterpriseLicense));
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Parameterless signature of the notification raised just before a license request goes to
        /// the client.
        /// </summary>
        internal delegate void EnterpriseLicenseBeginRequestHandler();

        #endregion

        #region Events

        /// <summary>
        /// Internal event, so only code in the same assembly can subscribe.
        /// </summary>
        internal event EnterpriseLicenseBeginRequestHandler EnterpriseLicenseBeginRequest;

        /// <summary>
        /// Notifies application that enterprise license request is about to start.
        /// </summary>
        private void OnEnterpriseLicenseBeginRequest()
        {
            // Does nothing when no handler is subscribed.
            if (EnterpriseLicenseBeginRequest != null)
            {
                EnterpriseLicenseBeginRequest();
            }
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Null until the first Initialize call; every license operation checks it before use.
        /// </summary>
        private LicenseClient m_licenseClient;

        /// <summary>
        /// Hold the values passed to the most recent Initialize call; the client itself is built
        /// from the method parameters.
        /// </summary>
        private string m_licServerAddress;
        private int m_licServerPort;
        private uint m_licId;

        #endregion

        #region IEnterpriseLicensing Members

        public void SetLanguage(string languageId)
        {
            Trace.LogEnter(nameof(EnterpriseLicense), nameof(SetLanguage));

            // Calls SetLanguage on the LicenseClient type itself, not on m_licenseClient, so it
            // needs no prior Initialize call.
            LicenseClient.SetLanguage(languageId);
        }

        public void Initialize(string licenseServerAddress, int licenseId)
        {
            Trace.LogEnter(nameof(EnterpriseLicense), nameof(Initialize));

            // Releases the previous client before a new one replaces it, so repeated
            // initialization does not leave two clients set up.
            if (m_licenseClient != null)
            {
                m_licenseClient.DeInitialize();
            }

            m_licServerAddress = licenseServerAddress;
            // This overload always uses port 13667; the three-argument overload takes the port
            // from its caller.
            m_licServerPort = 13667;
            // The signed id is cast to uint, so a negative id wraps to a large unsigned value,
            // e.g. -1 becomes 4294967295.
            m_licId = (uint)licenseId;

            m_licenseClient = new LicenseClient(licenseServerAddress, m_licServerPort, (uint)licenseId, 30);
        }

        public void Initialize(string licenseServerAddress, int licenseServerPort, int licenseId)
        {
            Trace.LogEnter(nameof(EnterpriseLicense), nameof(Initialize));

            if (m_licenseClient != null)
            {
                m_licenseClient.DeInitialize();
            }

            m_licServerAddress = licenseServerAddress;
            m_licServerPort = licenseServerPort;
            m_licId = (uint)licenseId;

            m_licenseClient = new LicenseClient(licenseServerAddress, licenseServerPort, (uint)licenseId, 30);
        }

        public IEnterpriseLicenseInfo GetCurrentLicense()
        {
            Trace.LogEnter(nameof(EnterpriseLicense), nameof(GetCurrentLicense));

            if (m_licenseClient == null)
            {
                throw new LicensingNotInitializedException();
            }

            try
            {
                // Builds a new EnterpriseLicenseInfo copy of the client's license data on each
                // call.
                return new EnterpriseLicenseInfo(m_licenseClient.GetCurrentLicense());
            }
            catch (Exception e)
            {
                throw new EnterpriseLicenseBaseException(e.Message, e);
            }
        }

        public void RequestLicense()
        {
            Trace.LogEnter(nameof(EnterpriseLicense), nameof(RequestLicense));

            // Fires before the null check below, so subscribers are notified even when the request
            // then fails for lack of initialization.
            OnEnterpriseLicenseBeginRequest();

            if (m_licenseClient == null)
            {
                throw new LicensingNotInitializedException();
            }

            try
            {
                // Each catch below maps one client exception type to a local one, keeping the
                // client's message and nesting the original as inner exception; both not-available
                // variants become LicenseNotAvailableException and a validation failure becomes
                // LicenseNotMoreAvailableException.
                m_licenseClient.RequestLicense();
            }
            catch (EntExceptions.EnterpriseLicenseTypeNotAvailableException e)
            {
                throw new LicenseNotAvailableException(e.Message, e);
            }
            catch (EntExceptions.EnterpriseLicenseNotAvailableException e)
            {
                throw new LicenseNotAvailableException(e.Message, e);
            }
            catch (EntExceptions.EnterpriseLicenseNetworkException e)
            {
                throw new EnterpriseNetworkException(e.Message, e);
            }
            catch (EntExceptions.EnterpriseLicenseInvalidStateException e)
            {
                throw new EnterpriseLicenseBaseException(e.Message, e);
            }
            catch (EntExceptions.EnterpriseLicenseTimeoutException e)
            {
                throw new EnterpriseLicenseTimeoutException(e.Message, e);
            }
            catch (EntExceptions.EnterpriseLicenseValidationException e)
            {
                throw new LicenseNotMoreAvailableException(e.Message, e);
            }
            catch (Exception )
            {
                // Any other exception is rethrown unchanged with its stack trace.
                throw;
            }
        }

        public void FreeLicense()
        {
            Trace.LogEnter(nameof(EnterpriseLicense), nameof(FreeLicense));

            if (m_licenseClient == null)
            {
                throw new LicensingNotInitializedException();
            }

            try
            {
                // Any failure, whatever its type, surfaces as EnterpriseLicenseBaseException.
                m_licenseClient.FreeLicense();
            }
            catch (Exception e)
            {
                throw new EnterpriseLicenseBaseException(e.Message, e);
            }
        }

        #endregion
    }
}
