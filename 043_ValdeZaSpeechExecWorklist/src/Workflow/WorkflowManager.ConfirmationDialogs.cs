/*
 * Static dialog and notification helpers for the dictation workflow manager.
 * DisplayFinishConfirmationDialog works out which finish options apply and either asks the user or
 * uses the stored default. For transcription or voice recognition it then asks a follow-up
 * question and saves the answer against the temporary dictation XML in m_sTmpDictXMLFullFileSpec.
 * These helpers share static state across calls: _lastDictFinishOption,
 * _startOfflineQueueAfterItemAdded, m_bNewDictCanceled and IsDictationRunning. createNewDictation
 * guards createNewDictationInner with the running flag. Transcriptionist mail notifications go
 * through sendMailNotifIfConfigured, then sendTranMailNotifIfConfigured, then
 * isNotificationRequested.
 */
using System;
using System.Diagnostics;
using System.IO;
using SpExec.Core.UI.Resources;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Workflow.Common;
using ValdeZa.SpeechExec.DictController;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Worklist.Forms;
using Unity;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using System.Windows;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Core.UI.WinForms.Interfaces;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Core.UI.Interfaces;
using Help = ValdeZa.SpeechExec.Worklist.Forms.Help;
namespace ValdeZa.SpeechExec.Worklist.Workflow
{
    /// <summary>
    /// Dictation workflow class
    /// </summary>
    public partial class WorkflowManager: DictationWorkflowBase
    {

        #region public static methods

