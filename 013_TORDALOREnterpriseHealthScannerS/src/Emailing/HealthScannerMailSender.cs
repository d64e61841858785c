/*
 * Decides which health-scan results call for notification emails and sends them.
 * SendMailIfNecessary first walks the result list and mails once for every service whose current
 * result is PROBLEM while its previous one was not. Then, if IsMailSendingNecessaryToday reports
 * that the daily slot is open, it mails again for every service whose current result is PROBLEM.
 * Each mail goes through SendMail, which builds the subject and body from resource templates
 * through CreateMailSubject and CreateMailTextBody and hands them, with the stored delivery info
 * and recipients, to EmailSender. The returned SendMailResult says whether the daily round ran and
 * when; the daily check compares today against the LastDailyMailSentAt given to the constructor.
 */
using SpExec.Core.Email.Emailing;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerServer.Helpers;
using TORDALOR.Enterprise.HealthScannerServer.Logging;
using TORDALOR.Enterprise.HealthScannerServer.Properties;
using TORDALOR.Enterprise.HealthScannerServer.Server;
using System;
using System.Collections.Generic;

namespace TORDALOR.Enterprise.HealthScannerServer.Emailing
{
    public class HealthScannerMailSender
    {
        private HealthScannerSettings _HSSettings;
        /// <summary>
        /// Each entry carries a service identifier plus its current and previous health result;
        /// this class only reads the list.
        /// </summary>
        private List<ServiceHealthScanResult> _HSResults;
        /// <summary>
        /// Only the Date part matters: the daily round is allowed when this date differs from
        /// today's.
        /// </summary>
        private DateTime _LastDailyMailSentAt;
        /// <summary>
        /// Delivery info and recipients go unchanged into every mail, so transition mails and daily
        /// mails reach the same recipients.
        /// </summary>
        private string _LicenseServerDeliveryInfo;
        private string _LicenseServerRecipients;

        public HealthScannerMailSender(String DeliveryInfo,
                                       String Recipients,
                                       HealthScannerSettings HSSettings,
                                       List<ServiceHealthScanResult> HealthScanResults,
                                       DateTime LastDailyMailSentAt)
        {
            _HSSettings = HSSettings;
            _HSResults = HealthScanResults;
            _LastDailyMailSentAt = LastDailyMailSentAt;
            _LicenseServerDeliveryInfo = DeliveryInfo;
            _LicenseServerRecipients = Recipients;
        }

        /// <summary>
        /// DailyMailSent is true, with the current time, only when the daily round ran; every other
        /// path, including an exception, returns false with a default DailyMailSentAt. Example:
        /// service A was OK last scan, is PROBLEM now, it is 07:30 and no daily mail went out
        /// today: A gets a transition mail in the first loop and a daily mail in the second, two
        /// mails in one call.
        /// </summary>
        public SendMailResult SendMailIfNecessary()
        {
            using (var l = new HealthScannerLogger())
            {
                l.LogEnter(this.GetType().ToString(), "SendMailIfNecessary");

                try
                {
                    foreach (var result in _HSResults)
                    {
                        // Results lacking a current or a previous health result are skipped, so a
                        // service's first scan never produces a transition mail.
                        if (result != null &&
                            result.CurrentHealthResult != null &&
                            result.LastHealthResult != null)
                        {
                            //Send mail if new NOK result arrived
                            if (result.CurrentHealthResult.ResultCode == PeriodicHealthScanResultCode.PROBLEM &&
                                result.LastHealthResult.ResultCode != PeriodicHealthScanResultCode.PROBLEM)
                            {
                                // SendMail catches its own errors, so a failed send still logs the
                                // line below and the loop goes on to the next service.
                                SendMail(_HSSettings, result);

                                // The description reads as the service type name followed by the
                                // URL in parentheses, with ":port" added for a workflow manager.
                                var serviceDescriptionString = new HealthScannerHelper().GetServiceDescriptionStringBasedOnIdentifier(result.ServiceIdentifier, _HSSettings.ServiceSettings);
                                l.LogInfo("Error notification sent because " + serviceDescriptionString + " is not responding!");
                            }
                        }
                    }

                    //Send mail if daily send time arrived, for every service that is still not responding
                    if (IsMailSendingNecessaryToday())
                    {
                        // This pass ignores the previous result, so every service still in PROBLEM
                        // is mailed again on each day the daily round runs.
                        foreach (var result in _HSResults)
                        {
                            if (result.CurrentHealthResult.ResultCode == PeriodicHealthScanResultCode.PROBLEM)
                            {
                                SendMail(_HSSettings, result);

                                var serviceDescriptionString = new HealthScannerHelper().GetServiceDescriptionStringBasedOnIdentifier(result.ServiceIdentifier, _HSSettings.ServiceSettings);
                                l.LogInfo("Daily Error notification sent because " + serviceDescriptionString + " is not responding!");
                            }
                        }

                        //We need to inform caller that we sent 
                        return new SendMailResult { DailyMailSent = true, DailyMailSentAt = DateTime.Now };
                    }

                    //We need to inform caller that we did not sent 
                    return new SendMailResult { DailyMailSent = false };
                }
                catch (Exception ex)
                {
                    // An exception ends the whole call: remaining services get no mail, and the
                    // daily round is reported as not sent even if some daily mails already went
                    // out.
                    l.LogError(ex);

                    //To be on the safe side
                    return new SendMailResult { DailyMailSent = false };
                }
            }
        }

