/*
 * Opens an existing dictation file for recording or playback and carries it from start to finish.
 * The dictation is first marked as in progress. The code then works on either the file itself or a
 * copy under the user temp path, decrypting or converting it as settings require, and runs the
 * recorder or the visible player on that copy. Afterwards it works out the final state,
 * re-encrypts the file if needed and picks a final folder, then copies, renames, archives, deletes
 * or delivers the files. A lock serializes whole runs because they share static flags such as the
 * canceled, suspended and dialog-canceled fields and _lastDictFinishOption. A finally block undoes
 * the state change on error, skip or cancel, and otherwise removes the temp copies.
 */
using System;
using ValdeZa.SpeechExec.Worklist.DPMAutoDownload;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;


using DictController_Enums = ValdeZa.SpeechExec.DictController;
using Exception = System.Exception;
using ValdeZa.SpeechExec.Recognition.RecognitionInformation;
using SpExec.Core.UI.Resources;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Dictation;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Helpers.Workflow;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Recognition;
using IO = System.IO;
using ValdeZa.SpeechExec.Worklist.Workflow.Common;

namespace ValdeZa.SpeechExec.Worklist.Workflow
{
    public partial class WorkflowManager : DictationWorkflowBase
    {
        #region processExistingDictationInner

        /// <summary>
        /// bDictating chooses between the author (record) path and the transcriptionist (play) path
        /// wherever the action switch does not decide it. startingDictPropObj supplies the workflow
        /// action, encryption flag, recognition data and saved positions. It is read without a null
        /// check once the lock is held (IsSrDictation), so callers have to pass a real object.
        /// </summary>
        private static void processExistingDictationInner(string sDictFileSpec, bool bDictating,
        DictController_Enums.IDictationProperty startingDictPropObj, bool startedFromWaitingList)
        {

            #region HELPERS
            // Logs entry with the file path and the dictating flag so each run can be matched to
            // its trace lines.
            Trace.LogEnter("WorkflowManager", "processExistingDictationInner", "{0}, {1}", sDictFileSpec, bDictating);

            // These static fields are reset before the first early return so a previous run's
            // finish option or timing cannot leak into this one. Later checks treat a null
            // _lastDictFinishOption as "Finish was not chosen", which lets conversion at close,
            // re-encryption and delivery go ahead.
            _lastDictFinishOption = null;
            _dtSRBeginTime = null;
            _dtSREndTime = null;
            _dictationSubType = DictationSubType.DD;
            m_bProcExistingCanceled = false;
            m_bProcExistingSuspended = false;
            // The workflow details decide which UI opens (recorder, player and so on) and whether
            // the dictation is read-only; both the state mapping and the launch switch below
            // depend on them.
            WorkflowDetails workflowDetails = WorkflowHelper.GetWorkflowDetails(startingDictPropObj);
            // An online-recognizer dictation only goes on when the recognition environment is
            // External. Otherwise the method returns at once, before the lock and before any state
            // is touched.
            if(workflowDetails.Action == WorkflowAction.OnlineRecognizer && SingletonManager.DragonEnvironment.RecognitionType != Recognition.RecognitionType.External)
            {
                return;
            }

            // The M4A flag changes both launch branches: the recorder refuses such files, and the
            // player gets a converted temporary copy.
            bool isM4aFile = M4AConvertHelper.IsM4aFile(sDictFileSpec);
            bool isDragonDictation = false;

            isDragonDictation = DragonHelper.IsDragonDictation(sDictFileSpec);

            // For a writable online-recognizer dictation with stored recognition data, the
            // speaker, user name, topic and roaming directory saved in the dictation must all
            // match the current user settings. The roaming name counts as empty when roaming is
            // off, so a dictation saved with a roaming path then fails the check. Any mismatch
            // shows an error and returns before the lock.
            if(workflowDetails.Action == WorkflowAction.OnlineRecognizer && !workflowDetails.IsReadOnly && startingDictPropObj != null && !string.IsNullOrEmpty(startingDictPropObj.SRInformation) && RecognitionProperties.DeSerialize(startingDictPropObj.SRInformation) is DragonRecognitionProperties dragonRecognitionProperties)
            {
                string currentRoamingUserName = "";
                if(SingletonManager.DragonWrapper.IsRoamingUsed)
                {
                    currentRoamingUserName = UserSettController.QuickAccess.SR_DragonRoamingDirectory;
                }

                if(UserSettController.QuickAccess.SR_DragonSpeaker != dragonRecognitionProperties.DictationSource || UserSettController.QuickAccess.SR_DragonUserName != dragonRecognitionProperties.UserName ||
                    UserSettController.QuickAccess.SR_DragonTopic != dragonRecognitionProperties.Topic || currentRoamingUserName != dragonRecognitionProperties.RoamingDirectoryPath)
                {
                    MessageBox.Show(FormManager.I.TopMostForm, WLStrings.MESSAGE_ERROR_SELECTED_DRA_HAS_DIFFERENT_SETTINGS_THAN_USER_SETTINGS,
                    Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            #endregion

            // Recovery info from an earlier run is dropped before waiting on the lock; it is
            // stored again once this file is chosen.
            ErrorRecoveryHelper.clearLastFileInfo();

            // Everything from here to the end, including modal dialogs and the player session,
            // runs under m_SyncRoot. A second caller therefore blocks until this dictation is
            // fully finished.
            lock(m_SyncRoot)            // only one thread can continue beyond this point
            {
                // Only these outcome flags feed the finally block: error, skipped or canceled
                // rolls the dictation state back, and none of them set means the temp copies are
                // deleted.
                bool isErrorHappened, isProcessingSkipped, isProcessingCanceled, isConverted;
                isErrorHappened = isProcessingSkipped = isProcessingCanceled = isConverted = false;

                // The dialog-canceled flags are cleared again inside the lock because the property
                // dialog callbacks set them during this run, and the checks below read them.
                m_bProcExistingCanceled = false;
                m_bPreProcExistingDialogCanceled = false;
                m_bPostProcExistingDialogCanceled = false;
                m_bExistingDictPriorityClicked = m_bNewDictPriorityClicked = false;

                // Property IDs collected by an earlier run are cleared so this dictation starts
                // with an empty set.
                m_collScannedPropertyIDs.Clear();
                PlayRecController.I.clearStatusLabel();

                // Makes sure the starting property object has a dictation identifier before its
                // state is written.
                _refactoredInstance.AddDictationIdentifierIfEmpty(startingDictPropObj);

                // The encryption flag comes from the property object when there is one, else from
                // inspecting the file. isDSSEncrypted is true when the dictation counts as
                // encrypted but the file manager does not report DSS encryption for it. That flag
                // forces the temp path, decryption before playback and the Enc_Dss mode when
                // re-encrypting.
                bool isEncrypted = startingDictPropObj != null ? startingDictPropObj.Encrypted : isDictationEncrypted(sDictFileSpec);
                bool isDSSEncrypted = isEncrypted && !DictContWrapper.DictFileMan.IsFileDSSEncrypted(sDictFileSpec);

                var decryptPassword = "";
                // A temp copy is used when isDSSEncrypted is true, when the use-temp-path setting
                // is on, or when dictating a file flagged by isDragonDictation. The single &
                // evaluates both bools but gives the same result as &&.
                bool TranscriptionStudioUsesTempPathForDictation = isDSSEncrypted || UserSettController.QuickAccess.PR_UseTempPathForDictationEnabled;
                if(bDictating & isDragonDictation)
                {
                    TranscriptionStudioUsesTempPathForDictation = true;
                }
                string tempPath = "";
                // -1 is a sentinel for "state not yet changed". The finally block restores the old
                // state only after setDictationState has returned a real previous state.
                DictController_Enums.enDictationState oldDictState = (DictController_Enums.enDictationState)(-1);
                // Default in-progress state from the dictating flag. The switch below overrides it
                // for the known actions and leaves it as is for any other action.
                DictController_Enums.enDictationState newDictState = bDictating ? DictController_Enums.enDictationState.DICTATION_INPROGRESS : DictController_Enums.enDictationState.TRANSCRIPTION_INPROGRESS;
                if (startingDictPropObj != null)
		        {
                    var oldState = startingDictPropObj.State;
                }
		
                // Maps the UI action to the in-progress state written before opening. Example: a
                // CorrectionWindow action gives CORRECTION_INPROGRESS even when bDictating is
                // true.
                switch (workflowDetails.Action)
                {
                    case WorkflowAction.OnlineRecognizer:
                    case WorkflowAction.Recorder:
                        newDictState = DictController_Enums.enDictationState.DICTATION_INPROGRESS;
                        break;
                    case WorkflowAction.CorrectionWindow:
                        newDictState = DictController_Enums.enDictationState.CORRECTION_INPROGRESS;
                        break;
                    case WorkflowAction.Player:
                    case WorkflowAction.PlayerLimited:
                    case WorkflowAction.TranscriptionEditor:
                        newDictState = DictController_Enums.enDictationState.TRANSCRIPTION_INPROGRESS;
                        break;
                }
                
                // _copyFiles is declared outside the try so the finally block can delete the
                // working copy; it only gets its real path once the copy decision is made.
                DictFiles _copyFiles = new DictFiles("");
                tempPath = "";
                DictFiles _originalFiles = new DictFiles(sDictFileSpec);
                // A non-writable temp folder shows an error and returns before the try, so no
                // state has been changed and nothing needs undoing.
                if(TranscriptionStudioUsesTempPathForDictation)
                {
                    tempPath = UserSettController.QuickAccess.USER_TEMP_PATH;
                    if (!DirectoryHelper.directoryWritable(tempPath))
                    {
                        displayTempFolderNotAvailableError(tempPath);
                        return;
                    }
                }

                // Pairs the original file with the same file name under tempPath: OrigDictFileSpec
                // is the source and TmpDictFileSpec the temp location used for the copy.
                _originalFiles = new DictFiles(sDictFileSpec, tempPath);

                // Keeps the previous state and last user name returned by setDictationState so
                // both cancel handling and the finally block can put them back.
                SetDictationStateReturnValue dictationStateResult = null;
                string _sessionUserName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
                string sRelocatedDictFullFileName = null;
                bool archiveEncryptedFileWithDSS = false;
                try
                {
                    #region needed ids

                    // Records the original location first, so recovery can find the file if the
                    // run dies before the copy exists.
                    ErrorRecoveryHelper.storeLastFileInfo(_originalFiles.OrigDictFileSpec, sDictFileSpec);

                    // When dictating, an ownerless dictation is given the active author profile
                    // name before its state is written.
                    if(bDictating)      // if dictating owner should be fixed
                    {
                        if(startingDictPropObj != null && string.IsNullOrEmpty(startingDictPropObj.Author)) startingDictPropObj.Author = _sessionUserName;
                    }

                    _processingFileInfo.IsSrDictation = startingDictPropObj.IsSrDictation;
                    // The dictation is marked in progress under the session user before any copy,
                    // decryption or dialog, so folder views show it as taken. The returned old
                    // state arms the rollback in finally.
                    dictationStateResult = setDictationState(_originalFiles.OrigDictFileSpec, startingDictPropObj, newDictState, false, _sessionUserName, false);
                    if(dictationStateResult != null) oldDictState = dictationStateResult.OldDictationState;
                    FolderDSManager.I.refreshDictationEntry(sDictFileSpec);
                    
                    #endregion

                    if(TranscriptionStudioUsesTempPathForDictation)
                    {
                        // When the original already sits at the temp location, the paths match and
                        // no copy is made.
                        if(_originalFiles.OrigDictFileSpec != _originalFiles.TmpDictFileSpec)
                        {
                            #region NEW FILE

                            // Any stale temp copy is deleted before copying. If the user aborts
                            // the copy, the partial copy is removed (failures ignored) and the run
                            // is marked canceled so finally restores the state.
                            DictContWrapper.deleteDictation(_originalFiles.TmpDictFileSpec);
                            FileOpThreadParam copyResult = DictCopyHelper.copyDictations(tempPath, new string[] { _originalFiles.OrigDictFileSpec }, false, true);
                            if (copyResult.UserAborted)
                            {
                                try
                                {
                                    DictContWrapper.deleteDictation(_originalFiles.TmpDictFileSpec);
                                }
                                catch {; }
                                isProcessingCanceled = true;
                                return;             // we can't set back _lastDictFinishOption
                            }
                            DictContWrapper.clearReadOnlyDictationFlagSafe(_originalFiles.TmpDictFileSpec);   // we shouldn't open working file with read only state
                            #endregion
                        }
                    }

                    // From here on every step works on _copyFiles: the original file when no temp
                    // path is used, otherwise the temp copy.
                    _copyFiles = new DictFiles(!TranscriptionStudioUsesTempPathForDictation ? _originalFiles.OrigDictFileSpec : _originalFiles.TmpDictFileSpec); 

                    ErrorRecoveryHelper.storeLastFileInfo(_copyFiles.OrigDictFileSpec, sDictFileSpec); // copy location will be used on recovery

	                // The property object of the working file is needed for the main-document
	                // check and the opening dialog. Without it the run is canceled and the state
	                // rolled back.
	                IDictationProperty workingDictPropObj = DictContWrapper.getDictationPropertyObject(_copyFiles.OrigDictFileSpec);
		            if (workingDictPropObj == null)
			        {  // Should not happened -> error fatal
                        ErrorRecoveryHelper.clearLastFileInfo();  // it's over anyway
                        isProcessingCanceled = true;        // we can't set back _lastDictFinishOption
                        return;
			        }
                    #region PROCESSING

                    // The working copy is decrypted as author when dictating, otherwise as
                    // transcriptionist. An empty resulting file name cancels the run. The password
                    // is kept for playback, re-encryption and archiving.
                    if (isDSSEncrypted)
                    {
                        //Decrypt
                        Trace.Log("processExistingDictation: decrypt ");

                        EncryptionHelper.EncryptionOperationResultBase result;
                        if(bDictating)
                            result = EncryptionHelper.decryptDictationByAuthor(_copyFiles.OrigDictFileSpec);
                        else
                            result = EncryptionHelper.decryptDictationByTranscriptionist(_copyFiles.OrigDictFileSpec);

                        string fileNameAfterDecryption = result == null ? "" : result.FileName;
                        if (fileNameAfterDecryption == "")
                        {
                            ErrorRecoveryHelper.clearLastFileInfo();  // it's over anyway
                            isProcessingCanceled = true;            // we can't set back _lastDictFinishOption
                            return;
                        }

                        decryptPassword = result.Password;
                    }
                    else if (!string.IsNullOrEmpty(workingDictPropObj.MainDocumentFileName))
                    {
                        //decrypt encrypted main document
                        string mainDocumentFileName = _copyFiles.OrigDictFileSpec + Path.GetExtension(workingDictPropObj.MainDocumentFileName);
                        // The main document path is the working dictation path plus the stored
                        // document's extension, e.g. "x.dss" and "report.docx" give "x.dss.docx".
                        // It is decrypted in place only if it exists and is encrypted. No password
                        // means cancel, and the stored password passes through DecryptString
                        // before use.
                        if(DirectoryHelper.CommonFastFileExists(mainDocumentFileName))
                        {
                            if (DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(mainDocumentFileName))
                            {
                                decryptPassword = EncryptionHelper.GetPasswordForFile(mainDocumentFileName, workingDictPropObj.Author,
                                    UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ? EncryptionHelper.enCheckAuthorProfiles.YES : EncryptionHelper.enCheckAuthorProfiles.NO);
                                if (String.IsNullOrEmpty(decryptPassword))
                                {
                                    ErrorRecoveryHelper.clearLastFileInfo();  // it's over anyway
                                    isProcessingCanceled = true;                            // we can't set back _lastDictFinishOption
                                    return;
                                }
                                DictContWrapper.DictFileMan.DecryptFileWithSpeechExecEncryption(mainDocumentFileName, FrmPwdDlg.EncryptionObject.DecryptString(decryptPassword));
                            }
                        }
                    }

                    // The PlayRecController flag is raised only while the opening property dialog
                    // is shown and is cleared in finally, even if the dialog throws.
                    if (needToDisplayDictPropDlg(workingDictPropObj, false, bDictating, newDictState))
                    {
                        Trace.Log("processExistingDictation: show prop. dlg at start ");
                        try
                        {
                            PlayRecController.I.NextSpeechMikeRecordClickAcceptsDictPropDlg = true;
                            displayDictPropDlg(_copyFiles.OrigDictFileSpec, onProcExistingBeginPropDlgButtonClick, false, WLStrings.BUTTON_CAPTION_CONTINUE_ON_DICTPROP);
                        }
                        finally
                        {
                            PlayRecController.I.NextSpeechMikeRecordClickAcceptsDictPropDlg = false;
                        }

                        // The dialog callback may set m_bPreProcExistingDialogCanceled. If it did
                        // not, the edited properties are saved and the first UI property object
                        // replaces the working one. If it did, the run counts as skipped, so
                        // finally restores the old state.
                        if (!m_bPreProcExistingDialogCanceled)
                        {
                            DictContWrapper.DictPropUI.SaveDictationProperties();
                            workingDictPropObj = DictContWrapper.DictPropUI.DictationProperties[0];     // we could refer to original object
                        }
                        else
                        {
                            isProcessingSkipped = true;
                            ErrorRecoveryHelper.clearLastFileInfo();  // it's over anyway
                            return;         // we can't set back _lastDictFinishOption
                        }
                    }

                    // Auto-conversion at open applies only to dictations that are neither
                    // isDragonDictation nor SR. An encrypted, non-DSS-flagged file is decrypted
                    // first when the target format fails isQualityPlay. _copyFiles then points to
                    // the decrypted file, so the converted result is not encrypted.
                    if (UserSettController.QuickAccess.AutoConv_AtOpenAutoConvEnabled && !isDragonDictation && !startingDictPropObj.IsSrDictation)
                    {
                        Trace.Log("processExistingDictation: convert at open ");

                        //v for Web compatibility
                        if (isEncrypted && !isDSSEncrypted && !SupportedAudioFormats.isQualityPlay(UserSettController.QuickAccess.AutoConv_AtOpenWAVAudioFormatBinary))
                        {
                            EncryptionHelper.EncryptionOperationResultBase result;
                            if(bDictating)
                                result = EncryptionHelper.decryptDictationByAuthor(_copyFiles.OrigDictFileSpec);
                            else
                                result = EncryptionHelper.decryptDictationByTranscriptionist(_copyFiles.OrigDictFileSpec);

                            string fileNameAfterDecryption = result == null ? "" : result.FileName;
                            if (fileNameAfterDecryption == "")
                            {
                                ErrorRecoveryHelper.clearLastFileInfo();  // it's over anyway
                                isProcessingCanceled = true;        // we can't set back _lastDictFinishOption
                                return;
                            }

                            _copyFiles = new DictFiles(fileNameAfterDecryption); // otherwise the new dictation will be encrypted
                            decryptPassword = result.Password;
                        }
                        
                        // convertExistingDictation takes _copyFiles by ref and may swap it for the
                        // converted file; isConverted later affects deletion and moving the file
                        // back to its folder.
                        convertExistingDictation(UserSettController.QuickAccess.AutoConv_AtOpenWAVAudioFormatBinary, ref _copyFiles, false);
                        isConverted = true;
                    }

                    // The external transcription application is started only for non-SR
                    // transcription. Dictating runs, and SR dictations opened for transcription,
                    // skip it.
                    if (!bDictating && !startingDictPropObj.IsSrDictation)
                    {
                        startExternalTranscriptionApplication(startingDictPropObj);
                    }

                    // The on-open notification goes out only for transcription runs, using the
                    // working copy's path.
                    if (!bDictating)  // send notification when transcription started
                    {
                        sendMailNotifIfConfigured(_copyFiles.OrigDictFileSpec, DictController_Enums.enNotificationStates.NotificationOnOpen);
                    }

                    DateTime dtStartTime = DateTime.Now;
                    bool rebuildTmpDSS = false;

                    //Register event handlers here
                    if(!isDragonDictation && startingDictPropObj.IsSrDictation)
                        registerProcExistingPlayerEventHandlers(false);     // jira 8554 speexc for dragon srs dictation has to be open in transctiption mode
                    else
                        registerProcExistingPlayerEventHandlers(bDictating);

                    // The launch info points at the working copy. Special instructions are passed
                    // only for .wav, .dss and .ds2 extensions; the compare is case-sensitive, so
                    // other spellings give no instruction file. The resume position is the
                    // dictation position when dictating and the transcription position otherwise.
                    PlayRecResult playRecResult = null;
                    PlayRecStartingInfo startingInfo = new PlayRecStartingInfo();
                    startingInfo.DictationFileSpec = _copyFiles.OrigDictFileSpec;
                    string newSourceFileExtension = Path.GetExtension(_copyFiles.OrigDictFileSpec);
                    if (newSourceFileExtension == ".wav" || newSourceFileExtension == ".dss" || newSourceFileExtension == ".ds2")
                    {
                        startingInfo.SpecialInstructionFileSpec = _copyFiles.OrigSpecInstrFileSpec;
                    }
                    startingInfo.UseStartingFilePosition = true;        // start from last position
                    // Properties are read again from the working file, because decryption or
                    // conversion may have replaced it since the first read.
                    startingInfo.DictationProperty = DictContWrapper.getDictationPropertyObject(startingInfo.DictationFileSpec);
                    startingInfo.DSSPassword = decryptPassword;
                    if (startingDictPropObj != null)
                    {
                        startingInfo.StartingFilePosition = bDictating ? startingDictPropObj.DictationPosition : startingDictPropObj.TranscriptionPosition;
                    }

                    FormFinishReason formFinishReason = FormFinishReason.Other;                 // let's init this value for unknown cases
                    bool dragonAdaptationHappened = false;          // our tmpDS has to be rebuilt if adaptation happened on Dragon dictation
                    string dragonSpeakerTempFileFullName = string.Empty;
                    // sRelocatedDictFullFileName follows the dictation wherever it ends up
                    // (conversion, encryption, final copy, rename). The finally block passes it to
                    // the data-exchange step.
                    sRelocatedDictFullFileName = sDictFileSpec;

                    try
                    {
                        // The working XML path is exposed in this field only while the recorder or
                        // player runs; the inner finally clears it on every exit.
                        m_sTmpDictXMLFullFileSpec = _copyFiles.OrigXmlFileSpec;

                        Trace.Log("processExistingDictation: start recorder");

                        switch(workflowDetails.Action)
                        {
                            // The recorder cannot open M4A files, so such a file is marked
                            // canceled with an empty result instead of being recorded, and the
                            // cancel branch below then restores its state.
                            case WorkflowAction.Recorder:
                            {
                                PlayRecController.I.UpdateHotkeys(UserSettController.I.getAllHotkeyItems());
                                startingInfo.CreateDataExchangeFileAtStart = true;
                                startingInfo.OriginalDictationFileSpec = sDictFileSpec;
                                startingInfo.WorkflowStep = UIWorkflowStep.DigitalRecorderStarted;
                                if (isM4aFile)
                                {
                                    m_bProcExistingCanceled = true;
                                    playRecResult = new PlayRecResult();
                                }
                                else
                                {
                                    playRecResult = PlayRecController.I.recordFile(startingInfo);
                                }
                                break;
                            }
                            // For M4A the player gets a converted copy in the user temp folder.
                            // After playback the launch info points back at the source, and the
                            // converted file and its .xml are deleted. If playback throws, that
                            // cleanup is skipped.
                            case WorkflowAction.Player:
                            case WorkflowAction.PlayerLimited:
                            {
                                PlayRecController.I.UpdateHotkeys(UserSettController.I.getAllHotkeyItems());

                                startingInfo.CreateDataExchangeFileAtStart = true;
                                startingInfo.OriginalDictationFileSpec = sDictFileSpec;
                                startingInfo.WorkflowStep = UIWorkflowStep.DigitalPlayerStarted;

                                string _convertedFileSpec = String.Empty;
                                string _convertedDictSourceFile = String.Empty;
                                string _convertedDictSourceXmlFile = String.Empty;

                                if (isM4aFile)
                                {
                                    _convertedDictSourceFile = startingInfo.DictationFileSpec;
                                    ConvertHelper.ConvertDictationAsynchronously(
                                        _convertedDictSourceFile,
                                        UserSettController.QuickAccess.USER_TEMP_PATH,
                                        WAVEFORMATEX.Empty,
                                        ref _convertedFileSpec,
                                        false, null);
                                    _convertedDictSourceXmlFile = _convertedFileSpec + ".xml";
                                    startingInfo.DictationFileSpec = _convertedFileSpec;
                                }

                                playRecResult = PlayRecController.I.playFileVisible(startingInfo);

                                if (isM4aFile)
                                {
                                    startingInfo.DictationFileSpec = _convertedDictSourceFile;

                                    if (DirectoryHelper.CommonFastFileExists(_convertedFileSpec))
                                        DirectoryHelper.deleteFileSafe(_convertedFileSpec);

                                    if (DirectoryHelper.CommonFastFileExists(_convertedDictSourceXmlFile))
                                        DirectoryHelper.deleteFileSafe(_convertedDictSourceXmlFile);
                                }
                                break;
                            }
                            // Actions without a launch branch (online recognizer, correction
                            // window, transcription editor) cancel here, which restores the old
                            // state below.
                            default:
                            {
                                // unsupported workflow
                                m_bProcExistingCanceled = true;
                                break;
                            }
                        }

                        // A canceled password prompt cancels the run and clears the suspended
                        // flag. If the player created a data-exchange file, the outer finally is
                        // told to write the follow-up file.
                        if (playRecResult != null)
                        {
                            if (playRecResult.PasswordCanceled)
                            {
                                m_bProcExistingCanceled = true;
                                m_bProcExistingSuspended = false;        // next dictation can continue normally
                            }
                            else if(playRecResult.DataExchangeFileCreated)
                                archiveEncryptedFileWithDSS = true;
                        }
                    }
                    catch (ConvertM4AException convertM4EAException)
                    {
                        // A failed M4A conversion shows help and marks the run canceled, but does
                        // not return, so the cancel branch below restores the state.
                        m_bProcExistingCanceled = true;
                        M4AConvertHelper m4aConvertHelper = new M4AConvertHelper();
                        m4aConvertHelper.ShowHelp(convertM4EAException.LocalizedMessage);
                    }
                    catch (SpeechExec.Dictation.Exceptions.ExAudioComException dictationException)
                    {
                        // An audio COM error shows the message and returns. isProcessingCanceled
                        // makes finally restore the old state, and clearing the archive flag stops
                        // the data-exchange step.
                        isProcessingCanceled = true;
                        archiveEncryptedFileWithDSS = false;
                        ErrorHelper.ShowErrorMessage(dictationException);
                        return;
                    }
                    finally
                    {
                        // Runs even on the return above, so the player event handlers are never
                        // left registered after this dictation.
                        m_sTmpDictXMLFullFileSpec = "";
                        unregisterProcExistingPlayerEventHandlers();
                    }

                    // When canceled, the original file gets back its previous state and last user
                    // name. A working copy at a different path is reset as well, and both folder
                    // entries are refreshed. isProcessingCanceled is not set here, so finally
                    // still deletes the temp copies.
                    if (m_bProcExistingCanceled)
                    {
                        #region CANCEL / INITIAL

                        Trace.Log("processExistingDictation: set canceled dictation states");

                        sRelocatedDictFullFileName = sDictFileSpec;
                        string sOldLastUserName = dictationStateResult == null ? null : dictationStateResult.OldLastUserName;

                        setDictationState(_originalFiles.OrigDictFileSpec, startingDictPropObj, oldDictState, false, sOldLastUserName, false);
                        FolderDSManager.I.refreshDictationEntry(_originalFiles.OrigDictFileSpec);
                        if (_copyFiles.OrigDictFileSpec != _originalFiles.OrigDictFileSpec)
                        {
                            setDictationState(_copyFiles.OrigDictFileSpec, oldDictState, sOldLastUserName, false);
                            FolderDSManager.I.refreshDictationEntry(_copyFiles.OrigDictFileSpec);
                        }

                        ErrorRecoveryHelper.clearLastFileInfo();
                        m_sMainDocumentFileName = "";

                        #endregion
                    }
                    else
                    {
                        m_sMainDocumentFileName = "";
                        DateTime dtEndTime = DateTime.Now;      // _endTime

                        #region UPDATE XML AND SPECINSTR
                        // The XML is rebuilt from the recorded or played audio before any final
                        // state or property logic reads it.
                        updateXMLFromSoundFile(_copyFiles.OrigXmlFileSpec, _copyFiles.OrigDictFileSpec, rebuildTmpDSS, playRecResult);
                        #endregion


                        // Audio-related properties are saved only after a dictating session;
                        // transcription does not change them.
                        if (bDictating) saveAudioRelatedDictationProperties(_copyFiles.OrigDictFileSpec, null);

                        if (bDictating)
                        {
                            // When dictating, UNKNOWN marks a finished dictation and
                            // DICTATION_SUSPENDED a suspended one. Later, both the encryption and
                            // rename checks treat UNKNOWN as "finished dictation".
                            newDictState = m_bProcExistingSuspended ? DictController_Enums.enDictationState.DICTATION_SUSPENDED : DictController_Enums.enDictationState.UNKNOWN;
                            // For isDragonDictation files the finish reason overrides the state.
                            // FinishDictation gives TRANSCRIPTION_FINISHED and saves the current
                            // user as transcriptionist. Canceled gives DICTATION_SUSPENDED, and
                            // StopSmallRecorder gives TRANSCRIPTION_PENDING. Any other reason
                            // keeps the value set above.
                            if(isDragonDictation)
                            {
                                switch (formFinishReason)
                                {
                                    case FormFinishReason.FinishDictation:
                                        newDictState = DictController_Enums.enDictationState.TRANSCRIPTION_FINISHED;
                                        IDictationProperty dictationProperty = DictContWrapper.getDictationPropertyObject(_copyFiles.OrigDictFileSpec);
                                        dictationProperty.Transcriptionist = SpeechExec.Common.SystemSettings.SpeechExecEnvironment.I.UserName;
                                        dictationProperty.SaveDictationProperties();
                                        break;
                                    case FormFinishReason.Canceled:
                                        newDictState = DictController_Enums.enDictationState.DICTATION_SUSPENDED;
                                        break;
                                    case FormFinishReason.StopSmallRecorder:
                                        newDictState = DictController_Enums.enDictationState.TRANSCRIPTION_PENDING;
                                        break;
                                }
                            }

                        }
                        else
                        {
                            // A transcription run ends either suspended or finished, depending
                            // only on the suspended flag.
                            newDictState = m_bProcExistingSuspended ? DictController_Enums.enDictationState.TRANSCRIPTION_SUSPENDED : DictController_Enums.enDictationState.TRANSCRIPTION_FINISHED;
                        }

                        // Once adaptation happened, FinishDictation finishes the transcription
                        // and, if adaptation collection is on, copies the dictation for
                        // adaptation. Canceled leaves the transcription suspended.
                        if (dragonAdaptationHappened)
                        {
                            switch (formFinishReason)
                            {
                                case FormFinishReason.FinishDictation:
                                    newDictState = DictController_Enums.enDictationState.TRANSCRIPTION_FINISHED;
                                    IDictationProperty dictationProperty = DictContWrapper.getDictationPropertyObject(_copyFiles.OrigDictFileSpec);
                                    dictationProperty.Transcriptionist = SpeechExec.Common.SystemSettings.SpeechExecEnvironment.I.UserName;
                                    dictationProperty.SaveDictationProperties();
                                    if (UserSettController.QuickAccess.SR_CollectAdaptationEnabled)
                                    {
                                        DictCopyHelper.copyDictationsForAdaptation(isM4aFile ? dragonSpeakerTempFileFullName : _copyFiles.OrigDictFileSpec);
                                        if (isM4aFile)
                                            DictContWrapper.deleteDictation(dragonSpeakerTempFileFullName);
                                    }
                                    break;
                                case FormFinishReason.Canceled:
                                    newDictState = DictController_Enums.enDictationState.TRANSCRIPTION_SUSPENDED;
                                    break;
                            }
                        }

                        // Conversion at close runs only for a finishing state with the setting on
                        // and a non-SR dictation. The file name may change, so the relocated name
                        // follows the converted copy.
                        if(isStateInFinish(newDictState) && UserSettController.QuickAccess.AutoConv_AtFinishAutoConvEnabled && !startingDictPropObj.IsSrDictation)
                        {
                            // PEP-2778: When switching to a different dictation and choosing to Keep in folder, the capacity will be lower
                            // than it should, because there is no conversion.
                            if (!(_lastDictFinishOption.HasValue && _lastDictFinishOption.Value == SpeechExec.UICommon.Enums.DictFinishOption.Finish))
                            {
                                Trace.Log("processExistingDictation: convert at close");
                                convertExistingDictation(UserSettController.QuickAccess.AutoConv_AtFinishWAVAudioFormatBinary, ref _copyFiles, false);
                                isConverted = true;
                                sRelocatedDictFullFileName = _copyFiles.OrigDictFileSpec;
                            }                
                        }

                        Trace.Log("processExistingDictation: final state:" + newDictState.ToString());

                        // Properties are re-read after conversion, and the closing dialog is shown
                        // if the final state needs it; changes are saved unless the dialog
                        // callback set the post-dialog canceled flag.
                        IDictationProperty currentDictPropObj = DictContWrapper.getDictationPropertyObject(_copyFiles.OrigDictFileSpec);
                        if (needToDisplayDictPropDlg(currentDictPropObj, false, bDictating, newDictState))
                        {
                            Trace.Log("processExistingDictation: show dict. prop dialog at close ");
                            displayDictPropDlg(_copyFiles.OrigDictFileSpec, onProcExistingEndPropDlgButtonClick, true);
                            if (!m_bPostProcExistingDialogCanceled)
                            {
                                DictContWrapper.DictPropUI.SaveDictationProperties();
                            }
                        }

                        // Read again because the closing dialog may have saved new values; the
                        // editable properties are then stored from this fresh object.
                        currentDictPropObj = DictContWrapper.getDictationPropertyObject(_copyFiles.OrigDictFileSpec);
                        StorePropertyController.I.SaveEditablePropertiesIfEnabled(currentDictPropObj);

                        bool _post_encryptTmpMainDocument = false;
                        if(bDictating )
                        {
                            // Since there was an change "Postpone transcription" or "Not ready to transcribe" there is no point is increasing transcriptionCount.
                            // If we do we are going to miss dictations in the TS-Server

                            if (!(_lastDictFinishOption.HasValue && _lastDictFinishOption.Value == SpeechExec.UICommon.Enums.DictFinishOption.Finish))
                            {
                                // The file is encrypted when it was plain or DSS-flagged and
                                // either encrypt-all is on, or it is DSS-flagged, or a finished or
                                // suspended dictation may be sent by mail or FTP with that setting
                                // on. Example: plain file, encrypt-all off, state UNKNOWN,
                                // mail-send encryption on and email delivery available, so it is
                                // encrypted. An encrypted file whose working copy is no longer
                                // encrypted is also re-encrypted.
                                bool bRequiresEncryption = false;
                                if (!isEncrypted || isDSSEncrypted)     // there should not be an "else" here because we will handle encryptAllSuspendedFinished here only
                                {
                                    // we have to handle procRevisedAfterFinish here as well, because the "processStartFinish" function do not use this functions
                                    if ((UserSettController.QuickAccess.Encr_EncryptAllSuspendedFinishedAuth || isDSSEncrypted) ||
                                        ((newDictState == DictController_Enums.enDictationState.UNKNOWN || newDictState == DictController_Enums.enDictationState.DICTATION_SUSPENDED) && UserSettController.QuickAccess.Encr_EncryptSentByMailFtpAuth &&
                                        (DeliveryController.IsDictFinishDelEmailAvailable || DeliveryController.IsDictFinishDelFTPAvailable)))
                                        bRequiresEncryption = true;
                                }
                                else if (isEncrypted && !DictContWrapper.DictFileMan.IsFileEncrypted(_copyFiles.OrigDictFileSpec))
                                {  // PEP-2778
                                    bRequiresEncryption = true;
                                }

                                if (bRequiresEncryption)
                                {
                                    // DS2 is converted to DSS if needed, then the file is
                                    // encrypted with the password from opening. DSS-flagged files
                                    // use Enc_Dss and others Enc_Auto. An empty result keeps the
                                    // previous path; otherwise the encrypted file becomes the
                                    // working and relocated name.
                                    _copyFiles.OrigDictFileSpec = ConvertHelper.convertDS2ToDSSIfNeeded(_copyFiles.OrigDictFileSpec, true, false);
                                    string encryptedTempFileName = EncryptionHelper.encryptDictationByAuthor(_copyFiles.OrigDictFileSpec, EncryptionHelper.enUseTmpPassword.NO, decryptPassword, isDSSEncrypted ? enEncryptMode.Enc_Dss : enEncryptMode.Enc_Auto);
                                    _copyFiles.OrigDictFileSpec = encryptedTempFileName != "" ? encryptedTempFileName : _copyFiles.OrigDictFileSpec;
                                    sRelocatedDictFullFileName = _copyFiles.OrigDictFileSpec;
                                }
                                else
                                {
                                    // A file that keeps its encryption still needs its main
                                    // document locked again, because opening decrypted that
                                    // document in place.
                                    if (isEncrypted && !string.IsNullOrEmpty(currentDictPropObj.MainDocumentFileName))
                                    {
                                        // encrypt procStart main document
                                        _post_encryptTmpMainDocument = true;
                                    }
                                }
                            }
                        }
                        else        // _dictating == false 
                        {
                            // For transcription, only non-DSS-flagged encrypted dictations with a
                            // main document need that document encrypted again.
                            if (isEncrypted && !isDSSEncrypted && !string.IsNullOrEmpty(currentDictPropObj.MainDocumentFileName))
                            {
                                // encrypt procStart main document
                                _post_encryptTmpMainDocument = true;
                            }
                        }
                        
                        if (_post_encryptTmpMainDocument)
                        {
                            // Password order: the one from opening, then the one the player
                            // reported, then a prompt that may use a temporary password. The
                            // document is encrypted only if it exists and is not already
                            // encrypted.
                            string mainDocumentFileName = _copyFiles.OrigDictFileSpec + Path.GetExtension(currentDictPropObj.MainDocumentFileName);
                            if (DirectoryHelper.CommonFastFileExists(mainDocumentFileName))
                            {
                                if (!DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(mainDocumentFileName))
                                {
                                    string decryptPasswordMainDocument = !string.IsNullOrEmpty(decryptPassword) ? decryptPassword :
                                        (playRecResult != null && !string.IsNullOrEmpty(playRecResult.DSSPassword)) ? playRecResult.DSSPassword : null;
                                    if (string.IsNullOrEmpty(decryptPasswordMainDocument))
                                    {
                                        decryptPasswordMainDocument = EncryptionHelper.GetPasswordForFile(mainDocumentFileName, currentDictPropObj.Author,
                                        UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ? EncryptionHelper.enCheckAuthorProfiles.YES : EncryptionHelper.enCheckAuthorProfiles.NO,
                                        EncryptionHelper.enUseTmpPassword.YES);
                                    }
                                    DictContWrapper.DictFileMan.EncryptFileWithSpeechExecEncryption(mainDocumentFileName, FrmPwdDlg.EncryptionObject.DecryptString(decryptPasswordMainDocument));
                                }
                            }
                        }

                        #region Final location
                        string sDocPath = "";
                        // The local work folder is the fallback when the chosen final folder turns
                        // out not to be writable.
                        string sFinalDocPath = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
                        bool isDictationStateFinished = false;
                        bool shouldArchiveDictation = false;
                        bool usePropertyBasedSubFolder = false;
                        // A finished (not suspended) transcription is always archived. The setting
                        // decides whether it first goes to today's archive folder or stays where
                        // it is.
                        if (!bDictating && !m_bProcExistingSuspended)
                        {
                            usePropertyBasedSubFolder = UserSettController.QuickAccess.Dict_ArchiveWhenFinishedTrans;
                            shouldArchiveDictation = true;
                        }

                        // Background-SR routing needs the FinishAndSendToOffline option together
                        // with the background setting. The custom-folder setting then decides
                        // whether the output folder's visibility is checked after finishing.
                        bool isBackgroundSRFinisheOption = _lastDictFinishOption.HasValue && _lastDictFinishOption == SpeechExec.UICommon.Enums.DictFinishOption.FinishAndSendToOffline;
                        bool isSpeechKitDictOptionEnabled = UserSettController.I.getBoolItem(SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_EnableBackgroundSR).BoolValue;
                        bool isSpeechKitDictCustomFolderEnabled = UserSettController.I.getBoolItem(SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSRUseCustomFolder).BoolValue;

                        // A suspended run stays in the original folder unless the author or
                        // transcriptionist setting moves suspended files to the matching suspended
                        // folder; isDictationStateFinished holds that setting.
                        if (m_bProcExistingSuspended)
                        {
                            sDocPath = _originalFiles.OrigDictFileFullPath;
                            isDictationStateFinished = bDictating ? UserSettController.QuickAccess.Dict_MoveSuspDictToDictSuspFolder : UserSettController.QuickAccess.Dict_MoveSuspTransToTransSuspFolderTrans;
                            if(isDictationStateFinished)
                            {
                                sDocPath = bDictating ? UserSettController.QuickAccess.AUTH_SUSPENDED_FOLDER_PATH : UserSettController.QuickAccess.TRAN_SUSPENDED_FOLDER_PATH;
                            }
                        }
                        else
                        {
                            if(isBackgroundSRFinisheOption && isSpeechKitDictOptionEnabled)
                            {
                                sDocPath = DetermineFinalFolderForSpeechKitBackgroundSR(isSpeechKitDictCustomFolderEnabled);
                            }
                            else
                            {
                                // Dictating targets the recorder's selected output folder.
                                // Transcribing targets today's archive folder when archiving by
                                // subfolder, else an empty path, which means the file stays put.
                                sDocPath = bDictating ? 
                                        DirectoryHelper.resolvePath(PlayRecController.I.SelectedOutputFolderPath) : 
                                        (usePropertyBasedSubFolder ? ArchiveHelper.createTodaysArchiveFolder() : "");
                            }

                            // A normal dictation (or a stopped small recorder) may be redirected
                            // by the author profile's destination folder and then gets a
                            // property-based subfolder. An isDragonDictation dictation that
                            // finished goes to today's archive and is archived.
                            if (bDictating && !dragonAdaptationHappened && (!isDragonDictation || formFinishReason == FormFinishReason.StopSmallRecorder))
                            {
                                IDictationProperty startingDictPropertyObj = DictContWrapper.getDictationPropertyObject(_copyFiles.OrigDictFileSpec);
                                if (startingDictPropertyObj.Author != null && startingDictPropertyObj.Author != "")
                                {
                                    string authorProfileDestinationFolder = UserSettController.I.getDestinationFolderFromAuthorProfile(startingDictPropertyObj.Author);
                                    if (authorProfileDestinationFolder != "")
                                    {
                                        sDocPath = DPMAutoDownloadHelper.determineFolder(authorProfileDestinationFolder, sDocPath);
                                    }
                                }
                                sDocPath = CreateSubfolderByDictPropsHelper.I.getAndCreatePropertyBasedSubFolder(sDocPath, startingDictPropertyObj, true);      // maybe we have to move _copyFiles.OrigDictFileSpec as well
                            }
                            else if(bDictating && (dragonAdaptationHappened | isDragonDictation) && formFinishReason == FormFinishReason.FinishDictation)
                            {
                                sDocPath = ArchiveHelper.createTodaysArchiveFolder();
                                shouldArchiveDictation = true;
                            }
                            else
                                sDocPath = CreateSubfolderByDictPropsHelper.I.getAndCreatePropertyBasedSubFolder(sDocPath, DictContWrapper.getDictationPropertyObject(_copyFiles.OrigDictFileSpec), true);      // maybe we have to move _copyFiles.OrigDictFileSpec as well
                        }

                        // Falling back to the local work folder clears this flag, which suppresses
                        // the hidden-archive-folder check below.
                        bool clearDictStateConditionMet = true;

                        Trace.Log("processExistingDictation: final path:" + sDocPath);

                        // For authors any non-empty target is checked, and an unwritable one is
                        // swapped for the local work folder.
                        if (bDictating) 
                        {
                            // always copy to final, because final can be 1:archive 2:arriveNET/userDefined path

                            if (sDocPath != "")
                            {
                                if (!DirectoryHelper.directoryWritable(sDocPath))
                                {
                                    clearDictStateConditionMet = false;
                                    sDocPath = sFinalDocPath;

                                    Trace.Log("processExistingDictation: final path changed to LOCALWORK:" + sFinalDocPath);
                                }
                            }

                        }
                        else
                        {
                            // With && binding tighter than || and | tighter than &&, this reads
                            // (!usePropertyBasedSubFolder && sDocPath != "") || (sDocPath == "" &&
                            // (usePropertyBasedSubFolder | isDictationStateFinished)).
                            if (!usePropertyBasedSubFolder && sDocPath != "" || (sDocPath == "" && usePropertyBasedSubFolder | isDictationStateFinished))
                            {
                                if (!DirectoryHelper.directoryWritable(sDocPath))
                                {
                                    clearDictStateConditionMet = false;
                                    sDocPath = sFinalDocPath;

                                    Trace.Log("processExistingDictation: final path changed to LOCALWORK:" + sFinalDocPath);
                                }
                            }

                            // it the sDocPath is empty we will move the ccoming file to the origanal folder (to move this file but not the res of the dir)
                            if (sDocPath == "" && isConverted && TranscriptionStudioUsesTempPathForDictation)     // process has changed the current directory (and moved the dictation) with the conversion we have to move it back
                            {
                                sDocPath = DirectoryHelper.getDirectory(_originalFiles.OrigDictFileFullPath);
                            }
                        }

                        // Target files place the working file's name in the chosen folder. Their
                        // TmpDictFileSpec is the final path and OrigDictFileSpec is still the
                        // working copy.
                        DictFiles _targetFiles = new DictFiles(_copyFiles.OrigDictFileSpec, sDocPath);
                        // The final state is replaced by its queued counterpart before being
                        // written. When rebuildTmpDSS is set, the written state is forced to
                        // TRANSCRIPTION_FINISHED, while the later checks keep using newDictState.
                        newDictState = GetQueuedDictStateFromFinalDictState(newDictState);
                        DictController_Enums.enDictationState newDictStateTemp = rebuildTmpDSS ? DictController_Enums.enDictationState.TRANSCRIPTION_FINISHED : newDictState;

                        // The state is written to the original and to the working copy before
                        // copying, so the final copy carries it in its XML.
                        setDictationState(_originalFiles.OrigDictFileSpec, newDictStateTemp, _sessionUserName, false);
                        setDictationState(_targetFiles.OrigDictFileSpec, newDictStateTemp, _sessionUserName, false);
                        #endregion

                        // Archiving uses the password from opening. The hidden-folder check is
                        // skipped when the target fell back to local work.
                        if (shouldArchiveDictation)
                        {
                            ArchiveHelper.ArchiveDocument(_targetFiles.OrigDictFileSpec, decryptPassword);

                            // NOTE: We have not archiving folder after the transcription has been marked as finished when previously
                            //       dictation has been sent to server.
                            // Scenario: TS2607; TS2459
                            if (clearDictStateConditionMet)
                            {
                                _refactoredInstance.CheckIfArchiveFolderIsHidden(bDictating, Path.GetFileName(_targetFiles.OrigDictFileSpec));
                            }
                        }


                        if (isBackgroundSRFinisheOption && isSpeechKitDictOptionEnabled && isSpeechKitDictCustomFolderEnabled)
                        {
                            _refactoredInstance.CheckIfSpeechKitOutputFolderIsHidden(Path.GetFileName(_targetFiles.OrigDictFileSpec));
                        }
                        #region copy to final if needed
                        // The file is copied only when a target folder was chosen and it differs,
                        // case-insensitively, from where the target file already is. Example:
                        // working copy in C:\Temp and sDocPath D:\Out means a copy. The helpers
                        // return the new file set, and the relocated name moves with it.
                        bool useFinalDir = sDocPath != "" && (_targetFiles.OrigDictFileFullPath.ToLower() != sDocPath.ToLower());
                        if (useFinalDir)
                        {

                            if(bDictating)
                            {
                                _targetFiles = copyToFinalForAuthor(sDictFileSpec, _targetFiles, sDocPath);
                            }
                            else
                            {
                                _targetFiles = copyToFinalForTrans(isEncrypted, isConverted, sDictFileSpec, _targetFiles, sDocPath, decryptPassword, shouldArchiveDictation);
                            }

                            FolderDSManager.I.refreshDictationEntry(_targetFiles.OrigDictFileSpec);
                            sRelocatedDictFullFileName = _targetFiles.TmpDictFileSpec;       // for post processing
                        }
                        
                        // The state is written again on the final copy, since the copy helpers may
                        // have produced a fresh file.
                        if (sDocPath != "") 
                            setDictationState(_targetFiles.TmpDictFileSpec, newDictStateTemp, _sessionUserName, false);

                        #endregion
                    

		                // The upload queue gets the final path, or the original when no final path
		                // exists, together with the state actually written.
		                string fileNameForUpload = string.IsNullOrEmpty(_targetFiles.TmpDictFileSpec) ? _originalFiles.OrigDictFileSpec : _targetFiles.TmpDictFileSpec;
		                IDictationProperty uploadDictionaryProperty = DictContWrapper.getDictationPropertyObject(fileNameForUpload);
		                AddDictationToSpeechLiveServiceUploadQueue(fileNameForUpload, newDictStateTemp, uploadDictionaryProperty);

                        #region emails

                        // The closing notification is sent only for transcription, as a suspend
                        // notice or a close notice depending on the suspended flag.
                        if (!bDictating )  // send notification after transcription finished
                        {
                            // m_bProcExistingSuspended(false support) should not be (created|transfinished|dictating|transcribing)
                            sendMailNotifIfConfigured(_targetFiles.OrigDictFileSpec,
                            m_bProcExistingSuspended ? DictController_Enums.enNotificationStates.NotificationOnSuspend : DictController_Enums.enNotificationStates.NotificationOnClose);
		                }
		                #endregion

                        // post processsing

                        #region DELETE ORIG FILES
                        Trace.Log("processExistingDictation: delete orig files");

                        // The original is removed only when the final state is
                        // TRANSCRIPTION_SUSPENDED and the final file lives at a different path,
                        // compared case-insensitively.
                        if ((!bDictating && (newDictState == DictController_Enums.enDictationState.TRANSCRIPTION_SUSPENDED || newDictState == DictController_Enums.enDictationState.TRANSCRIPTION_SUSPENDED)) ||
                            (bDictating && newDictState == DictController_Enums.enDictationState.TRANSCRIPTION_SUSPENDED))
                        {
                            if (_targetFiles.TmpDictFileSpec.ToLower() != _originalFiles.OrigDictFileSpec.ToLower())
                            {
                                DictContWrapper.deleteDictation(_originalFiles.OrigDictFileSpec);
                            }
                        }
                        #endregion


                        #region RENAME FILE
                        // Renaming, deleting the source and delivery are allowed for authors
                        // ending in UNKNOWN, DICTATION_SUSPENDED or TRANSCRIPTION_PENDING. They
                        // are also allowed for transcriptions ending in TRANSCRIPTION_FINISHED,
                        // and for SR dictations ending finished or pending while dictating.
                        bool renameConditionMet = (bDictating && (newDictState == DictController_Enums.enDictationState.UNKNOWN || newDictState == DictController_Enums.enDictationState.DICTATION_SUSPENDED || newDictState == DictController_Enums.enDictationState.TRANSCRIPTION_PENDING || newDictState == DictController_Enums.enDictationState.DICTATION_SUSPENDED)) ||
                            (!bDictating && newDictState == DictController_Enums.enDictationState.TRANSCRIPTION_FINISHED) ||
                            (startingDictPropObj.IsSrDictation & bDictating && (newDictState == DictController_Enums.enDictationState.TRANSCRIPTION_FINISHED || newDictState == DictController_Enums.enDictationState.TRANSCRIPTION_PENDING));
                        if (renameConditionMet)
                        {
                            if (_originalFiles.OrigDictFileSpec.ToLower() != _targetFiles.TmpDictFileSpec.ToLower())
                            {
                                // The source is deleted unless a transcription finishes with
                                // delete-when-finished off, no archive subfolder and no
                                // conversion.
                                bool conditionMetForDeletingDictionayInSource = true;
                                // EM2989: We should not delete the dictations in the server if user doesnot want to delete them in the server post
                                // dictation has been finished and “Do you want to delete the dictation from scan folder
                                //(EncryptedMedia or Local) “ is set to NO.

                                if(!bDictating && !UserSettController.QuickAccess.Dict_DeleteWhenFinishedTrans && !usePropertyBasedSubFolder && !isConverted)
                                {
                                    conditionMetForDeletingDictionayInSource = false;
                                }

                                if(conditionMetForDeletingDictionayInSource)
                                {
                                    DictContWrapper.deleteDictation(_originalFiles.OrigDictFileSpec);
                                }
                                else if (!bDictating && !useFinalDir && TranscriptionStudioUsesTempPathForDictation)
                                {

                                	// Rename orginal name + main document changed 
                                	// Add it to solve following problem:
                                	// After suspend the file in the Encryptedmedia folder is not the same as after process start !!!!

                                    string post_procStartMainDocumentFileName = currentDictPropObj.MainDocumentFileName;
                                    if (!string.IsNullOrEmpty(post_procStartMainDocumentFileName))
                                    {
                                        try
                                        {
                                            string newMD = _targetFiles.OrigDictFileSpec + Path.GetExtension(post_procStartMainDocumentFileName);
                                            string oldMD = _originalFiles.OrigDictFileSpec + Path.GetExtension(post_procStartMainDocumentFileName);
                                            DirectoryHelper.copyFile(newMD, oldMD);
                                        }
                                        catch { }
                                    }

                                    // the xml should be the same
                                    try
                                    {
                                        DirectoryHelper.copyFile(_targetFiles.OrigXmlFileSpec, _originalFiles.OrigXmlFileSpec);

                                        if (isEncrypted)    // to be able to detect encryption
                                        {
                                            IDictationProperty _procStartDicatationProperty = DictContWrapper.getDictationPropertyObject(_originalFiles.OrigXmlFileSpec);
                                            _procStartDicatationProperty.SetCustomProperty("Encrypted", true);
                                            _procStartDicatationProperty.SaveDictationProperties();
                                        }
                                    }
                                    catch{ }

                                    
                                }
                            }

                            if (bDictating)
                            {
                                Trace.Log("processExistingDictation: rename file when author finished");
                                // After an author finishes, the final file may be renamed from its
                                // properties. The file set and relocated name then follow the new
                                // name, and backup copies are made of the result.
                                FileOperationResult renameResult = RenameByDictPropsHelper.I.renameByDictProps(_targetFiles.TmpDictFileSpec, true, false);
                                if (renameResult.OperationHappened)
                                {
                                    _targetFiles = new DictFiles(renameResult.DestinationFileInfo.FullName, _targetFiles.TmpDictFileFullPath);
                                    sRelocatedDictFullFileName = _targetFiles.TmpDictFileSpec;
                                }

                                createBackupCopies(new string[] { _targetFiles.OrigDictFileSpec }, WLStrings.MESSAGE_TITLE_DICT_FINISH_BACKUP);
                            }
                        }
                        #endregion

                        #region DELIVERY

                        // Delivery needs the delivery subsystem, no Finish option and a dictation
                        // not flagged by IsDragonDictation. Email and FTP are both attempted
                        // because |= evaluates each call. Any success may remove the file from the
                        // finish folder when that setting is on.
                        if (renameConditionMet)
                        {
                            bool successfulDeliveryHappened = false;
                            if (DeliveryController.IsDeliverySubsystemAvailable)
                            {
                                if(!_lastDictFinishOption.HasValue || _lastDictFinishOption.Value != SpeechExec.UICommon.Enums.DictFinishOption.Finish)
                                {
                                    if(!DragonHelper.IsDragonDictation(_copyFiles.OrigDictFileSpec))
                                    {
                                        successfulDeliveryHappened |= DeliveryController.I.dictFinishEMailDeliverDictationIfConfigured(_targetFiles.TmpDictFileSpec);
                                        successfulDeliveryHappened |= DeliveryController.I.dictFinishFTPDeliverDictationIfConfigured(_targetFiles.TmpDictFileSpec);
                                    }
                                }
                            }

                            if (successfulDeliveryHappened && UserSettController.QuickAccess.Dict_RemoveSuccessfulDeliveriesFromFinish)
                            {
                                DictContWrapper.deleteDictation(_targetFiles.TmpDictFileSpec);
                            }
                        }
                        #endregion

                        Trace.Log("processExistingDictation: ");
		
		                // Refreshed only if the final file still exists, since delivery cleanup
		                // may just have deleted it.
		                if (DirectoryHelper.CommonFastFileExists(_targetFiles.TmpDictFileSpec))
		                    FolderDSManager.I.refreshDictationEntry(_targetFiles.TmpDictFileSpec);

                    }
                    #endregion
                    // Returning inside the try still runs the finally block, which performs the
                    // success cleanup.
                    return;
                }
                catch (Exception delException)
                {
                    // Any unexpected exception is shown to the user. The error flag makes finally
                    // restore the old state and keep the recovery info pointing at the working
                    // copy.
                    isErrorHappened = true;
                    ErrorHelper.ShowErrorMessage(delException);
                    return;
                }
                finally
                {
                    // The data-exchange file is written from the original and final names only
                    // when the player created one and no audio error cleared the flag.
                    if (archiveEncryptedFileWithDSS)
                        CreateDataExchangeFileIfNeeded(workflowDetails.Action, false, sDictFileSpec, sRelocatedDictFullFileName, null);
                    // Recovery info survives only after an error, so a later recovery can still
                    // find the working copy.
                    if (!isErrorHappened)
                        ErrorRecoveryHelper.clearLastFileInfo();
                    // Rollback needs a captured old state. If the run failed before
                    // setDictationState returned one, the original's state is left as it is.
                    if (isErrorHappened || isProcessingSkipped || isProcessingCanceled)
                    {
                        if (oldDictState != (DictController_Enums.enDictationState)(-1))
                        {
                            setDictationState(_originalFiles.OrigDictFileSpec, oldDictState, dictationStateResult == null ? null : dictationStateResult.OldLastUserName, false);
                        }
                    }
                    else
                    {
                        // On success (including user cancel, which sets none of the outcome flags)
                        // the temp copy and the working copy are deleted; failures are only
                        // logged. The path comparison keeps the original from being deleted when
                        // it already sat in the temp folder.
                        if (TranscriptionStudioUsesTempPathForDictation)
                        {
                            DictFiles _deleteFiles = new DictFiles(sDictFileSpec, tempPath);
                            if(sDictFileSpec.ToLower() != _deleteFiles.TmpDictFileSpec.ToLower())
                            {
                                try
                                {
                                    DictContWrapper.deleteDictation(_deleteFiles.TmpDictFileSpec);
                                }
                                catch (Exception ex)
                                {
                                    Trace.LogError("processExistingDictation delete _deleteFiles.TmpDictFileSpec: ", null);
                                    Trace.LogError(ex.Message, null);
                                }

                                try
                                {
                                    DictContWrapper.deleteDictation(_copyFiles.OrigDictFileSpec);
                                }
                                catch (Exception ex)
                                {
                                    Trace.LogError("processExistingDictation delete _workingDictFiles.OrigDictFileSpec: ", null);
                                    Trace.LogError(ex.Message, null);
                                }
                            }
                        }
                    }
                }
             }   // lock
        }   // processExistingDictationInner()

        #endregion
        
    }

}