        /// <summary>
        /// Finish confirmation dialog with options to send dictation to transcription service or to offline speech recognition
        /// </summary>
        internal static bool DisplayFinishConfirmationDialog(PlayRecCancelEventArgs e,
            bool processExistingDictation = false,
            bool transcriptionServicesEnabled = true,
            bool voiceRecognitionEnabled = true,
            bool sendToOfflineSREnabled = true)
        {
            // Only sendToOfflineSREnabled is traced; the other flags do not appear in the log.
            Trace.LogEnter("WorkflowManager", "DisplayFinishConfirmationDialog", "{0}",
                sendToOfflineSREnabled);
            // Transcription is offered only if the caller allows it, the file is not
            // DSS-encrypted, it is not an SR dictation, and both the SpeechLive service and its TS
            // part are enabled.
            bool transcriptionOptionsEnabled = transcriptionServicesEnabled &&
                !e.PlayerRecorder.IsDSSEncrypted &&
                !_processingFileInfo.IsSrDictation &&
                UserSettController.QuickAccess.Ent_IsSpeechLiveServiceEnabled &&
                UserSettController.QuickAccess.Ent_IsSpeechLiveServiceTSEnabled;
            // Same gate as transcription, except that the SpeechLive SR flag replaces the TS flag.
            bool voiceRecognitionOptionEnabled = voiceRecognitionEnabled &&
                !e.PlayerRecorder.IsDSSEncrypted &&
                !_processingFileInfo.IsSrDictation &&
                UserSettController.QuickAccess.Ent_IsSpeechLiveServiceEnabled &&
                UserSettController.QuickAccess.Ent_IsSpeechLiveServiceSREnabled;
            // Dragon needs all three: the caller's offline flag, a passing CheckDragon(false), and
            // the user's Dragon setting.
            bool dragonRecognitionEnabled = sendToOfflineSREnabled && (SingletonManager.DragonEnvironment.CheckDragon(false) && UserSettController.QuickAccess.SR_UseDragonRecognition);
            // SpeechKit depends on the recognizer chosen at startup and its background SR setting;
            // sendToOfflineSREnabled does not affect it.
            bool speechKitRecognitionEnabled = (UserSettController.I.RecognizerTypeAtStartup == global::SpeechExec.Recognition.Common.Enums.RecognizerType.SpeechKit) &&
                 UserSettController.QuickAccess.SR_SpeechKit_BackgroundSR_Enabled;

            bool isAuthor = AppType.I.IsAuthor;
            // Only authors get the multi-speaker case, which decides whether the transcription
            // follow-up dialog is shown.
            bool multiSpeakerTS = isAuthor &&
                UserSettController.QuickAccess.Ent_IsSpeechLiveServiceEnabled &&
                UserSettController.QuickAccess.Ent_IsSpeechLiveServiceTSEnabled &&
                UserSettController.QuickAccess.Ent_IsSpeechLiveServiceMultiSpeakerTSEnabled;
            // When set to true, an empty option list does not end the method; the option dialog is
            // skipped and the follow-up branches below still run.
            bool isMacOSJustificationComplete = false;
            try
            {
                // Playback or recording is stopped before any modal dialog appears.
                PlayRecController.I.stop();
                // The stored SR_DictFinishOptions value is passed in as well, so the result
                // depends on the role, the enabled paths and the saved choice.
                var dialogOptions = UICommon.DictationFinishHelper.GetAvailableFinishOptions(isAuthor, dragonRecognitionEnabled, transcriptionOptionsEnabled,
                    voiceRecognitionOptionEnabled, speechKitRecognitionEnabled, UserSettController.QuickAccess.SR_DictFinishOptions);
                if (dialogOptions.Length == 0)
                {
                    if (isAuthor)
                    {
                        // The stored setting is cast directly to the enum and becomes the option
                        // used by the follow-up branches.
                        _lastDictFinishOption = (DictFinishOption)UserSettController.QuickAccess.SR_DictFinishOptions;
                        // Transcription and voice recognition still need their follow-up dialogs,
                        // so the method continues.
                        if (_lastDictFinishOption == DictFinishOption.FinishAndSendToTranscriptionServices || _lastDictFinishOption == DictFinishOption.FinishAndSendToVoiceRecognition)
                        {
                            isMacOSJustificationComplete = true;
                        }
                        else if (_lastDictFinishOption == DictFinishOption.FinishAndSendToSpeechKit)
                        {
                            // SpeechKit continues only if profile selection or language/topic
                            // selection is set to be shown.
                            if (UserSettController.I.getBoolItem(SettingIDs.SR_SpeechKit_ShowSelectProfile).BoolValue ||
                                UserSettController.I.getBoolItem(SettingIDs.SR_SpeechKit_ShowSelectLanguageAndTopic).BoolValue)
                            {
                                isMacOSJustificationComplete = true;
                            }
                        }
                    }

                    // For transcriptionists, or when the stored option needs no follow-up, the
                    // method returns "not cancelled"; the finally block still runs.
                    if (!isMacOSJustificationComplete)
                    {
                        return false;
                    }
                }

                if (!isMacOSJustificationComplete)
                {
                    // One button is created per available option, plus a final "do not finish"
                    // button whose result is 999.
                    using (var frmTD = new FrmTaskDialog())
                    {
                        frmTD.IsCancelable = true;
                        frmTD.Title = isAuthor ? UICommonStrings.DICT_FINISH_OPTIONS_MSGBOX_TITLE : UICommonStrings.TRAN_FINISH_OPTIONS_MSGBOX_TITLE;
                        frmTD.Message = "";
                        frmTD.Icon = System.Drawing.SystemIcons.Question;
                        frmTD.HelpWrapperObject = Help.I;
                        frmTD.HelpID = 170;

                        int i = 0;
                        // i is declared outside the loop so the extra button lands right after the
                        // options; with 3 options they use indices 0–2 and the "do not finish"
                        // button uses 3.
                        for (i = 0; i < dialogOptions.Length; i++)
                        {
                            frmTD.SetButtonOptions(i, dialogOptions[i].Title, "", dialogOptions[i].OptionId, null);
                        }
                        frmTD.SetButtonOptions(i, isAuthor ? UICommonStrings.DICT_FINISH_DO_NOT_FINISH_TITLE : UICommonStrings.TRAN_FINISH_DO_NOT_FINISH_TITLE, "", 999, null);

                        frmTD.DoNotShowCheckBoxText = UICommonStrings.TEXT_DO_NOT_SHOW_AGAIN; ;
                        // Choosing 999 cancels the finish. e.Cancel becomes true, so the finally
                        // block does not start the offline queue.
                        if (frmTD.ShowDialog(FormManager.I.TopMostForm) == 999)
                        {
                            e.Cancel = true;
                            return true;
                        }

                        if (isAuthor)
                        {
                            // The dialog result is an option id taken from dialogOptions; only
                            // authors record it.
                            _lastDictFinishOption = (DictFinishOption)frmTD.DialogResult;
                        }

                        if (frmTD.DoNotShowAgain)
                        {
                            // The choice is persisted to SR_DictFinishOptions, which is passed to
                            // GetAvailableFinishOptions on later calls.
                            UserSettController.QuickAccess.SR_DictFinishOptions = frmTD.DialogResult;
                        }
                    }
                }

                // The transcription follow-up asks for the number of speakers and appears only in
                // the multi-speaker case.
                if (_lastDictFinishOption == DictFinishOption.FinishAndSendToTranscriptionServices && multiSpeakerTS)
                {
                    using (var frmTD = new FrmTaskDialog())
                    {
                        frmTD.Title = WLStrings.TITLE_SEND_FOR_TRANSCRIPTION_SERVICE_WHEN_FINISH;
                        frmTD.Message = "";
                        frmTD.Icon = System.Drawing.SystemIcons.Question;
                        frmTD.NumberOfSpeakersText = WLStrings.TEXT_TS_NUMBER_OF_SPEAKERS;
                        frmTD.HelpWrapperObject = Help.I;

                        // Yes and Cancel buttons; any result other than Yes, including closing the
                        // dialog, cancels the finish.
                        frmTD.SetButtonOptions(0, WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_WHEN_FINISH_YES,
                            "", WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_YES_EXPLANATION_HIGHLIGHT, (int)DialogResult.Yes, null);
                        frmTD.SetButtonOptions(1, WLStrings.TEXT_CANCEL,
                            WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_NO_EXPLANATION, (int)DialogResult.No, null);
                        frmTD.IsCancelable = true;

                        var functionalityHandlersHelpers = new FunctionalityHandlersHelpers();
                        // Speaker-count choices are filled in before the dialog is shown so the
                        // user can pick one.
                        functionalityHandlersHelpers.FillNumberOfSpeakers(frmTD);

                        if (frmTD.ShowDialog(FormManager.I.TopMostForm) != (int)DialogResult.Yes)
                        {
                            e.Cancel = true;
                            return true;
                        }

                        // The chosen count is saved for the dictation XML currently being created,
                        // passed as a one-element array.
                        functionalityHandlersHelpers.SaveSelectedNumberOfSpeakers(new[] { m_sTmpDictXMLFullFileSpec }, frmTD.SelectedNumberOfSpeakersOption);
                    }
                }
                else if (_lastDictFinishOption == DictFinishOption.FinishAndSendToVoiceRecognition && voiceRecognitionOptionEnabled)
                {
                    // The voice recognition follow-up reuses the NumberOfSpeakersText area, here
                    // for the language prompt.
                    using (var frmTD = new FrmTaskDialog())
                    {
                        frmTD.Title = WLStrings.TITLE_SEND_TO_SPEECHLIVE_VOICE_RECOGNITION;
                        frmTD.Message = "";
                        frmTD.Icon = System.Drawing.SystemIcons.Question;
                        frmTD.NumberOfSpeakersText = WLStrings.TEXT_SPEECHLIVE_VOICE_RECOGNITION_LANGUAGES;
                        frmTD.HelpWrapperObject = Help.I;

                        frmTD.SetButtonOptions(0, WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_WHEN_FINISH_YES,
                            "", WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_YES_EXPLANATION_HIGHLIGHT, (int)DialogResult.Yes, null);
                        frmTD.SetButtonOptions(1, WLStrings.TEXT_CANCEL,
                            WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_NO_EXPLANATION, (int)DialogResult.No, null);
                        frmTD.IsCancelable = true;

                        var functionalityHandlersHelpers = new FunctionalityHandlersHelpers();
                        // Languages are filled in here instead of speaker counts; the buttons
                        // match the transcription dialog.
                        functionalityHandlersHelpers.FillVoiceRecognitionLanguages(frmTD);

                        if (frmTD.ShowDialog(FormManager.I.TopMostForm) != (int)DialogResult.Yes)
                        {
                            e.Cancel = true;
                            return true;
                        }

                        // The selected language is saved for the same temporary dictation XML.
                        functionalityHandlersHelpers.SaveSelectedVoiceRecognitionLanguage(new[] { m_sTmpDictXMLFullFileSpec }, frmTD.SelectedVoiceRecLanguageOption);
                    }
                }
                // False tells the caller the finish goes ahead with _lastDictFinishOption.
                return false;
            }
            finally
            {
                // This runs on every exit, including returns from the cancel paths. The offline
                // queue flag is set only when the finish was not cancelled and the option is
                // FinishAndSendToOffline.
                if (e.Cancel == false && _lastDictFinishOption == DictFinishOption.FinishAndSendToOffline)
                    _startOfflineQueueAfterItemAdded = true;
            }
        }

