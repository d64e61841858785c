/*
 * Builds and sends the warning mail that the licence will expire. Recipients come from two places:
 * the ';'-separated recipient setting, and the e-mail address rows of the licence server data set,
 * which are read under the server's database lock. The list is then trimmed, blank entries are
 * dropped and duplicates are removed ignoring case. The expiration date comes from the first
 * LicenseInfo row and is written as a short date in the licensing culture. The mail goes out
 * through EmailSender with the DeliveryInfo setting, and any exception is logged, so callers only
 * ever see the boolean.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpExec.Core.Email.Emailing;
using LicensingGlobals = ValdeZa.SpeechExec.Enterprise.LicenseClient.LicensingGlobals;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer.LicenseExpirationNotification
{
    /// <summary>
    /// Mails that the installed licence expires in a number of days, over the notification delivery profile, to the
    /// notification recipients and the e-mail addresses of the licence file.
    /// </summary>
    internal class LicenseExpirationMailManager
    {
        /// <summary>
        /// Shared licence server data set; its EmailAddresses rows are read under
        /// ServerGlobals.Server.ServerDBLockObj, and the expiration date comes from its LicenseInfo
        /// table.
        /// </summary>
        private readonly LicenseServerDS _licenseServerDB;

        internal LicenseExpirationMailManager(LicenseServerDS licenseServerDB)
        {
            _licenseServerDB = licenseServerDB;
        }

        /// <summary>
        /// True when the mail was sent; false when there is no recipient or sending failed (logged).
        /// </summary>
        public bool SendLicenseExpirationNotificationEmail(int daysLeft)
        {
            Trace.LogEnter("LicenseExpirationMailManager", "SendLicenseExpirationNotificationEmail", "{0}", daysLeft);
            try
            {
                var settings = Properties.Settings.Default;
                // A null setting becomes "", and RemoveEmptyEntries drops the empty pieces, so
                // "a;;b;" gives ["a", "b"]; pieces of blanks only stay until the cleanup below.
                var recipients = new List<string>((settings.LicenseNotificationRecipients ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                // The data set is shared with other server code, so its address rows are
                // enumerated only while the server's database lock is held.
                lock (ServerGlobals.Server.ServerDBLockObj)
                {
                    recipients.AddRange(_licenseServerDB.EmailAddresses.Select(row => row.EmailAddress));
                }
                recipients = recipients.Select(r => r.Trim()).Where(r => r.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                if (recipients.Count == 0)
                {
                    Trace.Log("No recipient for the licence expiration mail");
                    return false;
                }

                // Index 0 needs at least one LicenseInfo row; with none, the exception ends in the
                // catch below and false is returned.
                DateTime expirationDate = _licenseServerDB.LicenseInfo[0].ExpirationDate;
                // daysLeft fills placeholder {0} and the formatted expiration date {1} of the
                // resource text.
                string message = string.Format(LicensingGlobals.GetString("SERVICE_LICENSE_EXPIRATION_NOTIFICATION"), daysLeft,
                    expirationDate.ToString(LicensingGlobals.CurrentCulture.DateTimeFormat.ShortDatePattern, LicensingGlobals.CurrentCulture));
                // All recipients go in one call joined with ';', so one mail reaches everyone,
                // sent under the service's display name.
                new EmailSender().SendMail(settings.DeliveryInfo, LicensingGlobals.GetString("SERVICE_DISPLAY_NAME"), string.Join(";", recipients),
                    LicensingGlobals.GetString("SERVICE_LICENSE_EXPIRATION_NOTIFICATION_SUBJECT"), message);
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the caller just gets false.
                Trace.LogError("Cannot send licence expiration notification: " + ex.Message);
                return false;
            }
        }
    }
}
