/*
 * Records a new dictation from start to finish and returns the state it ends in, or UNKNOWN when
 * the flow stops early. It picks a writable working folder and creates a uniquely named XML
 * property file there. It may show the property dialog before recording, then records through
 * PlayRecController. After that it may run auto conversion, show a closing property dialog and
 * encrypt the audio. It then moves the dictation to a destination folder, sets its state, queues
 * it for upload, renames it by its properties, and makes backups and deliveries. All of this runs
 * under m_SyncRoot and uses shared static fields, mainly m_bNewDictCanceled, m_bNewDictSuspended,
 * _lastDictFinishOption and m_sTmpDictXMLFullFileSpec. Their values are read after the dialog and
 * recording calls return, so changes made during those calls steer the outcome. A single finally
 * block removes the partial files whenever the cancel flag is still set on exit.
 */
using System;
using ValdeZa.SpeechExec.Worklist.DPMAutoDownload;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Dictation.Exceptions;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DictPropUI;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Workflow.Common;

using DirectoryHelper = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper;
using ErrorHelper = ValdeZa.SpeechExec.Worklist.Helpers.ErrorHelper;
using FileOperationResult = ValdeZa.SpeechExec.Worklist.Helpers.FileOperationResult;
using RecognitionHelpers = ValdeZa.SpeechExec.Recognition.Helpers;

namespace ValdeZa.SpeechExec.Worklist.Workflow
{
  public partial class WorkflowManager : DictationWorkflowBase
  {
    #region Create New Dictation

