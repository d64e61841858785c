/*
 * Removes date-named subfolders from a backup folder once they fall outside a retention window.
 * Initialize starts the work: it stops any earlier timer, clamps both settings, runs one cleanup
 * at once and then starts a repeating timer whose Elapsed handler runs the same Cleanup.
 * Deinitialize stops and detaches that timer. BackupFolderPath is read on every run, so changing
 * it redirects later cleanups.
 */
using System;
using System.Globalization;
using System.IO;
using Convenience;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Recognition.Offline.Backup
{
    /// <summary>
    /// Deletes the day folders of the recognition result backup (RecognitionResultBackupManager) that are older than
    /// the days to keep, at start and then every interval.
    /// </summary>
    public class RecognitionResultCleanupManager
    {
        private TimerWrapper _timer;

        public RecognitionResultCleanupManager()
        {
            Trace.LogEnter(nameof(RecognitionResultCleanupManager), nameof(RecognitionResultCleanupManager));
            BackupFolderPath = RecognitionResultBackupManager.DefaultBackupFolderPath;
        }

        public string BackupFolderPath { get; set; }

        public int KeepPreviousRecognitionJobsForXDays { get; private set; }

        public int CleanupIntervalInMinutes { get; private set; }

        public void Initialize(int keepPreviousRecognitionJobsForXDays, int cleanupIntervalInMinutes)
        {
            Trace.LogEnter(nameof(RecognitionResultCleanupManager), nameof(Initialize), "{0}, {1}", keepPreviousRecognitionJobsForXDays, cleanupIntervalInMinutes);
            // Calling Initialize again replaces the running timer instead of leaving two running.
            Deinitialize();
            // A negative day count becomes 0, which Cleanup treats as deleting every day folder;
            // an interval below one minute becomes 1.
            KeepPreviousRecognitionJobsForXDays = Math.Max(0, keepPreviousRecognitionJobsForXDays);
            CleanupIntervalInMinutes = Math.Max(1, cleanupIntervalInMinutes);

            Cleanup();
            _timer = ObjectFactory.GetInstance<TimerWrapper>(false);
            // Converts minutes to milliseconds, for example 15 minutes gives 900000.
            _timer.Interval = CleanupIntervalInMinutes * 60000.0;
            _timer.AutoReset = true;
            _timer.Elapsed += Timer_Elapsed;
            _timer.Start();
        }

        public void Deinitialize()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Elapsed -= Timer_Elapsed;
                _timer = null;
            }
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Cleanup();
        }

        /// <summary>
        /// Deletes the day folders (yyyy-MM-dd) before today minus the days to keep; with 0 days all of them. Returns
        /// how many were deleted.
        /// </summary>
        public int Cleanup()
        {
            Trace.LogEnter(nameof(RecognitionResultCleanupManager), nameof(Cleanup));
            int deleted = 0;
            try
            {
                if (!Directory.Exists(BackupFolderPath))
                {
                    return 0;
                }
                // With 7 days kept, a folder named for 8 days ago is earlier than oldestKept and
                // is deleted. One named for exactly 7 days ago is kept, because the comparison is
                // strict.
                DateTime oldestKept = DateTime.Today.AddDays(-KeepPreviousRecognitionJobsForXDays);
                foreach (string folder in Directory.GetDirectories(BackupFolderPath))
                {
                    DateTime day;
                    // Folders whose names do not parse exactly as yyyy-MM-dd are never touched. A
                    // retention of 0 deletes every parsed day folder, today's included.
                    if (DateTime.TryParseExact(Path.GetFileName(folder), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day)
                        && (KeepPreviousRecognitionJobsForXDays == 0 || day < oldestKept))
                    {
                        // A failure on one folder is logged and skipped, so the remaining folders
                        // are still tried and the count covers only successful deletions.
                        try
                        {
                            Directory.Delete(folder, true);
                            deleted++;
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while listing ends the run, and the deletions counted so far are still
                // returned.
                Trace.LogError(ex);
            }
            return deleted;
        }
    }
}
