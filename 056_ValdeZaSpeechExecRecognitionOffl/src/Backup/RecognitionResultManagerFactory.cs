/*
 * Builds the recognition result backup and cleanup managers, configured from two LocalMachine
 * registry values with fallbacks. Each value starts at its default and is replaced only by a
 * registry value that is present and an int; the interval must also be at least 1. Both managers
 * get the same retention in days, and only the cleanup manager also gets the interval. The two
 * initialized managers are returned together in one result object.
 */
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using System;

namespace ValdeZa.SpeechExec.Recognition.Offline.Backup
{
    public static class RecognitionResultManagerFactory
    {
        /// <summary>
        /// Retention used when the registry value is absent, not an int or unreadable. It is a
        /// public, non-readonly field, so its value at call time is what gets used.
        /// </summary>
        public static int DEFAULT_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS = 0;
        /// <summary>
        /// Interval used when the registry value is absent, not an int, below 1 or unreadable.
        /// </summary>
        public static int DEFAULT_RECOGNITION_BACKUP_CLEANUP_INTERVAL_IN_MINUTES = 30;

        #region registry keys
        private static string REGKEY_NAME_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS = "KeepPreviousRecognitionJobsForXDays";
        private static string REGKEY_NAME_RECOGNITION_BACKUP_CLEANUP_INTERVAL_IN_MINUTES = "RecognitionBackupCleanupIntervalInMinutes";
        #endregion

        public static RecognitionResultManagerFactoryCreateAndInitResult CreateAndInitRecognitionResultMangers(ISRQueueManagerStatus queueManagerStatus)
        {
            Trace.LogEnter(typeof(RecognitionResultManagerFactory).ToString(), nameof(CreateAndInitRecognitionResultMangers));

            // Starting from the defaults means an exception below still leaves usable values.
            int keepPreviousRecognitionJobsForXDays = DEFAULT_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS;
            int recognitionBackupCleanupIntervalinMinutes = DEFAULT_RECOGNITION_BACKUP_CLEANUP_INTERVAL_IN_MINUTES;

            try
            {
                object hklmKeepPreviousRecognitionJobsForXDays = CommonRegistrySettings.CommonInstance.GetRegValue(Registry.LocalMachine, REGKEY_NAME_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS);
                // Any int is taken here with no range check, unlike the interval. A DWORD of 7
                // gives 7, while a string "7" is not an int and leaves the default 0.
                if (hklmKeepPreviousRecognitionJobsForXDays != null && hklmKeepPreviousRecognitionJobsForXDays is int)
                {
                    keepPreviousRecognitionJobsForXDays = (int)hklmKeepPreviousRecognitionJobsForXDays;
                }

                object hklmRecognitionBackupCleanupIntervalInMinutes = CommonRegistrySettings.CommonInstance.GetRegValue(Registry.LocalMachine, REGKEY_NAME_RECOGNITION_BACKUP_CLEANUP_INTERVAL_IN_MINUTES);
                // The lower bound rejects zero and negative intervals: a registry value of 0 keeps
                // the default of 30.
                if (hklmRecognitionBackupCleanupIntervalInMinutes != null && hklmRecognitionBackupCleanupIntervalInMinutes is int && (int)hklmRecognitionBackupCleanupIntervalInMinutes >= 1)
                {
                    recognitionBackupCleanupIntervalinMinutes = (int)hklmRecognitionBackupCleanupIntervalInMinutes;
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged. A value read before the exception is kept, and the
                // other keeps its default.
                Trace.LogError(ex);
            }

            var backupManager = new RecognitionResultBackupManager(queueManagerStatus);
            // The backup manager receives the queue manager status and the retention value.
            backupManager.Initialize(keepPreviousRecognitionJobsForXDays);

            var cleanupManager = new RecognitionResultCleanupManager();
            cleanupManager.Initialize(keepPreviousRecognitionJobsForXDays, recognitionBackupCleanupIntervalinMinutes);

            return new RecognitionResultManagerFactoryCreateAndInitResult()
            {
                BackupManager = backupManager,
                CleanupManager = cleanupManager
            };
        }
    }
    public class RecognitionResultManagerFactoryCreateAndInitResult
    {
        public RecognitionResultBackupManager BackupManager { get; set; }
        public RecognitionResultCleanupManager CleanupManager { get; set; }
    }
}
