/*
 * Runs one copy or move job over the file list in order. Each file goes to
 * WorkflowManager.copyFile, and the shared thread parameter object works as both input
 * (destination folders, flags, callbacks) and output (FilesInOperation, ErrorMessageList,
 * UserAborted, SourceFilesWasNotDelete). The overwrite answer from each call is passed into the
 * next one. In the refresh-when-all-copied mode, the sources of a move are deleted and the lists
 * refreshed in a single pass after the loop. Any source still on disk afterwards is recorded as
 * not deleted, and the progress bar is always brought to its end in the finally block.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;
using ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs;
using ValdeZa.SpeechExec.Worklist.Workflow;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Copies (or moves) the dictations of a copy job into their target folders, one after the other through
    /// WorkflowManager.copyFile (which asks before overwriting and keeps the answer for the rest), reports each file
    /// on the progress callback and keeps in the job what was copied, what failed and whether the user stopped it.
    /// </summary>
    internal sealed class FileCopyPerformer : FileCopyPerformerBase
    {
        internal FileCopyPerformer(string[] arrFileSpecs, FileOpThreadParam threadParam)
            : base(arrFileSpecs, threadParam)
        {
        }

        internal void innerCopyDictations()
        {
            var param = m_threadParam;
            // A collection handed in already filled is kept and added to; it is only created when
            // null, so the code after the loop can read its keys without a null check.
            param.FilesInOperation = param.FilesInOperation ?? new NameValueCollection();
            param.ProgressCallback?.Begin(0, 100);
            // With confirmation on, the first answer is NO so that copyFile asks the user;
            // otherwise YES_ALL overwrites without asking.
            enFileOpDialogResult overwrite = param.ShowOverwriteConfirmation ? enFileOpDialogResult.NO : enFileOpDialogResult.YES_ALL;
            try
            {
                for (int i = 0; i < m_arrFileSpecs.Length; i++)
                {
                    // Abort is only checked between files, so a file whose copy has started is
                    // always finished.
                    if (param.ProgressCallback != null && param.ProgressCallback.IsAborting)
                    {
                        param.UserAborted = true;
                        break;
                    }

                    string file = m_arrFileSpecs[i];
                    // Without file-specific folders every file goes to entry 0. With them, the
                    // array needs at least as many entries as m_arrFileSpecs.
                    string destFolder = param.FileSpecificDestFolders[param.UseFileSpecificDestFolders ? i : 0];
                    param.ProgressCallback?.SetProgressLabel(Path.GetFileName(file));
                    if (param.CreateDestinationFolders == enCopyDictationsCreateTargetFolders.YES && !Directory.Exists(destFolder))
                    {
                        Directory.CreateDirectory(destFolder);
                    }

                    FileOperationResult result = WorkflowManager.copyFile(file, destFolder, true, param.DeleteSourceFiles, overwrite,
                        m_arrFileSpecs.Length > 1, param.AutoDismiss, param.NewDictationState, param.DictationRefreshMode);
                    // The answer carries over: if the user picks "yes to all" on the second of
                    // five files, files three to five are overwritten without a question.
                    overwrite = result.AlwaysOverwriteExistingDestination;

                    if (result.UserAborted)
                    {
                        param.UserAborted = true;
                        break;
                    }
                    if (result.LastException != null)
                    {
                        // Keyed by the source path; a FileOperationException gives its localized
                        // text, any other exception its plain message.
                        param.ErrorMessageList[file] = (result.LastException as FileOperationException)?.LocalizedMessage ?? result.LastException.Message;
                        if (param.ShowErrorMessages)
                        {
                            param.ErrorCallback?.Invoke(result.LastException);
                        }
                        if (param.AbortIfErrorHappened)
                        {
                            break;
                        }
                        // A failed file gets no progress step and is not added to
                        // FilesInOperation, so it is never deleted or refreshed below.
                        continue;
                    }
                    if (result.OperationHappened && result.DestinationFileInfo != null)
                    {
                        param.FilesInOperation.Add(file, result.DestinationFileInfo.FullName);
                    }
                    // Example with three files: after the second the bar is at 2*100/3 = 66 by
                    // integer division, and after the last at exactly 100.
                    param.ProgressCallback?.StepTo((i + 1) * 100 / m_arrFileSpecs.Length);
                }

                // Refreshed when all are copied: copyFile leaves the sources of a move to this point, then the list
                // shows the copies and loses the sources at once.
                if (param.DictationRefreshMode == enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED && param.FilesInOperation.Count > 0)
                {
                    // Sources are only deleted for a move; the keys of FilesInOperation are the
                    // source paths, its values the destinations.
                    foreach (string file in param.DeleteSourceFiles ? param.FilesInOperation.AllKeys : new string[0])
                    {
                        try
                        {
                            DictContWrapper.deleteDictation(file);
                        }
                        catch (Exception ex)
                        {
                            // A failed delete is only logged; the source then stays on disk and is
                            // picked up by the check after this block.
                            Trace.LogError(ex);
                        }
                    }
                    // Sources and destinations are refreshed in one call, so two moved files give
                    // four paths.
                    FolderDSManager.I.refreshDictationEntries(param.FilesInOperation.AllKeys.Concat(param.FilesInOperation.AllKeys.Select(f => param.FilesInOperation[f])).ToArray(), false);
                }
                // Only for a move: every source still on disk is recorded with its destination
                // path.
                foreach (string file in param.FilesInOperation.AllKeys.Where(f => param.DeleteSourceFiles && File.Exists(f)))
                {
                    (param.SourceFilesWasNotDelete = param.SourceFilesWasNotDelete ?? new System.Collections.Generic.Dictionary<string, string>())[file] = param.FilesInOperation[file];
                }
            }
            catch (Exception err)
            {
                Trace.LogError(err);
                // The empty key marks an error of the whole job rather than of one file.
                param.ErrorMessageList[""] = err.Message;
                if (param.ShowErrorMessages)
                {
                    ErrorHelper.ShowErrorMessage(err);
                }
            }
            finally
            {
                // Runs in finally so the progress display ends even after an exception.
                param.ProgressCallback?.StepToMax();
                param.BeginEndCallback?.End();
            }
        }
    }
}