        /// <summary>
        /// An error box with a single OK button, shown when setting the dictation state is denied.
        /// </summary>
        private static DialogResult displayDictStateSettingIsDeniedDialog()
        {
            Trace.LogEnter("WorkflowManager", "displayDictStateSettingIsDeniedDialog");

            return FormManager.MsgBox(
                WLStrings.MESSAGE_ERROR_CANT_SET_DICT_STATE_ACCESS_DENIED,
                Strings.ERROR_GENERIC_TITLE,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Tries to open the attached document file for writing and shows a warning that the
        /// attached document is in use. Returns the user's choice (OK or Cancel).
        /// </summary>
        /// <returns></returns>
        private static DialogResult displayAccessToAttachedDocumentIsDenied()
        {
            Trace.LogEnter("WorkflowManager", "displayAccessToAttachedDocumentIsDenied");
            // While the warning is open, a nested call returns Cancel at once instead of stacking
            // a second box.
            if (_attachDocumentIsDeniedErrorShown)
            {
                return DialogResult.Cancel;
            }

            // This is a write-access probe. Any exception opening m_sMainDocumentFileName for
            // writing counts as denied and changes only the icon; the message is shown either way.
            bool accessIsDenied = false;
            try
            {
                // Create a new stream to write to the file
                var originalFileStream = new System.IO.FileStream(m_sMainDocumentFileName, System.IO.FileMode.Open, System.IO.FileAccess.Write);
                // The stream is closed at once, so the probe writes nothing.
                originalFileStream.Close();
            }
            catch
            {
                accessIsDenied = true;
            }

            try
            {
                // The guard is set only while the modal box is open. The finally block clears it
                // even if MsgBox throws.
                _attachDocumentIsDeniedErrorShown = true;
                return FormManager.MsgBox(
                    WLStrings.MESSAGE_WARNING_ATTACHED_DOCUMENT_IS_IN_USE,
                    WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                    MessageBoxButtons.OKCancel, accessIsDenied ? MessageBoxIcon.Exclamation : MessageBoxIcon.Warning);
            }
            finally
            {
                _attachDocumentIsDeniedErrorShown = false;
            }
        }

        /// <summary>
        /// Only transcriptionists send mail here. Any exception is shown to the user and not passed
        /// to the caller.
        /// </summary>
        private static void sendMailNotifIfConfigured(string sDictationFile, DictController.enNotificationStates sendingState)
        {
            Trace.LogEnter("WorkflowManager", "sendMailNotifIfConfigured", "{0}",
                sDictationFile);
            try
            {
                if (RoleInfo.IsTranscriptionist)
                    sendTranMailNotifIfConfigured(sDictationFile, sendingState);
            }
            catch (System.Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        private static void sendTranMailNotifIfConfigured(
            string sDictationFile, DictController.enNotificationStates sendingState)
        {
            Trace.LogEnter("WorkflowManager", "sendTranMailNotifIfConfigured", "{0}",
                sDictationFile);
            // The method returns early only when no email is available and quick send is off;
            // either one allows it to continue.
            if (!DeliveryController.IsAnyEmailAvailable && !UserSettController.QuickAccess.Del_EmailUseQuickSend) return;

            // A null property object means no mail is sent.
            var dictation = DictContWrapper.getDictationPropertyObject(sDictationFile);
            if (dictation == null) return;

            // The method continues only if the dictation lists this notification state.
            if (!isNotificationRequested(dictation, sendingState)) return;

            // Dictation properties are saved before the files are gathered for the mail.
            dictation.SaveDictationProperties();

            DictFiles files = new DictFiles(sDictationFile);

            // Attachments are requested only when the dictation asks for them and this is the
            // on-close notification.
            bool bCompleteFiles = dictation.AskForNotificationAttachments &&
                sendingState == DictController.enNotificationStates.NotificationOnClose;
            // A doubled extension is collapsed, e.g. "job.xml.xml" becomes "job.xml"; paths
            // without it are unchanged.
            var tmpDICTAfterSwapOrig = files.OrigXmlFileSpec.Replace(".xml.xml", ".xml");
            DeliveryController.I.manualEMailTranscriptionistNotificationsIfConfigured(tmpDICTAfterSwapOrig, dictation.NotificationReplyToAddresses, bCompleteFiles);
        }

        private static bool isNotificationRequested(IDictationProperty dict,
            DictController.enNotificationStates sendingState)
        {
            Trace.LogEnter("WorkflowManager", "isNotificationRequested");
            // A null or empty list means no notification is requested.
            if (dict.SendNotifications == null || dict.SendNotifications.Length == 0)
                return false;

            // A linear scan comparing the stored integers with the enum value; the first match
            // returns true.
            for (int i = 0; i < dict.SendNotifications.Length; i++)
                if (dict.SendNotifications[i] == (int)sendingState)
                    return true;

            return false;
        }

        #endregion

        #region public static methods

        internal static void HideWL()
        {

            // Hiding is delegated to the shared _refactoredInstance.
            _refactoredInstance.HideWorklist();

        }

        internal static void ShowWL()
        {

            // Showing is delegated to the same instance.
            _refactoredInstance.ShowWorklist();

        }

        /// <summary>
        /// The temporary dictation XML path that the finish dialog's saved speaker count or
        /// language is written for.
        /// </summary>
        internal static string DictationXMLBeingCreated
        {
            get
            {
                return m_sTmpDictXMLFullFileSpec;
            }
        }

        internal static ValdeZa.SpeechExec.DictController.enDictationState createNewDictation(
            bool withRecognition,            
            BarcodeScanArgs barcodeScanArgs)
        {
            Trace.LogEnter("WorkflowManager", "createNewDictation", "{0}", withRecognition);
            // This records whether this call set the flag, so only that call clears it.
            bool setRunningFlag = false;


            try
            {
                // A call made while the flag is set returns UNKNOWN without creating anything.
                if (IsDictationRunning)
                {
                    return enDictationState.UNKNOWN;
                }
                else
                {
                    IsDictationRunning = true;
                    setRunningFlag = true;
                }

                // The inner method does the actual creation; its state is returned unchanged.
                return createNewDictationInner(withRecognition, barcodeScanArgs);
            }

            finally
            {
                // Cleared only by the call that set it. The early return leaves it set while a
                // creation is still running.
                if (setRunningFlag)
                    IsDictationRunning = false;
            }
        }

        private static void DisplaySpeechOneRecStbyWarningIfNeeded()
        {
            // The warning is considered only when a SpeechOne is connected, the warning setting is
            // on and record standby is enabled.
            if (SpeechMike2ConfigHelper.I.IsSpeechOneConnected() && UserSettController.QuickAccess.PR_DisplaySpeechOneRecStbyWarning &&
                    UserSettController.QuickAccess.Audio_IsRecordStandByEnabled)
            {
                int deviceNumber = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.All);

                bool isRecStbyOn = false;
                // The loop stops at the first device that is a SpeechOne and has a connected
                // remote control.
                for (int i = 0; i < deviceNumber; i++)
                {
                    SpeechMikeDeviceInfo speechMikeDeviceInfo = SpeechMikeManager.I.GetDeviceInfo(i);

                    if (SpeechMike2ConfigHelper.I.IsSpeechOneDevice(speechMikeDeviceInfo.LFHNumber) && speechMikeDeviceInfo.RemoteControlStatus == SpeechMikeRemoteControlStatus.Connected)
                    {
                        isRecStbyOn = true;
                        break;
                    }
                }

                // With no such device, no dialog is shown and nothing changes.
                if (isRecStbyOn)
                {
                    using (var frmTD = new FrmTaskDialog())
                    {
                        frmTD.Title = CommonStrings.INFORMATION;
                        frmTD.Message = WLStrings.MESSAGE_INFORMATION_SPEECHONE_RECSTBY_WARNING;
                        frmTD.Icon = System.Drawing.SystemIcons.Information;
                        frmTD.DoNotShowCheckBoxText = UICommonStrings.TEXT_DO_NOT_SHOW_AGAIN;

                        // These constants are the button result ids; Cancel uses 999, as in the
                        // finish dialog.
                        const int TURN_REC_STBY_OFF_AND_START_REC = 0;
                        const int LEAVE_REC_STBY_ON_AND_START_REC = 1;

                        frmTD.SetButtonOptions(0, WLStrings.TEXT_TURN_REC_STBY_OFF_AND_START_REC, "", TURN_REC_STBY_OFF_AND_START_REC, null);
                        frmTD.SetButtonOptions(1, WLStrings.TEXT_LEAVE_REC_STBY_ON_AND_START_REC, "", LEAVE_REC_STBY_ON_AND_START_REC, null);
                        frmTD.SetButtonOptions(2, WLStrings.TEXT_CANCEL, "", 999, null);
                        // The first option, turning standby off, is preselected.
                        frmTD.SelectButton(0);

                        frmTD.IsCancelable = true;
                        frmTD.NeedAdminPrivileges = false;

                        // Unlike the finish dialogs, this one is shown without an owner form.
                        int userChoice = frmTD.ShowDialog();
                        if (userChoice == 999)
                        {
                            // Cancel marks the new dictation as cancelled and returns before "do
                            // not show again" or any setting is applied.
                            m_bNewDictCanceled = true;
                            return;
                        }

                        // "Do not show again" takes effect for either start choice.
                        if (frmTD.DoNotShowAgain)
                        {
                            UserSettController.QuickAccess.PR_DisplaySpeechOneRecStbyWarning = false;
                        }

                        if (userChoice == TURN_REC_STBY_OFF_AND_START_REC)
                        {
                            // Record standby is turned off only through
                            // setBoolItemValueIfNotLockedWOSaving, so a locked setting stays as it
                            // is.
                            UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_EnableRecordStandby, false);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
