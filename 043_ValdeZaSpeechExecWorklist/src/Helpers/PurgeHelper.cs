/*
 * Builds one purge job from the archive and backup settings and lists the media files older than
 * each folder's limit. The deletion then runs on a thread-pool thread, while a modal progress
 * window blocks the calling thread. The worker reads the list from PurgeThreadParam and reports
 * through its progress callback. After the window closes, the caller removes from the lists only
 * the files that are really gone. filesToPurge runs twice: once to fix the file list, and again in
 * the worker to learn which files keep their documents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Purging: deletes the dictations of the archive and the backup folder older than the days the user set (by their
    /// files' last change); attached documents stay where the user asked to keep them. Runs with a progress window.
    /// </summary>
    internal static class PurgeHelper
    {
        /// <summary>Purges the archive and/or backup folder (the settings' "Purge now" and the automatic purge).</summary>
        internal static void startPurge(bool purgeArchive, int iArchiveDays, bool bArchiveKeepDocs, bool purgeBackup, int iBackupDays, bool bBackupKeepDocs)
        {
            Trace.LogEnter(nameof(PurgeHelper), nameof(startPurge), "{0}, {1}, {2}, {3}", purgeArchive, iArchiveDays, purgeBackup, iBackupDays);
            var param = new PurgeThreadParam();
            if (purgeArchive)
            {
                param.Folders.Add(new PurgeThreadParam.PurgeFolderData
                {
                    FolderType = PurgeThreadParam.FolderType.Archive, FolderPath = UserSettController.QuickAccess.COMMON_ARCHIVE_PATH,
                    Days = iArchiveDays, KeepDocs = bArchiveKeepDocs,
                });
            }
            if (purgeBackup)
            {
                param.Folders.Add(new PurgeThreadParam.PurgeFolderData
                {
                    FolderType = PurgeThreadParam.FolderType.Backup, FolderPath = UserSettController.QuickAccess.USER_BACKUP_PATH,
                    Days = iBackupDays, KeepDocs = bBackupKeepDocs,
                });
            }
            // With neither folder chosen, no window is shown.
            if (param.Folders.Count == 0)
            {
                return;
            }
            // The file list is fixed here; the worker deletes exactly these paths.
            param.FileSpecs = filesToPurge(param.Folders, DateTime.Now).Select(f => f.Item1).ToArray();
            if (param.FileSpecs.Length == 0)
            {
                return;
            }
            using (var progress = new FrmProgressWindow())
            {
                progress.CancelButtonEnabled = true;
                progress.Text = WLStrings.PROGRESS_TITLE_PURGING;
                param.CallbackObject = progress;
                // The worker is queued before ShowDialog, which blocks this thread until the
                // window closes; only then does the list cleanup below run.
                ThreadPool.QueueUserWorkItem(state => purge(param));
                progress.ShowDialog(FormManager.I?.TopMostForm);
            }
            // The purged dictations leave the lists.
            var purged = new System.Collections.Specialized.StringCollection();
            // Files that failed to delete still exist and so stay in the lists.
            purged.AddRange(param.FileSpecs.Where(f => !File.Exists(f)).ToArray());
            FolderDSManager.I?.deleteDictationEntries(purged);
        }

        /// <summary>The dictations in the folders (not in their subfolders) older than their folder's days, each with whether its documents stay.</summary>
        internal static List<Tuple<string, bool>> filesToPurge(IEnumerable<PurgeThreadParam.PurgeFolderData> folders, DateTime now)
        {
            var files = new List<Tuple<string, bool>>();
            foreach (PurgeThreadParam.PurgeFolderData folder in folders)
            {
                // A missing or empty path, or negative days, skips the folder without an error.
                if (string.IsNullOrEmpty(folder.FolderPath) || !Directory.Exists(folder.FolderPath) || folder.Days < 0)
                {
                    continue;
                }
                // Days = 30 puts the limit 30 days before now: a file last written 31 days ago is
                // listed, one written 29 days ago is not. Days = 0 lists every media file written
                // before now.
                DateTime limit = now.AddDays(-folder.Days);
                // GetFiles without a search option lists the folder's top level only.
                foreach (string file in Directory.GetFiles(folder.FolderPath))
                {
                    if (ExtensionConstants.fileHasMediaExtension(file) && File.GetLastWriteTime(file) < limit)
                    {
                        files.Add(Tuple.Create(file, folder.KeepDocs));
                    }
                }
            }
            return files;
        }

        private static void purge(PurgeThreadParam param)
        {
            param.PurgeStarted = true;
            // Recomputed with a fresh time, and holds only the files whose folder keeps documents.
            // The comparison ignores case, so a path differing only in letter case still matches.
            var keepDocs = new HashSet<string>(filesToPurge(param.Folders, DateTime.Now).Where(f => f.Item2).Select(f => f.Item1), StringComparer.OrdinalIgnoreCase);
            try
            {
                // The range counts files, one step per file.
                param.ProgressCallback?.Begin(0, param.FileSpecs.Length);
                foreach (string file in param.FileSpecs)
                {
                    if (param.ProgressCallback != null && param.ProgressCallback.IsAborting)
                    {
                        break;
                    }
                    param.ProgressCallback?.SetProgressLabel(file);
                    try
                    {
                        // An error on one file is logged and the loop goes on with the next.
                        purgeDictation(file, keepDocs.Contains(file));
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                    // Position plus one, so after the last file the bar stands at its maximum.
                    param.ProgressCallback?.StepTo(Array.IndexOf(param.FileSpecs, file) + 1);
                }
            }
            finally
            {
                // Set in finally so PurgeFinished becomes true even when the loop throws.
                param.PurgeFinished = true;
                param.ProgressCallback?.End();
            }
        }

        /// <summary>Deletes one dictation; its attached document is first moved beside it under its own name where it is to stay.</summary>
        private static void purgeDictation(string file, bool keepDocs)
        {
            string document = null;
            if (keepDocs)
            {
                IDictationProperty prop = DictContWrapper.getDictationPropertyObject(file);
                document = prop?.MainDocumentFileName;
            }
            string kept = null;
            if (!string.IsNullOrEmpty(document) && File.Exists(document))
            {
                // The document is copied under a unique name in the dictation's folder before the
                // dictation is deleted. If the delete also removes the document, the copy is moved
                // back to the document's original path.
                kept = Path.Combine(Path.GetDirectoryName(file), "kept_" + Guid.NewGuid().ToString("N") + Path.GetExtension(document));
                File.Copy(document, kept);
            }
            // The read-only flag is cleared first so that the delete is not refused; the property
            // cache entry is dropped after the file is gone.
            DictContWrapper.DictFileMan.HandleReadOnlyFlag(file, false);
            DictContWrapper.DictFileMan.Delete(file);
            DictContWrapper.DictPropController.DeleteFileFromCache(file);
            // If the document survived the delete, the temporary copy is removed instead.
            if (kept != null && !File.Exists(document))
            {
                File.Move(kept, document);
            }
            else if (kept != null)
            {
                File.Delete(kept);
            }
        }
    }
}
