using System;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;

namespace ValdeZa.SpeechExec.Recognition.Offline.Backup
{
    /// <summary>
    /// Keeps the result files of the SR server's recognitions (audio, word index, result document) for a number of
    /// days, so that a recognition can be looked into later: the files the queue offers are copied or moved into
    /// &lt;backup folder&gt;/&lt;yyyy-MM-dd&gt;/. Keeping 0 days (the default) backs nothing up.
    /// </summary>
    public class RecognitionResultBackupManager
    {
        private readonly ISRQueueManagerStatus _queueManagerStatus;
        private bool _initialized;

        public RecognitionResultBackupManager(ISRQueueManagerStatus queueManagerStatus)
        {
            Trace.LogEnter(nameof(RecognitionResultBackupManager), nameof(RecognitionResultBackupManager));
            _queueManagerStatus = queueManagerStatus;
            BackupFolderPath = DefaultBackupFolderPath;
        }

        /// <summary>&lt;SR temp folder&gt;/RecognitionResultBackup.</summary>
        public static string DefaultBackupFolderPath
        {
            get { return Path.Combine(DirectoryHelper.SRTempDirectoryPath, "RecognitionResultBackup"); }
        }

        public string BackupFolderPath { get; set; }

        public int KeepPreviousRecognitionJobsForXDays { get; private set; }

        public bool IsBackupEnabled
        {
            get { return KeepPreviousRecognitionJobsForXDays > 0; }
        }

        /// <summary>Follows the queue's result files when backups are kept (more than 0 days).</summary>
        public void Initialize(int keepPreviousRecognitionJobsForXDays)
        {
            Trace.LogEnter(nameof(RecognitionResultBackupManager), nameof(Initialize), "{0}", keepPreviousRecognitionJobsForXDays);
            Deinitialize();
            KeepPreviousRecognitionJobsForXDays = keepPreviousRecognitionJobsForXDays;
            if (IsBackupEnabled && _queueManagerStatus != null)
            {
                _queueManagerStatus.FilesReadyForRecognitionResultBackup += OnFilesReadyForRecognitionResultBackup;
                _initialized = true;
            }
        }

        public void Deinitialize()
        {
            if (_initialized)
            {
                _queueManagerStatus.FilesReadyForRecognitionResultBackup -= OnFilesReadyForRecognitionResultBackup;
                _initialized = false;
            }
        }

        private void OnFilesReadyForRecognitionResultBackup(RecognitionResultBackupEventArgs e)
        {
            Backup(e);
        }

        /// <summary>
        /// Copies or moves each offered file into today's backup folder; a file that is missing or fails is logged and
        /// skipped. Returns the folder the files went to (null when backups are off or nothing was given).
        /// </summary>
        public string Backup(RecognitionResultBackupEventArgs e)
        {
            Trace.LogEnter(nameof(RecognitionResultBackupManager), nameof(Backup), "{0}", e != null ? e.CreateLogInfo() : null);
            if (!IsBackupEnabled || e == null)
            {
                return null;
            }
            string folder = Path.Combine(BackupFolderPath, DateTime.Now.ToString("yyyy-MM-dd"));
            foreach (ResultFilePathWithOperation file in new[] { e.AudioFile, e.IdxFile, e.ResultDocumentFile })
            {
                if (file == null || file.Operation == ResultFileOperationType.None || string.IsNullOrEmpty(file.Path))
                {
                    continue;
                }
                try
                {
                    if (!File.Exists(file.Path))
                    {
                        continue;
                    }
                    Directory.CreateDirectory(folder);
                    string target = Path.Combine(folder, Path.GetFileName(file.Path));
                    if (file.Operation == ResultFileOperationType.Move)
                    {
                        if (File.Exists(target))
                        {
                            File.Delete(target);
                        }
                        File.Move(file.Path, target);
                    }
                    else
                    {
                        File.Copy(file.Path, target, true);
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }
            return folder;
        }
    }
}
