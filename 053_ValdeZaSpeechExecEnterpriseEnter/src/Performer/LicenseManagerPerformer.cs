/*
 * Shows the license manager form modally and closes it early when an
 * EnterpriseLicenseInvalidSessionException reaches ErrorHelper's cancelable unhandled-exception
 * event. ShowLicenseManager keeps the handler subscribed while the dialog is open and removes it
 * in finally. The handler reports the session error against the form and then calls
 * CloseLicenseManager, which closes the form held in m_licenseManagerFrm. Any other exception
 * thrown while creating or showing the dialog is shown and logged against the parent window.
 */
using System;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.LicenseManager;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Performer
{
    /// <summary>Performs actual job for LicenseManager command</summary>
    internal sealed class LicenseManagerPerformer
    {
        /// <summary>
        /// Set on each ShowLicenseManager call and never cleared, so after the dialog ends it still
        /// points to a disposed form; CloseLicenseManager checks Disposing and IsDisposed for this
        /// reason.
        /// </summary>
        private LicenseManagerMainForm m_licenseManagerFrm = null;

        #region Construction

        internal LicenseManagerPerformer()
        {
            Trace.LogEnter("LicenseManagerPerformer", "LicenseManagerPerformer");
        }

        #endregion


        #region Public methods

        public void ShowLicenseManager(IWin32Window parent, ValdeZa.SpeechExec.Enterprise.LicenseClient.LicenseClient licClient)
        {
            Trace.LogEnter("LicenseManagerPerformer", "ShowLicenseManager");

            try
            {
                // Removing the handler first keeps it from being attached twice if an earlier call
                // left it subscribed; any exception from the event accessor is ignored.
                try
                {
                    ErrorHelper.CancelUnhandledExceptionEvent -= onCancelUnhandledExceptionEventForShowLicenseManager;
                }
                catch
                {
                }

                ErrorHelper.CancelUnhandledExceptionEvent += onCancelUnhandledExceptionEventForShowLicenseManager;

                // The using block disposes the form once ShowDialog returns, whether the dialog
                // was closed by the user or by CloseLicenseManager.
                using (m_licenseManagerFrm = new LicenseManagerMainForm(licClient))
                {
                    m_licenseManagerFrm.ShowInTaskbar = false;

                    m_licenseManagerFrm.ShowDialog(parent);
                }
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(parent, exc);
            }
            finally
            {
                try
                {
                    ErrorHelper.CancelUnhandledExceptionEvent -= onCancelUnhandledExceptionEventForShowLicenseManager;
                }
                catch
                {
                }
            }
        }

        private void CloseLicenseManager()
        {
            Trace.LogEnter("LicenseManagerPerformer", "CloseLicenseManager");

            try
            {
                if ((m_licenseManagerFrm != null) && (!m_licenseManagerFrm.Disposing) && (!m_licenseManagerFrm.IsDisposed))
                {
                    m_licenseManagerFrm.Close();
                }
            }
            catch (Exception exc)
            {
                if (m_licenseManagerFrm != null)
                {
                    ErrorHelper.ShowAndLogErrorMessage(m_licenseManagerFrm, exc);
                }
            }
        }

        private void onCancelUnhandledExceptionEventForShowLicenseManager(CancelableUnhandledExceptionEventArgs e)
        {
            Trace.LogEnter("LicenseManagerPerformer", "onCancelUnhandledExceptionEventForShowLicenseManager");

            EnterpriseLicenseInvalidSessionException sessionException = e.UnhandledException as EnterpriseLicenseInvalidSessionException;

            if (sessionException != null)
            {
                // Setting Cancel tells whoever raised the event that this exception has been dealt
                // with; exceptions of any other type leave Cancel unchanged.
                e.Cancel = true;

                ErrorHelper.ShowLicenceException(m_licenseManagerFrm, sessionException);

                this.CloseLicenseManager();
            }
        }

        #endregion
    }
}
