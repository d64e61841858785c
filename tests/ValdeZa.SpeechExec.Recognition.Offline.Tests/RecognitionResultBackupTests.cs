using System;
using System.IO;
using ValdeZa.SpeechExec.Recognition.Offline.Backup;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>
    /// The SR server keeps the result files of its recognitions for some days: the queue offers them after the
    /// recognition and after the document processing, the backup copies or moves them into a folder per day, and
    /// the cleanup deletes the days that are no longer kept.
    /// </summary>
    public class RecognitionResultBackupTests : IDisposable
    {
        /// <summary>
        /// Holds the work files, the backup folder and the day folders of one test; Dispose deletes
        /// it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Always reports a running queue with one active item. Offer raises the backup event and
        /// then RequestingLicense with empty arguments.
        /// </summary>
        private class QueueStatus : ISRQueueManagerStatus
        {
            public bool IsQueueRunning { get { return true; } }
            public int ActiveCount { get { return 1; } }
            public event EventHandler<RequestingLicenseEventArgs> RequestingLicense;
            public event Action<RecognitionResultBackupEventArgs> FilesReadyForRecognitionResultBackup;

            public void Offer(RecognitionResultBackupEventArgs e)
            {
                FilesReadyForRecognitionResultBackup?.Invoke(e);
                RequestingLicense?.Invoke(this, new RequestingLicenseEventArgs());
            }
        }

        /// <summary>
        /// This helper hides System.IO.File inside the class, which is why file calls are fully
        /// qualified. It writes the content under "work" and returns the path.
        /// </summary>
        private string File(string name, string content)
        {
            string path = Path.Combine(_root, "work", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void TheResultFilesOfferedAreCopiedOrMovedIntoTodaysFolder()
        {
            var queue = new QueueStatus();
            var backup = new RecognitionResultBackupManager(queue) { BackupFolderPath = Path.Combine(_root, "backup") };
            // Keeping three days turns backup on.
            backup.Initialize(3);
            string audio = File("a.wav", "audio"), idx = File("a.idx", "index"), document = File("a.dss.rtf", "text");

            queue.Offer(new RecognitionResultBackupEventArgs
            {
                RecognitionPostProcessingStage = RecognitionPostProcessingStage.AfterRecognition,
                AudioFile = new ResultFilePathWithOperation { Path = audio, Operation = ResultFileOperationType.Move },
                IdxFile = new ResultFilePathWithOperation { Path = idx, Operation = ResultFileOperationType.Copy },
                ResultDocumentFile = new ResultFilePathWithOperation { Path = document, Operation = ResultFileOperationType.Copy },
            });

            // The day folder is named with today's date as yyyy-MM-dd.
            string today = Path.Combine(_root, "backup", DateTime.Now.ToString("yyyy-MM-dd"));
            // Move takes the audio away from the work folder, while Copy leaves the index in
            // place.
            Assert.False(System.IO.File.Exists(audio));
            Assert.Equal("audio", System.IO.File.ReadAllText(Path.Combine(today, "a.wav")));
            Assert.True(System.IO.File.Exists(idx));
            Assert.Equal("index", System.IO.File.ReadAllText(Path.Combine(today, "a.idx")));
            Assert.Equal("text", System.IO.File.ReadAllText(Path.Combine(today, "a.dss.rtf")));
        }

        [Fact]
        public void KeepingNoDaysBacksNothingUp()
        {
            var queue = new QueueStatus();
            var backup = new RecognitionResultBackupManager(queue) { BackupFolderPath = Path.Combine(_root, "backup") };
            // Initialized with the default number of days, which the assertions below show leaves
            // backup disabled.
            backup.Initialize(RecognitionResultManagerFactory.DEFAULT_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS);
            string document = File("b.rtf", "text");

            queue.Offer(new RecognitionResultBackupEventArgs
            {
                ResultDocumentFile = new ResultFilePathWithOperation { Path = document, Operation = ResultFileOperationType.Move },
            });

            // Nothing is moved, and not even the backup folder is created.
            Assert.False(backup.IsBackupEnabled);
            Assert.True(System.IO.File.Exists(document));
            Assert.False(Directory.Exists(Path.Combine(_root, "backup")));
        }

        [Fact]
        public void TheCleanupDeletesTheDaysNoLongerKept()
        {
            string backupFolder = Path.Combine(_root, "backup");
            // Day folders for today and 2, 3 and 10 days back, plus one folder whose name is not a
            // date.
            foreach (int daysAgo in new[] { 0, 2, 3, 10 })
            {
                Directory.CreateDirectory(Path.Combine(backupFolder, DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd")));
            }
            Directory.CreateDirectory(Path.Combine(backupFolder, "other"));
            var cleanup = new RecognitionResultCleanupManager { BackupFolderPath = backupFolder };

            // Three days are kept, with a 30-minute interval. The deletion has already happened by
            // the time Deinitialize returns.
            cleanup.Initialize(3, 30);
            cleanup.Deinitialize();

            Assert.Equal(30, cleanup.CleanupIntervalInMinutes);
            // The folder from 10 days back is gone, and the one from exactly 3 days back is kept.
            Assert.Equal(new[] { 0, 2, 3 }, new[] { 0, 2, 3, 10 }.StillKept(backupFolder));
            // Folders not named as a date are left alone.
            Assert.True(Directory.Exists(Path.Combine(backupFolder, "other")));
        }

        public void Dispose()
        {
            // Errors are ignored so a locked file cannot fail the test during teardown.
            try
            {
                Directory.Delete(_root, true);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Test helper for finding which dated day folders still exist.
    /// </summary>
    internal static class DayFolders
    {
        /// <summary>The days (back from today) whose folders are still there.</summary>
        public static int[] StillKept(this int[] daysAgo, string backupFolder)
        {
            // Uses the same yyyy-MM-dd naming as the backup, counting back from today's date.
            return Array.FindAll(daysAgo, d => Directory.Exists(Path.Combine(backupFolder, DateTime.Today.AddDays(-d).ToString("yyyy-MM-dd"))));
        }
    }
}