        /// <summary>
        /// Errors from building the subject or body, or from sending, are logged and swallowed
        /// here; the caller gets no signal that a notification was lost.
        /// </summary>
        private void SendMail(HealthScannerSettings HSSettings, ServiceHealthScanResult Result)
        {
            using (var l = new HealthScannerLogger())
            {
                try
                {
                    l.LogEnter(this.GetType().ToString(), "SendMail");

                    EmailSender thisSender = new EmailSender();

                    var EmailDeliveryInfo = _LicenseServerDeliveryInfo;
                    var EmailSenderName = Strings.SERVICE_DISPLAY_NAME;
                    var EmailRecipients = _LicenseServerRecipients;
                    var EmailSubject = CreateMailSubject(HSSettings, Result);
                    var EmailBody = CreateMailTextBody(HSSettings, Result);

                    thisSender.SendMail(EmailDeliveryInfo, EmailSenderName, EmailRecipients, EmailSubject, EmailBody);
                }
                catch (Exception ex)
                {
                    l.LogError("Failed to send health scanner email notification: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The body template receives five positional arguments in order: friendly name, server
        /// URL, current local time, result code name and result details. If no configuration item
        /// matches the identifier, the lookup returns null and reading ServerURL throws; the error
        /// is logged and rethrown, so SendMail drops that mail.
        /// </summary>
        private String CreateMailTextBody(HealthScannerSettings HSSettings, ServiceHealthScanResult Result)
        {
            using (var l = new HealthScannerLogger())
            {
                l.LogEnter(this.GetType().ToString(), "CreateMailTextBody");

                try
                {
                    var helper = new HealthScannerHelper();

                    var serviceFriendlyName = new HealthScannerHelper().GetServiceFriendlyName(Result.ServiceIdentifier, HSSettings.ServiceSettings);
                    var serviceUrl = helper.GetSettingsBasedOnServiceIdentifier(Result.ServiceIdentifier, _HSSettings.ServiceSettings).ServerURL;
                    // ToString without a format uses the current culture, so the time layout in
                    // the mail follows the server's regional settings.
                    var dateTime = System.DateTime.Now.ToString();
                    var resultCode = Result.CurrentHealthResult.ResultCode.ToString();
                    var details = Result.CurrentHealthResult.Details;
                    var mailBody = String.Format(Strings.NOTIFICATION_EMAIL_TEXT_TEMPLATE, serviceFriendlyName, serviceUrl, dateTime, resultCode, details);

                    return mailBody;
                }
                catch (Exception ex)
                {
                    l.LogError(ex);

                    throw;
                }
            }
        }

        /// <summary>
        /// The friendly name and the server URL are passed as template arguments 0 and 1; lookup
        /// failures are logged and rethrown to SendMail, as in the body.
        /// </summary>
        private String CreateMailSubject(HealthScannerSettings HSSettings, ServiceHealthScanResult Result)
        {
            using (var l = new HealthScannerLogger())
            {
                l.LogEnter(this.GetType().ToString(), "CreateMailSubject");

                try
                {
                    var helper = new HealthScannerHelper();
                    var serviceFriendlyName = new HealthScannerHelper().GetServiceFriendlyName(Result.ServiceIdentifier, HSSettings.ServiceSettings);
                    var serviceUrl = helper.GetSettingsBasedOnServiceIdentifier(Result.ServiceIdentifier, _HSSettings.ServiceSettings).ServerURL;
                    var subject = String.Format(Strings.NOTIFICATION_EMAIL_SUBJECT_TEMPLATE, serviceFriendlyName, serviceUrl);

                    return subject;
                }
                catch (Exception ex)
                {
                    l.LogError(ex);

                    throw;
                }
            }
        }

        /// <summary>
        /// True only when the stored date is not today and the local hour is 7 or later. Example:
        /// last sent yesterday at 07:05; today at 06:59 it returns false, at 07:00 true, and once
        /// LastDailyMailSentAt carries today's date it stays false for the rest of the day. A
        /// default DateTime never matches today, so the first call after 07:00 opens the round.
        /// </summary>
        private Boolean IsMailSendingNecessaryToday()
        {
            using (var l = new HealthScannerLogger())
            {
                l.LogEnter(this.GetType().ToString(), "IsMailSendingNecessaryToday");

                try
                {
                    if (_LastDailyMailSentAt.Date != DateTime.Now.Date)
                    {
                        //Send mail at (if) 7 o'clock (or later).
                        //Sometimes we are too flexible and accept late 'deliverys' who are in 8:xx, 9.xx times as well. But they should never deliver in advance ;-)

                        if (DateTime.Now.Hour >= 7)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    l.LogError(ex);

                    // A failure here suppresses the daily round for this call.
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// DailyMailSentAt is set only when DailyMailSent is true; otherwise it keeps
    /// default(DateTime).
    /// </summary>
    public class SendMailResult
    {
        public Boolean DailyMailSent { get; set; }
        public DateTime DailyMailSentAt { get; set; }
    }
}
