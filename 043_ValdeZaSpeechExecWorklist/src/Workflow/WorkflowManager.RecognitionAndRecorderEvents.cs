/*
 * Workflow-manager glue for speech recognition, the correction window and the new-dictation
 * recorder: it opens the online recognition window modally, cleans up after an audio extraction,
 * and handles e-mailing a recognized document. It also handles the recorder's close, finish,
 * suspend, priority, property and barcode events. The handlers share static state with the rest of
 * the class: the open recognition and correction forms, the temporary dictation XML path, and the
 * canceled, suspended and priority flags that the finish and suspend handlers read. Recorder
 * handlers are attached through registerNewDictationRecorderEvents, which removes them first so
 * that repeated registration never stacks them.
 */
namespace ValdeZa.SpeechExec.Worklist.Workflow
{
    using global::SpeechExec.Core.UI.WinForms.Forms;
    using global::SpeechExec.Recognition.Common;
    using global::SpeechExec.Recognition.Common.Enums;
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
    using ValdeZa.SpeechExec.Common.Constants;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.EventHandling;
    using ValdeZa.SpeechExec.Common.Interfaces;
    using ValdeZa.SpeechExec.Common.Property;
    using ValdeZa.SpeechExec.Common.SystemSettings;
    using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.DictController;
    using ValdeZa.SpeechExec.DictPropUI;
    using ValdeZa.SpeechExec.Dictation;
    using ValdeZa.SpeechExec.Recognition.Enums;
    using ValdeZa.SpeechExec.Shared;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.Worklist.Controllers;
    using ValdeZa.SpeechExec.Worklist.FolderManagement;
    using ValdeZa.SpeechExec.Worklist.Forms;
    using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
    using ValdeZa.SpeechExec.Worklist.Helpers;
    using ValdeZa.SpeechExec.Worklist.Helpers.Workflow;
    using ValdeZa.SpeechExec.Worklist.Resources;
    using ValdeZa.SpeechExec.Worklist.Workflow.Common;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using SpeechExec.Core.UI;
    using global::SpeechExec.Core.UI.Help;
    using global::SpeechExec.Core.UI.Wpf.Dialogs;
    using TemplateCategories = ValdeZa.SpeechExec.Recognition.UI.Templates.Categories;
    using System.DirectoryServices;
    using System.DirectoryServices.Protocols;
    using _Resources = ValdeZa.SpeechExec.Recognition.UI.Resources;
    using Trace = ValdeZa.SpeechExec.Trace;
    using Help = ValdeZa.SpeechExec.Worklist.Forms.Help;
    /// Provide high level methods used by other modules to access/manipulate Dictation.
    /// </summary>
    public partial class WorkflowManager : DictationWorkflowBase
    {
        #region Helper classes

        /// <summary>
        /// Maps a UI action plus its started/closed state onto one workflow step and forwards it to
        /// the step-based overload. The three player actions share the digital player steps; any
        /// other action returns at once without forwarding anything.
        /// </summary>
        private static void CreateDataExchangeFileIfNeeded(WorkflowAction workflowAction, bool started, string originalFilePath, string workingFilePath, IDictationProperty dictProp)
        {
            UIWorkflowStep step;
            switch (workflowAction)
            {
                case WorkflowAction.OnlineRecognizer:
                    step = started ? UIWorkflowStep.OnlineRecorderStarted : UIWorkflowStep.OnlineRecorderClosed;
                    break;
                case WorkflowAction.CorrectionWindow:
                    step = started ? UIWorkflowStep.CorrectionWindowStarted : UIWorkflowStep.CorrectionWindowClosed;
                    break;
                case WorkflowAction.SimplePlayer:
                case WorkflowAction.Player:
                case WorkflowAction.PlayerLimited:
                    step = started ? UIWorkflowStep.DigitalPlayerStarted : UIWorkflowStep.DigitalPlayerClosed;
                    break;
                case WorkflowAction.Recorder:
                    step = started ? UIWorkflowStep.DigitalRecorderStarted : UIWorkflowStep.DigitalRecorderClosed;
                    break;
                default:
                    return;
            }

            CreateDataExchangeFileIfNeeded(step, originalFilePath, workingFilePath, dictProp);
        }

