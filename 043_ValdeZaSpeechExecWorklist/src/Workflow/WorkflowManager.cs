/*
 * Copies or moves dictation files into a folder, resolves name clashes, and answers small
 * questions about dictations and their states for the rest of WorkflowManager. The copyFile
 * overloads fill in defaults and check the source file and target folder, then hand off to
 * innerCopyFile. innerCopyFile settles a clash in one of two ways. With auto-resolve on, it picks
 * a numbered new name or updates only the .xml file of an identical dictation; otherwise it asks
 * through an overwrite dialog and returns the answer in the result. While copying, the destination
 * is parked in a GUID temp folder so a failure can be rolled back. Static fields hold workflow
 * state that all methods of the partial class share.
 */
#region Using Directives

using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;

using DirectoryHelper = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper;
using DateHelper = ValdeZa.SpeechExec.Common.Utility.DateHelper;

using FrmFileOpDlgBase = ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs.FrmFileOpDlgBase;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility.Exceptions;

using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Helpers.Workflow;
using ValdeZa.SpeechExec.Worklist.Resources;
using DictationSubType = ValdeZa.SpeechExec.Common.Enums.DictationSubType;

using FileOpDialogResult = ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs.enFileOpDialogResult;
using ValdeZa.SpeechExec.Worklist.Workflow.Common;
using ValdeZa.SpeechExec.UICommon.Enums;

#endregion Using Directives

namespace ValdeZa.SpeechExec.Worklist.Workflow
{
    public partial class WorkflowManager : DictationWorkflowBase
    {
        #region Private Fields

        /// <summary>
        /// Single static instance, created when the type is first used; all members shown here are
        /// static and do not go through it.
        /// </summary>
        private static WorkflowManager _refactoredInstance = new WorkflowManager();

        /// <summary>
        /// Static flags shared by every caller of the class. m_bNewDictCanceled and
        /// m_bProcExistingCanceled start as true, all others start as false.
        /// </summary>
        private static bool m_bNewDictCanceled = true;
        private static bool m_bNewDictSuspended = false;
        private static bool m_bNewDictPriorityClicked = false;
        private static bool m_bExistingDictPriorityClicked = false;
        private static bool m_bPreProcExistingDialogCanceled = false;
        private static bool m_bPostProcExistingDialogCanceled = false;
        private static bool m_bProcExistingCanceled = true;
        private static bool m_bProcExistingSuspended = false;
        private static bool m_bIsDictationRunning = false;

        private static StringCollection m_collScannedPropertyIDs = new StringCollection();

        private static string m_sMainDocumentFileName = "";
        private static object m_SyncRoot = new object();

        private static string m_sTmpDictXMLFullFileSpec = "";

        private static ProcessingFileInfo _processingFileInfo = new ProcessingFileInfo();
        /// <summary>
        /// Finish option chosen last; GetQueuedDictStateFromFinalDictState reads it, and null means
        /// no queue remapping.
        /// </summary>
        private static DictFinishOption? _lastDictFinishOption = null;
        private static bool _startOfflineQueueAfterItemAdded = false;
        private static bool _attachDocumentIsDeniedErrorShown = false;

        private static FrmInitSREngine _frmProgress;
        private static FrmRecognition _frmOnlineRecognition = null;
        private static Exception _extractException = null;
        private static string _extractAudioDraPath;
        private static string _extractRtfPath;
        private static DateTime? _dtSRBeginTime = null;
        private static DateTime? _dtSREndTime = null;
        private static DictationSubType _dictationSubType;
        private static FrmCorrection _frmCorrection = null;

        /// <summary>
        /// Seven dictation property names kept as an internal list so that other code can check a
        /// requested property against it.
        /// </summary>
        internal static readonly List<string> NotSupportedDictPropsForCommandLine = new List<string>()
                                                                 {
            "TranscriptionPosition",
                "DictationPosition",
            "RecognitionPosition",
            "CorrectionPosition",
            "SRInformation",
            "Delivery",
                "DictationHistory"
                                                                 };

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// Raised with a null sender, since the class is static; innerCopyFile raises it just
        /// before showing the overwrite dialog.
        /// </summary>
        internal static event EventHandler OverwriteDictationDialogOpened;

        /// <summary>
        /// Paired with OverwriteDictationDialogOpened; it is raised from a finally block, so
        /// subscribers see it even when showing the dialog throws.
        /// </summary>
        internal static event EventHandler OverwriteDictationDialogClosed;

        #endregion Public Events

        #region Internal Properties

        /// <summary>
        /// Static flag read and written directly, with no locking or change notification.
        /// </summary>
        internal static bool IsDictationRunning
        {
            get { return m_bIsDictationRunning; }
            set { m_bIsDictationRunning = value; }
        }

