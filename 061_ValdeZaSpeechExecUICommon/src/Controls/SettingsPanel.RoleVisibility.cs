/*
 * Adjusts the settings panel's controls for the current settings object: which are shown or
 * enabled, what captions they carry, where they sit, and how large their containers are. The
 * choices depend on the user role (author or not), the product type (Pro, Dictate, Transcribe,
 * enterprise), the working style and whether audio runs under terminal services. The override
 * calls the base version first, then the Update helpers, then refills the two system-administrator
 * control lists, and then applies the role and product branches in order. Many resize steps first
 * compare a container's current height with a child's edge to see whether a row is currently
 * shown. That lets the same switch be applied again without moving or shrinking the controls
 * twice. Captions that a branch overwrites with UICommonStrings text are put back from the
 * designer resources when the other role is shown.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.AudioManager.Interfaces;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Common.Environment;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// This class has job to show the details of the selected section node in the treeview. As a UI
	/// it contains Save, Cancel and Discard button and when the save button is clicked it has the job
	/// to save all data to SettBL class
	/// </summary>
	public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider
    {
        /// <summary>
        /// Reads IsAuthor, the app-type flags, WorkingStyle and the settings object, and rewrites
        /// the panel from them. Earlier blocks set Visible flags and sizes that later blocks read
        /// back as geometry, so moving a block can change which guarded branches fire. One example
        /// is the recording-device and sounds group positions, which the author branch, the
        /// transcriptionist branch and the Dictate block all test.
        /// </summary>
        protected override void setControlsVisibilityBySettObjType()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(setControlsVisibilityBySettObjType));
            // With no settings object the method returns before the base call, so no visibility,
            // caption or list change happens at all.
            if (SettingsObject == null)
            {
                return;
            }

            // The base adjustments run first, so everything below is applied after them and
            // decides the final state of any control both touch.
            base.setControlsVisibilityBySettObjType();

            // Reads the resources compiled for SettingsPanel itself. The GetString calls below
            // restore the captions from there after a transcriptionist or Dictate pass replaced
            // them with UICommonStrings text.
            var resManager = new System.Resources.ResourceManager(typeof(SettingsPanel));
            // update visibility of Player features options
            this.UpdatePlayerRecorderOptionsVisibility();
            // Only this helper receives the resource manager, so it can also restore designer
            // captions in its own area.
            this.UpdateManDelOptionsVisibility(resManager);

            // SR
            this.UpdateSRRecognitionAndAdaptationOptionsVisibility();
            this.UpdateSRCorrectionOptionsVisibility();
            this.UpdateSRTroubleshootingOptionsVisibility();
            
            // update visibility of Worklist archive/purge options
            this.UpdateWorklistArchivePurgeOptionsVisibility();
            this.UpdateDpmSrSettingsVisibility();
            this.UpdateWorklistAdvancedOptionsVisibility();
            this.UpdateEnterpriseWaitingListOptionsVisibility();
            this.UpdateWorklistLayoutOptionsVisibility();
            this.UpdateDeliveryEmailOptionsVisibiltity();

            // create list of controls that are not lockable external in system administrator
            // author editing of settings (controls are NOT locked when enterprise user
            // is not logged in and system admin publish settings to ini files, system admin
            // sets some setting and then switch off the enterprise, in this case last settings
            // from system admin would be used and overwritten user defined settings for author )
            if (this.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                // The list is emptied before it is refilled, so calling the method again does not
                // add the same control twice.
                notLockableBySystemAdminAuthor.Clear();
                
                // check for updates
                notLockableBySystemAdminAuthor.Add(this.chkUpdSECheckAuto);
                notLockableBySystemAdminAuthor.Add(this.unumUpdSEDays);
                notLockableBySystemAdminAuthor.Add(this.btnUpdSECheckNow);

                // reminder messages
                notLockableBySystemAdminAuthor.Add(this.chkNotifReminderEnabled);
                notLockableBySystemAdminAuthor.Add(this.unumNotifReminderInterval);

                // notifications
                notLockableBySystemAdminAuthor.Add(this.chkNotifAutoCloseNotificationEnabled);
                notLockableBySystemAdminAuthor.Add(this.unumNotifAutoCloseNotificationInterval);

                // Carousel settings
                notLockableBySystemAdminAuthor.Add(this.txtWLCarouselImagesFolder);

                // DPM PIN and PUK settings
                notLockableBySystemAdminAuthor.Add(this.btnDPMConfigurePINCode);
                notLockableBySystemAdminAuthor.Add(this.btnDPMConfigurePUKCode);

                // logging 
                notLockableBySystemAdminAuthor.Add(this.radUseCustomUserName);
                notLockableBySystemAdminAuthor.Add(this.radUseWindowsUserName);
                notLockableBySystemAdminAuthor.Add(this.txtUserDisplayedName);

                // tab worklist - general
                notLockableBySystemAdminAuthor.Add(chkWLDragDropDictFromOutsideEnforceStateChange);
                // The license server checkbox and its text box are added together, so both halves
                // of that option stay outside system-administrator locking for authors.
                notLockableBySystemAdminAuthor.Add(chkWLUseLicenseServer);
                notLockableBySystemAdminAuthor.Add(txtWLLicenseServer);

                notLockableBySystemAdminAuthor.Add(chkPRAcousticSpokenInstructionIndication);

                notLockableBySystemAdminAuthor.Add(chkDictDeleteWhenFinishedTrans);
                notLockableBySystemAdminAuthor.Add(chkDictArchiveWhenFinishedTrans);
                notLockableBySystemAdminAuthor.Add(chkDictStartNextTransWhenFinished);
                notLockableBySystemAdminAuthor.Add(chkDictFinishTransOnlyAtTheEnd);
                
                notLockableBySystemAdminAuthor.Add(chkBehStartExtApp1WhenTranscribe);
                notLockableBySystemAdminAuthor.Add(this.txtBehExtApp1FileSpec);
                notLockableBySystemAdminAuthor.Add(this.txtBehExtApp1CommandLine);

                notLockableBySystemAdminAuthor.Add(chkDictMoveSuspTransToTransSuspFolderTrans);

                // dictation properies
                notLockableBySystemAdminAuthor.Add(chkDictDispDictDialogBeforeStartTran);
                notLockableBySystemAdminAuthor.Add(chkDictDispDictDialogAtSuspendTran);
                notLockableBySystemAdminAuthor.Add(chkDictDispDictDialogAtFinishTran);

                // filterListPanel is added as a whole container rather than its individual child
                // controls.
                notLockableBySystemAdminAuthor.Add(filterListPanel);

		        //tab on top of the sPM Client Settings Tabs: WorkList
                notLockableBySystemAdminAuthor.Add(chkWLShowAppWhenFinishingOrSuspendingTranscription);
                notLockableBySystemAdminAuthor.Add(chkSrUseTranscriptionWorkflowForCorrectionPending);
                notLockableBySystemAdminAuthor.Add(chkSRAdaptAllRoamingProfile);
            }

            // create list of controls that are not lockable external in system administrator
            if (this.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                // Cleared for the same reason as the author list. This second list holds the
                // transcriptionist-side controls and overlaps the author list only partly, for
                // example in the update, carousel, DPM code, license server and filter panel
                // entries.
                notLockableBySystemAdminTrans.Clear();
                
                // check for updates
                notLockableBySystemAdminTrans.Add(this.chkUpdSECheckAuto);
                notLockableBySystemAdminTrans.Add(this.unumUpdSEDays);
                notLockableBySystemAdminTrans.Add(this.btnUpdSECheckNow);

                // Carousel settings
                notLockableBySystemAdminTrans.Add(this.txtWLCarouselImagesFolder);

                // DPM PIN and PUK settings
                notLockableBySystemAdminTrans.Add(this.btnDPMConfigurePINCode);
                notLockableBySystemAdminTrans.Add(this.btnDPMConfigurePUKCode);

                // tab worklist - general
                notLockableBySystemAdminTrans.Add(chkWLUseLicenseServer);
                notLockableBySystemAdminTrans.Add(txtWLLicenseServer);
                
                notLockableBySystemAdminTrans.Add(filterListPanel);

                // tab auto-workflow
                notLockableBySystemAdminTrans.Add(chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec);
                notLockableBySystemAdminTrans.Add(chkPRCreateIndexMarkerEnabled);
                notLockableBySystemAdminTrans.Add(chkPRDisplayingEditButtons);
                notLockableBySystemAdminTrans.Add(chkPRAcousticRecordStandbyIndication);
                notLockableBySystemAdminTrans.Add(this.unumPRVALevel);
                notLockableBySystemAdminTrans.Add(chkEncrUseDSSEncryption);
                notLockableBySystemAdminTrans.Add(chkEncrEncryptAllFinishedSuspended);
                notLockableBySystemAdminTrans.Add(chkEncrEncryptEmailedorFtp);
                notLockableBySystemAdminTrans.Add(chkManualDeliveryFTPEnabled);
                notLockableBySystemAdminTrans.Add(chkDPMSendEmailAfterDownload);
                notLockableBySystemAdminTrans.Add(chkDPMFTPAfterDownload);
                notLockableBySystemAdminTrans.Add(chkDPMRemoveSuccessfulDeliveries);

                // Notifications
                notLockableBySystemAdminTrans.Add(this.radReceiveTransNotifNoAction);
                
                notLockableBySystemAdminTrans.Add(chkDictDispDictDialogBeforeNewDictAuth);
                notLockableBySystemAdminTrans.Add(chkDictDispDictDialogBeforeEditDictAuth);
                notLockableBySystemAdminTrans.Add(chkDictDispDictDialogWhenSuspendDictAuth);
                notLockableBySystemAdminTrans.Add(chkDictDispDictDialogWhenFinishDictAuth);

                //RepPresentor checkboxes
                notLockableBySystemAdminTrans.Add(chkDictAutoReusePreviousDictProp);
                notLockableBySystemAdminTrans.Add(txtDictAutoReusePrevDictPropIDs);
                notLockableBySystemAdminTrans.Add(chkDictRenameNewDictFilenameUsingDictProps);

                notLockableBySystemAdminTrans.Add(chkMikeBarcodeConfirmScanEnabled);
                notLockableBySystemAdminTrans.Add(chkMikeBarcodeInputEnabled);
                //text box for target properies
                notLockableBySystemAdminTrans.Add(txtBarcodeTargetPropertiesIDs);
                notLockableBySystemAdminTrans.Add(chkBarcodeConfirmCreate);
                
                notLockableBySystemAdminTrans.Add(chkDictSendEmailWhenFinished);
                notLockableBySystemAdminTrans.Add(chkDictFTPWhenFinished);
                notLockableBySystemAdminTrans.Add(chkDictRemoveSuccessfulDeliveriesFromFinish);

                // tab events processing
                notLockableBySystemAdminTrans.Add(chkDictAutoStartNextDictation);
                notLockableBySystemAdminTrans.Add(chkDictCopyToBackupFolder);
                notLockableBySystemAdminTrans.Add(chkPREnableRecordStandby);
                notLockableBySystemAdminTrans.Add(chkPRRecordBeep);
                // The beep volume combo box is listed next to the record beep checkbox, so both
                // stay outside system-administrator locking together.
                notLockableBySystemAdminTrans.Add(cmbPRRecordBeepVolume);
                notLockableBySystemAdminTrans.Add(chkDictMoveSuspDictToDictSuspFolder);

                // keyboard

                notLockableBySystemAdminTrans.Add(chkHWEnableCMDForSpokenInstruction);

                // handsfree
                notLockableBySystemAdminTrans.Add(chkHWEOLDoubleClick);
                notLockableBySystemAdminTrans.Add(chkHWSpMikeRECButtonCreateNewDict);

                // autostop
                notLockableBySystemAdminTrans.Add(chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk);

                notLockableBySystemAdminTrans.Add(chkWLShowAppWhenFinishingOrSuspendingRecording);
                notLockableBySystemAdminTrans.Add(chkSRShowRecordingColors);
                notLockableBySystemAdminTrans.Add(cmbSRFinishRecordingExportAction);
                notLockableBySystemAdminTrans.Add(radOfflineSRUsePrimaryDragonProfile);
                // Both Dragon profile radio buttons are added, so the whole choice between them
                // stays outside system-administrator locking.
                notLockableBySystemAdminTrans.Add(radOfflineSRUseDragonProfileByAuthorProperty);
            }

            // update the GUI according to the different type of settings
            if (IsAuthor)
            {
                // The author branch makes visible several groups that the else branch hides, and
                // the else branch reverses each of them. The flags are set both ways so that
                // switching role on the same panel leaves no stale state.
                this.chkDPMFTPAfterDownload.Visible = true;

                this.grpRemindControls.Visible = this.grpWLAutoCloseMessage.Visible = false;

                this.chkDictMoveSuspDictToDictSuspFolder.Visible = true;

                this.grpDictFinishedDeliveryAuthor.Visible = this.chkDictAutoStartNextDictation.Visible = true;
                this.lblauthorProfExpl.Text = UICommonStrings.LABEL_AUTHOR_PROFILES_EXPL_AUTHOR;
                this.grpEncryptSettingsAuthor.Visible = true;
                this.lnkLblEncrMethodsExplanation.Visible = true;

                // Player appearance - on/off push to talk and what the on/off actually mean
                this.panPRFootControlHandsfree.Visible = true;
                this.chkPRAcousticSpokenInstructionIndication.Visible = false;
                
                this.radBarcodeOpenExistingOrCreateNewDictation.Visible = this.radBarcodeCreateNewDictation.Visible = true;

                this.chkBarcodeConfirmCreate.Visible = true;
                this.grpBarcodeInput.Visible = true;

                //update author profile
                if (IsProAppType)
                {
                    // Only Pro authors get the set-as-default region, a required (non-empty)
                    // author profile and copying. The non-author branch sets all three back the
                    // other way.
                    this.profAuthor.SetAsDefaultRegionVisible = true;
                    this.profAuthor.CanBeEmpty = false;
                    this.profAuthor.CopyEnabled = true;
                }

                this.grpDictDisplayDictPropDialogAuthor.Visible = true;
                this.grpDictAutoReusePreviousDictProp.Visible = true;

                this.grpDictDisplayDictPropDialogTrans.Visible = false;

                //SR dictionary settings
                this.grbSrRecordingFormat.Visible = true;

                // Within the author branch, non-Pro products lose the startup auto-create row and
                // the DPM encrypt-after-download row, while Pro products get them back.
                if (!IsProAppType)
                {
                    // hide the option to create a new dictation at startup
                    if (this.grpWLStart.Height > this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Top)
                    {
                        this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Visible = false;
                        this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Visible = false;
                        this.grpWLStart.Height -= this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height + this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height;
                    }

                    // hide the encryption option after download
                    if (this.grpDPMDownloadedDicts.Height > this.lnkLblDPMEncrNormal.Top)
                    {
                        this.chkDPMEncryptAfterDPMDownload.Visible = false;
                        this.lnkLblDPMEncrNormal.Visible = false;
                        this.grpDPMDownloadedDicts.Height -= this.chkDPMEncryptAfterDPMDownload.Height + this.lnkLblDPMEncrNormal.Height;
                    }

                    this.pnlSRTrainProfileExpandingContainer2.Visible = false;
                }
                else
                {
                    // show the option to create a new dictation at startup
                    if (this.grpWLStart.Height < this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Top)
                    {
                        this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Visible = true;
                        this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Visible = true;
                        this.grpWLStart.Height += this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height + this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height;
                    }

                    // show the encryption option after download
                    if (this.grpDPMDownloadedDicts.Height < this.lnkLblDPMEncrNormal.Top)
                    {
                        this.chkDPMEncryptAfterDPMDownload.Visible = true;
                        this.lnkLblDPMEncrNormal.Visible = true;
                        this.grpDPMDownloadedDicts.Height += this.chkDPMEncryptAfterDPMDownload.Height + this.lnkLblDPMEncrNormal.Height;
                    }

                    this.pnlSRTrainProfileExpandingContainer2.Visible = true;
                }

                // enlarge barcode options
                if (this.panBarcodeCheckboxes.Height < this.chkBarcodeConfirmCreate.Bottom)
                {
                    this.panBarcodeAllOptions.Height += this.radBarcodeOpenExistingOrCreateNewDictation.Height + this.radBarcodeCreateNewDictation.Height + this.chkBarcodeConfirmCreate.Height;
                    this.panBarcodeCheckboxes.Height += this.chkBarcodeConfirmCreate.Height;
                    this.grpBarcodeOpenCreateDictation.Height += this.radBarcodeOpenExistingOrCreateNewDictation.Height + this.radBarcodeCreateNewDictation.Height + this.chkBarcodeConfirmCreate.Height;
                    this.grpBarcodeOpenCreateDictation.Text = resManager.GetString("grpBarcodeOpenCreateDictation.Text");
                }
            }
            else
            {
                this.chkDPMFTPAfterDownload.Visible = false;

                this.grpRemindControls.Visible = this.grpWLAutoCloseMessage.Visible = true;

                this.chkDictMoveSuspDictToDictSuspFolder.Visible = false;

                this.grpDictFinishedDeliveryAuthor.Visible = this.chkDictAutoStartNextDictation.Visible = false;
                this.grpEncryptSettingsAuthor.Visible = false;
                this.lnkLblEncrMethodsExplanation.Visible = false;

                // Player appearance - on/off push to talk and what the on/off actually mean
                this.panPRFootControlHandsfree.Visible = false;
                this.chkPRAcousticSpokenInstructionIndication.Visible = true;

                this.radBarcodeOpenExistingOrCreateNewDictation.Visible = this.radBarcodeCreateNewDictation.Visible = false;

                this.chkBarcodeConfirmCreate.Visible = false;
                this.grpBarcodeInput.Visible = false;

                this.grpDictDisplayDictPropDialogAuthor.Visible = false;
                this.grpDictDisplayDictPropDialogTrans.Visible = true;

                //update author profile
                this.profAuthor.SetAsDefaultRegionVisible = false;
                this.profAuthor.CanBeEmpty = true;
                this.profAuthor.CopyEnabled = false;
                this.grpDictAutoReusePreviousDictProp.Visible = false;

                //SR dictation settings
                this.grbSrRecordingFormat.Visible = false;

                // hide the option to create a new dictation at startup
                if (this.grpWLStart.Height > this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Top)
                {
                    this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Visible = false;
                    this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Visible = false;
                    this.grpWLStart.Height -= this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height + this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height;
                }

                // shrink barcode options
                if (this.panBarcodeCheckboxes.Height > this.chkBarcodeConfirmCreate.Bottom)
                {
                    this.panBarcodeAllOptions.Height -= this.radBarcodeOpenExistingOrCreateNewDictation.Height + this.radBarcodeCreateNewDictation.Height + this.chkBarcodeConfirmCreate.Height;
                    this.panBarcodeCheckboxes.Height -= this.chkBarcodeConfirmCreate.Height;
                    this.grpBarcodeOpenCreateDictation.Height -= this.radBarcodeOpenExistingOrCreateNewDictation.Height + this.radBarcodeCreateNewDictation.Height + this.chkBarcodeConfirmCreate.Height;
                    this.grpBarcodeOpenCreateDictation.Text = UICommonStrings.OPEN_DICTATION_WHEN_SCANNING_BARCODE_TRAN;
                }
            }

            if (IsAuthor)
            {
                // These three captions may have been replaced by the transcriptionist branch on an
                // earlier call. Reading them from the resources restores the author wording.
                this.chkDelEmailUseQuickSend.Text = resManager.GetString("chkDelEmailUseQuickSend.Text");
                
                this.lblWLOwnDictationExplanation.Text = resManager.GetString("lblWLOwnDictationExplanation.Text");
                this.lblRulesCreateFinishSubfolderByDictPropertyExplanation.Text
                    = resManager.GetString("lblRulesCreateFinishSubfolderByDictPropertyExplanation.Text");

                // DSS cannot work with author audio devices (correct licensing needed)
                if (grpSoundsAndAudioDevices.Top == grpRecordingDevice.Top)
                {
                    this.grpRecordingDevice.Visible = true;
                    this.grpSoundsAndAudioDevices.Top = this.grpSoundsAndAudioDevices.Top + this.grpRecordingDevice.Height + this.grpSoundsAndAudioDevices.Top - this.grpPlaybackDevice.Bottom;
                }

                this.chkWLDragDropDictFromOutsideEnforceStateChange.Visible = false;
                this.lblWLDragDropDictFromOutsideEnforceStateChangeDescription.Visible = false;
                this.grpCarouselSettings.Visible = false;
                this.panWLCarouselSettingsSpacer.Visible = false;
            }
            else
            {
                // worklist layout settings for transcriptionists
                this.lblWLOwnDictationExplanation.Text = UICommonStrings.SETT_LABEL_WL_OWN_DICTATION_EXPLANATION_TRAN;
                this.lblRulesCreateFinishSubfolderByDictPropertyExplanation.Text =
                    UICommonStrings.SETT_LABEL_RULES_SUBFOLDER_CREATION_EXPLANATION_TRAN;

                if (IsTranscribeAppType)
                {
                    this.grpCarouselSettings.Visible = false;
                    this.panWLCarouselSettingsSpacer.Visible = false;
                }

                // recording devices are unselectable for transcriptionists
                if (grpSoundsAndAudioDevices.Top != grpRecordingDevice.Top)
                {
                    this.grpRecordingDevice.Visible = false;
                    this.grpSoundsAndAudioDevices.Top = this.grpRecordingDevice.Top;
                }

                this.chkWLDragDropDictFromOutsideEnforceStateChange.Visible = true;
                this.lblWLDragDropDictFromOutsideEnforceStateChangeDescription.Visible = true;

                // Only the non-author path replaces this caption. The author branch here does not
                // read it back from the resources.
                this.chkBehWorklistVisibleWhenPRActive.Text =
                    UICommonStrings.WL_VISIBILITY_SHOW_WORKLIST_WHILE_PLAYER_ACTIVE_CAPTION_FOR_TRANSCRIBE;
                this.pnlSRTrainProfileExpandingContainer2.Visible = false;
            }

            // enterprise settings
            if (Common.SystemSettings.AppType.I.IsEnterprise)
            {
                // when enterprise settings are visible we need to move lblWLOwnDictationExplanation
                // label down and resize layout
                if (tabWLFileOperations.Height < this.grpWLModifyDictations.Bottom)
                {
                    // show options
                    this.grpWLModifyDictations.Visible = true;
                    this.lblWLOwnDictationExplanation.Top += this.grpWLModifyDictations.Height;
                    this.tabWLFileOperations.Height += this.grpWLModifyDictations.Height;
                }

                if (IsAuthor)
                {
                    // show checkbox 'Allow modify own sound files'
                    if (this.radWLProhibitModifyDictations.Top < this.chkWLAllowModifyOwnSoundFiles.Bottom)
                    {
                        int diff = this.radWLProhibitModifySoundOnly.Height + this.chkWLAllowModifyOwnSoundFiles.Height;

                        // show controls
                        this.radWLProhibitModifySoundOnly.Visible = true;
                        this.chkWLAllowModifyOwnSoundFiles.Visible = true;

                        // move different controls
                        this.radWLProhibitModifyDictations.Top += diff;
                        this.chkWLAllowModifyOwnDictations.Top += diff;

                        // resize group box
                        this.grpWLModifyDictations.Height += diff;

                        // move anoher controls
                        this.lblWLOwnDictationExplanation.Top += diff;

                        // resize tab
                        this.tabWLFileOperations.Height += diff;
                    }

                    // when enterprise settings are visible we need to move lblWLNotifExplanation
                    // label down and resize layout
                    if (this.grpNotifControls.Height > this.chkNotifCriteria.Bottom)
                    {
                        this.grpNotifControls.Height = this.chkNotifCriteria.Top;
                    }

                    // show destination folder options for Author
                    this.grpPRDestinationFolderSelection.Visible = true;
                }
                else
                {
                    // hide checkbox 'Allow modify own sound files'
                    if (this.radWLProhibitModifyDictations.Top > this.chkWLAllowModifyOwnSoundFiles.Bottom)
                    {
                        int diff = this.radWLProhibitModifySoundOnly.Height + this.chkWLAllowModifyOwnSoundFiles.Height;

                        // hide controls
                        this.radWLProhibitModifySoundOnly.Visible = false;
                        this.chkWLAllowModifyOwnSoundFiles.Visible = false;

                        // move different controls
                        this.radWLProhibitModifyDictations.Top -= diff;
                        this.chkWLAllowModifyOwnDictations.Top -= diff;

                        // resize group box
                        this.grpWLModifyDictations.Height -= diff;

                        // move anoher controls
                        this.lblWLOwnDictationExplanation.Top -= diff;

                        // resize tab
                        this.tabWLFileOperations.Height -= diff;
                    }

                    // when enterprise settings are visible we need to move lblWLNotifExplanation
                    // label down and resize layout
                    if (this.grpNotifControls.Height < this.chkNotifCriteria.Bottom)
                    {
                        this.grpNotifControls.Height = this.btnNotifyCriteriaModify.Bottom + 5;
                    }

                    // hide destination folder options for Transcriptionist
                    this.grpPRDestinationFolderSelection.Visible = false;
                }

                // This runs only on enterprise products and after the role-specific layout above
                // it.
                SetVisibilityOfChkWLShowAppWhenFinishingOrSuspending();
            }
            else
            {
                // when enterprise settings are not visible we need to move lblWLOwnDictationExplanation
                // label up and resize layout
                if (tabWLFileOperations.Height > this.grpWLModifyDictations.Bottom)
                {
                    // hide options
                    this.grpWLModifyDictations.Visible = false;
                    this.lblWLOwnDictationExplanation.Top -= this.grpWLModifyDictations.Height;
                    this.tabWLFileOperations.Height -= this.grpWLModifyDictations.Height;
                }

                // when enterprise settings are not visible we need to move lblWLNotifExplanation
                // label up and resize layout
                if (this.grpNotifControls.Height > this.chkNotifCriteria.Bottom)
                {
                    this.grpNotifControls.Height = this.chkNotifCriteria.Top;
                }
            }

            // Notifications tab => authors notifications when someone else finish his job
            this.grpNotifControls.Text = IsAuthor ? UICommonStrings.LABEL_NOTIFICATION_SETT_GROUPBOX_AUTHOR : UICommonStrings.LABEL_NOTIFICATION_SETT_GROUPBOX_TRANSCRIPTIONIST;
            this.lblWLNotifExplanation.Text = IsAuthor ? UICommonStrings.SETT_LABEL_WL_NOTIF_EXPLANATION_AUTH : ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.SETT_LABEL_WL_NOTIF_EXPLANATION_TRAN;
            lblDictEncryptPasswordExplanation.Text = IsAuthor ? UICommonStrings.SETT_LABEL_DICT_ENCR_PASSWD_EXPLANATION_AUTH : ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.SETT_LABEL_DICT_ENCR_PASSWD_EXPLANATION_TRAN;

            //  SpeechExec Pro Dictate
            if (IsDictateAppType)
            {
                this.chkDictDispDictDialogAtFinishTran.Visible = false;
                this.chkDictDispDictDialogAtSuspendTran.Visible = false;
                this.chkDictDispDictDialogBeforeStartTran.Visible = false;
                this.chkDictAutoStartNextDictation.Visible = false;

                this.grpPRFileHandling.Visible = false;//Bug 3492-03 ->2.ZD_SOX - Dictate: Hide option Enable Finish Dictation Application
                this.grpDictAutoConvAtDictFinish.Visible = false;
                this.grpDictAutoReusePreviousDictProp.Visible = false;

                if (this.grpSoundsAndAudioDevices.Top != this.grpRecordingDevice.Top)
                {
                    this.grpRecordingDevice.Visible = false;
                    this.grpSoundsAndAudioDevices.Top = this.grpRecordingDevice.Top;
                }
            }

            if (IsTranscribeAppType)
            {
                this.grpPRDictPropsShownInPR.Visible = false;

                this.chkWLShowAppWhenDPMConnected.Visible = false;

                this.grpWLAutoSend.Text = UICommonStrings.DELIVERY_AUTO_RECEIVE_GROUPBOX_TITLE_FOR_TRANSCRIBE;
                this.lblWLAutoSendExplanation.Text = UICommonStrings.DELIVERY_AUTO_RECEIVE_EXPLANATION_FOR_TRANSCRIBE;
                this.chkWLAutoSendEnabled.Text = UICommonStrings.DELIVERY_AUTO_RECEIVE_CHECKBOX_CAPTION_FOR_TRANSCRIBE;
                this.lblWLAutoSendEvery.Text = UICommonStrings.DELIVERY_AUTO_RECEIVE_INTERVAL_CAPTION_FOR_TRANSCRIBE;

                this.grpLocalWorkOptions.Visible = false;

            }

            // The UI-mode list and its labels are hidden. The appearance group is sized to 2.5
            // checkbox heights, so a 20-pixel checkbox gives 50. The int cast truncates, so 17
            // gives 42. The property group below is placed one checkbox height under it.
            if (IsDictateAppType || IsTranscribeAppType)
            {
                //hide the list and expand the groups ( workaround, since textbox is based on combobox)
                this.lblPRPlayerAppearExplanation.Visible = this.lblPRPlayerUIMode.Visible = this.cmbPRPlayerUIMode.Visible = false;
                this.grpPRPlayerAppear.Height = (int)(2.5 * (float)this.chkPRPlayerAlwaysOnTop.Height);
                this.grpPRDictPropsShownInPR.Top = this.grpPRPlayerAppear.Bottom + this.chkPRPlayerAlwaysOnTop.Height;
            }

            // Non-authors and Dictate get the transcribe-worded player captions, and the two
            // recorder panels are removed from the recorder group. This height change has no
            // geometry guard, so it is subtracted on every call that reaches it.
            if (!IsAuthor || IsDictateAppType)
            {
                this.grpPRPlayerAppear.Text = UICommonStrings.PR_APPEARANCE_GROUPBOX_TITLE_FOR_TRANSCRIBE;
                this.lblPRPlayerAppearExplanation.Text = UICommonStrings.PR_APPEARANCE_EXPLANATION_LABEL_FOR_TRANSCRIBE;

                this.grpPRPlayerFeatures.Text = UICommonStrings.PR_OPTIONS_GROUPBOX_TITLE_FOR_TRANSCRIBE;
                this.lblPRPlayerFeaturesExplanation.Text = UICommonStrings.PR_FEATURES_EXPLANATION_LABEL_FOR_TRANSCRIBE;
                this.chkPRUserLabelsEnabled.Text = UICommonStrings.PR_APPEARANCE_SHOW_DICT_PROP_CHECKBOX_CAPTION_FOR_DICTATE;

                this.panPRPushToTalk.Visible = false;
                this.panPRAppendMode.Visible = false;
                this.grpPRNewDictRecorderSettings.Height -= this.panPRPushToTalk.Height + this.panPRAppendMode.Height;
            }
            else
            {
                // Pro and other author setups take the designer captions again, undoing any
                // transcribe wording set on an earlier call.
                this.grpPRPlayerAppear.Text = resManager.GetString("grpPRPlayerAppear.Text");
                this.lblPRPlayerAppearExplanation.Text = resManager.GetString("lblPRPlayerAppearExplanation.Text");

                this.grpPRPlayerFeatures.Text = resManager.GetString("grpPRPlayerFeatures.Text");
                this.lblPRPlayerFeaturesExplanation.Text = resManager.GetString("lblPRPlayerFeaturesExplanation.Text");
                this.chkPRUserLabelsEnabled.Text = resManager.GetString("chkPRUserLabelsEnabled.Text");

                // When the settings object is AudioSettings, the append-mode panel is always
                // dropped. Push-to-talk is dropped as well when DisplayAudioSettingsInSpeechExec
                // is false. The group height shrinks by each removed panel, again without a guard.
                if (this.m_settObj is AudioSettings)
                {
                    // INFO: PRRecorderSettings ARE ALSO MARKED with AudioSettings
                    if (!DisplayAudioSettingsInSpeechExec)
                    {
                        this.panPRPushToTalk.Visible = false;
                        this.panPRAppendMode.Visible = false;
                        this.grpPRNewDictRecorderSettings.Height -= this.panPRPushToTalk.Height + this.panPRAppendMode.Height;
                    }
                    else
                    {
                        this.panPRAppendMode.Visible = false;
                        this.grpPRNewDictRecorderSettings.Height -= this.panPRAppendMode.Height;
                    }
                }
            }

            //=================================================================
            //--- Settings Hide in Professional =================
            if (!IsProAppType || IsAuthor)
            {
                this.grpTranscriptionistVisibility.Visible = false;
            }

            // SC User: hide add option for my own users
            if (!SpeechExec.Common.SystemSettings.AppType.I.IsEnterprise || IsAuthor)
            {
                // diff is the distance from the take-over checkbox up to the modify group.
                // Example: group Top 150, checkbox Top 120 gives 30, so the group moves to 120 and
                // the label and tab lose 30 pixels. These moves are not guarded by a geometry
                // check.
                int diff = this.grpWLModifyDictations.Top - this.chkWLAllowTakeOverDictations.Top;

                // hide checkbox
                this.chkWLAllowTakeOverDictations.Visible = false;

                // transport group
                this.grpWLModifyDictations.Top = this.grpWLModifyDictations.Top - diff;
                this.lblWLOwnDictationExplanation.Top = this.lblWLOwnDictationExplanation.Top - diff;
                this.tabWLFileOperations.Height = this.tabWLFileOperations.Height - diff;

                // hide 'My Own Users' group
                this.grpWLStartupFolder.Visible = false;
                this.lnkLblWLStartupFolders.Visible = false;

                // resize 'Startup sequence folders' group
                diff = this.lnkLblWLStartupFolders.Bottom - this.panFolderList.Bottom;
                this.panFolderList.Height += diff;

            }
            // SC Author or Active user: hide 'My Own Users' configuration
            else if (ApplicationInfo.I.IsInAdminMode)
            {
                this.grpWLStartupFolder.Visible = false;
                this.lnkLblWLStartupFolders.Visible = false;

                // resize 'Startup sequence folders' group
                int diff = this.lnkLblWLStartupFolders.Bottom - this.panFolderList.Bottom;
                this.panFolderList.Height += diff;

            }

            // SC Active user: hide add option for my own users
            else
            {
                // move 'startup group' near 'worklist options'
                int diff = this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height +
                           this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Height;
                this.grpWLStartupFolder.Top = this.grpWLStartupFolder.Top - diff;
                this.grpWLStartupFolder.Height = this.grpWLStartupFolder.Height + diff;
            }


            // hide 'Detect Background noise level' control in terminal services
            if (ObjectFactory.GetInstance<ISmAudioFunctionality>(false).IsRunningInTerminalServices)
            {
                // Under terminal services the background-noise standby indication is disabled only
                // in the USER working style. Admin styles keep it enabled.
                if (this.WorkingStyle == SettingsWorkingStyleEnum.USER)
                {
                    this.chkPRAcousticRecordStandbyIndication.Enabled = false;
                }
            }

            // The system-variable editor can be edited only in the SYSTEM_ADMIN style. Other
            // styles make it read-only and show the no-edit explanation instead of the designer
            // text.
            if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                variableEditor.ReadOnly = false;
                lblEntSystemVariablesExplanation.Text = resManager.GetString("lblEntSystemVariablesExplanation.Text");
            }
            else
            {
                variableEditor.ReadOnly = true;
				lblEntSystemVariablesExplanation.Text = UICommonStrings.LABEL_SYSTEM_VARIABLES_NO_EDIT;
            }

            if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN || WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                // The back-end connection test button is hidden for both admin styles. This method
                // does not show it again for other styles.
                this.btnTestBackEndServerConnection.Hide();
            }

            // Hide Enable Encryption after DPM download in Repr-E for users not displaying DPM Features
            if (!IsProAppType)
            {
                // These two flags are set for every non-Pro product without a height change. The
                // author branch earlier already shrank the group when this applies to authors.
                this.chkDPMEncryptAfterDPMDownload.Visible = false;
                this.lnkLblDPMEncrNormal.Visible = false;
                // A panel Bottom above the edit-properties checkbox's Top is the signal used here
                // to hide that checkbox and its label. The panel then copies the other panel's
                // height, and the change button lines up with that panel's button.
                if (this.panDictListVisibleColumns.Bottom < this.chkShowEditPropertiesCol.Top)
                {
                    this.chkShowEditPropertiesCol.Visible = false;
                    this.lblEditPropertiesColExplanation.Visible = false;
                    this.panDictListVisibleColumns.Height = this.panDictPropVisibleAndOrder.Height;
                    this.btnDictListColumnsChange.Top = this.btnChangeDictPropsVisibilityAndOrder.Top;
                }
            }
            else
            {
                this.chkDPMEncryptAfterDPMDownload.Visible = true;
                this.lnkLblDPMEncrNormal.Visible = true;

                // For Pro the change button goes 6 pixels above the checkbox, and the panel ends 6
                // pixels above the button. Example: checkbox Top 200 and button height 23 give
                // button Top 171, and a panel Top of 50 gives height 115.
                if (this.panDictListVisibleColumns.Bottom > this.chkShowEditPropertiesCol.Top)
                {
                    this.chkShowEditPropertiesCol.Visible = true;
                    this.lblEditPropertiesColExplanation.Visible = true;
                    this.btnDictListColumnsChange.Top = this.chkShowEditPropertiesCol.Top - this.btnDictListColumnsChange.Height - 6;
                    this.panDictListVisibleColumns.Height = this.btnDictListColumnsChange.Top - this.panDictListVisibleColumns.Top - 6;
                }
            }

            //In terminal services disable group of controls "PLayback device" and hide group of controls "Sounds and audio devices"
            if(ObjectFactory.GetInstance<ISmAudioFunctionality>(false).IsRunningInTerminalServices)
            {
                this.grpPlaybackDevice.Enabled = false;
                this.grpSoundsAndAudioDevices.Visible = false;
            }

            if(this.m_settObj is AudioSettings)
            {
                // For AudioSettings the sounds group is hidden even though earlier steps may have
                // moved or shown it.
                this.grpSoundsAndAudioDevices.Visible = false;
            }

            // modifying login type text if enterprise users are not supported
            if (GroupSettingsManager.I != null && GroupSettingsManager.I.LoginSettings != null && GroupSettingsManager.I.LoginSettings.LoginType != LoginTypeEnum.NoLogin)
            {
                radUseWindowsUserName.Text = string.Format(UICommonStrings.LABEL_USE_LOGGED_IN_USERNAME, Common.SystemSettings.SpeechExecEnvironment.I.UserName);
            }

            int dummyval = panel1.Height;
        }
    }
}
