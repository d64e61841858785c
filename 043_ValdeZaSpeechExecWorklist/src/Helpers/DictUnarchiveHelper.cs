/*
 * Runs three worklist actions on the first selected dictation of the active file list: unarchiving
 * it into a working folder, taking it over, and recalling it from the remote dictation service.
 * Each action reads the selection from MainGridController.ActiveController, which must be a
 * FileListController. Exceptions are logged and shown to the user, not rethrown. Unarchiving
 * copies the file, then reopens it at its new path to set a new state and refresh the grid.
 * Take-over and recall both call DeleteFromSpeechLiveService, which sends an HTTP DELETE and lets
 * its failures rise to the calling action's catch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;
using System.Net;
using SpeechService.Common.Helpers;
using SpeechService.Common.Exceptions;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.GroupSettings;
using SpeechExec.Core.UI.WinForms.Forms;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// This class is a handler for the unarchiving of dictations.
    /// </summary>
    internal sealed class DictUnarchiveHelper
    {
        /// <summary>
        /// Constructor for DictUnarchiveHelper.
        /// </summary>
        private DictUnarchiveHelper()
        {
            // avoid some warnings.
        }

        /// <summary>
        /// Unarchives one or multiple dictations. Only available for authors.
        /// </summary>
        internal static void UnarchiveDictation()
        {
            Trace.LogEnter("DictUnarchiveHelper", "UnarchiveDictation");

            // The destination depends on role, authors using their suspended folder and
            // transcriptionists theirs. It is checked before the selection is read, so an
            // unwritable folder stops the action with a message before anything is copied.
            string pathSuspendedFolder = RoleInfo.IsAuthor ? UserSettController.QuickAccess.AUTH_SUSPENDED_FOLDER_PATH : UserSettController.QuickAccess.TRAN_SUSPENDED_FOLDER_PATH;

            if (!DirectoryHelper.directoryWritable(pathSuspendedFolder))
            {
                FormManager.MsgBoxError(WLStrings.MESSAGE_ERROR_UNARCHIVE_SUSPENDED_FOLDER_NOT_AVAILABLE);

                return;
            }

            try
            {
                WorklistMainClass.I.MainForm.Cursor = Cursors.WaitCursor;
                // The active grid may be another controller type, in which case the cast yields
                // null; the ExInternalError thrown then ends in the catch below and is shown to
                // the user.
                FileListController l_Ctrl = MainGridController.ActiveController as FileListController;
                if (l_Ctrl == null)
                {
                    throw new ExInternalError();
                }

                // With no selection nothing happens, and the finally block still restores the
                // cursor.
                if (l_Ctrl.SelectedDictationFileSpecs.Length > 0)
                {
                    string oldFilepath = l_Ctrl.SelectedDictationFileSpecs[0];

                    bool isDragon = false;

                    isDragon = DragonHelper.IsDragonDictation(oldFilepath);

                    IDictationProperty oldDictationProperties = DictContWrapper.getDictationPropertyObject(oldFilepath);

                    // Authors send plain recordings elsewhere. A dictation that is neither Dragon
                    // nor speech-recognised goes to the author finish folder, so writability must
                    // be checked again for that folder. Authors with recognised dictations, and
                    // every transcriptionist, keep the suspended path chosen above.
                    if (RoleInfo.IsAuthor && !isDragon && !oldDictationProperties.IsSrDictation)
                    {
                        pathSuspendedFolder = UserSettController.QuickAccess.AUTH_FINISH_FOLDER_PATH;

                        if (!DirectoryHelper.directoryWritable(pathSuspendedFolder))
                        {
                            FormManager.MsgBoxError(WLStrings.MESSAGE_ERROR_UNARCHIVE_SUSPENDED_FOLDER_NOT_AVAILABLE);

                            return;
                        }
                    }

                    // Both parts are lowercased, so "C:\Susp" and "Rec.dss" give
                    // "c:\susp\rec.dss". The properties are reopened at this path after the copy,
                    // so it must name the file that copyDictations writes into suspendedPath.
                    string suspendedPath = DirectoryHelper.addMissingBackslash(pathSuspendedFolder).ToLower();

                    string newFilepath = suspendedPath + DirectoryHelper.getFileName(oldFilepath).ToLower();


                    // An existing file of the same name stops the unarchive before copying.
                    // ExFileExists is reported through the catch, so nothing is overwritten.
                    if (DirectoryHelper.CommonFastFileExists(newFilepath, FileExistsCheckMethod.FileExists))
                    {
                        throw new ExFileExists();
                    }

                    /********* interface to make copies *************/
                    DictCopyHelper.copyDictations(suspendedPath, new string[] { oldFilepath }, true, true);

                    /* also set new dictation state after copying to the suspended folder has finished. */

                    IDictationProperty newDictationProperties = DictContWrapper.getDictationPropertyObject(newFilepath);


                    // woraround as Dictation Task Queue does not support offline recognition anymore - set state to ready
                    if (!newDictationProperties.IsSrDictation && !isDragon)
                    {
                        // The new state follows the dictation kind, using the flags read from the
                        // original file. A plain recording becomes TRANSCRIPTION_PENDING. A Dragon
                        // dictation also becomes TRANSCRIPTION_PENDING. A recognised non-Dragon
                        // dictation becomes CORRECTION_PENDING.
                        newDictationProperties.State = enDictationState.TRANSCRIPTION_PENDING;
                    }
                    else
                    {
                        if (isDragon)
                        {
                            //use AsrReady state as in moveFilesForAuthor
                            newDictationProperties.State = enDictationState.TRANSCRIPTION_PENDING;
                        }
                        else
                        {
                            // as in moveFilesForAuthor
                            // #49188, using the new enDictationState.CORRECTION_PENDING for offline wrapup: The state is needed for the offline wrapup which is done on specific folders as history
                            newDictationProperties.State = enDictationState.CORRECTION_PENDING;
                        }
                    }

                    // Writes the state chosen above to the copied dictation; the original file's
                    // properties are left as they were.
                    newDictationProperties.SaveDictationProperties();

                    // show the new file in the suspended folder immediately (no need to wait for the filesystem watcher)
                    FolderDSManager.I.refreshDictationEntry(newFilepath);

                    // The main worklist form may not exist, so the status bar refresh is skipped
                    // when it is null.
                    if (FormManager.I.WLMain != null)
                    {
                        // refresh view
                        FormManager.I.WLMain.resetStatusBarPanels(false);
                    }
                }
            }
            catch (Exception exc)
            {
                // Every failure in the try block ends here, including the early ExInternalError
                // and ExFileExists, and the method returns normally afterwards.
                Trace.LogError(exc);
                ErrorHelper.ShowErrorMessage(exc);
            }

            finally
            {
                // Runs on the return after the finish-folder check too, because that return is
                // inside the try. The first writability return happens before the cursor is
                // changed, so it needs no reset.
                WorklistMainClass.I.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes over one or multiple dictations.
        /// </summary>
        internal static void TakeOverDictation()
        {
            Trace.LogEnter("DictUnarchiveHelper", "TakeOverDictation");

            try
            {

                FileListController l_Ctrl = MainGridController.ActiveController as FileListController;
                if (l_Ctrl == null)
                {
                    throw new ExInternalError();
                }

                if (l_Ctrl.SelectedDictationFileSpecs.Length > 0)
                {
                    string f_DictationFile = l_Ctrl.SelectedDictationFileSpecs[0];

                    // 999 is the value given to the "do not take over" button below, and the
                    // comparison after the dialog treats it as cancel.
                    int historyTakeOver = 999;

                    using (FrmTaskDialog taskDialog = new FrmTaskDialog())
                    {
                        taskDialog.Title = WLStrings.FORM_TITLE_TAKE_OVER_DICTATION;
                        taskDialog.Message = WLStrings.FORM_TEXT_TAKE_OVER_DICTATION;
                        taskDialog.Icon = SystemIcons.Question;
                        taskDialog.SetButtonOptions(0, WLStrings.TEXT_NOTHING, WLStrings.TEXT_DO_NOT_TAKE_OVER_DICTATION, 999, null);
                        taskDialog.SetButtonOptions(1, WLStrings.TEXT_TAKE_OVER_AND_RESUME_NOW, WLStrings.TEXT_TAKE_OVER_AND_RESUME_NOW_DEATILED, (int)DialogResult.Yes, null);
                        taskDialog.SetButtonOptions(2, WLStrings.TEXT_TAKE_OVER_AND_OPEN_LATER, WLStrings.TEXT_TAKE_OVER_AND_OPEN_LATER_DETAILED, (int)DialogResult.No, null);
                        // The return value is the number assigned to the pressed button: 999,
                        // DialogResult.Yes or DialogResult.No cast to int.
                        historyTakeOver = taskDialog.ShowDialog(FormManager.I.TopMostForm);
                    }


                    // Cancelling leaves the dictation, its properties and the remote service
                    // untouched.
                    if (historyTakeOver == 999)
                    {
                        return;
                    }


                    IDictationProperty dictation = DictContWrapper.getDictationPropertyObject(f_DictationFile);

                    // When the remote service is enabled and its URL validates, the dictation is
                    // removed there and its properties are not changed here. Otherwise the
                    // take-over is recorded locally by setting the active author profile as the
                    // last user.
                    if (UserSettController.QuickAccess.Ent_IsSpeechLiveServiceEnabled && DirectoryHelper.ValidateServiceUrl(UserSettController.QuickAccess.Ent_SpeechLiveServiceUrl) == ServiceUrlValidationResult.Valid)
                    {
                        DeleteFromSpeechLiveService(dictation.DictationId);
                    }
                    else
                    {
                        dictation.LastUserName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
                        dictation.SaveDictationProperties();
                    }

                    // Yes takes over and resumes the dictation at once. No takes it over but
                    // leaves it in the list to be opened later.
                    if (historyTakeOver == (int)DialogResult.Yes)
                    {
                        FunctionalityHandlers.processExistingDictation(f_DictationFile, dictation, false);
                    }
                }
            }

            catch (Exception exc)
            {
                Trace.LogError(exc);
                ErrorHelper.ShowErrorMessage(exc);
            }
        }

        /// <summary>
        /// Removes the first selected dictation from the remote service. When the service is
        /// disabled or its URL does not validate, nothing happens and no message is shown.
        /// </summary>
        internal static void RecallSpeechLiveServiceDictation()
        {
            Trace.LogEnter("DictUnarchiveHelper", "RecallSpeechLiveServiceDictation");

            try
            {
                FileListController l_Ctrl = MainGridController.ActiveController as FileListController;
                if (l_Ctrl == null)
                {
                    throw new ExInternalError();
                }

                if (l_Ctrl.SelectedDictationFileSpecs.Length > 0)
                {
                    IDictationProperty dictation = DictContWrapper.getDictationPropertyObject(l_Ctrl.SelectedDictationFileSpecs[0]);

                    if (UserSettController.QuickAccess.Ent_IsSpeechLiveServiceEnabled && DirectoryHelper.ValidateServiceUrl(UserSettController.QuickAccess.Ent_SpeechLiveServiceUrl) == ServiceUrlValidationResult.Valid)
                    {
                        DeleteFromSpeechLiveService(dictation.DictationId);
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                ErrorHelper.ShowErrorMessage(exc);
            }
        }

        /// <summary>
        /// Sends an HTTP DELETE for one dictation id. There is no catch here, so anything thrown by
        /// the call or its callbacks reaches the caller's catch, which logs and shows it.
        /// </summary>
        private static void DeleteFromSpeechLiveService(string dictationID)
        {
            Trace.LogEnter("DictUnarchiveHelper", "DeleteFromSpeechLiveService", "dictationID: {0}", new object[] { dictationID });

            try
            {
                WorklistMainClass.I.MainForm.Cursor = Cursors.WaitCursor;

                // One flag drives authentication twice: it is passed to the request helper, and it
                // decides in the request callback whether explicit credentials are attached.
                bool useWindowsUserForAuth = (GroupSettingsManager.I.LoginSettings.LoginType == LoginTypeEnum.WindowsAuthentication);
                // TrimEnd strips trailing slashes from the base URL, so a base given with or
                // without a final slash yields a single slash before "dictations".
                string url = UserSettController.QuickAccess.Ent_SpeechLiveServiceUrl.TrimEnd('/') + "/dictations/" + dictationID;


                WebApiHelper.Delete(url, 30, useWindowsUserForAuth,
                                        request =>
                                        {
                                            // Without Windows authentication, the request carries
                                            // the environment's user name and password as network
                                            // credentials.
                                            if (!useWindowsUserForAuth)
                                            {
                                                request.Credentials = new NetworkCredential(SpeechExecEnvironment.I.UserName, SpeechExecEnvironment.I.Password);
                                            }
                                        },
                                        ex =>
                                        {
                                            // A configuration error is logged and reported with
                                            // its own message box instead of being thrown. Any
                                            // other exception is passed to
                                            // ThrowSpeechLiveServiceConnectionException together
                                            // with the URL.
                                            if (SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException(ex))
                                            {
                                                Trace.LogError(ex);
                                                FormManager.MsgBoxError(CommonErrorStrings.ERROR_MESSAGE_SPEECHLIVE_SERVER_CONFIGURATION_INCORRECT);
                                            }
                                            else
                                            {
                                                SpeechLiveServiceExceptionHelper.ThrowSpeechLiveServiceConnectionException(url, ex);
                                            }
                                        },
                                        response =>
                                        {
                                            // Only status 200 counts as success; any other code,
                                            // such as 204 or 404, throws a connection exception
                                            // naming the URL and the code.
                                            if (response.StatusCode != HttpStatusCode.OK)
                                            {
                                                throw new SpeechLiveServiceConnectionException(url, response.StatusCode.ToString());
                                            }
                                        },
                                        SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException);
            }
            finally
            {
                // Restores the cursor whether the delete succeeded or threw, before the exception
                // reaches the caller.
                WorklistMainClass.I.MainForm.Cursor = Cursors.Default;
            }
        }
    }
}