        #endregion Internal Properties

        #region Internal Methods

        private static void fireOverwriteDictationDialogOpenedEvent()
        {
            Trace.LogEnter("WorkflowManager", "fireOverwriteDictationDialogOpenedEvent");

#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
            // The null-conditional invoke makes this a no-op when nobody has subscribed.
            OverwriteDictationDialogOpened?.Invoke(null, EventArgs.Empty);
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.
        }

        private static void fireOverwriteDictationDialogClosedEvent()
        {
            Trace.LogEnter("WorkflowManager", "fireOverwriteDictationDialogClosedEvent");

#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
            OverwriteDictationDialogClosed?.Invoke(null, EventArgs.Empty);
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.
        }

        /// <summary>
        /// Convenience overload: the state is left untouched (UNKNOWN skips the state update in
        /// innerCopyFile), there is no auto-dismiss, and the list is refreshed one entry at a time.
        /// </summary>
        internal static FileOperationResult copyFile(string sSourceDict, string sDestDir,
           bool bPerformDictationEqualityCheck,
           bool bDeleteSourceFile,
           FileOpDialogResult AlwaysOverwriteExistingDestination,
           bool bMultipleFiles)
        {
            Trace.LogEnter("WorkflowManager", "copyFile", "{0}, {1}, {2}, {3}, {4}",
                sSourceDict, sDestDir, bPerformDictationEqualityCheck,
                bDeleteSourceFile, bMultipleFiles);

            return copyFile(sSourceDict, sDestDir, bPerformDictationEqualityCheck,
                bDeleteSourceFile, AlwaysOverwriteExistingDestination,
                bMultipleFiles, false, enDictationState.UNKNOWN, enDictationRefreshMode.REFRESH_ONE_BY_ONE);
        }

        /// <summary>
        /// Same defaults as the overload above, but it passes a target state that innerCopyFile
        /// writes onto the copied dictation.
        /// </summary>
        internal static FileOperationResult copyFile(string sSourceDict, string sDestDir,
           bool bPerformDictationEqualityCheck,
            bool bDeleteSourceFile,
            FileOpDialogResult AlwaysOverwriteExistingDestination,
            bool bMultipleFiles, enDictationState newDictationState)
        {
            Trace.LogEnter("WorkflowManager", "copyFile", "{0}, {1}, {2}, {3}, {4}",
                sSourceDict, sDestDir, bPerformDictationEqualityCheck,
                bDeleteSourceFile, bMultipleFiles);

            return copyFile(sSourceDict, sDestDir, bPerformDictationEqualityCheck,
                bDeleteSourceFile, AlwaysOverwriteExistingDestination,
                bMultipleFiles, false, newDictationState, enDictationRefreshMode.REFRESH_ONE_BY_ONE);
        }

        /// <summary>
        /// Checks the inputs before copying. A missing source file or target folder comes back as a
        /// FileCopyException in LastException rather than being thrown.
        /// </summary>
        internal static FileOperationResult copyFile(string sSourceDict, string sDestDir,
            bool bPerformDictationEqualityCheck,
            bool bDeleteSourceFile,
            FileOpDialogResult AlwaysOverwriteExistingDestination,
            bool bMultipleFiles, bool bAutoDismiss, enDictationState newDictationState, enDictationRefreshMode enDictRefreshMode)
        {
            Trace.LogEnter("WorkflowManager", "copyFile", "{0}, {1}, {2}, {3}, {4}, {5}",
                sSourceDict, sDestDir, bPerformDictationEqualityCheck,
                bDeleteSourceFile, bMultipleFiles, bAutoDismiss);

            FileOperationResult Result = new FileOperationResult(false);
            FileInfo fiSource = new FileInfo(sSourceDict);

            if (!fiSource.Exists)
            {
                Result.LastException = new FileCopyException(String.Format("Source file doesn't exist. ({0})", sSourceDict),
                    CommonErrorStrings.ERROR_SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST + "\n(" + sSourceDict + ")");
                return Result;
            }

            DirectoryInfo diDest = new DirectoryInfo(sDestDir);

            if (!diDest.Exists)
            {
                Result.LastException = new FileCopyException(String.Format("Destination directory is inaccessible. ({0})",
                    sDestDir), CommonErrorStrings.ERROR_DEST_DIR_INACCESSIBLE_OR_NOT_EXIST + "\n(" + sDestDir + ")");
                return Result;
            }

            // The target path is always the folder plus the source's own file name, so
            // innerCopyFile's name-clash test reduces to whether that file already exists.
            FileInfo fiDest = new FileInfo(DirectoryHelper.addMissingBackslash(diDest.FullName) + fiSource.Name);

            return innerCopyFile(fiSource, fiDest, bPerformDictationEqualityCheck,
                bDeleteSourceFile, AlwaysOverwriteExistingDestination,
                bMultipleFiles, bAutoDismiss, newDictationState, enDictRefreshMode);
        }

