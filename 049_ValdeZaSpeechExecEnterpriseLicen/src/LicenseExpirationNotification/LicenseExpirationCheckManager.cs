/*
 * Decides whether the daily licence-expiration check should run, and runs it on a background task.
 * NeedToRunLicenseExpirationCheckTask returns true only when expiration notifications are enabled,
 * the first LicenseInfo row has an expiration date, the given status shows no run today, and the
 * local hour is 7 or 8. StartCheckExpirationTask sends a notification mail when the expiration
 * date is exactly 30, 14 or 2 days away. After a successful send it records LastEmailSentDateTime
 * on ServerGlobals.Server.LicenseExpirationCheckStatus, and it records LastRunDateTime there once
 * the task ends. The need check reads LastRunDateTime from whatever status object it is given.
 */
using System;
using System.Threading.Tasks;
using ValdeZa.SpeechExec.Enterprise.LicenseServer.LicenseExpirationNotification;
using TORDALOR.Enterprise.HealthScannerServer.Logging;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer.LicenseExpirationNotification
{
    public class LicenseExpirationCheckManager
    {
        HealthScannerLogger hsLogger;

        public LicenseExpirationCheckManager()
        {
            hsLogger = new HealthScannerLogger();
        }

        /// <summary>
        /// Any exception, such as one from reading settings or the licence table, is logged and
        /// treated as "do not run".
        /// </summary>
        public bool NeedToRunLicenseExpirationCheckTask(LicenseExpirationCheckStatus currentStatus)
        {
            Trace.LogEnter("LicenseExpirationCheckManager", "NeedToRunLicenseExpirationCheckTask");

            try
            {
                if(!Properties.Settings.Default.IsLicenseExpirationNotificationEnabled)
                {
                    hsLogger.LogInfo("LicenseExpirationCheck skipped because IsLiceneExpirationNotificationEnabled = false!");
                    return false;
                }

                // No licence installed (LicenseInfo is empty): nothing expires.
                if (ServerGlobals.Server.LicenseServerDB.LicenseInfo.Count == 0 ||
                    ServerGlobals.Server.LicenseServerDB.LicenseInfo[0].IsExpirationDateNull())
                {
                    hsLogger.LogInfo("LicenseExpirationCheck skipped because the license has no expiration date!");
                    return false;
                }

                var tempDateTime = DateTime.Now;                

                // Task has completed during this day, return
                if (currentStatus.LastRunDateTime.Date == DateTime.Today)
                {
                    hsLogger.LogInfo("LicenseExpirationCheck skipped because the check already completed once today!");
                    return false;
                }

                // Hours 7 and 8 both pass, so the check may run from 07:00:00 to 08:59:59 local
                // time. A check at 06:59 or at 09:00 is rejected.
                if(tempDateTime.Hour < 7 || tempDateTime.Hour > 8)
                {
                    hsLogger.LogInfo("LicenseExpirationCheck skipped because the task is restricted to run between 7am and 8am!");
                    return false;
                }

                return true;
            }
            catch(Exception ex)
            {
                Trace.LogError(ex);
                return false;
            }
        }

        public void StartCheckExpirationTask()
        {
            // Create 'License check' task
            Task licenseExpirationCheckTask = new Task(() =>
            {
                hsLogger.LogInfo("LicenseExpirationCheckTask Started!");

                try
                {
                    // Start this only after NeedToRunLicenseExpirationCheckTask has returned true,
                    // which confirms that the first LicenseInfo row exists and has a date.
                    // Otherwise this read throws and the exception is logged below.
                    var expirationDate = ServerGlobals.Server.LicenseServerDB.LicenseInfo[0].ExpirationDate;

                    // Check for each day we need to report
                    foreach (int threshold in ExpirationNotificationThresholds)
                    {
                        // Only an exact day match sends a mail. With expiry on the 20th, a run on
                        // the 6th matches threshold 14, while a run on the 7th matches no
                        // threshold.
                        if (DateTime.Today.AddDays(threshold) == expirationDate.Date)
                        {
                            try
                            {
                                hsLogger.LogInfo("Sending LicenseExpirationEmail because the licence will expire on (" + expirationDate.ToString(LicenseClient.LicensingGlobals.CurrentCulture.DateTimeFormat.ShortDatePattern, LicenseClient.LicensingGlobals.CurrentCulture) + ") in " + threshold + " days!");
                            }
                            catch
                            {
                                // do nothing - logging should not affect normal flow.
                            }

                            // A new mail manager is created for each send, and
                            // LastEmailSentDateTime changes only when the send reports success.
                            if (new LicenseExpirationMailManager(ServerGlobals.Server.LicenseServerDB).SendLicenseExpirationNotificationEmail(threshold))
                            {
                                // Remember that today we have sent the email.
                                ServerGlobals.Server.LicenseExpirationCheckStatus.LastEmailSentDateTime = DateTime.Now;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                }
            });

            // The continuation runs after the task ends, including when the body caught an
            // exception. So LastRunDateTime is set even when no mail went out.
            licenseExpirationCheckTask.ContinueWith((t) =>
            {
                if(licenseExpirationCheckTask.IsCompleted)
                {
                    hsLogger.LogInfo("LicenseExpirationCheckTask Finished!");
                    ServerGlobals.Server.LicenseExpirationCheckStatus.LastRunDateTime = DateTime.Now;
                }
            });

            // Start task
            licenseExpirationCheckTask.Start();
        }

        /// <summary>
        /// Days before expiry that trigger a mail, checked in this order. The values differ, so at
        /// most one can match on a given day.
        /// </summary>
        static int[] ExpirationNotificationThresholds = { 30, 14, 2 };
    }

}