    /// <summary>
    /// Returns the dictation's final (queued) state, or UNKNOWN on any early exit. When
    /// withRecognition is true, the audio gets the ".dra" extension and the recorder file is not
    /// created here. barcodeScanArgs is only passed through to the recorder's starting info.
    /// </summary>
    private static enDictationState createNewDictationInner(bool withRecognition, BarcodeScanArgs barcodeScanArgs)
    {
      Trace.LogEnter(nameof(WorkflowManager), nameof(createNewDictationInner), "{0}", withRecognition);

      if (withRecognition)
      {
        // The recognition path continues only when the recognition-use setting is on and the
        // recognition environment reports Online. Otherwise it returns UNKNOWN before any shared
        // field or file is touched.
        if (!UserSettController.QuickAccess.SR_UseDragonRecognition || RecognitionHelpers.SingletonManager.DragonEnvironment.RecognitionType != Recognition.RecognitionType.Online)
        {
          return enDictationState.UNKNOWN;
        }
      }

      // The flag is cleared before the warning so that a cancel raised while the warning is shown
      // can be detected right after it.
      m_bNewDictCanceled = false;
      DisplaySpeechOneRecStbyWarningIfNeeded();
      if (m_bNewDictCanceled)
      {
        return enDictationState.UNKNOWN;
      }

      _dtSRBeginTime = null;
      _dtSREndTime = null;
      _dictationSubType = DictationSubType.DD;
      _processingFileInfo.IsSrDictation = withRecognition;
      string sBeforeFileSpec            = null;
      string sAfterFileSpec             = null;
      m_sTmpDictXMLFullFileSpec         = "";
      string sDictNameWithoutExt        = "";
      // Preset to true so that any early return, or any exception escaping past this point,
      // reaches the finally block as a cancel. That block then deletes the partial XML and audio
      // files. Later steps must clear the flag to let the flow go on.
      m_bNewDictCanceled                = true;
      m_bNewDictSuspended               = false; // we need this variable only during parsing the call parameters
      m_bExistingDictPriorityClicked    = m_bNewDictPriorityClicked = false; // we need this variable only during parsing the call parameters
      m_collScannedPropertyIDs.Clear();

      PlayRecController.I.clearStatusLabel();
      _startOfflineQueueAfterItemAdded = false;
      _lastDictFinishOption = null;
      ErrorRecoveryHelper.clearLastFileInfo();

      // Set only after the "recorder started" data exchange file is written, so the finally block
      // writes the matching "closed" entry only when a "started" one exists.
      bool createFileCreationSolFilesOrSkip = false;

      lock (m_SyncRoot)
      {
        try
        {
          string sFolderPath           = "";
          // Working-folder fallback chain: authored suspended folder, then local work folder, then
          // temp folder. Each step is taken only when the folder before it is not writable. The
          // temp-path setting jumps straight to the temp folder. Example: suspended folder
          // read-only and local work folder writable gives LOCAL_WORK_FOLDER.
          FolderType enFolderType      = UserSettController.QuickAccess.PR_UseTempPathForDictationEnabled ? FolderType.TEMP_FOLDER : FolderType.AUTH_SUSPENDED_FOLDER;

          if (enFolderType == FolderType.AUTH_SUSPENDED_FOLDER)
          {
            sFolderPath               = UserSettController.QuickAccess.AUTH_SUSPENDED_FOLDER_PATH;
            if (!DirectoryHelper.directoryWritable(sFolderPath))
            {
              enFolderType              = FolderType.LOCAL_WORK_FOLDER;// try next, instead of error
              sFolderPath               = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
            }
          }
          // This block also runs when the local work folder was reached through the fallback
          // above; it then just sets the same path again.
          if (enFolderType == FolderType.LOCAL_WORK_FOLDER)
          {
            sFolderPath               = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
            if (!DirectoryHelper.directoryWritable(sFolderPath))
            {
              enFolderType              = FolderType.TEMP_FOLDER;// try next, instead of error
              sFolderPath               = UserSettController.QuickAccess.USER_TEMP_PATH;
            }
          }
          if (enFolderType == FolderType.TEMP_FOLDER)
          {
            sFolderPath              = UserSettController.QuickAccess.USER_TEMP_PATH;
          }
          // The temp folder has no further fallback, so this final check is the only one that
          // covers it. A failure is shown as an error and nothing is created.
          if (!DirectoryHelper.directoryWritable(sFolderPath))
          {
            displayTempFolderNotAvailableError(sFolderPath);// display error, as if the user would push down "start" button, so "error" is popped up before dict property dialog.
            return enDictationState.UNKNOWN;
          }

          // in DSS mode a quality play format is recorded as standard play
          WAVEFORMATEX recordingAudioFormat = UserSettController.QuickAccess.NewDict_WAVAudioFormatBinary.WaveFormatEX;
          // Downgrades a quality-play format to standard play when the DSS mode setting is on.
          if (UserSettController.QuickAccess.Dict_ModeDSS && ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.isQualityPlay(recordingAudioFormat))
          {
            recordingAudioFormat = ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.STANDARDPLAY.WaveFormatEx;
          }

          // filename
          //---------------------
          string sExtension = withRecognition ? ".dra" : "." + AudioFormatHelper.getFileExtensionByAudioFormat(recordingAudioFormat).ToLower();


          //235089, 235288, 237012
          string sXMLFileName = "", sXMLFileNameWithoutExtension = "";
          // Tries at most nine generated names. The file counter is raised on every attempt, so
          // each call yields a new name. The loop stops at the first name that does not exist in
          // the working folder. If all nine exist, the loop ends with the full spec and the XML
          // name emptied.
          for (int i = 1; i < 10; i++)
          {
            sXMLFileName = _refactoredInstance.GenerateNewXmlFileName(sExtension);
            sXMLFileNameWithoutExtension = DirectoryHelper.getFileNameWithoutExtension(sXMLFileName);
            m_sTmpDictXMLFullFileSpec = sFolderPath + sXMLFileName;
            UserSettController.I.increaseFileCounter(); // this prevents generating the same name 

            if (!DirectoryHelper.CommonFastFileExists(m_sTmpDictXMLFullFileSpec, FileExistsCheckMethod.FileExists))
              break;

            // unset variables which are set again in the next iteration
            m_sTmpDictXMLFullFileSpec = sXMLFileName = "";
          }//for

          // validate if local path is UNC or not, as the Zentevik Server Resource File Path is entered as UNC path with RFC compliance ( \\server\\dav\FolderPath)
          DirectoryHelper.validateUNCPathWithEx(m_sTmpDictXMLFullFileSpec);
          // The folder path and file name are joined without a separator, so the configured folder
          // paths must already end with one.
          _refactoredInstance.CreateNewDictationXML(m_sTmpDictXMLFullFileSpec);

          // Captured before the main window is activated below, so it records whether the user had
          // the window visible before recording.
          bool bWLWasVisibleBeforeRecording = !WorklistMainClass.I.NormalMainForm.MinimizedOrInvisible;

          // bring WL window to front only (not to switch when floating)
          FormManager.I.WLMain.activateWindow(true); // UC Workflow point #3.1

          // Asks whether the property dialog should be shown, passing TRANSCRIPTION_INPROGRESS as
          // the state the dictation is about to enter.
          if (needToDisplayDictPropDlg(
            DictContWrapper.getDictationPropertyObject(m_sTmpDictXMLFullFileSpec),
            true,
            true,
            enDictationState.TRANSCRIPTION_INPROGRESS))
          {
            try
            {
              // Lets a record-button press on the dictation microphone accept the dialog. The
              // finally block resets the flag even if the dialog throws.
              PlayRecController.I.NextSpeechMikeRecordClickAcceptsDictPropDlg = true;
              displayDictPropDlg(           // UC Workflow point #3.2
                m_sTmpDictXMLFullFileSpec,
                new DictPropDialogButtonPressedEventHandler(onNewDictBeginPropDlgButtonClick),
                false,
                WLStrings.BUTTON_CAPTION_CONTINUE_ON_DICTPROP);
            }
            finally
            {
              PlayRecController.I.NextSpeechMikeRecordClickAcceptsDictPropDlg = false;
            }
            // Because the cancel flag was preset to true, properties are saved and recording goes
            // on only if something during the dialog (the button handler) cleared it.
            if (!m_bNewDictCanceled)
            {
              //< update XML file if save needed
              DictContWrapper.DictPropUI.SaveDictationProperties();
            }
          }
          else
          {
            // No dialog is needed, so the step counts as accepted.
            m_bNewDictCanceled = false;
          }

          // close clicked on dict prop
          if (m_bNewDictCanceled)
          {
            // Returns with the flag still true, so the finally block deletes the new XML file and
            // lowers the file counter.
            ErrorRecoveryHelper.clearLastFileInfo();
            return enDictationState.UNKNOWN;// UC Workflow point #3.2.2
          }

          //< sDictNameWithoutExt is referenced from 'finally' block so it has to be defined outside 'try'
          sDictNameWithoutExt = DirectoryHelper.getFullFileNameWithoutExtension(m_sTmpDictXMLFullFileSpec);
          // derive filename for special instructions
          string sTmpWAVSpecInstrFileSpec = createSpecInstrFileNameFromDictFileName(sDictNameWithoutExt);

          Trace.Log("Creating new audio file: " + sDictNameWithoutExt);

          #region Encryption password
          // A password is requested only for new ".ds2" recordings with the matching encryption
          // settings; otherwise the result carries an empty password.
          AskForEncryptionPasswordResult askForEncryptionPasswordResult = AskForEncryptionPasswordIfNeeded(sDictNameWithoutExt, UserSettController.QuickAccess.Dict_ModeDSSPro);
          // A canceled password prompt counts as canceling the dictation; the finally block
          // removes the XML file.
          if (askForEncryptionPasswordResult.PasswordRequestDialogCanceled)
          {
            m_bNewDictCanceled = true;
            ErrorRecoveryHelper.clearLastFileInfo();
            return enDictationState.UNKNOWN;
          }
          string sActiveAuthorDSSPassword = askForEncryptionPasswordResult.Password;

          #endregion

          try
          {
            // quickhint #249332 - if dictation is made via SR junction, then not needed to initialize at this point
            if (!withRecognition)
            {
              // Creates the audio file in the chosen format, encrypted with the password when one
              // was given.
              PlayRecController.I.createNewDictationFile(
                sDictNameWithoutExt,
                recordingAudioFormat,
                sActiveAuthorDSSPassword);
            }
          }
          catch (Exception exc)
          {
            // The cancel flag is false at this point, so the finally block does not delete the
            // files created so far.
            ErrorHelper.ShowErrorMessage(exc);
            return enDictationState.UNKNOWN;
          }

          // Both specs start as the working name. sAfterFileSpec then follows every later rename,
          // conversion, encryption and copy, and is reported in the closing data exchange entry.
          sBeforeFileSpec = sAfterFileSpec = sDictNameWithoutExt;

          if (!withRecognition)
          {
            CreateDataExchangeFileIfNeeded(UIWorkflowStep.DigitalRecorderStarted, sBeforeFileSpec, null, null);
            createFileCreationSolFilesOrSkip = true;
          }

          // to allow file deletion dialog display on UC Closing
          m_bNewDictCanceled = true;

          registerNewDictationRecorderEvents();

          PlayRecResult recordFileResult = null;
          bool bPriorityClickedDuringConversion = false;
          try
          {
            // Stores the working file for error recovery while recording runs. Every exit path
            // clears it again.
            ErrorRecoveryHelper.storeLastFileInfo(sDictNameWithoutExt, "");

            PlayRecStartingInfo startingInfo = new PlayRecStartingInfo();
            startingInfo.DictationFileSpec = sDictNameWithoutExt;
            startingInfo.DSSPassword = sActiveAuthorDSSPassword;
            string sAudioExtension = System.IO.Path.GetExtension(sDictNameWithoutExt);
            // A special-instruction file is attached only for ".wav", ".dss" and ".ds2" audio, so
            // ".dra" recognition recordings get none.
            if (sAudioExtension == ".wav" || sAudioExtension == ".dss" || sAudioExtension == ".ds2")
            {
              startingInfo.SpecialInstructionFileSpec = sTmpWAVSpecInstrFileSpec;
            }
            startingInfo.NewDictationRecordingState = PlayRecController.I.NewDictRecordingState;
            startingInfo.WLWindowVisibleBeforeRecStart = bWLWasVisibleBeforeRecording;
            startingInfo.BarcodeScanArgs = barcodeScanArgs;
            startingInfo.DictationProperty = DictContWrapper.getDictationPropertyObject(sDictNameWithoutExt);

            PlayRecController.I.UpdateHotkeys(UserSettController.I.getAllHotkeyItems());
            // Returns once recording ends. Its result is later used to update the XML from the
            // sound file.
            recordFileResult = PlayRecController.I.recordFile(startingInfo); // UC Workflow point #3.4
            Console.WriteLine("after RECORD");
          }
          catch (ExAudioComException exACE)
          {
            // seems that some unknown error has been appeared during
            // recording - generally COM error. Abort process and notify
            // anybody about this problem
            m_bNewDictCanceled = true;
            ErrorHelper.ShowErrorMessage(exACE);
            // Only audio COM exceptions are caught here. Any other exception passes through both
            // finally blocks, and with the flag still true the files are deleted.
            return enDictationState.UNKNOWN;
          }
          finally
          {
            unregisterNewDictationRecorderEvents();
          }

          // The flag was set back to true before recording, so the flow reaches the
          // post-processing below only if recording cleared it.
          if (m_bNewDictCanceled)// UC Workflow point #3.5.2
          {
            ErrorRecoveryHelper.clearLastFileInfo();
            return enDictationState.UNKNOWN;
          }

          //< #problem#2#: if a new WAV file is created, then substitute tmp value to real one
          updateXMLFromSoundFile(m_sTmpDictXMLFullFileSpec, sDictNameWithoutExt, true, recordFileResult);

          #region The dictation is correctly recorded here

          IDictationProperty dctObject = DictContWrapper.getDictationPropertyObject(sDictNameWithoutExt);
          // Marks whether the audio came from the recognition path or the online recorder, and
          // saves this into the properties at once.
          dctObject.RecordedWith = withRecognition
            ? RecordingSource.SetRecognition
            : RecordingSource.OnlineRecorder;
          dctObject.SaveDictationProperties();

          // The suspended flag comes from the parameter parsing during recording. A suspended
          // dictation ends as DICTATION_SUSPENDED and any other as TRANSCRIPTION_PENDING.
          enDictationState enFinalDictState = m_bNewDictSuspended ? enDictationState.DICTATION_SUSPENDED : enDictationState.TRANSCRIPTION_PENDING ;

          if (enFinalDictState == enDictationState.TRANSCRIPTION_PENDING || enFinalDictState == enDictationState.TRANSCRIPTION_PENDING)
          {
            // Auto conversion at finish runs only for non-recognition dictations, and not when the
            // last finish option was Finish.
            if (UserSettController.QuickAccess.AutoConv_AtFinishAutoConvEnabled && !withRecognition) // if this is a SR dict then do not convert
            {
              // quickhint #252032 - auto conversion at the Finish must run before dictation property dialog launch
              if (_lastDictFinishOption == null || _lastDictFinishOption != DictFinishOption.Finish)
              {
                #region Auto conversion at Finish Dictation - start

                try
                {
                  //< let's convert dictation - there is absolutely no way back to dss
                  NameValueCollection collRet = ConvertHelper.convertDictations(new string[] { sDictNameWithoutExt }, true, true, UserSettController.QuickAccess.AutoConv_AtFinishWAVAudioFormatBinary, false);
                  // Conversion may produce a new file. When the returned name differs, ignoring
                  // case, the working names switch to it. Example: "C:\W\d1.dss" converted to
                  // "C:\W\d1.wav" makes the XML spec "C:\W\d1.wav.xml".
                  if ((collRet != null) && (collRet.Count > 0) && (collRet[0].ToLower() != sDictNameWithoutExt.ToLower()))
                  {
                    sDictNameWithoutExt = collRet[0];
                    sAfterFileSpec = sDictNameWithoutExt;
                    m_sTmpDictXMLFullFileSpec = sDictNameWithoutExt + ".xml";
                  }
                }
                catch (Exception exc)
                {
                  // A conversion failure is logged and reported in a message box, and the flow
                  // continues with the unconverted file.
                  Trace.PublishException(exc);// don't display conversion error, cannot handle anything
                  FormManager.MsgBox(WLStrings.MESSAGE_ERROR_WHEN_CONVERTING_DICT, global::SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                #endregion Auto conversion at Finish Dictation - end
              }
            }
          }
          
          // A second, closing property dialog is checked against the final state. Its properties
          // are saved unless the dialog was canceled.
          if (needToDisplayDictPropDlg(
            DictContWrapper.getDictationPropertyObject(sDictNameWithoutExt),
            true,
            true,
            enFinalDictState))
          {
            displayDictPropDlg(sDictNameWithoutExt, new DictPropDialogButtonPressedEventHandler(onNewDictEndPropDlgButtonClick), false, null);

            //< update XML file if save needed
            if (!DictContWrapper.DictPropUI.DialogCanceled)
            {
              DictContWrapper.DictPropUI.SaveDictationProperties();
            }
          }

          var storePropertyController = StorePropertyController.I;
          // Saves the editable properties as stored values when that feature is enabled.
          storePropertyController.SaveEditablePropertiesIfEnabled(DictContWrapper.getDictationPropertyObject(sDictNameWithoutExt));

          #region Encrypt if required
          EncryptDictationResult encryptDictationResult = EncryptDictationIfNeeded(sDictNameWithoutExt, enFinalDictState, _lastDictFinishOption);
          // The password is replaced by the one encryption returns, which is empty when no
          // encryption happened at this step. Archiving further down uses this value.
          sActiveAuthorDSSPassword = encryptDictationResult.Password;
          sAfterFileSpec = encryptDictationResult.FilePathAfterEncryption;
          #endregion Encrypt if required

          var sResultDictFileSpec = sDictNameWithoutExt;

          string sDestFolderPath = "";

          // Suspended dictations go to the suspended folder only when the move setting is on;
          // every other case goes to the finish folder. The priority flag can override this with
          // the archive folder.
          FolderType enDestFolderType =
                          m_bNewDictSuspended && UserSettController.QuickAccess.Dict_MoveSuspDictToDictSuspFolder
                              ? FolderType.AUTH_SUSPENDED_FOLDER
                              : FolderType.AUTH_FINISH_FOLDER;
          if (bPriorityClickedDuringConversion)
          {
            enDestFolderType = FolderType.AUTH_ARCHIVE_FOLDER;
          }

          // The background-recognition destination is used only when the finish option was
          // FinishAndSendToOffline and the background setting is enabled.
          var isSpeechKitBackgroundSR =
            _lastDictFinishOption.HasValue && _lastDictFinishOption.Value == DictFinishOption.FinishAndSendToOffline;

          var speechKitBackgroundEnabled =
            UserSettController.I.getBoolItem(SettingIDs.SR_SpeechKit_EnableBackgroundSR).BoolValue;

          var speechKitBackgroundSRUseCustomFolder = UserSettController.I
            .getBoolItem(SettingIDs.SR_SpeechKit_BackgroundSRUseCustomFolder).BoolValue;

          if (isSpeechKitBackgroundSR & speechKitBackgroundEnabled)
          {
            sDestFolderPath = DetermineFinalFolderForSpeechKitBackgroundSR(
              speechKitBackgroundSRUseCustomFolder);
          }
          else
          {
            // A finished non-recognition dictation goes to the output folder selected in the
            // recorder. Every other case uses the configured path for the destination folder type.
            sDestFolderPath = DirectoryHelper.resolvePath((enDestFolderType == FolderType.AUTH_FINISH_FOLDER && !withRecognition)
                                          ? PlayRecController.I.SelectedOutputFolderPath
                                          : UserSettController.I.getFolderItem(enDestFolderType).Path);
          }

          if (enDestFolderType == FolderType.AUTH_ARCHIVE_FOLDER)
          {
            // Archive destinations use a folder for today, which replaces the path chosen above.
            sDestFolderPath = ArchiveHelper.createTodaysArchiveFolder();
          }

          // Author-profile and property-based subfolders apply to finished, non-suspended
          // dictations going to the finish folder. They also apply to every dictation when
          // suspended ones are not moved. Example: a suspended dictation with the move setting on
          // skips this block.
          if ((!m_bNewDictSuspended && enDestFolderType == FolderType.AUTH_FINISH_FOLDER) || !UserSettController.QuickAccess.Dict_MoveSuspDictToDictSuspFolder)
          {
            IDictationProperty dictationProperty = DictContWrapper.getDictationPropertyObject(sDictNameWithoutExt);

            #region 'auto download feature where destination folder depends upon Author'
            //if author already exists in Author Profile Configuration
            //for author names which doesn't exists in author profile config the destination folder will be decided by existing rule
            //Dtt21922: change order of checks. Base decision fully on AuthorProfile value if present
            if (dictationProperty.Author != null && dictationProperty.Author != String.Empty)
            {
              string sDestFolderPathForAuthor = UserSettController.I.getDestinationFolderFromAuthorProfile(dictationProperty.Author);
              // An empty result means the author has no profile folder, so the path chosen earlier
              // stays. Otherwise determineFolder combines the two paths.
              if (sDestFolderPathForAuthor != String.Empty)
              {
                sDestFolderPath = DPMAutoDownloadHelper.determineFolder(sDestFolderPathForAuthor, sDestFolderPath);
              }
            }
            #endregion

            // May append a subfolder derived from the dictation properties and creates it on disk.
            sDestFolderPath = CreateSubfolderByDictPropsHelper.I.getAndCreatePropertyBasedSubFolder(sDestFolderPath, dictationProperty, true);
          }

          // Decided before the writability fallback, so the dictation is still archived even when
          // the destination later falls back to the local work folder.
          bool bArchiveDictation = enDestFolderType == FolderType.AUTH_ARCHIVE_FOLDER;

          //if local/wrong dest directories@automatic workflow then local directory is used
          if (!DirectoryHelper.directoryWritable(sDestFolderPath))
          {
            enDestFolderType = FolderType.LOCAL_WORK_FOLDER; // at least we show some error message, but we don't stop the app
            sDestFolderPath = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
          }

          // if we recorded the dictation through Archiving feature, validate
          // if hidden attribute is set on the documents folder
          if (enDestFolderType == FolderType.AUTH_ARCHIVE_FOLDER)
          {
            _refactoredInstance.CheckIfArchiveFolderIsHidden(true, System.IO.Path.GetFileName(sDictNameWithoutExt));
          }

          // if we recorded the dictation through Speechkit Background SR feature, validate
          // if hidden attribute is set on the documents folder
          if (isSpeechKitBackgroundSR & speechKitBackgroundEnabled & speechKitBackgroundSRUseCustomFolder)
          {
            _refactoredInstance.CheckIfSpeechKitOutputFolderIsHidden(System.IO.Path.GetFileName(sDictNameWithoutExt));
          }

          // quickhint #249892
          if (bArchiveDictation)
          {
            ArchiveHelper.ArchiveDocument(sDictNameWithoutExt, sActiveAuthorDSSPassword);
          }

          // Copying depends on the folder types, not the paths. When the working folder and the
          // fallback destination are both LOCAL_WORK_FOLDER, no copy is made.
          if (enFolderType != enDestFolderType)
          {
            // The expected target is the destination folder joined with the working name minus
            // ".xml". It is only used to skip a copy onto the same file; the actual destination
            // replaces it.
            sResultDictFileSpec = sDestFolderPath + sXMLFileNameWithoutExtension;

            // don't copy, if same dir
            if (sResultDictFileSpec.ToLower() != sDictNameWithoutExt.ToLower())
            {
              FileOperationResult fileOperationResult = copyFile(sDictNameWithoutExt, sDestFolderPath, true, true, Forms.FileOpDialogs.enFileOpDialogResult.NO, false, enDictationState.UNKNOWN);
              // If no copy took place, sResultDictFileSpec goes back to the working file, because
              // no file was written to the destination.
              if (fileOperationResult.OperationHappened)
              {
                // The copy may land under a different name, so the real destination path is taken
                // from the operation result.
                sResultDictFileSpec = fileOperationResult.DestinationFileInfo.FullName;
                sAfterFileSpec = sResultDictFileSpec;
              }
              else
              {
                sResultDictFileSpec = sDictNameWithoutExt;
              }

            }
          }
          // The state is recorded under the active author profile name, not the author stored in
          // the dictation.
          string authorName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;

          // From here on, the state mapped for queuing drives the rename, backup and delivery
          // steps and is the return value.
          enFinalDictState = GetQueuedDictStateFromFinalDictState(enFinalDictState);

          enDictationState enDictState = bPriorityClickedDuringConversion ? enDictationState.TRANSCRIPTION_FINISHED : enFinalDictState;

          setDictationState(sResultDictFileSpec, enDictState, true, authorName, false);

          IDictationProperty queuedDictationProps = DictContWrapper.getDictationPropertyObject(sResultDictFileSpec);
          #region 'Automatically Deliver - Add Dictation to Queue hook'
          try
          {
            // If queuing for upload throws, the error is shown and the dictation is set back to
            // TRANSCRIPTION_PENDING instead of the queued state.
            AddDictationToSpeechLiveServiceUploadQueue(sResultDictFileSpec, enDictState, queuedDictationProps);
          }
          #region Exception handling
          catch (Exception ex)
          {
            //< #231862# don't throw exception here, it causes freezing
            FormManager.MsgBoxError(ex.Message);
            setDictationState(sResultDictFileSpec, enDictationState.TRANSCRIPTION_PENDING, true, authorName, false);
          }
          #endregion
          #endregion Automatically Deliver - Add Dictation to Queue hook

          #region'Rename to property'
          FileOperationResult renameResult = null;
          // Renaming by properties runs for pending dictations, and for recognition dictations
          // that ended as TRANSCRIPTION_FINISHED.
          switch (enFinalDictState)
          {
            case enDictationState.TRANSCRIPTION_PENDING:



            {
              renameResult = RenameByDictPropsHelper.I.renameByDictProps(sResultDictFileSpec, true, false);
              break;
            }

            default:
            {
              if (withRecognition && enFinalDictState == enDictationState.TRANSCRIPTION_FINISHED)
              {
                renameResult = RenameByDictPropsHelper.I.renameByDictProps(sResultDictFileSpec, true, false);
              }
              break; 
            }  
          }

          // A rename that took place moves the result file, so later steps and the closing data
          // exchange entry use the new path.
          if (renameResult != null && renameResult.OperationHappened)
          {
            sResultDictFileSpec = renameResult.DestinationFileInfo.FullName;
            sAfterFileSpec = sResultDictFileSpec;
          }

          #endregion 'Rename to property'

          // Only pending dictations get backup copies and deliveries; every other state stops
          // here.
          switch (enFinalDictState)
          {
            case enDictationState.TRANSCRIPTION_PENDING:



            {
              createBackupCopies(new string[] { sResultDictFileSpec }, WLStrings.MESSAGE_TITLE_DICT_FINISH_BACKUP);

              bool deliverySendSuccess = false;

              // 'send by mail'
              if (DeliveryController.IsDeliverySubsystemAvailable && enDestFolderType != FolderType.LOCAL_WORK_FOLDER)
              {
                if (_lastDictFinishOption == null || _lastDictFinishOption != DictFinishOption.Finish)
                {
                  deliverySendSuccess = DeliveryController.I.dictFinishEMailDeliverDictationIfConfigured(sResultDictFileSpec);
                  // The success flag ends up true when either the e-mail delivery or the FTP
                  // delivery reports success.
                  deliverySendSuccess |= DeliveryController.I.dictFinishFTPDeliverDictationIfConfigured(sResultDictFileSpec);
                }
              }

              // remove dictation from Work Folder if all deliveries are successful
              if (deliverySendSuccess && UserSettController.QuickAccess.Dict_RemoveSuccessfulDeliveriesFromFinish)
              {
                // After a successful delivery, and only when the removal setting is on, the
                // delivered dictation is deleted from the finish folder.
                DictContWrapper.deleteDictation(sResultDictFileSpec);
              }
              break;
            }

            default:
              // no more operation
              break;
          }

          // Refreshes the list entry for the result file so the folder view shows its final name
          // and state.
          FolderDSManager.I.refreshDictationEntry(sResultDictFileSpec);

          #endregion The dictation is correctly recorded here

          return enFinalDictState;
        }
        finally
        {
          if (createFileCreationSolFilesOrSkip)
          {
            // Writes the closing data exchange entry with the path the dictation started with and
            // the one it ended with.
            CreateDataExchangeFileIfNeeded(withRecognition ? UIWorkflowStep.OnlineRecorderClosed : UIWorkflowStep.DigitalRecorderClosed, sBeforeFileSpec, sAfterFileSpec, null);
          }

          // Clears the recovery info on every exit, whether the flow succeeded, returned early or
          // threw.
          ErrorRecoveryHelper.clearLastFileInfo();

          // A cancel removes the audio file when its name was already derived, deletes the XML
          // file, and lowers the file counter raised during name generation.
          if (m_bNewDictCanceled)
          {
            //< delete wav file
            if (sDictNameWithoutExt != "")
            {
              DeleteHelper.deleteDictations(new string[] { sDictNameWithoutExt }, false, false);
            }
            DirectoryHelper.deleteFileSafe(m_sTmpDictXMLFullFileSpec);
            UserSettController.I.decreaseFileCounter();
          }

          // Cleared on every exit so that no later call sees this run's XML path.
          m_sTmpDictXMLFullFileSpec = "";// release this file - it is not needed later Create...()
          // UC Workflow point #4
        }
      }// lock
    }

    /// <summary>
    /// With the custom-folder setting on, the configured output folder for background recognition
    /// is returned as stored. Otherwise the authored finish folder path is resolved and returned.
    /// </summary>
    private static string DetermineFinalFolderForSpeechKitBackgroundSR(bool useCustomFolderForBackgroundSR)
    {
      Trace.LogEnter(nameof(WorkflowManager), nameof(DetermineFinalFolderForSpeechKitBackgroundSR));

      // the final destination folder is the settings-defined folder for
      // dictations made through Background SR/SpeechKit
      if (useCustomFolderForBackgroundSR)
      {
        return UserSettController.I
          .getStringItem(SettingIDs.SR_SpeechKit_BackgroundSROutputFolderPath).Value;
      }

      // or the final destination folder is the authored one (no special destination folder)
      return DirectoryHelper
        .resolvePath(UserSettController.I.getFolderItem(FolderType.AUTH_FINISH_FOLDER).Path);
    }


    /// <summary>
    /// A password is needed only for a ".ds2" file when DSS Pro encryption for new recordings is
    /// enabled and dssProModeEnabled is true. The password is looked up in the settings for the
    /// author derived from the file, and the user is asked only when that gives null or empty. The
    /// result then carries the password, or empty when none is needed.
    /// </summary>
    internal static AskForEncryptionPasswordResult AskForEncryptionPasswordIfNeeded(string sTmpAudioFileSpec, bool dssProModeEnabled)
    {
      string sActiveAuthorDSSPassword = "";
      bool encryptionPasswordRequestDialogCanceled = false;

      // asking for the users password for DSS Pro Encryption if Settings|Encryption|Use DSS Pro Encryption is enabled and if we are in DSSPro mode
      if ((System.IO.Path.GetExtension(sTmpAudioFileSpec).ToLower() == ".ds2" &&
            UserSettController.QuickAccess.Encr_UseDssProEncryptionWhenRecordingNewDss) & dssProModeEnabled // dss pro protected
                    )
      {
        // derive password from dictation's author
        sActiveAuthorDSSPassword = UserSettController.I.getActivePasswordFromSettings(
                          EncryptionHelper.getAuthorNameForDictFile(sTmpAudioFileSpec));

        if (sActiveAuthorDSSPassword == null || sActiveAuthorDSSPassword == "") // not in settings, ask it from end user
        {
          sActiveAuthorDSSPassword = EncryptionHelper.askForPassword(
                        WLStrings.FORM_TITLE_ENTER_ENCR_PASSWORD + " - " + DirectoryHelper.getFileName(sTmpAudioFileSpec),
                        UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ? WLStrings.TEXT_AUTHOR_PROFILE_PASSWORD_EXPLANATION : "",
                        true,
                        true);

          // The prompt returns null on cancel, which sets the canceled flag; any other value,
          // empty included, is returned as the password.
          if (sActiveAuthorDSSPassword == null)
          {
            encryptionPasswordRequestDialogCanceled = true;
          }
        }
      }

      return new AskForEncryptionPasswordResult // UC Workflow point #3.4
      {
        Password = sActiveAuthorDSSPassword,
        PasswordRequestDialogCanceled = encryptionPasswordRequestDialogCanceled
      };
    }

    /// <summary>
    /// Files already encrypted at recording (".ds2" with the new-recording encryption setting) are
    /// left alone. Others are encrypted when "encrypt all" is on, or when a pending dictation will
    /// go out by e-mail or FTP and that encryption setting is on. The Finish option skips
    /// encryption in both cases.
    /// </summary>
    internal static EncryptDictationResult EncryptDictationIfNeeded(string sTmpAudioFileSpec, enDictationState finalDictState, DictFinishOption? lastDictFinishOption)
    {
      string sActiveAuthorDSSPassword = "";
      string filePathAfterEncryption = sTmpAudioFileSpec;

      // avoid doing this for DSS, it is already encrypted
      if (System.IO.Path.GetExtension(sTmpAudioFileSpec).ToLower() != ".ds2" || !UserSettController.QuickAccess.Encr_UseDssProEncryptionWhenRecordingNewDss)
      {
        if (UserSettController.QuickAccess.Encr_EncryptAllSuspendedFinishedAuth
          || (finalDictState == enDictationState.TRANSCRIPTION_PENDING &&
              UserSettController.QuickAccess.Encr_EncryptSentByMailFtpAuth && (
                DeliveryController.IsDictFinishDelEmailAvailable
                || DeliveryController.IsDictFinishDelFTPAvailable)))
        {
          // don't encrypt, if returning back to author from convert
          if (lastDictFinishOption == null || lastDictFinishOption != DictFinishOption.Finish)
          {
            // The temporary password is read right after encryption and then cleared, so this
            // order must stay. A non-empty returned path replaces the input path as the encrypted
            // file.
            string sSoftString = EncryptionHelper.encryptDictationByAuthor(sTmpAudioFileSpec, EncryptionHelper.enUseTmpPassword.YES);
            sActiveAuthorDSSPassword = EncryptionHelper.TempPassword;
            EncryptionHelper.clearTempPassword();
            // it can be overwritten on purpose (enum value)
            sTmpAudioFileSpec = sSoftString != "" ? sSoftString : sTmpAudioFileSpec;

            filePathAfterEncryption = sTmpAudioFileSpec;
          }
        }
      }

      // When nothing was encrypted, the result holds an empty password and the unchanged input
      // path.
      return new EncryptDictationResult
      {
        Password = sActiveAuthorDSSPassword,
        FilePathAfterEncryption = filePathAfterEncryption
      };
    }
    #endregion // Create New Dictation

  }
}