        /// <summary>
        /// Unlike the other checks here, this throws ExInternalError instead of returning false
        /// when the properties cannot be loaded.
        /// </summary>
        internal static bool isDictationEncrypted(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "isDictationEncrypted", "{0}", sDictFileSpec);

            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sDictFileSpec);

            if (dict == null)
                throw new ExInternalError("Cannot get dictation properties!");

            return dict.Encrypted;
        }

        internal static bool isDictationReadOnly(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "isDictationReadOnly", "{0}", sDictFileSpec);

            return DictContWrapper.DictFileMan.IsDictationReadOnly(sDictFileSpec);
        }

        /// <summary>
        /// Returns false for a null row, a locked dictation, a file that cannot be accessed, or a
        /// workflow action of None or None_DictationUsedBySomeoneElse; otherwise it returns true.
        /// </summary>
        internal static bool isDictationProcessable(DSFILELIST.DICTATIONRow dictRow)
        {
            Trace.LogEnter("WorkflowManager", "isDictationProcessable");

            if (dictRow == null)
                return false;

            // Read-only dictations stay processable, they can always be opened in read mode
            if (dictRow.LOCKED)
                return false;

            if (!DictContWrapper.DictFileMan.CanAccess(dictRow.FILESPEC))
                return false;

            WorkflowDetails curState = WorkflowHelper.GetWorkflowDetails(dictRow);

            if (curState.Action == WorkflowAction.None
                || curState.Action == WorkflowAction.None_DictationUsedBySomeoneElse)
                return false;

            return true;
        }

        /// <summary>
        /// Same rules as the row-based overload, applied to a loaded property object.
        /// </summary>
        internal static bool isDictationProcessable(IDictationProperty _dict)
        {
            Trace.LogEnter("WorkflowManager", "isDictationProcessable");

            if (_dict == null)
                return false;

            // Read-only dictations stay processable, they can always be opened in read mode
            if (_dict.Locked)
                return false;

            if (!DictContWrapper.DictFileMan.CanAccess(_dict.DictationFileName))
                return false;

            WorkflowDetails curState = WorkflowHelper.GetWorkflowDetails(_dict);

            if (curState.Action == WorkflowAction.None
                || curState.Action == WorkflowAction.None_DictationUsedBySomeoneElse)
                return false;

            return true;
        }

        /// <summary>
        /// The out object is null when the file cannot be accessed. Otherwise it is whatever
        /// getDictationPropertyObject returned, even when the result is false, so callers can reuse
        /// it without loading it again.
        /// </summary>
        internal static bool isDictationProcessable(string sDictFileSpec, out IDictationProperty dictPropObj)
        {
            Trace.LogEnter("WorkflowManager", "isDictationProcessable", "{0}", sDictFileSpec);

            if (!DictContWrapper.DictFileMan.CanAccess(sDictFileSpec))
            {
                dictPropObj = null;
                return false;
            }

            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
            dictPropObj = dict;

            // A null property object also ends up as false, through the null check of the overload
            // it calls.
            return isDictationProcessable(dict);
        }

        /// <summary>
        /// Returns an empty FileOpThreadParam when there is no backup path, when backup on finish
        /// is turned off, or when creating the folder or copying fails. Errors are logged and shown
        /// to the user, not rethrown.
        /// </summary>
        private static FileOpThreadParam createBackupCopies(string[] arrDownloadedFiles, string progressDlgText)
        {
            Trace.LogEnter("WorkflowManager", "createBackupCopies", "{0}", progressDlgText);

            FileOpThreadParam param = new FileOpThreadParam();

            string sBackupDir = UserSettController.QuickAccess.USER_BACKUP_PATH;

            if (sBackupDir != "" && UserSettController.QuickAccess.Dict_BackupWhenDictFinished)
            {
                // If the backup directory cannot be created, display an error message
                // and don't copy the dictations

                try
                {
                    // The folder is created first; if that throws, no copy is tried.
                    DirectoryHelper.createDirectory(sBackupDir);
                    param = DictCopyHelper.copyDictations(
                        sBackupDir, arrDownloadedFiles, false, true,
                        progressDlgText);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    ErrorHelper.ShowErrorMessage(ex);
                }
            }

            return param;
        }

        internal static string createSpecInstrFileNameFromDictFileName(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "createSpecInstrFileNameFromDictFileName", "{0}", sDictFileSpec);
            // Inserts "i" between the base name and the extension, which keeps the dot, to build
            // the name of the special instructions file next to the dictation.
            return DirectoryHelper.getFullFileNameWithoutExtension(sDictFileSpec) + "i" +
                DirectoryHelper.getFileExtension(sDictFileSpec, true /*include dot*/);
        }

        internal static bool isStateInProgress(enDictationState state)
        {
            Trace.LogEnter("WorkflowManager", "isStateInProgress");
            return Utilities.isDictationInProgress(state);
        }

        /// <summary>
        /// Only DICTATION_SUSPENDED counts; TRANSCRIPTION_SUSPENDED returns false here.
        /// </summary>
        internal static bool isStateInSuspended(enDictationState state)
        {
            Trace.LogEnter("WorkflowManager", "isStateInSuspended");

            switch (state)
            {
                case enDictationState.DICTATION_SUSPENDED:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only TRANSCRIPTION_FINISHED counts as finished.
        /// </summary>
        private static bool isStateInFinish(enDictationState state)
        {
            Trace.LogEnter("WorkflowManager", "isStateInFinish");

            switch (state)
            {
                case enDictationState.TRANSCRIPTION_FINISHED:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Both queue options map to CORRECTION_PENDING. A null or any other finish option returns
        /// currentFinalState unchanged.
        /// </summary>
        private static enDictationState GetQueuedDictStateFromFinalDictState(enDictationState currentFinalState)
        {
            Trace.LogEnter("WorkflowManager", "GetQueuedDictStateFromFinalDictState", "currentFinalState = {0}", currentFinalState);

            if (_lastDictFinishOption == DictFinishOption.AddToTypingCorrectionQueue)
                return enDictationState.CORRECTION_PENDING;

            if (_lastDictFinishOption == DictFinishOption.AddToExtendedSpellcheckQueue)
                return enDictationState.CORRECTION_PENDING;

            return currentFinalState;

        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// (also known as innerCopyDict)
        /// </summary>
        private static FileOperationResult innerCopyFile(FileInfo fiSource, FileInfo fiDest,
            bool bPerformDictationEqualityCheck,
            bool bDeleteSourceFile,
            FileOpDialogResult AlwaysOverwriteExistingDestination,
            bool bMultipleFiles, bool bAutoDismiss, enDictationState newDictationState, enDictationRefreshMode enDictRefreshMode)
        {
            // Produces a FileOperationResult instead of throwing: errors inside the copy are
            // caught and recorded in ErrorHappened and LastException.
            Trace.LogEnter("WorkflowManager", "innerCopyFile", "{0}, {1}, {2}, {3}",
                bPerformDictationEqualityCheck,
                bDeleteSourceFile, bMultipleFiles, bAutoDismiss);

            FileOperationResult Result = new FileOperationResult(false);
            // Starts as the value passed in; the dialog branch overwrites it with the user's
            // answer so the caller can feed it into the next call.
            Result.AlwaysOverwriteExistingDestination = AlwaysOverwriteExistingDestination;

            // Final target of the copy. It may change to a numbered name, or to an .xml file when
            // only that file needs updating.
            FileInfo fiFinalDest = new FileInfo(fiDest.FullName);
            // Set only when an .xml file of an identical dictation is to be copied in place of the
            // whole dictation.
            FileInfo autoFoundSource = null;

            // Copying a file onto itself (paths compared case-insensitively) returns at once with
            // nothing done.
            if (fiSource.FullName.ToLower() == fiDest.FullName.ToLower())
                return Result;

            // True when the target has the same file name (case-insensitive) and already exists.
            bool bFilenameExistsAtDest = fiSource.Name.ToLower() == fiDest.Name.ToLower() && fiDest.Exists;

            bool bAllowCopyOrMove = false;
            bool bDestBecomePartOfResolvedSource = false;

            if (bFilenameExistsAtDest)
            {
                // Both property objects may be null; checkDictationsIdentical then reports false,
                // and the dialog text shows only the file names.
                IDictationProperty sourceProp = DictContWrapper.getDictationPropertyObject(fiSource.FullName, true);
                IDictationProperty destProp = DictContWrapper.getDictationPropertyObject(fiDest.FullName, true);

                string sourceInfo = getDictationOverwriteDlgInfo(fiSource.FullName, sourceProp);
                string destInfo = getDictationOverwriteDlgInfo(fiDest.FullName, destProp);

                // Auto-resolve never asks the user: it either copies under a new name, updates the
                // .xml file, or does nothing.
                if (UserSettController.QuickAccess.WL_AutoResolveFilenameConflicts)
                {
                    bAllowCopyOrMove = true;

                    // Let's check if the dictation is the same
                    bool bIdenticalDictation = checkDictationsIdentical(sourceProp, destProp)
                        && checkDictationsIdenticalByContent(fiSource.FullName, fiDest.FullName);

                    // Normal case - generate a new name
                    if (!bIdenticalDictation)
                    {
                        // Generate new name
                        string fiDestNewName = "";
                        // Candidate names are the target's base name, "_", a counter padded by
                        // GeneratePaddedCounterString, and the original extension.
                        string fileNameBase = Path.Combine(fiDest.DirectoryName, Path.GetFileNameWithoutExtension(fiDest.FullName));
                        string fileExt = fiDest.Extension;

                        // Tries counters 2 through 9999 and takes the first name that does not
                        // exist. If all of them exist, fiFinalDest keeps the original target path.
                        for (int uniqueFileCount = 2; uniqueFileCount < 10000; uniqueFileCount++)
                        {
                            fiDestNewName = fileNameBase + "_" + StringHelper.GeneratePaddedCounterString(4, uniqueFileCount) + fileExt;

                            if (!DirectoryHelper.CommonFastFileExists(fiDestNewName, FileExistsCheckMethod.FileExists))
                            {
                                fiFinalDest = new FileInfo(fiDestNewName);
                                break;
                            }
                        }
                    }
                    else
                    // identical dictation
                    {
                        // Transfer the .xml file of the source if the destination one is missing or older
                        if (DirectoryHelper.CommonFastFileExists(sourceProp.XMLFileName, FileExistsCheckMethod.FileExists))
                        {
                            FileInfo sourceAudioAFI = new FileInfo(sourceProp.XMLFileName);

                            if (DirectoryHelper.CommonFastFileExists(destProp.XMLFileName, FileExistsCheckMethod.FileExists))
                            {
                                FileInfo destAudioAFI = new FileInfo(destProp.XMLFileName);

                                // Only a strictly newer source .xml replaces the target one; equal
                                // times count as up to date.
                                if (sourceAudioAFI.LastWriteTime > destAudioAFI.LastWriteTime)
                                {
                                    autoFoundSource = sourceAudioAFI;
                                    fiFinalDest = destAudioAFI;

                                    bDestBecomePartOfResolvedSource = true;
                                }
                                else
                                {
                                    // This means that they are identical AND the destination file is the same or newer than the source one
                                    // There is no need for copying anymore
                                    bAllowCopyOrMove = false;
                                }
                            }
                            else
                            {
                                autoFoundSource = sourceAudioAFI;
                                // The target dictation has no .xml file yet, so a new one named
                                // after the target dictation file is created by the copy.
                                fiFinalDest = new FileInfo(destProp.DictationFileName + ".xml");
                                bDestBecomePartOfResolvedSource = true;
                            }
                        }
                    }
                }
                else
                {
                    // Let's check if we should still ask or use the consistent value for the rest of the file
                    if (AlwaysOverwriteExistingDestination != FileOpDialogResult.NO_ALL &&
                        AlwaysOverwriteExistingDestination != FileOpDialogResult.YES_ALL)
                    {
                        // let's ask again, expecting the result to be final

                        FileOpDialogResult restrictedResult = FileOpDialogResult.CANCEL;

                        using (FrmFileOpDlgBase frmFileOpDlg = FormManager.I.WLMain.createFileOpDlgFormInWLThread())
                        {
                            // With auto-dismiss, the dialog is given an AutoDismissTime of 5.
                            if (bAutoDismiss)
                                frmFileOpDlg.AutoDismissTime = 5;

                            frmFileOpDlg.Text = WLStrings.MESSAGE_TITLE_OVERWRITE_DICT_GENERIC;
                            frmFileOpDlg.DialogMessageText = String.Format(WLStrings.MESSAGE_CONFIRM_OVERWRITE_DICT_X_WITH_DICT_Y,
                                                                destInfo + "\n", sourceInfo + "\n");

                            // The all-files buttons and Cancel only make sense when several files
                            // are being processed, so they are shown only then.
                            frmFileOpDlg.YesNoAllButtonsVisible = bMultipleFiles;
                            frmFileOpDlg.CancelButtonVisible = bMultipleFiles;

                            try
                            {
                                // Fire the event to temporarily disable the Info context menu item
                                fireOverwriteDictationDialogOpenedEvent();

                                WorklistMainClass.I.NormalMainForm.showModalFormInWLThread(frmFileOpDlg);
                            }
                            finally
                            {
                                // Fire the event to re-enable the Info context menu item
                                fireOverwriteDictationDialogClosedEvent();
                            }

                            restrictedResult = frmFileOpDlg.FileOpDialogResult;

                            // Only YES or YES_ALL allow the overwrite; NO, NO_ALL and CANCEL leave
                            // the target alone.
                            bAllowCopyOrMove = restrictedResult == FileOpDialogResult.YES || restrictedResult == FileOpDialogResult.YES_ALL;
                            Result.AlwaysOverwriteExistingDestination = restrictedResult;
                            // CANCEL is also reported as UserAborted, so a caller can stop
                            // processing the remaining files.
                            Result.UserAborted = (restrictedResult == FileOpDialogResult.CANCEL);
                        }
                    }
                    else
                        bAllowCopyOrMove = (AlwaysOverwriteExistingDestination == FileOpDialogResult.YES
                        || AlwaysOverwriteExistingDestination == FileOpDialogResult.YES_ALL);
                }
            }
            // Destination doesn't exist, let's copy it without asking
            else
                bAllowCopyOrMove = true;

            if (bAllowCopyOrMove)
            {
                try
                {
#pragma warning disable CA1307 // Specify StringComparison
                    // Checked again because fiFinalDest may have changed during conflict
                    // resolution.
                    if (fiSource.FullName.ToLower() != fiFinalDest.FullName.ToLower())
                    {
                        // Set to true if the copied dictation had to be removed again.
                        bool destinationNotCreated = false;

                        // An existing destination is moved to a temp folder, the source dictation
                        // is copied to the destination and on failure the old destination is restored.

                        if (autoFoundSource != null && bDestBecomePartOfResolvedSource)
                        {
                            DirectoryHelper.copyFile(autoFoundSource.FullName, fiFinalDest.FullName);
                            if (enDictRefreshMode == enDictationRefreshMode.REFRESH_ONE_BY_ONE)
                                FolderDSManager.I.refreshDictationEntry(fiDest.FullName);
                        }
                        else
                        {
                            string tempPath = string.Empty;
                            string destinationPath = fiFinalDest.FullName;
                            bool bKeepTempCopy = false;

                            try
                            {
                                // Create a unique directory in the temp path and include the destination file name
                                //
                                tempPath = Path.Combine(DirectoryHelper.getTempDirectory(), Guid.NewGuid().ToString());

                                if (!Directory.Exists(tempPath))
                                    Directory.CreateDirectory(tempPath);

                                // The parked file keeps the target's file name inside the GUID
                                // folder, which lets moveDictation put it back under its old name.
                                tempPath = Path.Combine(tempPath, Path.GetFileName(destinationPath));

                                // Move the destination file to temp location
                                //
                                DictContWrapper.moveDictation(destinationPath, tempPath);

                                // Copy the source dictation to the destination
                                //
                                DictContWrapper.copyDictationWithNewName(fiSource.FullName, destinationPath, enDictRefreshMode);

                                // if the dictation is a Dragon dictation, we need to update the .xml
                                // from the sound file

                                IDictationProperty existingDict = null;

                                if (ValdeZa.SpeechExec.Recognition.Helpers.DragonHelper.IsDragonDictation(destinationPath))
                                {
                                    // A Dragon dictation without an .xml file first gets one saved
                                    // from its properties, so that updateXMLFromSoundFile has a
                                    // file to update.
                                    if (!File.Exists(destinationPath + ".xml"))
                                    {
                                        existingDict = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(destinationPath);
                                        existingDict.SaveDictationProperties();
                                    }

                                    updateXMLFromSoundFile(destinationPath + ".xml", destinationPath, true, null);
                                    FolderDSManager.I.refreshDictationEntry(destinationPath);
                                }

                                // Loaded with exceptions enabled, so a dictation that cannot be
                                // read goes to the rollback in the catch block.
                                existingDict = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(destinationPath);

                                // set the specified dictation state on the smart copied dictation
                                if (newDictationState != enDictationState.UNKNOWN
                                    && !ValdeZa.SpeechExec.Recognition.Helpers.DragonHelper.IsDragonDictation(destinationPath))
                                {
                                    // Don't overwrite the state of speech recognition dictations for these target states
                                    bool keepNotDefaultDictState =
                                        existingDict.IsSrDictation &&
                                        (newDictationState == enDictationState.TRANSCRIPTION_FINISHED || newDictationState == enDictationState.UNKNOWN || newDictationState == enDictationState.DICTATION_SUSPENDED || newDictationState == enDictationState.DICTATION_SUSPENDED);

                                    // Saving only on a real change avoids rewriting properties
                                    // that already match.
                                    if (existingDict.State != newDictationState && !keepNotDefaultDictState)
                                    {
                                        existingDict.State = newDictationState;
                                        existingDict.SaveDictationProperties();

                                        // Save the changed dictation properties to the cache too, because
                                        // otherwise the refresh below could bring back the original state
                                        DictContWrapper.DictPropController.SaveFileToCache(existingDict);

                                        if (enDictRefreshMode == enDictationRefreshMode.REFRESH_ONE_BY_ONE)
                                            FolderDSManager.I.refreshDictationEntry(destinationPath);
                                    }
                                }

                                // A copy that ends up in TRANSCRIPTION_SUSPENDED or
                                // TRANSCRIPTION_INPROGRESS is deleted again and the parked
                                // dictation is moved back.
                                if (existingDict.State == enDictationState.TRANSCRIPTION_SUSPENDED
                                    || existingDict.State == enDictationState.TRANSCRIPTION_INPROGRESS)
                                {
                                    if (DirectoryHelper.CommonFastFileExists(destinationPath, FileExistsCheckMethod.FileExists))
                                    {
                                        DictContWrapper.deleteDictation(destinationPath);
                                        // Set before moving the parked dictation back, so
                                        // OperationHappened stays false and the source is not
                                        // deleted. bKeepTempCopy stays false, so the finally block
                                        // still removes the GUID folder.
                                        destinationNotCreated = true;
                                        // The dictation it replaced goes back, as no copy was kept.
                                        DictContWrapper.moveDictation(tempPath, destinationPath);
                                    }
                                }
                            }
                            catch
                            {
                                // Restore destination file
                                //
                                if (tempPath != string.Empty)
                                {
                                    try
                                    {
                                        // A partly written copy is removed first so that the
                                        // parked dictation can move back onto a free path.
                                        if (DirectoryHelper.CommonFastFileExists(destinationPath, FileExistsCheckMethod.FileExists))
                                        {
                                            DictContWrapper.deleteDictation(destinationPath);
                                        }
                                        DictContWrapper.moveDictation(tempPath, destinationPath);
                                    }
                                    catch (Exception restoreEx)
                                    {
                                        // Keep the saved dictation in the temp folder
                                        Trace.LogError(restoreEx);
                                        // With this set, the finally block leaves the GUID folder
                                        // in place, so the parked dictation is not lost.
                                        bKeepTempCopy = true;
                                    }
                                }

                                // The rethrow reaches the outer catch, which records the error in
                                // the result rather than letting it escape.
                                throw;
                            }
                            finally
                            {
                                // Cleanup and delete the temp directory
                                if (tempPath != string.Empty && !bKeepTempCopy)
                                {
                                    // Deletes the whole GUID folder, not just the file; it is kept
                                    // when the saved dictation could not be moved back.
                                    DirectoryHelper.deleteDirectorySafe(Path.GetDirectoryName(tempPath), true);
                                }
                            }
                        }
                        // In the .xml-only path this flag stays false, so the result reports the
                        // .xml file as DestinationFileInfo.
                        if (!destinationNotCreated)
                        {
                            Result.DestinationFileInfo = fiFinalDest;
                            Result.OperationHappened = true;
                        }

                        // The source is only deleted for a move in REFRESH_ONE_BY_ONE mode. This
                        // is skipped when the copy was deleted again for being in Transcribing.
                        if (bDeleteSourceFile && !destinationNotCreated && enDictRefreshMode == enDictationRefreshMode.REFRESH_ONE_BY_ONE)
                            DictContWrapper.deleteDictation(fiSource.FullName);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the copy, rollback or state update ends here.
                    // OperationHappened stays false unless the failure came after it was set, such
                    // as while deleting the source.
                    Result.ErrorHappened = true;
                    Result.LastException = ex;

                    Trace.LogError(ex);
                }
            }
            return Result;
        }

        /// <summary>
        /// check if the dictations are identical by comparing author, creation time in seconds and length
        /// </summary>
        private static bool checkDictationsIdentical(IDictationProperty dictSource, IDictationProperty dictDest)
        {
            Trace.LogEnter("WorkflowManager", "checkDictationsIdentical");

            if (dictSource == null)
                return false;

            if (dictDest == null)
                return false;

            // Author is compared case-insensitively, and creation times only to the whole second,
            // so sub-second differences are ignored.
            return
               dictSource.Author.ToLower() == dictDest.Author.ToLower()
               && getDictationCreationTimesInSeconds(dictSource.CreationDateTime) == getDictationCreationTimesInSeconds(dictDest.CreationDateTime)
               && dictSource.DictationLength == dictDest.DictationLength;
        }

        /// <summary>
        /// compare by binary content
        /// </summary>
        private static bool checkDictationsIdenticalByContent(string fileSource, string fileDest)
        {
            Trace.LogEnter("WorkflowManager", "checkDictationsIdenticalByContent", "{0}, {1}", fileSource, fileDest);

            // Used only after the cheaper property test passes, since it reads both files.
            return DirectoryHelper.fileCompareByContent(fileSource, fileDest, true);
        }

        private static string getDictationOverwriteDlgInfo(string sFullFileName,
            IDictationProperty dictPropInfo)
        {
            Trace.LogEnter("WorkflowManager", "getDictationOverwriteDlgInfo", "{0}", sFullFileName);

            // The file name line is always present; author, state and modification time are added
            // only when properties could be loaded.
            string sInfo = WLStrings.DBCOL_NAME_WL_FILENAME + ": " + sFullFileName;

            if (dictPropInfo != null)
            {
                sInfo += "\n" +
                    DictContWrapper.AuthorDisplayText + ": "
                        + string.Format(dictPropInfo.Author) +
                        "\n" + DictContWrapper.StateDisplayText + ": "
                        + DictContWrapper.getEnumText("Status", (int)dictPropInfo.State) +
                        "\n" + DictContWrapper.LastModifiedTimeDisplayText + ": "
                        + (DateHelper.isEmptyDate(dictPropInfo.LastModificationDateTime)
                            ? "" : DateHelper.dateTimeToDisplayedDateTimeString(dictPropInfo.LastModificationDateTime));
            }

            return sInfo;
        }

        private static long getDictationCreationTimesInSeconds(DateTime date)
        {
            Trace.LogEnter("WorkflowManager", "getDictationCreationTimesInSeconds", "{0}", date);

            // DateTime ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds. For
            // example, 12:00:00.2 and 12:00:00.9 both give the same value, while 12:00:00.9 and
            // 12:00:01.1 differ by one.
            return date.Ticks / 10000000;
        }

        /// <summary>
        /// Shorthand that never throws: it forwards with bThrowExceptions set to false.
        /// </summary>
        private static SetDictationStateReturnValue setDictationState(string sDictFileSpec, enDictationState newState, string sLastUserName, bool bResetDictPos)
        {
            Trace.LogEnter("WorkflowManager", "setDictationState", "{0}, {1}, {2}", sDictFileSpec, sLastUserName, bResetDictPos);

            return setDictationState(sDictFileSpec, newState, false, sLastUserName, bResetDictPos);
        }

        internal static SetDictationStateReturnValue setDictationState(string sDictFileSpec,
            enDictationState newState, bool bThrowExceptions, string sLastUserName, bool bResetDictPos)
        {
            Trace.LogEnter("WorkflowManager", "setDictationState", "{0}, {1}, {2}, {3}",
                sDictFileSpec, bThrowExceptions, sLastUserName, bResetDictPos);

            // Forwards with null for the second argument, so the five-argument overload leaves
            // that value for its target to resolve.
            return setDictationState(sDictFileSpec, null, newState, bThrowExceptions, sLastUserName, bResetDictPos);
        }

        #endregion Private Methods

        #region Public Types

        internal partial class ProcessingFileInfo
        {
            #region Private Fields

            /// <summary>
            /// Only set through OldDictInfoAvailable; clear resets it to false.
            /// </summary>
            private bool m_bOldDictInfoAvailable;
            private IDictationProperty m_dict;
            private string m_sDictFileName;

            #endregion Private Fields

            #region Public Constructors

            public ProcessingFileInfo()
            {
                Trace.LogEnter("ProcessingFileInfo", "ProcessingFileInfo");
                // The constructor reuses clear, so a new instance and a cleared one start out the
                // same.
                clear();
            }

            #endregion Public Constructors

            #region Public Properties

            public IDictationProperty Dict
            {
                get { return m_dict; }
                // The setter keeps DictFileName in step with the object; assigning null yields an
                // empty name rather than null.
                set
                {
                    m_dict = value;
                    m_sDictFileName = m_dict == null ? "" : m_dict.DictationFileName;
                }
            }

            public bool OldDictInfoAvailable
            {
                get { return m_bOldDictInfoAvailable; }
                set { m_bOldDictInfoAvailable = value; }
            }

            /// <summary>
            /// Read-only; it changes only through the Dict setter or clear.
            /// </summary>
            public string DictFileName
            {
                get { return m_sDictFileName; }
            }

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// Resets all three fields directly, with the same result as assigning null to Dict
            /// plus resetting OldDictInfoAvailable.
            /// </summary>
            public void clear()
            {
                Trace.LogEnter("ProcessingFileInfo", "clear");
                m_bOldDictInfoAvailable = false;
                m_dict = null;
                m_sDictFileName = "";
            }

            #endregion Public Methods
        }

        #endregion Public Types
    }
}
