using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using SpeechExec.Recognition.UI.Common.Enums;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using CommonStrings = ValdeZa.SpeechExec.Common.Resources.CommonStrings;
using SRUIStrings = ValdeZa.SpeechExec.Recognition.UI.Resources.SRUIStrings;

namespace ValdeZa.SpeechExec.Worklist.Workflow.Common
{
   /// <summary>
   /// Base for dictation workflows. It builds dictation XML files with profile defaults and shows
   /// the cancel, autostart and hidden-folder prompts. The restore flag is kept per instance, so
   /// the hide and restore calls must be made on the same instance.
   /// </summary>
   public abstract class DictationWorkflowBase
   {
      #region constructor

      protected DictationWorkflowBase()
      {
      }

      #endregion

      #region fields

      /// <summary>
      /// Holds the name for this class
      /// </summary>
      private string CLASS_NAME = "DictationWorkflowBase";

      /// <summary>
      /// Restore MainWindow after displaying Dictation if needed
      /// </summary>
      private bool _restoreMainWindowAfterDisplayingDictation;

      #endregion

      #region methods

      /// <summary>
      /// Creates a new dictation XML and attaches the default
      /// profile settings to the new xml.
      /// </summary>
      protected void CreateNewDictationXML(string xmlFilePath)
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), 
                        nameof(CreateNewDictationXML), 
                        "xmlFilePath = {0}", xmlFilePath);

         // The XML file has to exist before CreateDictationXML loads a property object from this
         // path. Passing false forces the defaults, because a brand-new file carries no values of
         // its own.
         DictContWrapper.DictFileMan.CreateXMLFile(xmlFilePath);
         CreateDictationXML(xmlFilePath, false);
      }

      /// <summary>
      /// Create a new dictation xml file by new dictation Xml file by already existing dictation xml file
      /// corresponding with the already existing audio 
      /// </summary>
      /// <param name="existingXmlFilePath"></param>
      /// <param name="xmlFilePath"></param>
      protected void CreateDictationXMLByExisting(string existingXmlFilePath, string xmlFilePath)
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), 
                        nameof(CreateDictationXMLByExisting), 
                        "existingXmlFilePath = {0}, xmlFilePath = {1}", existingXmlFilePath, xmlFilePath);

         IOOperation ioOperation = new IOOperation();
         // The existing XML is copied so its properties carry over. Passing true asks the defaults
         // not to be forced, skips the saved-data initialisation and resets the type to standard.
         ioOperation.CopyFile(existingXmlFilePath, xmlFilePath);

         CreateDictationXML(xmlFilePath, true);
      }

      /// <summary>
      /// Attaches the default profile settings to a given xml.
      /// </summary>
      private void CreateDictationXML(string xmlFilePath, bool startedFromWaitingList)
      {
         Trace.LogEnterC($"{xmlFilePath} , {nameof(startedFromWaitingList)}: {startedFromWaitingList}", CLASS_NAME, "CreateDictationXML");

         /* Create the new dictationProperty object. */
         IDictationProperty dictationProperty = DictContWrapper.getDictationPropertyObject(xmlFilePath);
         // Every created or copied dictation starts in this state, whatever state the copied file
         // held.
         dictationProperty.State = enDictationState.TRANSCRIPTION_FINISHED;
         // False for copies, so the defaults helper is not asked to overwrite values taken over
         // from the existing file.
         bool forceDefaultValue = !startedFromWaitingList;
         UserDefaultPropertiesHelper.I.applyDefaultsToDictation(dictationProperty, forceDefaultValue);
         // Falls back to the active author profile only when neither the copied file nor the
         // defaults supplied an author.
         if (string.IsNullOrWhiteSpace(dictationProperty.Author))
         {
            dictationProperty.Author = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
         }

         // Stamped with local time on every call, so a copy gets a new creation time instead of
         // keeping the one from its source.
         dictationProperty.SetCustomProperty("CreationDateTime", DateTime.Now);
         if (!startedFromWaitingList)
         {
            // Saved data is applied only to brand-new dictations. A copy keeps what it carried.
            StorePropertyController.I.InitializePropertiesFromSavedData(dictationProperty);
         }

         // Must run before the SpeechKit document ID is built below, because that ID embeds the
         // dictation ID. Otherwise an empty ID would give "_" followed by the GUID.
         AddDictationIdentifierIfEmpty(dictationProperty);

         // Unlike Author, the last user name is always overwritten with the active profile.
         dictationProperty.LastUserName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;

         if (startedFromWaitingList)
         {
            dictationProperty.DictationType = DictationType.Standard;
         }

         // A dictation ID "abc" gives "abc_" followed by a fresh GUID. Each call therefore yields
         // a different document ID, even for copies of the same dictation.
         dictationProperty.SpeechKit_DocumentID = $"{dictationProperty.DictationId}_{Guid.NewGuid()}";
         // None of the changes above are persisted until this write of all properties.
         dictationProperty.SaveDictationProperties(enPropertySaveMode.Save_Normal);
         dictationProperty = null;
      }

      /// <summary>
      /// This method updates the dictation id if it's empty.
      /// In case of archives generated with version lower than 21.2.0.0, some values for identifier are missing.
      /// In order not to change anything in the complete folder structure, we adopt the software.
      /// </summary>
      /// <param name="dictProp">The dictation property.</param>
      protected void AddDictationIdentifierIfEmpty(IDictationProperty dictProp)
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), "CheckDictationIdentifier");
         // Only a null or empty ID is replaced. An existing ID, even whitespace, is kept.
         if (String.IsNullOrEmpty(dictProp.DictationId))
         {
            dictProp.DictationId = Guid.NewGuid().ToString();
         }
      }

      /// <summary>
      ///This method generates the new file name for the xml dictation.
      /// </summary>
      /// <param name="audioExtension">The audio extension.</param>
      /// <returns>The file name generate by the actual settings.</returns>
      protected virtual string GenerateNewXmlFileName(string audioExtension)
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(GenerateNewXmlFileName), "audioExtension = {0}", audioExtension);

         // The prefix comes from the active author profile and is cleaned with an empty
         // replacement string.
         string fileNamePrefix = StringHelper.cleanFileNameString(UserSettController.I.getFileNamePrefixFromActiveAuthorProfile(), string.Empty);
         int fileCounterWidth = UserSettController.I.getFileCounterWidthFromActiveAuthorProfile();
         var fileCounterItem = UserSettController.I.getIntItem(SettingIDs.NewDict_FileCounterValue);
         // A missing counter setting counts as 0 instead of failing. The counter is only read
         // here, not incremented.
         int fileCounterValue = fileCounterItem?.IntValue ?? 0;
         string fileCounter = StringHelper.GeneratePaddedCounterString(fileCounterWidth, fileCounterValue);

         // The audio extension stays in the name ahead of ".xml". For example, prefix "DICT",
         // counter string "0012" and ".wav" give "DICT0012.wav.xml".
         string result = $"{fileNamePrefix}{fileCounter}{audioExtension}.xml";

         return result;
      }

      /// <summary>
      /// This method displays the cancel confirmation message depending on if the dictation is in recording mode,
      /// in case of a Speechmagic-dictation in correction mode or in file-transcription mode
      /// </summary>
      /// <param name="closeTitle">Specifies if the "close" title should be used instead of the "cancel" one.</param>
      /// <param name="editorType">The editor type.</param>
      /// <returns>The <see cref="DialogResult"/>.</returns>
      protected int DisplayCancelConfirmation(bool closeTitle = false, EditorType editorType = EditorType.Undefined)
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(DisplayCancelConfirmation), "closeTitle = {0}, editorType = {1}", closeTitle, editorType);

         var title = closeTitle ? WLStrings.MESSAGE_TITLE_CLOSE_PLAYER_RECORDER_IN_WORKFLOW
                                : WLStrings.MESSAGE_TITLE_CANCEL_PLAYER_RECORDER_IN_WORKFLOW;
         bool isAuthor = AppType.I.IsAuthor;

         using (FrmAdvancedMessageBox frm = new FrmAdvancedMessageBox())
         {
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.Title = title;
            // AudioMessageEditor gets the correction text and Undefined gets the generic text. Any
            // other editor type gets the author or transcriptionist text, depending on the
            // application role.
            frm.Message = editorType == EditorType.CorrectEditor
                          ? SRUIStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_FORM
                          : editorType == EditorType.Undefined
                            ? SRUIStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_IN_WORKFLOW
                            : !isAuthor
                              ? WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_TRAN
                              : WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_AUTHOR;

            frm.Icon = SystemIcons.Question;
            // The first button always has the same title. Only its description varies with the
            // editor type and role.
            frm.SetButtonOptions(0,
                                 WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_TITLE, 
                                 editorType == EditorType.CorrectEditor
                                   ? WLStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_WINDOW_YES_DESC
                                   : isAuthor
                                     ? WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_AUTHOR
                                     : WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_TRAN, 6);

            frm.SetButtonOptions(1,
                                 editorType == EditorType.CorrectEditor
                                   ? WLStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_WINDOW_NO_TITLE
                                   : isAuthor
                                     ? WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_AUTHOR
                                     : WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_TRAN, 
                                 editorType == EditorType.CorrectEditor
                                   ? WLStrings.MESSAGE_CONFIRM_CANCEL_CORRECTION_WINDOW_NO_DESC
                                   : WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_DESC, 7);

            // Playback or recording is stopped before the modal dialog opens, so audio does not
            // keep running while the user decides. It is not resumed here, whatever the answer.
            PlayRecController.I.stop();

            // The dialog is owned by the topmost form, and its result is returned as an int. The
            // form is disposed when the using block is left.
            return frm.ShowDialog(FormManager.I.TopMostForm);
         }
      }

      /// <summary>
      /// This method display a message box to autostart next dictation. Use the options value from the preferences.
      /// </summary>
      /// <returns>True if autostart is enabled and next dictation should be started immediately otherwise false.</returns>
      protected bool GetAutoStartNewDictationEnabled()
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(GetAutoStartNewDictationEnabled));

         // Short-circuits: with the setting off, no prompt is shown and false is returned.
         return UserSettController.QuickAccess.Dict_AutoStartNextDictation &&
                MessageBox.Show(FormManager.I.TopMostForm,
                                WLStrings.MESSAGE_CONFIRM_AUTOSTART_NEXT_DICTATION,
                                WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes;
      }

      /// <summary>
      /// This method checks if the user wants to display the folder, where the dictations have been moved to.
      /// </summary>
      /// <param name="isAuthor">Specifies if authoring or tranascription mode is selected.</param>
      /// <param name="fileName">The name of the recognize dictation</param>
      protected void CheckIfArchiveFolderIsHidden(bool isAuthor, string fileName)
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(CheckIfArchiveFolderIsHidden), "isAuthor = {0}, fileName = {1}", isAuthor, fileName);
         var folderSetting = isAuthor ? UserSettController.I.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER) : UserSettController.I.getFolderItem(FolderType.TRAN_ARCHIVE_FOLDER);
         // The prompt appears only when the role's archive folder is hidden and the warning has
         // not been suppressed.
         if (!folderSetting.Visible && UserSettController.QuickAccess.WL_DisplayArchiveFolderVisibilityWarning)
         {
            FrmMessageWithDisableChk frm = new FrmMessageWithDisableChk();

            frm.CheckBoxText = WLStrings.TEXT_DO_NOT_SHOW_THIS_WARNING_AGAIN;
            frm.Title = WLStrings.MESSAGE_ARCHIVE_FOLDER_NOT_VISIBLE_CAPTION;
            frm.MessageBoxButtons = MessageBoxButtons.YesNo;
            frm.Message = string.Format(WLStrings.MESSAGE_DICTATION_MOVED_TO_ARCHIVE_SHALL_ARCHIVE_BE_DISPLAYED, fileName);
            frm.Icon = SystemIcons.Question;
            var result = frm.ShowDialog();
            if (result == DialogResult.Yes)
            {
               folderSetting.Visible = true;
               UserSettController.I.setFolderItem(folderSetting, true, false);
            }

            // Written after either answer. Ticking the checkbox suppresses later warnings even
            // when the user answered No.
            UserSettController.QuickAccess.WL_DisplayArchiveFolderVisibilityWarning = !frm.CheckBoxChecked;
         }
      }
      /// <summary>
      /// This method checks if the user wants to display the SpeechKit output folder, where the dictations have been moved to.
      /// </summary>
      /// <param name="fileName">The name of the recognize dictation</param>
      protected void CheckIfSpeechKitOutputFolderIsHidden(string fileName)
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(CheckIfSpeechKitOutputFolderIsHidden), "fileName = {0}", fileName);
         var folderSetting = UserSettController.I.getSpeechKitOutputFolderItem();
         // When no SpeechKit output folder item exists yet, one is built from the configured
         // background SR output path and stored before the visibility check below.
         if (folderSetting == null)
         {
            var defaultSKFolder = UserSettController.I.getStringItem(SettingIDs.SR_SpeechKit_BackgroundSROutputFolderPath).Value;
            folderSetting = new FolderItem("speechkitoutputfolderid",
                                           FolderType.GENERIC_FOLDER,
                                           defaultSKFolder,
                                           CommonStrings.FOLDER_TEXT_DICTS_SENT_FOR_SK,
                                           false,
                                           false,
                                           false);
            UserSettController.I.setFolderItem(folderSetting, true, true);
         }
         // This warning flag is read from the settings on every call, not from QuickAccess.
         if (!folderSetting.Visible && UserSettController.I.getBoolItem(SettingIDs.SR_SpeechKit_BackgroundSRDisplayOutputFolderVisibilityWarning).BoolValue)
         {
            FrmMessageWithDisableChk frm = new FrmMessageWithDisableChk();

            frm.CheckBoxText = WLStrings.TEXT_DO_NOT_SHOW_THIS_WARNING_AGAIN;
            frm.Title = WLStrings.MESSAGE_SK_OUTPUT_FOLDER_NOT_VISIBLE_CAPTION;
            frm.MessageBoxButtons = MessageBoxButtons.YesNo;
            frm.Message = string.Format(WLStrings.MESSAGE_DICTATION_MOVED_TO_SK_OUTPUT_FOLDER_SHALL_IT_BE_DISPLAYED, fileName);
            frm.Icon = SystemIcons.Question;
            var result = frm.ShowDialog();
            if (result == DialogResult.Yes)
            {
               folderSetting.Visible = true;
               UserSettController.I.setFolderItem(folderSetting, true, true);
            }

            // Written after either answer, so ticking the checkbox suppresses later warnings even
            // after No.
            UserSettController.I.setBoolItemValue(SettingIDs.SR_SpeechKit_BackgroundSRDisplayOutputFolderVisibilityWarning, !frm.CheckBoxChecked, false);
         }
      }

      protected void HideWorklist()
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(HideWorklist));
         WorklistMainClass.I.NormalMainForm.minimizeApplicationToTray();
      }

      protected void ShowWorklist()
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(ShowWorklist));
         WorklistMainClass.I.NormalMainForm.activateWindow();
      }

      /// <summary>
      /// This Method can be used to hide Worklist if visibility setting is not activated
      /// In this case previous visibility state will be restored after displaying Dictation
      /// </summary>
      /// <returns>True, if Worklist is hidden, otherwise false.</returns>
      protected bool HideWorklistBeforeDisplayingDictationIfNeeded()
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(HideWorklistBeforeDisplayingDictationIfNeeded));
         // Both flags start false. If reading them fails, no restore is recorded.
         bool worklistWasNotMinimized = false;
         bool worklistDisplayingWasDisabled = false;

         // A failure while reading the minimized state is swallowed. The worklist then counts as
         // minimized and will not be restored.
         try { worklistWasNotMinimized = !WorklistMainClass.I.NormalMainForm.Minimized; } catch { }
         try
         {
            worklistDisplayingWasDisabled = !UserSettController.I.getBoolItem(SettingIDs.WL_WorklistVisibleWhenDictateTranscribeAppActive).BoolValue;

            if (worklistDisplayingWasDisabled)
            {
               HideWorklist();
            }

            return worklistDisplayingWasDisabled;
         }
         catch
         {
            // Any failure here reports the worklist as not hidden. The finally block still records
            // the restore flag from whatever was determined.
            return false;
         }
         finally
         {
            // A restore is recorded only if the worklist was open before and this call hid it, so
            // a worklist the user had minimized stays minimized. Each call overwrites the flag, so
            // only the latest hide counts.
            _restoreMainWindowAfterDisplayingDictation = worklistWasNotMinimized && worklistDisplayingWasDisabled;
         }
      }

      /// <summary>
      /// This method can be used to reset Worklist visibility even if the "display worklist" setting is not activated
      /// in this case previous visibility state will be restored after displaying Dictation.
      /// </summary>
      protected void RestoreWorklistAfterDisplayingDictationIfNeeded()
      {
         Trace.LogEnter(nameof(DictationWorkflowBase), nameof(RestoreWorklistAfterDisplayingDictationIfNeeded));
         // Skipped as well when the worklist is already visible again.
         if (_restoreMainWindowAfterDisplayingDictation && !WorklistMainClass.I.NormalMainForm.Visible)
         {
            ShowWorklist();
         }
      }

      #endregion methods
   }
}
