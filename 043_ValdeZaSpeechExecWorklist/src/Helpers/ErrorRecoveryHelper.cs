/*
 * Recovers a dictation left behind by an interrupted work session, using a last-file record that
 * local preferences keep separately for each user role. storeLastFileInfo and clearLastFileInfo
 * write and remove that record. recoverLostFile reads it and settles which of the work file and
 * its ".fresh" copy survives. It then calls recoverAndSuspendFile to mark the dictation suspended,
 * restore its document and move it into a suspended folder, and finally offers to continue with
 * it. The record is cleared after every attempt, except when recovery is deferred because a
 * download is running behind a modal dialog.
 */
using System;

using ValdeZa.SpeechExec.Worklist.DPMAutoDownload;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Resources;

using System.Windows.Forms;
using System.IO;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// The helper with an error occurs
    /// </summary>
    internal sealed class ErrorRecoveryHelper
    {
        /// <summary>
        /// Private constructor: the type has only static members.
        /// </summary>
        private ErrorRecoveryHelper()
		{
		}

        /// <summary>
        /// Recovers a lost file
        /// </summary>
        /// <param name="checkModalDialog">Flag indicating if to check modal dialog</param>
        internal static void recoverLostFile(bool checkModalDialog)
        {
            // The deferral returns before the try, so the finally does not run and the last-file
            // record survives for a later attempt. The flag on the download controller records
            // that recovery was suppressed.
            if (checkModalDialog
                && FormManager.I.IsAModalDialogOpen
                && Controllers.DPMController.I.DPMDownloadRunning)
            {
                Controllers.DPMController.I.DPMDownloadSupressedRecoveryDict = true;
                return;
            }

            try
            {
                LastFileInfo lfi = LocalPreferencesManager.I.loadLastFile(RoleInfo.UserRoleAsInt);

                // if the LastFileInfo InfoStructure is null just exit.
                if (lfi == null || lfi.WorkFileSpec == "")
                    return;

                // For a work file "D:\work\a.dss" the alternative copy checked is
                // "D:\work\a.dss.fresh".
                string strFreshWorkFileSpec = lfi.WorkFileSpec + ".fresh";

                bool bFreshWorkFileSpecExists = DirectoryHelper.CommonFastFileExists(
                    strFreshWorkFileSpec, Common.Enums.FileExistsCheckMethod.FileExists);

                // If the work file exists, the fresh copy is discarded. If only the fresh copy
                // exists, it is renamed to the work file name. If neither exists, the check below
                // stops recovery.
                if (DirectoryHelper.CommonFastFileExists(
                    lfi.WorkFileSpec, Common.Enums.FileExistsCheckMethod.FileExists))
                {
                    if (bFreshWorkFileSpecExists)
                        File.Delete(strFreshWorkFileSpec);
                }
                else
                {
                    if (bFreshWorkFileSpecExists)
                        File.Move(strFreshWorkFileSpec, lfi.WorkFileSpec);
                }

                //final check if the work file is available, if not just exit
                if (!DirectoryHelper.CommonFastFileExists(
                    lfi.WorkFileSpec, Common.Enums.FileExistsCheckMethod.FileExists))
                {
                    MessageBox.Show(FormManager.I.WLMain,
                        String.Format(WLStrings.MESSAGE_LOST_DICT_FILE_X_NOT_AVAILABLE_FOR_RECOVERY,
                            lfi.WorkFileSpec), WLStrings.MESSAGE_TITLE_DICT_FILE_RECOVERY,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty result means nothing was placed in a target folder, so no continue
                // prompt is shown.
                string destFileSpec = recoverAndSuspendFile(lfi);

                if (destFileSpec != "" )
                    if (DialogResult.Yes == MessageBox.Show(FormManager.I.WLMain,
                        String.Format(WLStrings.MESSAGE_CONFIRM_CONTINUE_RECOVERED_FILE_X, destFileSpec),
                        WLStrings.MESSAGE_TITLE_DICT_FILE_RECOVERY,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        FunctionalityHandlers.processExistingDictation(destFileSpec);
                    }
            }
            finally
            {
                // Runs on every path through the try, including exceptions and the returns inside
                // it, so the same lost file is not offered again.
                ErrorRecoveryHelper.clearLastFileInfo();
            }
        }

        /// <summary>
        /// Creates new suspended dictation from lost one
        /// </summary>
        /// <param name="lfi">the recovering file</param>
        /// <returns>path to a new suspended dictation</returns>
        private static string recoverAndSuspendFile(LastFileInfo lfi)
        {
            // When no property object is available, the method logs, returns "" and leaves the
            // files in place.
            IDictationProperty lostDict = DictContWrapper.getDictationPropertyObject(lfi.WorkFileSpec);
            if (lostDict == null)
            {
                Trace.LogError("recoverAndSuspendFile: Unable to get dict. prop. object for: " + lfi.WorkFileSpec, null);
                return "";
            }
            
            //set interrupted state if ".fresh" file was recovered
            if (lostDict.State == DictController.enDictationState.UNKNOWN)
            {
                // Only for authors is the file also passed to PlayRecController.recoverFile before
                // the state change.
                if (RoleInfo.IsAuthor)
                    PlayRecController.I.recoverFile(lfi.WorkFileSpec);
                lostDict.State = DictController.enDictationState.DICTATION_SUSPENDED;
            }
            else if (lostDict.State == DictController.enDictationState.DICTATION_INPROGRESS)
            {
                lostDict.State = DictController.enDictationState.DICTATION_SUSPENDED;
            }
            else if (lostDict.State == DictController.enDictationState.DICTATION_INPROGRESS)
            {
                lostDict.State = DictController.enDictationState.DICTATION_SUSPENDED;
            }

            #region recalculate audiolength

            // For files IsDragonDictation accepts, the length is recomputed from the audio and
            // stored in the DictationLength custom property.
            if (DirectoryHelper.IsDragonDictation(lfi.WorkFileSpec))
            {
                // Dragon Dictation DragonWorkFileSpec
                int nAudioLength = DictationFileAudioInformation.GetDRADictationAudioLength(lfi.WorkFileSpec);
                lostDict.SetCustomProperty("DictationLength", nAudioLength);
            }

            #endregion

            //do not show any error by a save, just write it
            try
            {
                // Save failures are ignored so that recovery continues with the files as they are.
                lostDict.SaveDictationProperties();
            }
            catch
            {
            }

            //recover MainRTFDocument
            bool isMainDocumentNameEmpty = string.IsNullOrEmpty(lostDict.MainDocumentFileName);
            // Dragon dictation file doesn't contain any information about main assor document, that's why we use only .rtf file in this case 
            string mainRTFFile = isMainDocumentNameEmpty
                ? lfi.WorkFileSpec + ".rtf"
                : Path.Combine(Path.GetDirectoryName(lfi.WorkFileSpec), lostDict.MainDocumentFileName);
            string freshRTFFile = mainRTFFile + ".fresh";

            // Follows the same rule as the work file: an existing document wins and its fresh copy
            // is deleted (File.Delete does nothing if that file is absent). Otherwise the fresh
            // copy takes the document's name. With no main document name recorded, "a.dss.rtf" and
            // "a.dss.rtf.fresh" form the pair.
            bool bFreshRTFExists = File.Exists(freshRTFFile);
            if (File.Exists(mainRTFFile))
                File.Delete(freshRTFFile);
            else if (bFreshRTFExists)
                File.Move(freshRTFFile, mainRTFFile);
            //final check assures that mainRTFFile.ext points at the right file
            if (isMainDocumentNameEmpty && File.Exists(mainRTFFile)) {
                // Only the bare file name is stored, because it is combined with the dictation's
                // folder when read back above.
                lostDict.MainDocumentFileName = Path.GetFileName(mainRTFFile);
                try
                {
                    lostDict.SaveDictationProperties();
                }
                catch {}
            }

            //Set the target dir.
            string strTargetDestination = "";
            try
            {
                // If OrigFileSpec is null, Trim throws and the exception is swallowed. The target
                // then stays empty and the fallback folders below are tried.
                if (lfi.OrigFileSpec.Trim() != "")
                    strTargetDestination = DirectoryHelper.getDirectory(lfi.OrigFileSpec, true);
            }
            catch {}

            //if not available, use the Audio File directory
            strTargetDestination = DPMAutoDownloadHelper.determineFolder(
                strTargetDestination, RoleInfo.IsAuthor ? UserSettController.QuickAccess.AUTH_SUSPENDED_FOLDER_PATH : UserSettController.QuickAccess.TRAN_SUSPENDED_FOLDER_PATH);

            //if still not available, use the Local work directory
            strTargetDestination = DPMAutoDownloadHelper.determineFolder(
                strTargetDestination, UserSettController.QuickAccess.USER_LOCALWORK_PATH);

            //if still not available, exit
            if (!DirectoryHelper.directoryExists(strTargetDestination))
                return "";

            string strFileName = DirectoryHelper.getFileName(lfi.WorkFileSpec, true);
            string strDestFileSpec = Path.Combine(strTargetDestination, strFileName);

            //copy dict to target directory
            bool bCopyDictation = false;
            // Paths are compared case-insensitively. When the work file already sits in the target
            // folder, nothing is copied or deleted, bCopyDictation stays false and "" is returned.
            if (strDestFileSpec.ToLower() != lfi.WorkFileSpec.ToLower())
            {
                if (DirectoryHelper.CommonFastFileExists(strDestFileSpec, Common.Enums.FileExistsCheckMethod.FileExists))
                {
                    // Declining leaves the existing target untouched, but the source is still
                    // deleted below.
                    if (DialogResult.Yes ==
                        MessageBox.Show(FormManager.I.WLMain, 
                            String.Format(WLStrings.MESSAGE_CONFIRM_RECOVERY_OF_FILE_X, lfi.WorkFileSpec),
                            WLStrings.MESSAGE_TITLE_DICT_FILE_RECOVERY,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {                        
                        bCopyDictation = true;
                    }

                    if (bCopyDictation)
                    {
                        try
                        {
                            // The existing target is removed before copying. A failed delete is
                            // ignored and the copy is attempted anyway.
                            DictContWrapper.deleteDictation(strDestFileSpec);
                        }
                        catch { }
                    }
                }
                else
                {
                    bCopyDictation = true;
                }

                if (bCopyDictation)
                {
                    try
                    {
                        DictContWrapper.copyDictation(lfi.WorkFileSpec, strTargetDestination);
                    }
                    catch (Exception ex)
                    {
                        // On a copy failure the error is shown and the method returns before the
                        // source deletion, so the lost file stays where it was.
                        ErrorHelper.ShowErrorMessage(ex);
                        return "";
                    }
                }

                //the source of the dictation has to be deleted in all cases
                try
                {
                    DictContWrapper.deleteDictation(lfi.WorkFileSpec);
                }
                catch {}
            }

            // Reached with false when the user declined the overwrite or the work file was already
            // in the target folder.
            if (!bCopyDictation)
                return "";

            return strDestFileSpec;
        }

        /// <summary>
        /// Clears the last file Info
        /// </summary>
        internal static void clearLastFileInfo()
        {
            // Removes only the record for the current role.
            ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.clearLastFile(RoleInfo.UserRoleAsInt);
        }

        /// <summary>
        /// Stores the last file info from the passing parameters
        /// </summary>
        /// <param name="sWorkFileSpec">The file spec of the work file</param>
        /// <param name="sOrigFileSpec">The original file spec</param>
        internal static void storeLastFileInfo(string sWorkFileSpec, string sOrigFileSpec)
        {
            // Keyed by the current role. The work path is the file that recovery reopens, and the
            // original path supplies its preferred target folder.
            ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.storeLastFile(RoleInfo.UserRoleAsInt, sWorkFileSpec, sOrigFileSpec);
        }
    }
}
