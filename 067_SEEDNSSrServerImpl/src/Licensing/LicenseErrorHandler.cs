/*
 * Connects the queue manager's license requests to the license manager and reports failures by
 * mail. After Initialize subscribes to RequestingLicense, each event calls RequestLicense and
 * writes the outcome into the event args: null on success, the exception on failure. A mail is
 * queued only on the first failure after a success, so a run of failing requests produces a single
 * notification until a request succeeds again. Deinitialize frees the license and unsubscribes,
 * ignoring errors from either step.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Recognition.Offline.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using SEEDNSSrServerImpl.Mail;
using System;

namespace SEEDNSSrServerImpl.Licensing
{
    public class LicenseErrorHandler : IDeinitializableComponent
    {
        /// <summary>
        /// Starts true so the very first failure sends a mail. Each success sets it back to true
        /// and re-arms the notification.
        /// </summary>
        private bool _previousLicenseRequestWasOk;

        private MailManager _mailManager;
        private SRServiceLicenseManager _licenseManager;
        ISRQueueManagerStatus _queueManagerStatus;

        public LicenseErrorHandler(MailManager mailManager, SRServiceLicenseManager licenseManager, ISRQueueManagerStatus queueManagerStatus)
        {
            if (mailManager == null)
            {
                throw new ArgumentNullException(nameof(mailManager));
            }
            _mailManager = mailManager;
            _licenseManager = licenseManager;
            _queueManagerStatus = queueManagerStatus;
            _previousLicenseRequestWasOk = true;
        }

        public void Initialize()
        {
            _queueManagerStatus.RequestingLicense += this.OnRequestingLicense;
        }

        public void Deinitialize()
        {
            try
            {
                _licenseManager.FreeLicense();
            }
            catch
            {
                //Do not care if we have not requested a license, if we never can commnicate with license service or for some other reason have a cached license to free. 
            }
            try
            {
                _queueManagerStatus.RequestingLicense -= this.OnRequestingLicense;
            }
            catch
            {
            }
        }

        internal void OnRequestingLicense(object sender, RequestingLicenseEventArgs e)
        {
            try
            {
                Trace.LogEnter("SRServiceLicenseManager", "OnRequestingLicense");
                _licenseManager.RequestLicense();
                _previousLicenseRequestWasOk = true;
                // Clearing the error explicitly lets the caller tell success apart from a failure
                // reported on an earlier event.
                e.LicenseError = null;
            }
            catch (Exception exception)
            {
                Trace.Log(exception.ToString());
                e.LicenseError = exception;
                if (_previousLicenseRequestWasOk)
                {
                    _previousLicenseRequestWasOk = false;
                    try
                    {
                        // Failures while queuing the mail are logged and swallowed, so the license
                        // exception already stored in e.LicenseError is what the caller sees.
                        _mailManager.EnqueueMail(new LicenseErrorEmailBuilder(exception));
                    }
                    catch (Exception e2)
                    {
                        Trace.LogError("Cannot send license request failure notification.", e2);
                        //Do nothing. We're already in a critical scenario. 
                    }
                }
            }
        }
    }
}
