/*
 * Builds part of the settings panel. It suspends layout, applies localized resources, and places
 * the file-operation, purge and list-layout controls with their event handlers.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using SpeechExec.Core.UI.WinForms.Interfaces;
using Appearance = Infragistics.Win.Appearance;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        /// <summary>
        /// Layout is suspended for many controls at the start, but this method never resumes it.
        /// </summary>
        private void InitializeComponentPart3()
        {
            var resources = new ComponentResourceManager(typeof(SettingsPanel));
            Appearance appearance = new Appearance();
            Appearance appearance2 = new Appearance();
            Appearance appearance3 = new Appearance();
            this.panSrEnabledAfterDpmDownload.ClientArea.SuspendLayout();
            this.panSrEnabledAfterDpmDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSrEnabledAfterDpmDownload)).BeginInit();
            this.panDpmSrSettingsDetails.ClientArea.SuspendLayout();
            this.panDpmSrSettingsDetails.SuspendLayout();
            this.tpSrOptions.SuspendLayout();
            this.pnlSrOptionsDock.ClientArea.SuspendLayout();
            this.pnlSrOptionsDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrRecordingFormat)).BeginInit();
            this.grbSrRecordingFormat.SuspendLayout();
            this.pnlSrOptionsFillPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrSyncRecognitionSettings)).BeginInit();
            this.grbSrSyncRecognitionSettings.SuspendLayout();
            this.pnlBatchCorrectionOptions.SuspendLayout();
            this.tpSrOfflineDragonRec.SuspendLayout();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSROfflineAutomaticRetry)).BeginInit();
            this.grbSROfflineAutomaticRetry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdSROfflineAutomaticRetryMaxRetries)).BeginInit();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSROfflineRecSettings)).BeginInit();
            this.grbSROfflineRecSettings.SuspendLayout();
            this.panOfflineSRRoamingFolderPath.ClientArea.SuspendLayout();
            this.panOfflineSRRoamingFolderPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOfflineSRRoamingFolderPath)).BeginInit();
            this.panOfflineSRDragonProfileOptions.ClientArea.SuspendLayout();
            this.panOfflineSRDragonProfileOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrQueue)).BeginInit();
            this.grbSrQueue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSrQueueNotEditableBecauseMasterSettingLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSrQueuePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSROfflineRecSettings)).BeginInit();
            this.tpEnterpriseWaitingList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpWaitingList)).BeginInit();
            this.grpWaitingList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaitingListPath)).BeginInit();
            this.tpWLLanguageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLanguageSettings)).BeginInit();
            this.grpLanguageSettings.SuspendLayout();
            this.tpSrDragonCorrection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrCorrectionWorkflowSettings)).BeginInit();
            this.grbSrCorrectionWorkflowSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbCorrectionWindowSettings)).BeginInit();
            this.grbCorrectionWindowSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumSrCorrectionAutoBackspaceWords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSRCorrectionExportSettings)).BeginInit();
            this.grpSRCorrectionExportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRFinishCorrectionExportPathError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSRFinishCorrectionExportPath)).BeginInit();
            this.tpSRExternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSRExternal)).BeginInit();
            this.grbSRExternal.SuspendLayout();
            this.tpSrRecordingSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSrRecordingColor)).BeginInit();
            this.groupBoxSrRecordingColor.SuspendLayout();
            this.panChooseRecordingColor.ClientArea.SuspendLayout();
            this.panChooseRecordingColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSRFinishRecordingExportAction)).BeginInit();
            this.grpSRFinishRecordingExportAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRFinishRecordingExportPathError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSRFinishRecordingExportPath)).BeginInit();
            this.pnlSrRecordingColorSettings.ClientArea.SuspendLayout();
            this.pnlSrRecordingColorSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSrRecordingColorOcsi)).BeginInit();
            this.tpSrTroubleshooting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDragonProfilesTroubleshooting)).BeginInit();
            this.grbDragonProfilesTroubleshooting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrTroubleshooting)).BeginInit();
            this.grbSrTroubleshooting.SuspendLayout();
            this.panel1.ClientArea.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSrKillDragonOcsi)).BeginInit();
            this.panSrActiveAcc.ClientArea.SuspendLayout();
            this.panSrActiveAcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSrActiveAccOcsi)).BeginInit();
            this.tpSROffline.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrOffline)).BeginInit();
            this.grbSrOffline.SuspendLayout();
            this.tpRulesTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRulesTemplates)).BeginInit();
            this.grpRulesTemplates.SuspendLayout();
            this.tpWLToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbToolbarCustomizer)).BeginInit();
            this.gbToolbarCustomizer.SuspendLayout();
            this.tpWLAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpWLAdvancedLogConfig)).BeginInit();
            this.grpWLAdvancedLogConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWLCustomLogFolderPathInvalid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWLCustomLogFolderPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpWLAdvancedCacheMaintenance)).BeginInit();
            this.grpWLAdvancedCacheMaintenance.SuspendLayout();
            this.tpEnterpriseInteroperability.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEntAutoImportSettingsUnavailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbEntAutoImportDictPropsFromSEEDB)).BeginInit();
            this.grbEntAutoImportDictPropsFromSEEDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntMasterDataServiceAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpEnterpriseInterop)).BeginInit();
            this.grpEnterpriseInterop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDataExchangeFileCreationPathInvalid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataExchangeFileCreationPathResolved)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataExchangeFileCreationPath)).BeginInit();
            this.tpSrDragonAdaptation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbAdaptation)).BeginInit();
            this.grbAdaptation.SuspendLayout();
            this.panSRAdaptAllRoamingProfile.ClientArea.SuspendLayout();
            this.panSRAdaptAllRoamingProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRAdaptAllRoamingProfileInfo)).BeginInit();
            this.panSRAdaptation.ClientArea.SuspendLayout();
            this.panSRAdaptation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRCollectAdaptation)).BeginInit();
            this.panSRAdaptationSchedules.ClientArea.SuspendLayout();
            this.panSRAdaptationSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSRVocExtSchedule)).BeginInit();
            this.grpSRVocExtSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRVocExtScheduleNoDaySelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdSRVocExtScheduleWeek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSRVocExtScheduleStartAt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSrAcousticAdaptError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSRAcousticAdaptSchedule)).BeginInit();
            this.grpSRAcousticAdaptSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRAcousticAdaptScheduleNoDaySelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdSRAcousticAdaptSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSRAcousticAdaptScheduleStartAt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSrVocExtError)).BeginInit();
            this.tpEnterprisePlugins.SuspendLayout();
            this.panExtensionCustomControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpExtensions)).BeginInit();
            this.grpExtensions.SuspendLayout();
            this.panExtensionEncryptionWarning.ClientArea.SuspendLayout();
            this.panExtensionEncryptionWarning.SuspendLayout();
            this.panExtensionArchivingWarning.ClientArea.SuspendLayout();
            this.panExtensionArchivingWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picExtensionPathInvalid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtensionPathResolved)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtensionPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab)).BeginInit();
            this.tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uacProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panTree
            // 
            resources.ApplyResources(this.panTree, "panTree");
            // 
            // tree
            // 
            resources.ApplyResources(this.tree, "tree");
            this.tree.BeforeActivate += new BeforeNodeChangedEventHandler(this.tree_BeforeActivate);
            // 
            // panRight.ClientArea
            // 
            this.panRight.ClientArea.Controls.Add(this.tab);
            resources.ApplyResources(this.panRight, "panRight");
            // 
            // panAll
            // 
            resources.ApplyResources(this.panAll, "panAll");
            // 
            // tpWLFileOpsFileOperations
            // 
            this.tpWLFileOpsFileOperations.Controls.Add(this.panWLFileOpsFileOperations);
            resources.ApplyResources(this.tpWLFileOpsFileOperations, "tpWLFileOpsFileOperations");
            this.tpWLFileOpsFileOperations.Name = "tpWLFileOpsFileOperations";
            // 
            // panWLFileOpsFileOperations.ClientArea
            // 
            this.panWLFileOpsFileOperations.ClientArea.Controls.Add(this.chkWLAutoResolveFilenameConflicts);
            this.panWLFileOpsFileOperations.ClientArea.Controls.Add(this.lblWLAutoResolveFilenameConflictsExplanation);
            this.panWLFileOpsFileOperations.ClientArea.Controls.Add(this.chkWLDeleteToRecycleBin);
            this.panWLFileOpsFileOperations.ClientArea.Controls.Add(this.chkWLDeleteToRecycleBinExplanation);
            // 
            // panWLFileOpsFileOperations
            // 
            resources.ApplyResources(this.panWLFileOpsFileOperations, "panWLFileOpsFileOperations");
            this.panWLFileOpsFileOperations.Name = "panWLFileOpsFileOperations";
            this.panWLFileOpsFileOperations.StyleLibraryName = "NEWSTYLESET";
            this.panWLFileOpsFileOperations.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // chkWLAutoResolveFilenameConflicts
            // 
            resources.ApplyResources(this.chkWLAutoResolveFilenameConflicts, "chkWLAutoResolveFilenameConflicts");
            this.chkWLAutoResolveFilenameConflicts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAutoResolveFilenameConflicts.Name = "chkWLAutoResolveFilenameConflicts";
            // 
            // lblWLAutoResolveFilenameConflictsExplanation
            // 
            resources.ApplyResources(this.lblWLAutoResolveFilenameConflictsExplanation, "lblWLAutoResolveFilenameConflictsExplanation");
            this.lblWLAutoResolveFilenameConflictsExplanation.Name = "lblWLAutoResolveFilenameConflictsExplanation";
            this.lblWLAutoResolveFilenameConflictsExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLAutoResolveFilenameConflictsExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkWLDeleteToRecycleBin
            // 
            resources.ApplyResources(this.chkWLDeleteToRecycleBin, "chkWLDeleteToRecycleBin");
            this.chkWLDeleteToRecycleBin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLDeleteToRecycleBin.Name = "chkWLDeleteToRecycleBin";
            // 
            // chkWLDeleteToRecycleBinExplanation
            // 
            resources.ApplyResources(this.chkWLDeleteToRecycleBinExplanation, "chkWLDeleteToRecycleBinExplanation");
            this.chkWLDeleteToRecycleBinExplanation.Name = "chkWLDeleteToRecycleBinExplanation";
            this.chkWLDeleteToRecycleBinExplanation.StyleLibraryName = "NEWSTYLESET";
            this.chkWLDeleteToRecycleBinExplanation.StyleSetName = "ULTRALABEL";
            // 
            // tpWLFileOpsDragAndDrop
            // 
            this.tpWLFileOpsDragAndDrop.Controls.Add(this.panWLFileOpsDragAndDrop);
            resources.ApplyResources(this.tpWLFileOpsDragAndDrop, "tpWLFileOpsDragAndDrop");
            this.tpWLFileOpsDragAndDrop.Name = "tpWLFileOpsDragAndDrop";
            // 
            // panWLFileOpsDragAndDrop.ClientArea
            // 
            this.panWLFileOpsDragAndDrop.ClientArea.Controls.Add(this.chkWLDragDropDictOutsideWithMetadata);
            this.panWLFileOpsDragAndDrop.ClientArea.Controls.Add(this.lblWLDragDropDictFromOutsideEnforceStateChangeDescription);
            this.panWLFileOpsDragAndDrop.ClientArea.Controls.Add(this.lblWLDragDropDictOutsideWithMetadataExplanation);
            this.panWLFileOpsDragAndDrop.ClientArea.Controls.Add(this.chkWLDragDropDictFromOutsideEnforceStateChange);
            // 
            // panWLFileOpsDragAndDrop
            // 
            resources.ApplyResources(this.panWLFileOpsDragAndDrop, "panWLFileOpsDragAndDrop");
            this.panWLFileOpsDragAndDrop.Name = "panWLFileOpsDragAndDrop";
            this.panWLFileOpsDragAndDrop.StyleLibraryName = "NEWSTYLESET";
            this.panWLFileOpsDragAndDrop.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // chkWLDragDropDictOutsideWithMetadata
            // 
            resources.ApplyResources(this.chkWLDragDropDictOutsideWithMetadata, "chkWLDragDropDictOutsideWithMetadata");
            this.chkWLDragDropDictOutsideWithMetadata.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLDragDropDictOutsideWithMetadata.Name = "chkWLDragDropDictOutsideWithMetadata";
            // 
            // lblWLDragDropDictFromOutsideEnforceStateChangeDescription
            // 
            resources.ApplyResources(this.lblWLDragDropDictFromOutsideEnforceStateChangeDescription, "lblWLDragDropDictFromOutsideEnforceStateChangeDescription");
            this.lblWLDragDropDictFromOutsideEnforceStateChangeDescription.Name = "lblWLDragDropDictFromOutsideEnforceStateChangeDescription";
            this.lblWLDragDropDictFromOutsideEnforceStateChangeDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblWLDragDropDictFromOutsideEnforceStateChangeDescription.StyleSetName = "ULTRALABEL";
            // 
            // lblWLDragDropDictOutsideWithMetadataExplanation
            // 
            resources.ApplyResources(this.lblWLDragDropDictOutsideWithMetadataExplanation, "lblWLDragDropDictOutsideWithMetadataExplanation");
            this.lblWLDragDropDictOutsideWithMetadataExplanation.Name = "lblWLDragDropDictOutsideWithMetadataExplanation";
            this.lblWLDragDropDictOutsideWithMetadataExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLDragDropDictOutsideWithMetadataExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkWLDragDropDictFromOutsideEnforceStateChange
            // 
            resources.ApplyResources(this.chkWLDragDropDictFromOutsideEnforceStateChange, "chkWLDragDropDictFromOutsideEnforceStateChange");
            this.chkWLDragDropDictFromOutsideEnforceStateChange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLDragDropDictFromOutsideEnforceStateChange.Name = "chkWLDragDropDictFromOutsideEnforceStateChange";
            // 
            // tpWLFileOpsDictationState
            // 
            this.tpWLFileOpsDictationState.Controls.Add(this.panWLFileOpsDictationState);
            resources.ApplyResources(this.tpWLFileOpsDictationState, "tpWLFileOpsDictationState");
            this.tpWLFileOpsDictationState.Name = "tpWLFileOpsDictationState";
            // 
            // panWLFileOpsDictationState.ClientArea
            // 
            this.panWLFileOpsDictationState.ClientArea.Controls.Add(this.chkWLAutomaticallyResetDictationPositionsWhenChangingDictationState);
            this.panWLFileOpsDictationState.ClientArea.Controls.Add(this.lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState);
            // 
            // panWLFileOpsDictationState
            // 
            resources.ApplyResources(this.panWLFileOpsDictationState, "panWLFileOpsDictationState");
            this.panWLFileOpsDictationState.Name = "panWLFileOpsDictationState";
            this.panWLFileOpsDictationState.StyleLibraryName = "NEWSTYLESET";
            this.panWLFileOpsDictationState.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // chkWLAutomaticallyResetDictationPositionsWhenChangingDictationState
            // 
            resources.ApplyResources(this.chkWLAutomaticallyResetDictationPositionsWhenChangingDictationState, "chkWLAutomaticallyResetDictationPositionsWhenChangingDictationState");
            this.chkWLAutomaticallyResetDictationPositionsWhenChangingDictationState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAutomaticallyResetDictationPositionsWhenChangingDictationState.Name = "chkWLAutomaticallyResetDictationPositionsWhenChangingDictationState";
            // 
            // lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState
            // 
            resources.ApplyResources(this.lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState, "lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState");
            this.lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState.Name = "lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState";
            this.lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState.StyleLibraryName = "NEWSTYLESET";
            this.lblWLAutomaticallyResetDictationPositionsWhenChangingDictationState.StyleSetName = "ULTRALABEL";
            // 
            // tpWLFileOpsDictationSecurity
            // 
            this.tpWLFileOpsDictationSecurity.Controls.Add(this.panWLFileOpsDictationSecurity);
            resources.ApplyResources(this.tpWLFileOpsDictationSecurity, "tpWLFileOpsDictationSecurity");
            this.tpWLFileOpsDictationSecurity.Name = "tpWLFileOpsDictationSecurity";
            // 
            // panWLFileOpsDictationSecurity.ClientArea
            // 
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.chkWLAllowTakeOverDictations);
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.lblWLOwnDictationExplanation);
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.chkWLAllowToDeleteDictManually);
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.grpWLModifyDictations);
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.lblWLAllowTypistToRenameDictManuallyExplanation);
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.radWLAllowDeleteOwnDictOnly);
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.chkWLAllowToRenameDictManually);
            this.panWLFileOpsDictationSecurity.ClientArea.Controls.Add(this.radWLAllowDeleteAllDict);
            // 
            // panWLFileOpsDictationSecurity
            // 
            resources.ApplyResources(this.panWLFileOpsDictationSecurity, "panWLFileOpsDictationSecurity");
            this.panWLFileOpsDictationSecurity.Name = "panWLFileOpsDictationSecurity";
            this.panWLFileOpsDictationSecurity.StyleLibraryName = "NEWSTYLESET";
            this.panWLFileOpsDictationSecurity.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // chkWLAllowTakeOverDictations
            // 
            resources.ApplyResources(this.chkWLAllowTakeOverDictations, "chkWLAllowTakeOverDictations");
            this.chkWLAllowTakeOverDictations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAllowTakeOverDictations.Name = "chkWLAllowTakeOverDictations";
            // 
            // lblWLOwnDictationExplanation
            // 
            resources.ApplyResources(this.lblWLOwnDictationExplanation, "lblWLOwnDictationExplanation");
            this.lblWLOwnDictationExplanation.Name = "lblWLOwnDictationExplanation";
            this.lblWLOwnDictationExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLOwnDictationExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkWLAllowToDeleteDictManually
            // 
            resources.ApplyResources(this.chkWLAllowToDeleteDictManually, "chkWLAllowToDeleteDictManually");
            this.chkWLAllowToDeleteDictManually.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAllowToDeleteDictManually.Name = "chkWLAllowToDeleteDictManually";
            // 
            // grpWLModifyDictations
            // 
            resources.ApplyResources(this.grpWLModifyDictations, "grpWLModifyDictations");
            this.grpWLModifyDictations.Controls.Add(this.chkWLAllowModifyOwnDictations);
            this.grpWLModifyDictations.Controls.Add(this.chkWLAllowModifyOwnSoundFiles);
            this.grpWLModifyDictations.Controls.Add(this.radWLProhibitModifyDictations);
            this.grpWLModifyDictations.Controls.Add(this.radWLProhibitModifySoundOnly);
            this.grpWLModifyDictations.Controls.Add(this.radWLAllowModifyAllDict);
            this.grpWLModifyDictations.Name = "grpWLModifyDictations";
            this.grpWLModifyDictations.StyleLibraryName = "NEWSTYLESET";
            this.grpWLModifyDictations.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkWLAllowModifyOwnDictations
            // 
            resources.ApplyResources(this.chkWLAllowModifyOwnDictations, "chkWLAllowModifyOwnDictations");
            this.chkWLAllowModifyOwnDictations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAllowModifyOwnDictations.Name = "chkWLAllowModifyOwnDictations";
            // 
            // chkWLAllowModifyOwnSoundFiles
            // 
            resources.ApplyResources(this.chkWLAllowModifyOwnSoundFiles, "chkWLAllowModifyOwnSoundFiles");
            this.chkWLAllowModifyOwnSoundFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAllowModifyOwnSoundFiles.Name = "chkWLAllowModifyOwnSoundFiles";
            // 
            // radWLProhibitModifyDictations
            // 
            resources.ApplyResources(this.radWLProhibitModifyDictations, "radWLProhibitModifyDictations");
            this.radWLProhibitModifyDictations.BackColor = System.Drawing.Color.Transparent;
            this.radWLProhibitModifyDictations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radWLProhibitModifyDictations.Name = "radWLProhibitModifyDictations";
            this.radWLProhibitModifyDictations.TabStop = true;
            this.radWLProhibitModifyDictations.UseVisualStyleBackColor = true;
            // 
            // radWLProhibitModifySoundOnly
            // 
            resources.ApplyResources(this.radWLProhibitModifySoundOnly, "radWLProhibitModifySoundOnly");
            this.radWLProhibitModifySoundOnly.BackColor = System.Drawing.Color.Transparent;
            this.radWLProhibitModifySoundOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radWLProhibitModifySoundOnly.Name = "radWLProhibitModifySoundOnly";
            this.radWLProhibitModifySoundOnly.TabStop = true;
            this.radWLProhibitModifySoundOnly.UseVisualStyleBackColor = true;
            // 
            // radWLAllowModifyAllDict
            // 
            resources.ApplyResources(this.radWLAllowModifyAllDict, "radWLAllowModifyAllDict");
            this.radWLAllowModifyAllDict.BackColor = System.Drawing.Color.Transparent;
            this.radWLAllowModifyAllDict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radWLAllowModifyAllDict.Name = "radWLAllowModifyAllDict";
            this.radWLAllowModifyAllDict.TabStop = true;
            this.radWLAllowModifyAllDict.UseVisualStyleBackColor = true;
            // 
            // lblWLAllowTypistToRenameDictManuallyExplanation
            // 
            resources.ApplyResources(this.lblWLAllowTypistToRenameDictManuallyExplanation, "lblWLAllowTypistToRenameDictManuallyExplanation");
            this.lblWLAllowTypistToRenameDictManuallyExplanation.Name = "lblWLAllowTypistToRenameDictManuallyExplanation";
            this.lblWLAllowTypistToRenameDictManuallyExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLAllowTypistToRenameDictManuallyExplanation.StyleSetName = "ULTRALABEL";
            // 
            // radWLAllowDeleteOwnDictOnly
            // 
            resources.ApplyResources(this.radWLAllowDeleteOwnDictOnly, "radWLAllowDeleteOwnDictOnly");
            this.radWLAllowDeleteOwnDictOnly.BackColor = System.Drawing.Color.Transparent;
            this.radWLAllowDeleteOwnDictOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radWLAllowDeleteOwnDictOnly.Name = "radWLAllowDeleteOwnDictOnly";
            this.radWLAllowDeleteOwnDictOnly.TabStop = true;
            this.radWLAllowDeleteOwnDictOnly.UseVisualStyleBackColor = true;
            // 
            // chkWLAllowToRenameDictManually
            // 
            resources.ApplyResources(this.chkWLAllowToRenameDictManually, "chkWLAllowToRenameDictManually");
            this.chkWLAllowToRenameDictManually.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAllowToRenameDictManually.Name = "chkWLAllowToRenameDictManually";
            // 
            // radWLAllowDeleteAllDict
            // 
            resources.ApplyResources(this.radWLAllowDeleteAllDict, "radWLAllowDeleteAllDict");
            this.radWLAllowDeleteAllDict.BackColor = System.Drawing.Color.Transparent;
            this.radWLAllowDeleteAllDict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radWLAllowDeleteAllDict.Name = "radWLAllowDeleteAllDict";
            this.radWLAllowDeleteAllDict.TabStop = true;
            this.radWLAllowDeleteAllDict.UseVisualStyleBackColor = true;
            // 
            // tpCommon
            // 
            this.tpCommon.Controls.Add(this.panPurgeCommon);
            resources.ApplyResources(this.tpCommon, "tpCommon");
            this.tpCommon.Name = "tpCommon";
            // 
            // panPurgeCommon.ClientArea
            // 
            this.panPurgeCommon.ClientArea.Controls.Add(this.chkWLManualPurgeEnabled);
            this.panPurgeCommon.ClientArea.Controls.Add(this.label7);
            this.panPurgeCommon.ClientArea.Controls.Add(this.radWLPurgeAll);
            this.panPurgeCommon.ClientArea.Controls.Add(this.gbPurgeCommon);
            this.panPurgeCommon.ClientArea.Controls.Add(this.radWLPurgeIndi);
            this.panPurgeCommon.ClientArea.Controls.Add(this.chkWLPurgeEnabled);
            this.panPurgeCommon.ClientArea.Controls.Add(this.lnkLblPurgeNow);
            // 
            // panPurgeCommon
            // 
            resources.ApplyResources(this.panPurgeCommon, "panPurgeCommon");
            this.panPurgeCommon.Name = "panPurgeCommon";
            this.panPurgeCommon.StyleLibraryName = "NEWSTYLESET";
            this.panPurgeCommon.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // chkWLManualPurgeEnabled
            // 
            resources.ApplyResources(this.chkWLManualPurgeEnabled, "chkWLManualPurgeEnabled");
            this.chkWLManualPurgeEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLManualPurgeEnabled.Name = "chkWLManualPurgeEnabled";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.StyleLibraryName = "NEWSTYLESET";
            this.label7.StyleSetName = "ULTRALABEL";
            // 
            // radWLPurgeAll
            // 
            resources.ApplyResources(this.radWLPurgeAll, "radWLPurgeAll");
            this.radWLPurgeAll.BackColor = System.Drawing.Color.Transparent;
            this.radWLPurgeAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radWLPurgeAll.Name = "radWLPurgeAll";
            this.radWLPurgeAll.UseVisualStyleBackColor = true;
            // 
            // gbPurgeCommon
            // 
            resources.ApplyResources(this.gbPurgeCommon, "gbPurgeCommon");
            this.gbPurgeCommon.Controls.Add(this.lblPurgeDays);
            this.gbPurgeCommon.Controls.Add(this.chkWLDontPurgeAttachedDocs);
            this.gbPurgeCommon.Controls.Add(this.unumWLPurgeDays);
            this.gbPurgeCommon.Controls.Add(this.lblPurgeOlderThanCommon);
            this.gbPurgeCommon.Controls.Add(this.chkWLPurgingEnableAllFolders);
            this.gbPurgeCommon.Name = "gbPurgeCommon";
            this.gbPurgeCommon.StyleLibraryName = "NEWSTYLESET";
            this.gbPurgeCommon.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblPurgeDays
            // 
            resources.ApplyResources(this.lblPurgeDays, "lblPurgeDays");
            this.lblPurgeDays.Name = "lblPurgeDays";
            this.lblPurgeDays.StyleLibraryName = "NEWSTYLESET";
            this.lblPurgeDays.StyleSetName = "ULTRALABEL";
            // 
            // chkWLDontPurgeAttachedDocs
            // 
            resources.ApplyResources(this.chkWLDontPurgeAttachedDocs, "chkWLDontPurgeAttachedDocs");
            this.chkWLDontPurgeAttachedDocs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLDontPurgeAttachedDocs.Name = "chkWLDontPurgeAttachedDocs";
            this.chkWLDontPurgeAttachedDocs.UseVisualStyleBackColor = true;
            // 
            // unumWLPurgeDays
            // 
            appearance.BackColor = System.Drawing.Color.White;
            this.unumWLPurgeDays.Appearance = appearance;
            this.unumWLPurgeDays.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumWLPurgeDays, "unumWLPurgeDays");
            this.unumWLPurgeDays.Name = "unumWLPurgeDays";
            this.unumWLPurgeDays.PromptChar = ' ';
            this.unumWLPurgeDays.StyleLibraryName = "NEWSTYLESET";
            this.unumWLPurgeDays.StyleSetName = "ULTRANUMEDITOR";
            // 
            // lblPurgeOlderThanCommon
            // 
            resources.ApplyResources(this.lblPurgeOlderThanCommon, "lblPurgeOlderThanCommon");
            this.lblPurgeOlderThanCommon.Name = "lblPurgeOlderThanCommon";
            this.lblPurgeOlderThanCommon.StyleLibraryName = "NEWSTYLESET";
            this.lblPurgeOlderThanCommon.StyleSetName = "ULTRALABEL";
            // 
            // chkWLPurgingEnableAllFolders
            // 
            resources.ApplyResources(this.chkWLPurgingEnableAllFolders, "chkWLPurgingEnableAllFolders");
            this.chkWLPurgingEnableAllFolders.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLPurgingEnableAllFolders.Name = "chkWLPurgingEnableAllFolders";
            this.chkWLPurgingEnableAllFolders.UseVisualStyleBackColor = true;
            // 
            // radWLPurgeIndi
            // 
            resources.ApplyResources(this.radWLPurgeIndi, "radWLPurgeIndi");
            this.radWLPurgeIndi.BackColor = System.Drawing.Color.Transparent;
            this.radWLPurgeIndi.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radWLPurgeIndi.Name = "radWLPurgeIndi";
            this.radWLPurgeIndi.UseVisualStyleBackColor = true;
            // 
            // chkWLPurgeEnabled
            // 
            resources.ApplyResources(this.chkWLPurgeEnabled, "chkWLPurgeEnabled");
            this.chkWLPurgeEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLPurgeEnabled.Name = "chkWLPurgeEnabled";
            this.chkWLPurgeEnabled.UseVisualStyleBackColor = true;
            // 
            // lnkLblPurgeNow
            // 
            resources.ApplyResources(this.lnkLblPurgeNow, "lnkLblPurgeNow");
            this.lnkLblPurgeNow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lnkLblPurgeNow.Name = "lnkLblPurgeNow";
            this.lnkLblPurgeNow.TabStop = true;
            this.lnkLblPurgeNow.UseCompatibleTextRendering = true;
            this.lnkLblPurgeNow.UseLinkAreaTags = true;
            this.lnkLblPurgeNow.Click += new System.EventHandler(this.lnkLblPurgeNow_Click);
            // 
            // tpArchive
            // 
            this.tpArchive.Controls.Add(this.panPurgeArchive);
            resources.ApplyResources(this.tpArchive, "tpArchive");
            this.tpArchive.Name = "tpArchive";
            // 
            // panPurgeArchive.ClientArea
            // 
            this.panPurgeArchive.ClientArea.Controls.Add(this.gbFolderSettingsArchive);
            // 
            // panPurgeArchive
            // 
            resources.ApplyResources(this.panPurgeArchive, "panPurgeArchive");
            this.panPurgeArchive.Name = "panPurgeArchive";
            this.panPurgeArchive.StyleLibraryName = "NEWSTYLESET";
            this.panPurgeArchive.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // gbFolderSettingsArchive
            // 
            resources.ApplyResources(this.gbFolderSettingsArchive, "gbFolderSettingsArchive");
            this.gbFolderSettingsArchive.Controls.Add(this.pictureBox3);
            this.gbFolderSettingsArchive.Controls.Add(this.lblWLPurgingArchiveUnit);
            this.gbFolderSettingsArchive.Controls.Add(this.chkWLPurgingArchiveKeepDocs);
            this.gbFolderSettingsArchive.Controls.Add(this.unumWLPurgingArchiveDays);
            this.gbFolderSettingsArchive.Controls.Add(this.lblWLPurgingArchiveDays);
            this.gbFolderSettingsArchive.Controls.Add(this.chkWLPurgingArchiveEnabled);
            this.gbFolderSettingsArchive.Name = "gbFolderSettingsArchive";
            this.gbFolderSettingsArchive.StyleLibraryName = "NEWSTYLESET";
            this.gbFolderSettingsArchive.StyleSetName = "ULTRAGRPBOX";
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lblWLPurgingArchiveUnit
            // 
            resources.ApplyResources(this.lblWLPurgingArchiveUnit, "lblWLPurgingArchiveUnit");
            this.lblWLPurgingArchiveUnit.Name = "lblWLPurgingArchiveUnit";
            this.lblWLPurgingArchiveUnit.StyleLibraryName = "NEWSTYLESET";
            this.lblWLPurgingArchiveUnit.StyleSetName = "ULTRALABEL";
            // 
            // chkWLPurgingArchiveKeepDocs
            // 
            resources.ApplyResources(this.chkWLPurgingArchiveKeepDocs, "chkWLPurgingArchiveKeepDocs");
            this.chkWLPurgingArchiveKeepDocs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLPurgingArchiveKeepDocs.Name = "chkWLPurgingArchiveKeepDocs";
            this.chkWLPurgingArchiveKeepDocs.UseVisualStyleBackColor = true;
            // 
            // unumWLPurgingArchiveDays
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            this.unumWLPurgingArchiveDays.Appearance = appearance2;
            this.unumWLPurgingArchiveDays.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumWLPurgingArchiveDays, "unumWLPurgingArchiveDays");
            this.unumWLPurgingArchiveDays.Name = "unumWLPurgingArchiveDays";
            this.unumWLPurgingArchiveDays.PromptChar = ' ';
            this.unumWLPurgingArchiveDays.StyleLibraryName = "NEWSTYLESET";
            this.unumWLPurgingArchiveDays.StyleSetName = "ULTRANUMEDITOR";
            // 
            // lblWLPurgingArchiveDays
            // 
            resources.ApplyResources(this.lblWLPurgingArchiveDays, "lblWLPurgingArchiveDays");
            this.lblWLPurgingArchiveDays.Name = "lblWLPurgingArchiveDays";
            this.lblWLPurgingArchiveDays.StyleLibraryName = "NEWSTYLESET";
            this.lblWLPurgingArchiveDays.StyleSetName = "ULTRALABEL";
            // 
            // chkWLPurgingArchiveEnabled
            // 
            resources.ApplyResources(this.chkWLPurgingArchiveEnabled, "chkWLPurgingArchiveEnabled");
            this.chkWLPurgingArchiveEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLPurgingArchiveEnabled.Name = "chkWLPurgingArchiveEnabled";
            this.chkWLPurgingArchiveEnabled.UseVisualStyleBackColor = true;
            // 
            // tpBackup
            // 
            this.tpBackup.Controls.Add(this.panPurgeBackup);
            resources.ApplyResources(this.tpBackup, "tpBackup");
            this.tpBackup.Name = "tpBackup";
            // 
            // panPurgeBackup.ClientArea
            // 
            this.panPurgeBackup.ClientArea.Controls.Add(this.gbFolderSettingsBackup);
            // 
            // panPurgeBackup
            // 
            resources.ApplyResources(this.panPurgeBackup, "panPurgeBackup");
            this.panPurgeBackup.Name = "panPurgeBackup";
            this.panPurgeBackup.StyleLibraryName = "NEWSTYLESET";
            this.panPurgeBackup.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // gbFolderSettingsBackup
            // 
            resources.ApplyResources(this.gbFolderSettingsBackup, "gbFolderSettingsBackup");
            this.gbFolderSettingsBackup.Controls.Add(this.pictureBox4);
            this.gbFolderSettingsBackup.Controls.Add(this.lblWLPurgingBackupUnit);
            this.gbFolderSettingsBackup.Controls.Add(this.chkWLPurgingBackupKeepDocs);
            this.gbFolderSettingsBackup.Controls.Add(this.unumWLPurgingBackupDays);
            this.gbFolderSettingsBackup.Controls.Add(this.lblWLPurgingBackupDays);
            this.gbFolderSettingsBackup.Controls.Add(this.chkWLPurgingBackupEnabled);
            this.gbFolderSettingsBackup.Name = "gbFolderSettingsBackup";
            this.gbFolderSettingsBackup.StyleLibraryName = "NEWSTYLESET";
            this.gbFolderSettingsBackup.StyleSetName = "ULTRAGRPBOX";
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // lblWLPurgingBackupUnit
            // 
            resources.ApplyResources(this.lblWLPurgingBackupUnit, "lblWLPurgingBackupUnit");
            this.lblWLPurgingBackupUnit.Name = "lblWLPurgingBackupUnit";
            this.lblWLPurgingBackupUnit.StyleLibraryName = "NEWSTYLESET";
            this.lblWLPurgingBackupUnit.StyleSetName = "ULTRALABEL";
            // 
            // chkWLPurgingBackupKeepDocs
            // 
            resources.ApplyResources(this.chkWLPurgingBackupKeepDocs, "chkWLPurgingBackupKeepDocs");
            this.chkWLPurgingBackupKeepDocs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLPurgingBackupKeepDocs.Name = "chkWLPurgingBackupKeepDocs";
            this.chkWLPurgingBackupKeepDocs.UseVisualStyleBackColor = true;
            // 
            // unumWLPurgingBackupDays
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            this.unumWLPurgingBackupDays.Appearance = appearance3;
            this.unumWLPurgingBackupDays.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumWLPurgingBackupDays, "unumWLPurgingBackupDays");
            this.unumWLPurgingBackupDays.Name = "unumWLPurgingBackupDays";
            this.unumWLPurgingBackupDays.PromptChar = ' ';
            this.unumWLPurgingBackupDays.StyleLibraryName = "NEWSTYLESET";
            this.unumWLPurgingBackupDays.StyleSetName = "ULTRANUMEDITOR";
            // 
            // lblWLPurgingBackupDays
            // 
            resources.ApplyResources(this.lblWLPurgingBackupDays, "lblWLPurgingBackupDays");
            this.lblWLPurgingBackupDays.Name = "lblWLPurgingBackupDays";
            this.lblWLPurgingBackupDays.StyleLibraryName = "NEWSTYLESET";
            this.lblWLPurgingBackupDays.StyleSetName = "ULTRALABEL";
            // 
            // chkWLPurgingBackupEnabled
            // 
            resources.ApplyResources(this.chkWLPurgingBackupEnabled, "chkWLPurgingBackupEnabled");
            this.chkWLPurgingBackupEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLPurgingBackupEnabled.Name = "chkWLPurgingBackupEnabled";
            this.chkWLPurgingBackupEnabled.UseVisualStyleBackColor = true;
            // 
            // tpWLLayoutDictProp
            // 
            this.tpWLLayoutDictProp.Controls.Add(this.panWLLayoutDictProp);
            resources.ApplyResources(this.tpWLLayoutDictProp, "tpWLLayoutDictProp");
            this.tpWLLayoutDictProp.Name = "tpWLLayoutDictProp";
            // 
            // panWLLayoutDictProp.ClientArea
            // 
            this.panWLLayoutDictProp.ClientArea.Controls.Add(this.lblDictPropsVisibilityAndOrder);
            this.panWLLayoutDictProp.ClientArea.Controls.Add(this.txtDictPropsOrder);
            this.panWLLayoutDictProp.ClientArea.Controls.Add(this.txtDictPropsHidden);
            this.panWLLayoutDictProp.ClientArea.Controls.Add(this.lblDictPropsVisibilityAndOrder2);
            this.panWLLayoutDictProp.ClientArea.Controls.Add(this.btnChangeDictPropsVisibilityAndOrder);
            this.panWLLayoutDictProp.ClientArea.Controls.Add(this.panDictPropVisibleAndOrder);
            // 
            // panWLLayoutDictProp
            // 
            resources.ApplyResources(this.panWLLayoutDictProp, "panWLLayoutDictProp");
            this.panWLLayoutDictProp.Name = "panWLLayoutDictProp";
            this.panWLLayoutDictProp.StyleLibraryName = "NEWSTYLESET";
            this.panWLLayoutDictProp.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lblDictPropsVisibilityAndOrder
            // 
            resources.ApplyResources(this.lblDictPropsVisibilityAndOrder, "lblDictPropsVisibilityAndOrder");
            this.lblDictPropsVisibilityAndOrder.Name = "lblDictPropsVisibilityAndOrder";
            this.lblDictPropsVisibilityAndOrder.StyleLibraryName = "NEWSTYLESET";
            this.lblDictPropsVisibilityAndOrder.StyleSetName = "ULTRALABEL";
            // 
            // txtDictPropsOrder
            // 
            resources.ApplyResources(this.txtDictPropsOrder, "txtDictPropsOrder");
            this.txtDictPropsOrder.Name = "txtDictPropsOrder";
            this.txtDictPropsOrder.StyleLibraryName = "NEWSTYLESET";
            this.txtDictPropsOrder.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // txtDictPropsHidden
            // 
            resources.ApplyResources(this.txtDictPropsHidden, "txtDictPropsHidden");
            this.txtDictPropsHidden.Name = "txtDictPropsHidden";
            this.txtDictPropsHidden.StyleLibraryName = "NEWSTYLESET";
            this.txtDictPropsHidden.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblDictPropsVisibilityAndOrder2
            // 
            resources.ApplyResources(this.lblDictPropsVisibilityAndOrder2, "lblDictPropsVisibilityAndOrder2");
            this.lblDictPropsVisibilityAndOrder2.Name = "lblDictPropsVisibilityAndOrder2";
            this.lblDictPropsVisibilityAndOrder2.StyleLibraryName = "NEWSTYLESET";
            this.lblDictPropsVisibilityAndOrder2.StyleSetName = "ULTRALABEL";
            // 
            // btnChangeDictPropsVisibilityAndOrder
            // 
            resources.ApplyResources(this.btnChangeDictPropsVisibilityAndOrder, "btnChangeDictPropsVisibilityAndOrder");
            this.btnChangeDictPropsVisibilityAndOrder.Name = "btnChangeDictPropsVisibilityAndOrder";
            this.btnChangeDictPropsVisibilityAndOrder.Click += new System.EventHandler(this.btnChangeDictPropsVisibilityAndOrder_Click);
            // 
            // panDictPropVisibleAndOrder
            // 
            resources.ApplyResources(this.panDictPropVisibleAndOrder, "panDictPropVisibleAndOrder");
            this.panDictPropVisibleAndOrder.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // panDictPropVisibleAndOrder.ClientArea
            // 
            this.panDictPropVisibleAndOrder.ClientArea.Controls.Add(this.lstDictPropVisibleAndOrder);
            this.panDictPropVisibleAndOrder.Name = "panDictPropVisibleAndOrder";
            this.panDictPropVisibleAndOrder.StyleLibraryName = "NEWSTYLESET";
            this.panDictPropVisibleAndOrder.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lstDictPropVisibleAndOrder
            // 
            resources.ApplyResources(this.lstDictPropVisibleAndOrder, "lstDictPropVisibleAndOrder");
            this.lstDictPropVisibleAndOrder.BackColor = System.Drawing.Color.White;
            this.lstDictPropVisibleAndOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstDictPropVisibleAndOrder.FormattingEnabled = true;
            this.lstDictPropVisibleAndOrder.Name = "lstDictPropVisibleAndOrder";
            this.lstDictPropVisibleAndOrder.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // tpWLLayoutDictListColumns
            // 
            this.tpWLLayoutDictListColumns.Controls.Add(this.panWLLayoutDictListColumns);
            resources.ApplyResources(this.tpWLLayoutDictListColumns, "tpWLLayoutDictListColumns");
            this.tpWLLayoutDictListColumns.Name = "tpWLLayoutDictListColumns";
            // 
            // panWLLayoutDictListColumns.ClientArea
            // 
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.lblEditPropertiesColExplanation);
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.lblDictListColumnsExplanation);
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.chkShowEditPropertiesCol);
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.btnDictListColumnsChange);
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.txtDictListColumnsHidden);
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.txtDictListColumnsOrder);
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.lblDictListColumns);
            this.panWLLayoutDictListColumns.ClientArea.Controls.Add(this.panDictListVisibleColumns);
            // 
            // panWLLayoutDictListColumns
            // 
            resources.ApplyResources(this.panWLLayoutDictListColumns, "panWLLayoutDictListColumns");
            this.panWLLayoutDictListColumns.Name = "panWLLayoutDictListColumns";
            this.panWLLayoutDictListColumns.StyleLibraryName = "NEWSTYLESET";
            this.panWLLayoutDictListColumns.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lblEditPropertiesColExplanation
            // 
            resources.ApplyResources(this.lblEditPropertiesColExplanation, "lblEditPropertiesColExplanation");
            this.lblEditPropertiesColExplanation.Name = "lblEditPropertiesColExplanation";
            this.lblEditPropertiesColExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblEditPropertiesColExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblDictListColumnsExplanation
            // 
            resources.ApplyResources(this.lblDictListColumnsExplanation, "lblDictListColumnsExplanation");
            this.lblDictListColumnsExplanation.Name = "lblDictListColumnsExplanation";
            this.lblDictListColumnsExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDictListColumnsExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkShowEditPropertiesCol
            // 
            resources.ApplyResources(this.chkShowEditPropertiesCol, "chkShowEditPropertiesCol");
            this.chkShowEditPropertiesCol.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkShowEditPropertiesCol.Name = "chkShowEditPropertiesCol";
            // 
            // btnDictListColumnsChange
            // 
            resources.ApplyResources(this.btnDictListColumnsChange, "btnDictListColumnsChange");
            this.btnDictListColumnsChange.Name = "btnDictListColumnsChange";
            this.btnDictListColumnsChange.Click += new System.EventHandler(this.btnDictListColumnsChange_Click);
            // 
            // txtDictListColumnsHidden
            // 
            resources.ApplyResources(this.txtDictListColumnsHidden, "txtDictListColumnsHidden");
            this.txtDictListColumnsHidden.Name = "txtDictListColumnsHidden";
            this.txtDictListColumnsHidden.StyleLibraryName = "NEWSTYLESET";
            this.txtDictListColumnsHidden.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // txtDictListColumnsOrder
            // 
            resources.ApplyResources(this.txtDictListColumnsOrder, "txtDictListColumnsOrder");
            this.txtDictListColumnsOrder.Name = "txtDictListColumnsOrder";
            this.txtDictListColumnsOrder.StyleLibraryName = "NEWSTYLESET";
            this.txtDictListColumnsOrder.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblDictListColumns
            // 
            resources.ApplyResources(this.lblDictListColumns, "lblDictListColumns");
            this.lblDictListColumns.Name = "lblDictListColumns";
            this.lblDictListColumns.StyleLibraryName = "NEWSTYLESET";
            this.lblDictListColumns.StyleSetName = "ULTRALABEL";
            // 
            // panDictListVisibleColumns
            // 
            resources.ApplyResources(this.panDictListVisibleColumns, "panDictListVisibleColumns");
            this.panDictListVisibleColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // panDictListVisibleColumns.ClientArea
            // 
            this.panDictListVisibleColumns.ClientArea.Controls.Add(this.lstDictListVisibleColumns);
            this.panDictListVisibleColumns.Name = "panDictListVisibleColumns";
            this.panDictListVisibleColumns.StyleLibraryName = "NEWSTYLESET";
            this.panDictListVisibleColumns.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lstDictListVisibleColumns
            // 
            resources.ApplyResources(this.lstDictListVisibleColumns, "lstDictListVisibleColumns");
            this.lstDictListVisibleColumns.BackColor = System.Drawing.Color.White;
            this.lstDictListVisibleColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstDictListVisibleColumns.FormattingEnabled = true;
            this.lstDictListVisibleColumns.Name = "lstDictListVisibleColumns";
            this.lstDictListVisibleColumns.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // tpWLLayoutDictListFilters
            // 
            this.tpWLLayoutDictListFilters.Controls.Add(this.panWLLayoutDictListFilters);
            resources.ApplyResources(this.tpWLLayoutDictListFilters, "tpWLLayoutDictListFilters");
            this.tpWLLayoutDictListFilters.Name = "tpWLLayoutDictListFilters";
            // 
            // panWLLayoutDictListFilters.ClientArea
            // 
            this.panWLLayoutDictListFilters.ClientArea.Controls.Add(this.lblDictListFilterLockExplanation);
            this.panWLLayoutDictListFilters.ClientArea.Controls.Add(this.cmbDictListFilterLock);
            this.panWLLayoutDictListFilters.ClientArea.Controls.Add(this.filterListPanel);
            this.panWLLayoutDictListFilters.ClientArea.Controls.Add(this.lblDictListFiltersExplanation);
            // 
            // panWLLayoutDictListFilters
            // 
            resources.ApplyResources(this.panWLLayoutDictListFilters, "panWLLayoutDictListFilters");
            this.panWLLayoutDictListFilters.Name = "panWLLayoutDictListFilters";
            this.panWLLayoutDictListFilters.StyleLibraryName = "NEWSTYLESET";
            this.panWLLayoutDictListFilters.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lblDictListFilterLockExplanation
            // 
            resources.ApplyResources(this.lblDictListFilterLockExplanation, "lblDictListFilterLockExplanation");
            this.lblDictListFilterLockExplanation.Name = "lblDictListFilterLockExplanation";
            this.lblDictListFilterLockExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDictListFilterLockExplanation.StyleSetName = "ULTRALABEL";
            // 
            // cmbDictListFilterLock
            // 
            resources.ApplyResources(this.cmbDictListFilterLock, "cmbDictListFilterLock");
            this.cmbDictListFilterLock.BackColor = System.Drawing.Color.White;
            this.cmbDictListFilterLock.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDictListFilterLock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbDictListFilterLock.Name = "cmbDictListFilterLock";
            this.cmbDictListFilterLock.SelectedIndexChanged += new System.EventHandler(this.cmbDictListFilterLock_SelectedIndexChanged);
            // 
            // filterListPanel
            // 
            resources.ApplyResources(this.filterListPanel, "filterListPanel");
            this.filterListPanel.Name = "filterListPanel";
            this.filterListPanel.SelectableColumns = null;
            // 
            // lblDictListFiltersExplanation
            // 
            resources.ApplyResources(this.lblDictListFiltersExplanation, "lblDictListFiltersExplanation");
            this.lblDictListFiltersExplanation.Name = "lblDictListFiltersExplanation";
            this.lblDictListFiltersExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDictListFiltersExplanation.StyleSetName = "ULTRALABEL";
            // 
            // tpPRFeatures
            // 
            this.tpPRFeatures.Controls.Add(this.panDummy02);
        }
    }
}
