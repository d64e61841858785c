/*
 * Deletes dictation files, either in place or to the recycle bin, and returns the set of files
 * counted as deleted. deleteDictations chooses between running on the calling thread and running
 * on a thread-pool thread behind a modal progress window. innerDeleteDictations does the work in
 * both cases: it loops over the file specs, stops at the first failure or on abort, and always
 * publishes the files deleted so far. While it runs, the read-only deletion flag on the shared
 * file manager is switched on, and it is restored in a finally block.
 */
using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Utility.Exceptions;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal sealed class DeleteHelper
    {
        /// <summary>
        /// HResult that, when carried by an ExIOError, picks the wrapped delete-failure message
        /// instead of the raw exception.
        /// </summary>
        private const Int32 E_HRESULT_FILE_READONLY = -2147208938;

        /// <summary>
        /// There are only static members, so the constructor is private and no instances are
        /// created.
        /// </summary>
        private DeleteHelper()
        {
            // private
        }

        /// <summary>
        /// Returns the files counted as deleted. A request for a worker thread with only one file
        /// runs synchronously, with no progress window. On the threaded path, ShowDialog blocks
        /// until the worker ends the progress, and only then is DeletedFiles read.
        /// </summary>
        internal static FilesByFolderCollection deleteDictations(String[] arrFileSpecs, Boolean bDeleteToRecycleBin, Boolean bRunInNewThread)
        {
            Trace.LogEnter("DeleteHelper", "deleteDictations");

            DeleteFilesThreadParam threadParam = new DeleteFilesThreadParam();

            threadParam.RunInNewThread = bRunInNewThread;
            if (bRunInNewThread && arrFileSpecs.Length == 1)
            {
                threadParam.RunInNewThread = false;
            }
            threadParam.FileSpecs = arrFileSpecs;
            threadParam.DeleteToRecycleBin = bDeleteToRecycleBin;

            if (threadParam.RunInNewThread)
            {
                using (FrmProgressWindow progress = new FrmProgressWindow())
                {
                    progress.CancelButtonEnabled = true;
                    progress.Text = ValdeZa.SpeechExec.Worklist.Resources.WLStrings.PROGRESS_TITLE_DELETING;
                    threadParam.CallbackObject = progress;
                    // The worker is queued before the modal window is shown. The window is
                    // disposed by the using block once the dialog returns.
                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteHelper.doDeleteDictationsInThreadPoolThread), threadParam);
                    progress.ShowDialog(ValdeZa.SpeechExec.Worklist.Forms.FormManager.I.TopMostForm);
                }
            }
            else
            {
                DeleteHelper.innerDeleteDictations(threadParam);
            }

            return threadParam.DeletedFiles;
        }

        private static void doDeleteDictationsInThreadPoolThread(Object threadParam)
        {
            DeleteHelper.innerDeleteDictations(threadParam as DeleteFilesThreadParam);
        }

        /// <summary>
        /// Empty or null entries are skipped without moving the progress bar. A missing file counts
        /// as deleted. Any other error shows a message and stops the loop. For example, with three
        /// files where the second fails, DeletedFiles holds only the first and the third is left
        /// untouched.
        /// </summary>
        private static void innerDeleteDictations(DeleteFilesThreadParam threadParam)
        {
            String[] arrAllFileSpecs = threadParam.FileSpecs;

            threadParam.DeletedFiles = new FilesByFolderCollection();
            // With nothing to delete, the threaded caller's dialog still has to be ended, so End
            // is called before returning the empty collection.
            if (arrAllFileSpecs.Length == 0)
            {
                if (threadParam.RunInNewThread)
                {
                    threadParam.BeginEndCallback.End();
                }
                return;
            }


            Boolean bUseProgress = threadParam.RunInNewThread;
            Boolean bOperationFailed = false;
            if (bUseProgress && arrAllFileSpecs.Length > 0)
            {
                threadParam.ProgressCallback.Begin(0, arrAllFileSpecs.Length);
            }

            // The previous flag value is saved here so the finally block can put it back however
            // the loop exits.
            Boolean bOrgReadOnlyFilesState = DictContWrapper.DictFileMan.CanDeleteReadOnlyFiles;
            Boolean bIsDPMFile = false;

            FilesByFolderCollection deletedFiles = new FilesByFolderCollection();
            try
            {
                DictContWrapper.DictFileMan.CanDeleteReadOnlyFiles = true;   // as side effect dontRaiseBadFileExtension() will be avoided
                foreach (String sFileSpecToDelete in arrAllFileSpecs)
                {
                    if (sFileSpecToDelete == null || sFileSpecToDelete == "")
                    {
                        continue;
                    }
                    // An abort is checked before each file. Returning here still runs the finally
                    // block, which publishes the partial result and ends the progress.
                    if (bUseProgress && threadParam.ProgressCallback.IsAborting)
                    {
                        return;
                    }

                    bIsDPMFile = DictContWrapper.isDPMFile(sFileSpecToDelete);
                    try
                    {
                        if (DirectoryHelper.CommonFastFileExists(sFileSpecToDelete, FileExistsCheckMethod.FileExists) == false)
                        {
                            // A file that is already gone is treated as deleted.
                            deletedFiles.Add(sFileSpecToDelete);
                        }
                        else
                        {
                            if (bUseProgress && !threadParam.ProgressCallback.IsAborting)
                            {
                                threadParam.ProgressCallback.SetProgressLabel(sFileSpecToDelete);
                            }

                            if (bIsDPMFile && DPMController.I.UIDeviceType != enDpmDeviceType.Third_Party_Devices_1 && DPMController.I.UIDeviceType != enDpmDeviceType.Third_Party_Devices_1)
                            {
                                DPMController.showTransferSymbolSafe();
                            }

                            // The read-only flag is cleared and the file is closed in the player
                            // before deleting, so the delete is not blocked by either.
                            DictContWrapper.DictFileMan.HandleReadOnlyFlag(sFileSpecToDelete, false);

                            if (PlayRecController.I != null)
                            {
                                PlayRecController.I.closeFileIfOpened(sFileSpecToDelete);
                            }

                            if (threadParam.DeleteToRecycleBin)
                            {
                                // With bThrowExceptions true, a recycle-bin failure reaches the
                                // catch blocks below like any other delete error.
                                DeleteHelper.deleteToRecycleBin(sFileSpecToDelete, true);    // leave out question such as asked with normal deletion
                            }
                            else
                            {
                                DictContWrapper.DictFileMan.Delete(sFileSpecToDelete);
                            }
                            // The cached properties of the file are dropped so that later lookups
                            // do not return data for a file that no longer exists.
                            DictContWrapper.DictPropController.DeleteFileFromCache(sFileSpecToDelete);

                            deletedFiles.Add(sFileSpecToDelete);

                            if (bIsDPMFile && DPMController.I.UIDeviceType != enDpmDeviceType.Third_Party_Devices_1 && DPMController.I.UIDeviceType != enDpmDeviceType.Third_Party_Devices_1)
                            {
                                DPMController.showSuccessSymbolDelayedSafe();
                            }
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        // not found, but deleted -> great :-)
                        deletedFiles.Add(sFileSpecToDelete);
                    }
                    catch (ExFileNotFound)
                    {
                        // specific, but the same: not found, but deleted -> great :-)
                        deletedFiles.Add(sFileSpecToDelete);
                    }
                    catch (Exception lExc)
                    {
                        // Only DPM files get the device failure symbol.
                        if (bIsDPMFile)
                        {
                            DPMController.showFailureSymbolSafe();
                        }
                        bOperationFailed = true;
                        Trace.LogError(lExc.Message + " (" + sFileSpecToDelete + ")");
                        ExIOError exIoError = lExc as ExIOError;
                        // A read-only HResult is reported with the dictation-specific delete
                        // message and keeps the original exception as inner. Every other error is
                        // shown as it is.
                        if (exIoError != null && exIoError.HResult == E_HRESULT_FILE_READONLY)
                        {
                            ErrorHelper.ShowErrorMessage(
                                new FileDeleteException(
                                    String.Format("One or more file of the dictation ({0}) cannot be deleted.!", sFileSpecToDelete),
                                    String.Format(ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_DICTATION_DELETE_HAS_FAILED, sFileSpecToDelete), lExc));
                        }
                        else
                        {
                            ErrorHelper.ShowErrorMessage(lExc);
                        }
                    }

                    // After the first failure the whole run stops, and the files deleted before it
                    // remain in the result.
                    if (bOperationFailed)
                    {
                        return;
                    }

                    if (bUseProgress && !threadParam.ProgressCallback.IsAborting)
                    {
                        threadParam.ProgressCallback.Increment(1);
                    }
                    if (bUseProgress && threadParam.ProgressCallback.IsAborting)
                    {
                        return;
                    }
                }
            }
            finally
            {
                // The collection is assigned here rather than after the loop, so an early return
                // or an exception still reports what was already deleted.
                threadParam.DeletedFiles = deletedFiles;
                DictContWrapper.DictFileMan.CanDeleteReadOnlyFiles = bOrgReadOnlyFilesState;
                if (bUseProgress)
                {
                    threadParam.BeginEndCallback.End();
                }
            }
        }

        /// <summary>
        /// Non-throwing overload: a failure is shown to the user instead of being raised.
        /// </summary>
        private static void deleteToRecycleBin(String sFile)
        {
            deleteToRecycleBin(sFile, false);
        }

        internal static void deleteToRecycleBin(String sFile, Boolean bThrowExceptions)
        {
            try
            {
                DictContWrapper.DictFileMan.MoveToRecycleBin(sFile);
            }
            catch (Exception lExp)
            {
                if (bThrowExceptions)
                {
                    // Rethrows with the original stack so the caller can handle the failure
                    // itself.
                    throw;
                }
                ErrorHelper.ShowErrorMessage(lExp);
            }
        }


    }
}