        internal static void CreateDataExchangeFileIfNeeded(UIWorkflowStep step, string originalFilePath, string workingFilePath, IDictationProperty dictProp)
        {
            // deprecated. Will be removed in a later version
        }
        #endregion

        /// <summary>
        /// Runs one time, when the progress form paints for the second time, so that the progress
        /// window is visible before the blocking extraction starts. The handler removes itself
        /// first so that a later repaint cannot start a second extraction; that removal is in its
        /// own empty catch so it can never block the extraction.
        /// </summary>
        private static void ExtractProgressForm_SecondPaint(object sender, EventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "ExtractProgressForm_SecondPaint");
            try
            {
                _frmProgress.SecondPaint -= ExtractProgressForm_SecondPaint;
            }
            catch { }

            // Any extraction failure is not thrown here but stored in _extractException, for code
            // that runs after the progress form has closed to inspect.
            try
            {
                _frmOnlineRecognition.OnlineViewModel.ExtractDictation(_extractAudioDraPath, _extractRtfPath); ;
            }
            catch (Exception ex)
            {
                _extractException = ex;
            }
            finally
            {
                _frmProgress.Close();
                _frmProgress = null;
            }
        }

        #region SRServer Recognition
        #region ShowErrorWithTroubleshootingLink (Top of the file)
        /// <summary>
        /// Shows error window with link to SpeechExec Recognition Troubleshooting settings page and then jumps on the page when user clicks on the link.
        /// </summary>
        /// <param name="message">Error message. Displayed WinForms.FrmMessageWithLink or WindowBase.Dialogs.MessageBox.ShowMessageWithLink containing string to be displayed is expected.</param>
        /// <remarks>
        /// Opening views from Controllers is not desired. So, it is only a temporary solution to ease the implementation of the change.
        /// </remarks>
        internal static void ShowErrorWithTroubleshootingLink(object message)
        {
            Trace.LogEnter("WorkflowManager", "ShowErrorWithTroubleshootingLink");

            // Called from a background thread, the method re-invokes itself on the main worklist
            // form's UI thread and returns; only the UI-thread pass actually shows the dialog.
            if (FormManager.I.WLMain.InvokeRequired)
            {
                FormManager.I.WLMain.Invoke(new Action<object>(ShowErrorWithTroubleshootingLink), message);
                return;
            }

            // The link callback opens the general settings dialog on the recognition
            // troubleshooting node. Errors raised while showing the message are only logged, so
            // reporting an error cannot throw a second one.
            try
            {
                FrmMessageWithLink.ShowErrorWithTroubleshootingLink(message, FormManager.I.TopMostForm,
                    () => UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.SR_Troubleshooting));
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
        #endregion

        #region CleanupAfterExtract
        /// <summary>
        /// Turns an extracted WAV into a usable dictation and removes the source DRA dictation and
        /// its RTF. Only the step that replaces an empty WAV rethrows its failure. Every later step
        /// logs its error and carries on, so the property object is still returned even when the
        /// duration or a deletion fails.
        /// </summary>
        public static IDictationProperty CleanupAfterExtract(string draFilePath, string wavPath)
        {
            Trace.LogEnter("WorkflowManager", "CleanupAfterExtract", "{0}, {1}", draFilePath, wavPath);

            try
            {
                // A zero-length WAV has no usable header, so it is replaced by a new empty
                // dictation file in PCM 16-bit 16 kHz mono at the same path. Any failure in this
                // step is logged and rethrown, because nothing after it can work without the file.
                if (File.Exists(wavPath) && (new FileInfo(wavPath).Length == 0))
                {
                    // Deletes the zero byte PCM16 file and creates a new with the correct file format and name.
                    File.Delete(wavPath);
                    PlayRecController.I.createNewDictationFile(wavPath, SupportedAudioFormats.PCM16Bit16kHzMono.WaveFormatEx, "");
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }

            IDictationProperty newDictProp = DictContWrapper.getDictationPropertyObject(wavPath);
            // The duration stays 0 if measuring fails, so the DictationLength property is still
            // written, with 0 milliseconds.
            int dictDuration = 0;

            try
            {
                dictDuration = ValdeZa.SpeechExec.DictController.NativeDictation.DetermineSpecialInsFileLengthInMs(wavPath);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            try
            {
                newDictProp.SetCustomProperty("DictationLength", dictDuration);
                newDictProp.SetCustomProperty("LastModified", DateTime.Now);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            try
            {
                // Remove uninteresting dictation DRA and RTF
                DictContWrapper.deleteDictation(draFilePath);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            try
            {
                // Remove uninteresting dictation DRA and RTF
                File.Delete(draFilePath + ".rtf");
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return newDictProp;
        }

        #endregion

        #region ShowDictationPropertiesDialog
        /// <summary>
        /// Shows the dictation properties dialog over whichever speech window is open, preferring
        /// the online recognition form and falling back to the correction form. The properties are
        /// saved only when the dialog was not canceled.
        /// </summary>
        internal static void ShowDicationPropertiesDialog(string draFilePath)
        {
            Trace.LogEnter("WorkflowManager", "ShowDicationPropertiesDialog", "{0}", draFilePath);

            FrmBase frmSpeech = null;
            // new help object for the correction window
            try
            {
                string helpPath = DirectoryHelper.addMissingBackslash(DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage());
                frmSpeech = _frmOnlineRecognition ?? (FrmBase)_frmCorrection;
                // The form's help is pointed at the worklist help file while the dialog is open.
                // The finally block then sets it back to the recognizer's help file, even if the
                // dialog throws.
                frmSpeech.HelpWrapperObject = new HelpWrapper(helpPath, Help.HELP_FILE_NAME);

                // onNewDictEndPropDlgButtonClick only validates the required properties, so the
                // Cancel button here does not mark the dictation as canceled.
                displayDictPropDlg(draFilePath, onNewDictEndPropDlgButtonClick);
            }
            finally
            {
                // revert back to SpeechExecRecognizer help
                frmSpeech.HelpWrapperObject = new HelpWrapper(DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage(),
                    "SpeechExecRecognizer.chm");
            }

            if (!DictContWrapper.DictPropUI.DialogCanceled)
            {
                DictContWrapper.DictPropUI.SaveDictationProperties();
            }
        }
        #endregion

        #region EmailDocument
        /// <summary>
        /// Picks how to e-mail a recognized document in three stages: it reads the stored option,
        /// asks the user if the option is AlwaysAsk, then sends. Only the SpeechKit recognizer has
        /// a stored option. Dragon, and any other type, always uses Attach.
        /// </summary>
        internal static void EmailDocument(RecognizerType recognizerType, string rtfFilePath, string text)
        {
            Trace.LogEnter("WorkflowManager", "EmailDocument", "{0}, {1}", rtfFilePath, text);

            EmailDocumentOption emailOption = EmailDocumentOption.Attach;
            switch (recognizerType)
            {
                case RecognizerType.SpeechKit:
                    emailOption = _frmOnlineRecognition.OnlineViewModel.EmailOption;
                    break;

                case RecognizerType.Dragon:
                default:
                    break;
            }

            switch (emailOption)
            {
                // Only AlwaysAsk shows the choice dialog. Declining it ends the method without
                // sending. Ticking RememberDecision writes the choice back to the SpeechKit view
                // model, so later calls skip the dialog.
                case EmailDocumentOption.AlwaysAsk:
                    using (FrmEmailDictation frmEmailDictation = new FrmEmailDictation())
                    {
                        if (frmEmailDictation.ShowDialog(FormManager.I.TopMostForm) != DialogResult.OK)
                        {
                            return;
                        }

                        emailOption = frmEmailDictation.EmailDocumentOption;
                        if (frmEmailDictation.RememberDecision)
                        {
                            switch (recognizerType)
                            {
                                case RecognizerType.SpeechKit:
                                    _frmOnlineRecognition.OnlineViewModel.EmailOption = emailOption;
                                    break;

                                case RecognizerType.Dragon:
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            switch (emailOption)
            {
                // InsertIntoBody passes the plain text to the default mail program instead of a
                // file.
                case EmailDocumentOption.InsertIntoBody:
                    DeliveryController.I.QuickSendDictationContentWithDefaultProgram(text);
                    break;

                case EmailDocumentOption.Attach:
                    // Attach copies the RTF into a temporary delivery subfolder chosen by role,
                    // author or transcriptionist, keeping the original file name. The copy is what
                    // gets attached, so the working RTF is never handed to the mail program.
                    string tmpRtfFullSpec = System.IO.Path.Combine(DirectoryHelper.createTempDeliverySubDir((AppType.I.IsAuthor) ? enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Transcriptionist), System.IO.Path.GetFileName(rtfFilePath));

                    System.IO.File.Copy(rtfFilePath, tmpRtfFullSpec);

                    DeliveryController.I.QuickSendDictationDocumentWithDefaultProgram(tmpRtfFullSpec);
                    break;

                default:
                    throw new NotImplementedException("Unhandled EmailDocumentOption value: " + emailOption);
            }
        }
        #endregion

        #region Show Online Recognition Window

        /// <summary>
        /// Shows the online recognition window as a modal dialog and records the start and end
        /// times and the resulting dictation subtype. The worklist's hotkeys are removed before the
        /// window opens and restored in finally, so the worklist gets them back even if the window
        /// throws.
        /// </summary>
        private static void ShowOnlineRecognitionWindow()
        {
            Trace.LogEnter("WorkflowManager", "ShowOnlineRecognitionWindow");

            try
            {
                // deinitialize the common (i.e. SpeechMike related and non-SpeechMike-related) user hotkeys
                HotkeyController.I.DeinitializeCommonSpMikeRelatedHotkeys();

                // deinitialize the SpeechMike specific hotkeys
                HotkeyController.I.unregisterAllUserHotkeys();

                // The window shows in the taskbar only while the worklist is hidden, so the user
                // still has a taskbar entry to switch to.
                if (_refactoredInstance.HideWorklistBeforeDisplayingDictationIfNeeded())
                {
                    _frmOnlineRecognition.ShowInTaskbar = true;
                }

                if (RoleInfo.IsTranscriptionist && TypistTrayManager.I != null)
                {
                    TypistTrayManager.I.CloseNotificationWindow();
                }

                // apply the worklist-related SpeechMike hotkeys, if any
                _frmOnlineRecognition.ApplyHotkeys(UserSettController.I.getAllHotkeyItems());

                // The recording background setting is stored as an integer and read as a packed
                // ARGB value; a stored value that is not numeric makes int.Parse throw.
                _frmOnlineRecognition.OnlineViewModel.RtfRecordingBackColor = System.Drawing.Color.FromArgb(int.Parse(((SettingItemBase)UserSettController.I.getIntItem(SettingIDs.SR_RecordingBackground)).Value));
                _frmOnlineRecognition.OnlineViewModel.IsAutoSaveEnabled = true;

                // variables keeping track of recognition times
                _dtSRBeginTime = DateTime.Now;

                // ShowDialog blocks until the recognition window closes, so the two timestamps
                // around it cover the whole recognition session.
                _ = _frmOnlineRecognition.ShowDialog(null);

                // variables keeping track of recognition times
                _dtSREndTime = DateTime.Now;

                // Finishing with ContinueWithDG marks the dictation for typist correction; any
                // other finish reason marks it as corrected by the author.
                _dictationSubType = _frmOnlineRecognition.FinishReason == FormFinishReason.ContinueWithDG ? DictationSubType.DNS_TypistCorr : DictationSubType.DNS_AuthCorr;
                _frmOnlineRecognition.OnlineViewModel.IsAutoSaveEnabled = false;

                _frmOnlineRecognition.storeSizeToUserLocalPreferences();
            }
            finally
            {
                // Turning off the taskbar entry and the correction-visible flag before the
                // worklist is restored returns the shared state to the non-recognition defaults on
                // every exit path.
                _frmOnlineRecognition.ShowInTaskbar = false;
                RecognitionHelper.IsRecognitionCorrectionVisible = false;

                _refactoredInstance.RestoreWorklistAfterDisplayingDictationIfNeeded();

                // re-register the common and SpeechMike hotkeys to be available for the WorkList
                HotkeyController.I.registerAllUserHotkeys();
                HotkeyController.I.InitializeCommonSpMikeRelatedHotkeys();
            }
        }
        #endregion

        #region Recognition Events

        /// <summary>
        /// Attaches the SpeechMike button handling to the correction view model using the current
        /// hotkey set and the controller's dictation. It depends on _frmCorrection already being
        /// created.
        /// </summary>
        internal static void CorrectionViewModelEnableSpeechMike(object sender, EventArgs args)
        {
            Trace.LogEnter("WorkflowManager", "CorrectionViewModelEnableSpeechMike");

            CorrectionSpeechMikeHelper.I.Initialize(_frmCorrection.CorrectionViewModel, UserSettController.I.getAllHotkeyItems(), PlayRecController.I.Dictation);
        }

        internal static void CorrectionViewModelDisableSpeechMikeSupport(object sender, EventArgs args)
        {
            Trace.LogEnter("WorkflowManager", "CorrectionViewModelDisableSpeechMikeSupport");

            CorrectionSpeechMikeHelper.I.Deinitialize();
        }

        #endregion

        #region Correction

        public static FrmCorrection FrmCorrection => _frmCorrection;

        /// <summary>
        /// Asks the user to confirm leaving the correction window. The button ids match their
        /// indices, 0 and 1, so choosing the second button (the "no" option) sets e.Cancel and
        /// keeps the window open; the first button, or any other dialog result, lets it close.
        /// </summary>
        private static void _frmCorrection_PreviewCancelDialog(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "_frmCorrection_PreviewCancelDialog");
            using (FrmAdvancedMessageBox msgBox = new FrmAdvancedMessageBox())
            {
                const int buttonId1 = 0;
                const int buttonId2 = 1;

                msgBox.Title = _Resources.SRUIStrings.MESSAGE_TITLE_CANCEL_CORRECTION_FORM;
                msgBox.Message = _Resources.SRUIStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_FORM;
                msgBox.Icon = System.Drawing.SystemIcons.Question;
                msgBox.SetButtonOptions(
                    0,
                    WLStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_WINDOW_YES_TITLE,
                    WLStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_WINDOW_YES_DESC,
                    buttonId1);
                msgBox.SetButtonOptions(
                    1,
                    WLStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_WINDOW_NO_TITLE,
                    WLStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_WINDOW_NO_DESC,
                    buttonId2);

                e.Cancel = msgBox.ShowDialog(FormManager.I.TopMostForm) == buttonId2;
            }
        }

        /// <summary>
        /// Returns 0 when auto-backspace is disabled. Otherwise it returns the configured word
        /// count; for example, enabled with a count of 3 returns 3.
        /// </summary>
        private static int OnRequestAutoBackspaceWordsCount()
        {
            Trace.LogEnter("WorkflowManager", "OnRequestAutoBackspaceWordsCount");

            int autoBackspaceWordsCount = 0;
            if (UserSettController.I.getBoolItem(SettingIDs.SR_CorrectionEnableAutoBackspace).BoolValue)
            {
                autoBackspaceWordsCount = UserSettController.I.getIntItem(SettingIDs.SR_CorrectionAutoBackspaceWordsCount).IntValue;
            }

            return autoBackspaceWordsCount;
        }
        #endregion
        #endregion

        #region Dictation Recorder Events

        /// <summary>
        /// Registers the recorder events. If the events have already been registered then do nothing.  The RecorderControl UI class
        /// does not currently check to see if the events have already been registered.
        /// </summary>
        private static void registerNewDictationRecorderEvents()
        {
            Trace.LogEnter("WorkflowManager", "registerNewDictationRecorderEvents");

            // Removing the handlers before adding them means each handler is attached only once,
            // even when registration runs several times; with no recorder controller, nothing is
            // attached.
            if (PlayRecController.I != null)
            {
                unregisterNewDictationRecorderEvents();

                PlayRecController.I.CloseClicked += onNewDictCloseClicked;
                PlayRecController.I.FinishClicked += onNewDictFinishClicked;
                PlayRecController.I.SuspendClicked += onNewDictSuspendClicked;
                PlayRecController.I.DictPropertyClicked += onNewDictDictPropertyClicked;
                PlayRecController.I.PriorityClicked += onNewDictPriorityClicked;
                PlayRecController.I.BarcodeScanned += onNewBarcodeScanned;
            }
        }

        /// <summary>
        /// Unregisters the recorder events.  If the events aren't registered an error will occur.
        /// The RecorderControl UI class does not currently check to see if the events
        /// have already been registered as there is no method to query that info.
        /// </summary>
        private static void unregisterNewDictationRecorderEvents()
        {
            Trace.LogEnter("WorkflowManager", "unregisterNewDictationRecorderEvents");

            // Each removal has its own try block so that a failure on one event does not leave the
            // remaining handlers attached.
            try
            {
                PlayRecController.I.CloseClicked -= onNewDictCloseClicked;
            }
            catch { }
            try
            {
                PlayRecController.I.FinishClicked -= onNewDictFinishClicked;
            }
            catch { }
            try
            {
                PlayRecController.I.SuspendClicked -= onNewDictSuspendClicked;
            }
            catch { }

            try
            {
                PlayRecController.I.DictPropertyClicked -= onNewDictDictPropertyClicked;
            }
            catch { }
            try
            {
                PlayRecController.I.PriorityClicked -= onNewDictPriorityClicked;
            }
            catch { }
            try
            {
                PlayRecController.I.BarcodeScanned -= onNewBarcodeScanned;
            }
            catch { }
        }
        #endregion

        #region Events
        /// <summary>
        /// Does any actions that require the audio dictation data.
        /// </summary>
        /// <param name="sDictXMLFileSpec"></param>
        private static void saveAudioRelatedDictationProperties(string sDictXMLFileSpec, SpeechExecDictation playerRecorder)
        {
            // Saves the special instruction file if the recorder changed it, applies the priority
            // flags, clears the last stored error, and saves the properties. A save failure is
            // only logged.
            Trace.LogEnter("WorkflowManager", "saveAudioRelatedDictationProperties", "{0}", sDictXMLFileSpec);

            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sDictXMLFileSpec);
            if (dict != null)
            {
                if (playerRecorder != null)
                {
                    saveSpecialInstructionInfo(dict, playerRecorder.SpecialInstruction);
                }
                // A priority click on a new dictation always sets priority 8. A click on an
                // existing dictation only raises lower values: priority 3 becomes 8, while 8 or
                // higher stays as it is.
                if (m_bNewDictPriorityClicked || (m_bExistingDictPriorityClicked && dict.Priority < 8))
                {
                    dict.Priority = 8;
                }

                //---- clear last error (if any)
                dict.SELiveLastDictationErrorCode = 0;
                dict.SELiveLastDictationErrorText = "";

                try
                {
                    dict.SaveDictationProperties();
                }
                catch (Exception err)
                {
                    Trace.LogError(err);
                }
            }
        }


        private static void saveSpecialInstructionInfo(IDictationProperty dict, ISpecialInstruction specInstrInfo)
        {
            Trace.LogEnter("WorkflowManager", "saveSpecialInstructionInfo");

            // don't save the special instruction (dsi/bi) file unless it was modifed
            if (specInstrInfo.FileModified)
            {
                // Do not save every time XML properties have changed!
                specInstrInfo.Save();
                // the dict property themselves will be saved in an independent logic
            }
        }

        private static void onNewDictBeginPropDlgButtonClick(DictPropDialogButtonPressedEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onNewDictBeginPropDlgButtonClick");

            // Cancel, which also covers closing through the caption, never blocks the dialog from
            // closing and marks the new dictation as canceled. OK first runs the required-property
            // validation, which can set e.Cancel to keep the dialog open; the canceled flag is
            // cleared only when that validation passes.
            if (e.PressedButton ==
                enDictPropDialogPressedButtonEnum.Cancel)      //if closed thru caption, Cancel is pressed, else OK is pressed
            {
                e.Cancel = false;
                m_bNewDictCanceled = true;
            }
            else if (e.PressedButton == enDictPropDialogPressedButtonEnum.OK)
            {
                FunctionalityHandlers.validateRequiredDictPropsInDialog(e);
                if (e.Cancel == false)
                {
                    m_bNewDictCanceled = false;
                }
            }
        }

        private static void onNewDictEndPropDlgButtonClick(DictPropDialogButtonPressedEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onNewDictEndPropDlgButtonClick");

            // Do not react on 'Cancel' button here as this method is called to show dictation properties
            // during dictation and it will break 'long' game DTP recording mode
            FunctionalityHandlers.validateRequiredDictPropsInDialog(e);
        }

        /// <summary>
        /// With no recorder attached, the confirmation treats the source as the simple player. Only
        /// an explicit Yes lets the close go ahead; every other answer sets e.Cancel.
        /// </summary>
        private static void onNewDictCloseClicked(PlayRecCancelEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onNewDictCloseClicked");

            bool simplePlayer = true;
            if (e.PlayerRecorder != null)
            {
                simplePlayer = e.PlayerRecorder.SimplePlayer;
            }

            e.Cancel =
                (DisplayCancelConfirmationDialog(simplePlayer) == (int)DialogResult.Yes) == false;
        }

        private static void onNewDictFinishClicked(PlayRecCancelEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onNewDictFinishClicked");

            // A true result from the property validation cancels the finish before any
            // confirmation is shown.
            if (PlayRecController.I.ValidateDictationPropertyChanges())
            {
                e.Cancel = true;
                return;
            }

            // A true result from the confirmation dialog returns without resetting the flags or
            // saving.
            if (DisplayFinishConfirmationDialog(e, false, true, true, true))
            {
                return;
            }

            // Both flags are reset before saving, so code that reads them afterwards sees a
            // completed dictation rather than a canceled or suspended one.
            m_bNewDictCanceled = false;
            m_bNewDictSuspended = false;
            saveAudioRelatedDictationProperties(m_sTmpDictXMLFullFileSpec, e.PlayerRecorder);

        }

        private static void onNewDictSuspendClicked(PlayRecCancelEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onNewDictSuspendClicked");

            // Suspend runs the same validation as finish. It then marks the dictation as suspended
            // rather than canceled and saves its audio-related properties the same way.
            if (PlayRecController.I.ValidateDictationPropertyChanges())
            {
                e.Cancel = true;
                return;
            }
            m_bNewDictCanceled = false;
            m_bNewDictSuspended = true;
            saveAudioRelatedDictationProperties(m_sTmpDictXMLFullFileSpec, e.PlayerRecorder);
        }

        /// <summary>
        /// Property clicks on a new dictation reuse the handler for existing dictations.
        /// </summary>
        private static void onNewDictDictPropertyClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onNewDictDictPropertyClicked");
            onProcExistingDictPropertyClicked(sender, e);
        }

        /// <summary>
        /// Only sets the flag; the priority itself is applied when the dictation is finished or
        /// suspended, in saveAudioRelatedDictationProperties.
        /// </summary>
        private static void onNewDictPriorityClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onNewDictPriorityClicked");
            m_bNewDictPriorityClicked = true;
        }

        private static void onProcExistingDictPriorityClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onProcExistingDictPriorityClicked");
            m_bExistingDictPriorityClicked = true;
        }

        /// <summary>
        /// Writes a scanned barcode into dictation properties in one of three ways: through a
        /// confirmation dialog, directly into the next free configured property, or into the fixed
        /// DPMBarcode property for scans that are not event-triggered.
        /// </summary>
        private static void onNewBarcodeScanned(BarcodeScanArgs arg)
        {
            Trace.LogEnter("WorkflowManager", "onNewBarcodeScanned");

            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(m_sTmpDictXMLFullFileSpec);

            if (arg.EventTriggeredScan)
            {
                if (arg.ConfirmScan)
                {
                    // The barcode goes into the first property the current role may edit; every
                    // other listed property starts empty. With IDs A (read-only) and B (editable),
                    // B gets the barcode and A gets "".
                    PropertyColl props = new PropertyColl();
                    System.Collections.Specialized.StringCollection ScanPropIDColl = new System.Collections.Specialized.StringCollection();

                    ScanPropIDColl.AddRange(arg.ScanToPropertyIDs);
                    bool barcodeAssigned = false;
                    foreach (string propID in arg.ScanToPropertyIDs)
                    {
                        IDictationPropertyInformation dpi = DictContWrapper.getDictationPropertyInfoObject(propID);
                        Property p = new Property(propID, dpi.DisplayName, dpi.Type);
                        p.Editable = RoleInfo.IsAuthor ? dpi.EditableByAuthor : dpi.EditableByTranscriptionist;
                        if (!barcodeAssigned && p.Editable)
                        {
                            p.Value = arg.ScannedBarcode;
                            barcodeAssigned = true;
                        }
                        else
                        {
                            p.Value = "";
                        }

                        // Adding a clone keeps edits in the dialog from changing the shared
                        // property definitions.
                        props.Add(p.Clone()); // make copy to prevent changing the GlobalProperty's value
                    }

                    if (props.Count == 0)
                    {
                        return;
                    }

                    using (FrmBarcodePropertyList barcodePropertyList = new FrmBarcodePropertyList())
                    {
                        barcodePropertyList.TopMost = true;
                        // The ordered collection uses the scan ID list as its reference order, so
                        // the dialog lists the configured properties in a defined order.
                        barcodePropertyList.Properties = props.getAsOrderedCollection(PropertyCollectionSortType.RequiredEditableNormalOrder, ScanPropIDColl);

                        if (barcodePropertyList.ShowDialog(FormManager.I.TopMostForm) == DialogResult.OK)
                        {
                            foreach (Property p in barcodePropertyList.Properties)
                            {
                                // Only non-empty string values are written back. Any single
                                // property that cannot be set is skipped silently, so the
                                // remaining properties are still saved.
                                if (p.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.STRING && !string.IsNullOrEmpty(p.Value))
                                {
                                    try
                                    {
                                        dict.SetCustomProperty(p.UniqueID, p.Value);
                                        PlayRecController.I.ChangeCustomDictationProperties(p.UniqueID, p.Value);
                                    }
                                    catch { /* ignore problems with non existing property IDs */ }
                                }
                            }
                            dict.SaveDictationProperties();
                        }
                    }
                }
                else
                {
                    // Without confirmation, each scan fills the first listed property that is not
                    // yet in m_collScannedPropertyIDs and that the current role may edit, then
                    // returns. With IDs A and B, the first scan fills A, the second fills B, and a
                    // third changes nothing.
                    foreach (string propID in arg.ScanToPropertyIDs)
                    {
                        if (!m_collScannedPropertyIDs.Contains(propID))
                        {
                            IDictationPropertyInformation dpi = DictContWrapper.getDictationPropertyInfoObject(propID);
                            if ((dpi.EditableByAuthor && RoleInfo.IsAuthor) ||
                                (dpi.EditableByTranscriptionist && RoleInfo.IsTranscriptionist))
                            {
                                // Recording the ID is what moves the next scan on to the following
                                // property.
                                m_collScannedPropertyIDs.Add(propID);
                                dict.SetCustomProperty(propID, arg.ScannedBarcode);
                                PlayRecController.I.ChangeCustomDictationProperties(propID, arg.ScannedBarcode);
                                dict.SaveDictationProperties();
                                PlayRecController.I.setStatusLabel(dpi.DisplayName + " - " + arg.ScannedBarcode);
                                return;
                            }
                        }
                    }
                    return;
                }
            }
            else
            {
                // A scan that is not event-triggered always targets DPMBarcode, and only when the
                // current role may edit it; otherwise nothing is written.
                IDictationPropertyInformation dpi = DictContWrapper.getDictationPropertyInfoObject("DPMBarcode");
                if ((dpi.EditableByAuthor && RoleInfo.IsAuthor) ||
                    (dpi.EditableByTranscriptionist && RoleInfo.IsTranscriptionist))
                {
                    m_collScannedPropertyIDs.Add("DPMBarcode");
                    dict.SetCustomProperty("DPMBarcode", arg.ScannedBarcode);
                    PlayRecController.I.ChangeCustomDictationProperties("DPMBarcode", arg.ScannedBarcode);
                    dict.SaveDictationProperties();
                    PlayRecController.I.setStatusLabel(dpi.DisplayName + " - " + arg.ScannedBarcode);
                }
                return;
            }
        }

        #endregion
    }
}
