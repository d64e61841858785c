/*
 * Builds the settings tab strip, giving each tab a key that matches its page and localized
 * resources, then sets up the tooltip and error providers and resumes layout.
 */
#pragma warning disable 1591

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    using System;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinErrorProvider;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinMaskedEdit;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinToolTip;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;
    using System.ComponentModel;
    using System.Drawing;

    public partial class SettingsPanel
    {
        /// <summary>
        /// ResumeLayout(false) skips any pending relayout, so PerformLayout runs only on the
        /// containers that call it here.
        /// </summary>
        private void InitializeComponentPart12()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof (SettingsPanel));
            UltraTab ultraTab11 = new UltraTab();
            UltraTab ultraTab12 = new UltraTab();
            UltraTab ultraTab13 = new UltraTab();
            UltraTab ultraTab14 = new UltraTab();
            UltraTab ultraTab15 = new UltraTab();
            UltraTab ultraTab16 = new UltraTab();
            UltraTab ultraTab17 = new UltraTab();
            UltraTab ultraTab18 = new UltraTab();
            UltraTab ultraTab19 = new UltraTab();
            UltraTab ultraTab20 = new UltraTab();
            UltraTab ultraTab21 = new UltraTab();
            UltraTab ultraTab22 = new UltraTab();
            UltraTab ultraTab23 = new UltraTab();
            UltraTab ultraTab24 = new UltraTab();
            UltraTab ultraTab25 = new UltraTab();
            UltraTab ultraTab26 = new UltraTab();
            UltraTab ultraTab27 = new UltraTab();
            UltraTab ultraTab28 = new UltraTab();
            UltraTab ultraTab29 = new UltraTab();
            UltraTab ultraTab30 = new UltraTab();
            UltraTab ultraTab31 = new UltraTab();
            UltraTab ultraTab32 = new UltraTab();
            UltraTab ultraTab33 = new UltraTab();
            UltraTab ultraTab34 = new UltraTab();
            UltraTab ultraTab35 = new UltraTab();
            UltraTab ultraTab36 = new UltraTab();
            UltraTab ultraTab37 = new UltraTab();
            UltraTab ultraTab38 = new UltraTab();
            UltraTab ultraTab39 = new UltraTab();
            UltraTab ultraTab40 = new UltraTab();
            UltraTab ultraTab41 = new UltraTab();
            UltraTab ultraTab42 = new UltraTab();
            UltraTab ultraTab43 = new UltraTab();
            UltraTab ultraTab44 = new UltraTab();
            UltraTab ultraTab45 = new UltraTab();
            UltraTab ultraTab46 = new UltraTab();
            UltraTab ultraTab47 = new UltraTab();
            UltraTab ultraTab48 = new UltraTab();
            UltraTab ultraTab49 = new UltraTab();
            UltraTab ultraTab50 = new UltraTab();
            UltraTab ultraTab51 = new UltraTab();
            UltraTab ultraTab52 = new UltraTab();
            UltraTab ultraTab53 = new UltraTab();
            UltraTab ultraTab54 = new UltraTab();
            UltraTab ultraTab55 = new UltraTab();
            UltraTab ultraTab56 = new UltraTab();
            UltraTab ultraTab57 = new UltraTab();
            UltraTab ultraTab58 = new UltraTab();
            UltraTab ultraTab59 = new UltraTab();
            UltraTab ultraTab60 = new UltraTab();
            UltraTab ultraTab61 = new UltraTab();
            UltraTab ultraTab62 = new UltraTab();
            UltraTab ultraTab63 = new UltraTab();
            UltraTab ultraTab64 = new UltraTab();
            UltraTab ultraTab65 = new UltraTab();
            UltraTab ultraTab66 = new UltraTab();
            UltraTab ultraTab67 = new UltraTab();
            UltraTab ultraTab68 = new UltraTab();
            UltraTab ultraTab69 = new UltraTab();
            UltraTab ultraTab70 = new UltraTab();
            UltraTab ultraTab71 = new UltraTab();
            UltraTab ultraTab72 = new UltraTab();
            UltraTab ultraTab73 = new UltraTab();
            UltraTab ultraTab74 = new UltraTab();
            UltraTab ultraTab75 = new UltraTab();
            UltraTab ultraTab76 = new UltraTab();
            UltraTab ultraTab77 = new UltraTab();
            UltraTab ultraTab78 = new UltraTab();

            ultraTab11.Key = "tpPRFeatures";
            ultraTab11.TabPage = this.tpPRFeatures;
            resources.ApplyResources(ultraTab11, "ultraTab11");
            ultraTab11.ForceApplyResources = "";
            ultraTab12.Key = "tpDPMDeliveryAfterDownload";
            ultraTab12.TabPage = this.tpDPMDeliveryAfterDownload;
            resources.ApplyResources(ultraTab12, "ultraTab12");
            ultraTab12.ForceApplyResources = "";
            ultraTab13.Key = "tpDPMDownloadedDicts";
            ultraTab13.TabPage = this.tpDPMDownloadedDicts;
            resources.ApplyResources(ultraTab13, "ultraTab13");
            ultraTab13.ForceApplyResources = "";
            ultraTab14.Key = "tpDictManualDelivery";
            ultraTab14.TabPage = this.tpDictManualDelivery;
            resources.ApplyResources(ultraTab14, "ultraTab14");
            ultraTab14.ForceApplyResources = "";
            ultraTab15.Key = "tpDictFinishDictCommon";
            ultraTab15.TabPage = this.tpDictFinishDictCommon;
            resources.ApplyResources(ultraTab15, "ultraTab15");
            ultraTab15.ForceApplyResources = "";
            ultraTab16.Key = "tpDictAutoConvert";
            ultraTab16.TabPage = this.tpDictAutoConvert;
            resources.ApplyResources(ultraTab16, "ultraTab16");
            ultraTab16.ForceApplyResources = "";
            ultraTab17.Key = "tpDelDialUp";
            ultraTab17.TabPage = this.tpDelDialUp;
            resources.ApplyResources(ultraTab17, "ultraTab17");
            ultraTab17.ForceApplyResources = "";
            ultraTab18.Key = "tpDelEmail";
            ultraTab18.TabPage = this.tpDelEmail;
            resources.ApplyResources(ultraTab18, "ultraTab18");
            ultraTab18.ForceApplyResources = "";
            ultraTab19.Key = "tpDPMAdvConf";
            ultraTab19.TabPage = this.tpDPMAdvConf;
            resources.ApplyResources(ultraTab19, "ultraTab19");
            ultraTab19.ForceApplyResources = "";
            ultraTab20.Key = "tpDPMProgramOptions";
            ultraTab20.TabPage = this.tpDPMProgramOptions;
            resources.ApplyResources(ultraTab20, "ultraTab20");
            ultraTab20.ForceApplyResources = "";
            ultraTab21.Key = "tpWLBarcode";
            ultraTab21.TabPage = this.tpWLBarcode;
            resources.ApplyResources(ultraTab21, "ultraTab21");
            ultraTab21.ForceApplyResources = "";
            ultraTab22.Key = "tpDelFTP";
            ultraTab22.TabPage = this.tpDelFTP;
            resources.ApplyResources(ultraTab22, "ultraTab22");
            ultraTab22.ForceApplyResources = "";
            ultraTab23.Key = "tpPRAppearance";
            ultraTab23.TabPage = this.tpPRAppearance;
            resources.ApplyResources(ultraTab23, "ultraTab23");
            ultraTab23.ForceApplyResources = "";
            ultraTab24.Key = "tpWLHotkeys";
            ultraTab24.TabPage = this.tpWLHotkeys;
            resources.ApplyResources(ultraTab24, "ultraTab24");
            ultraTab24.ForceApplyResources = "";
            ultraTab25.Key = "tpRulesAuthorProfiles";
            ultraTab25.TabPage = this.tpRulesAuthorProfiles;
            resources.ApplyResources(ultraTab25, "ultraTab25");
            ultraTab25.ForceApplyResources = "";
            ultraTab26.Key = "tpDictUserPrefs";
            ultraTab26.TabPage = this.tpDictUserPrefs;
            resources.ApplyResources(ultraTab26, "ultraTab26");
            ultraTab26.ForceApplyResources = "";
            ultraTab27.Key = "tpDPMPath";
            ultraTab27.TabPage = this.tpDPMPath;
            resources.ApplyResources(ultraTab27, "ultraTab27");
            ultraTab27.ForceApplyResources = "";
            ultraTab28.Key = "tpPRFootControl";
            ultraTab28.TabPage = this.tpPRFootControl;
            resources.ApplyResources(ultraTab28, "ultraTab28");
            ultraTab28.ForceApplyResources = "";
            ultraTab29.Key = "tpUpdProxy";
            ultraTab29.TabPage = this.tpUpdProxy;
            resources.ApplyResources(ultraTab29, "ultraTab29");
            ultraTab29.ForceApplyResources = "";
            ultraTab30.Key = "tpWLFolders";
            ultraTab30.TabPage = this.tpWLFolders;
            resources.ApplyResources(ultraTab30, "ultraTab30");
            ultraTab30.ForceApplyResources = "";
            ultraTab31.Key = "tpDictReceiveTransFinishedNotif";
            ultraTab31.TabPage = this.tpDictReceiveTransFinishedNotif;
            resources.ApplyResources(ultraTab31, "ultraTab31");
            ultraTab31.ForceApplyResources = "";
            ultraTab32.Key = "tpPRPlayback";
            ultraTab32.TabPage = this.tpPRPlayback;
            resources.ApplyResources(ultraTab32, "ultraTab32");
            ultraTab32.ForceApplyResources = "";
            ultraTab33.Key = "tpPRSpeechMike";
            ultraTab33.TabPage = this.tpPRSpeechMike;
            resources.ApplyResources(ultraTab33, "ultraTab33");
            ultraTab33.ForceApplyResources = "";
            ultraTab34.Key = "tpUpdSpeechExec";
            ultraTab34.TabPage = this.tpUpdSpeechExec;
            resources.ApplyResources(ultraTab34, "ultraTab34");
            ultraTab34.ForceApplyResources = "";
            ultraTab35.Key = "tpWLStartup";
            ultraTab35.TabPage = this.tpWLStartup;
            resources.ApplyResources(ultraTab35, "ultraTab35");
            ultraTab35.ForceApplyResources = "";
            ultraTab36.Key = "tpRulesSubfolders";
            ultraTab36.TabPage = this.tpRulesSubfolders;
            resources.ApplyResources(ultraTab36, "ultraTab36");
            ultraTab36.ForceApplyResources = "";
            ultraTab37.Key = "tpMikeWizard";
            ultraTab37.TabPage = this.tpMikeWizard;
            resources.ApplyResources(ultraTab37, "ultraTab37");
            ultraTab37.ForceApplyResources = "";
            ultraTab38.Key = "tpDictOpenSuspendTrans";
            ultraTab38.TabPage = this.tpDictOpenSuspendTrans;
            resources.ApplyResources(ultraTab38, "ultraTab38");
            ultraTab38.ForceApplyResources = "";
            ultraTab39.Key = "tpWLNotif";
            ultraTab39.TabPage = this.tpWLNotif;
            resources.ApplyResources(ultraTab39, "ultraTab39");
            ultraTab39.ForceApplyResources = "";
            ultraTab40.Key = "tpWLFileOperations";
            ultraTab40.TabPage = this.tpWLFileOperations;
            resources.ApplyResources(ultraTab40, "ultraTab40");
            ultraTab40.ForceApplyResources = "";
            ultraTab41.Key = "tpWLVisibility";
            ultraTab41.TabPage = this.tpWLVisibility;
            resources.ApplyResources(ultraTab41, "ultraTab41");
            ultraTab41.ForceApplyResources = "";
            ultraTab42.Key = "tpDictFinishTranscriptionTrans";
            ultraTab42.TabPage = this.tpDictFinishTranscriptionTrans;
            resources.ApplyResources(ultraTab42, "ultraTab42");
            ultraTab42.ForceApplyResources = "";
            ultraTab43.Key = "tpWLAutoSend";
            ultraTab43.TabPage = this.tpWLAutoSend;
            resources.ApplyResources(ultraTab43, "ultraTab43");
            ultraTab43.ForceApplyResources = "";
            ultraTab44.Key = "tpWLFilelist";
            ultraTab44.TabPage = this.tpWLFilelist;
            resources.ApplyResources(ultraTab44, "ultraTab44");
            ultraTab44.ForceApplyResources = "";
            ultraTab45.Key = "tpWLLicensing";
            ultraTab45.TabPage = this.tpWLLicensing;
            resources.ApplyResources(ultraTab45, "ultraTab45");
            ultraTab45.ForceApplyResources = "";
            ultraTab46.Key = "tpDPMWizard";
            ultraTab46.TabPage = this.tpDPMWizard;
            resources.ApplyResources(ultraTab46, "ultraTab46");
            ultraTab46.ForceApplyResources = "";
            ultraTab47.Key = "tpUpdDPM";
            ultraTab47.TabPage = this.tpUpdDPM;
            resources.ApplyResources(ultraTab47, "ultraTab47");
            ultraTab47.ForceApplyResources = "";
            ultraTab48.Key = "tpPRRecording";
            ultraTab48.TabPage = this.tpPRRecording;
            resources.ApplyResources(ultraTab48, "ultraTab48");
            ultraTab48.ForceApplyResources = "";
            ultraTab49.Key = "tpWLArchivePurge";
            ultraTab49.TabPage = this.tpWLArchivePurge;
            resources.ApplyResources(ultraTab49, "ultraTab49");
            ultraTab49.ForceApplyResources = "";
            ultraTab50.Key = "tpEncryptEncryptCommon";
            ultraTab50.TabPage = this.tpEncryptEncryptCommon;
            resources.ApplyResources(ultraTab50, "ultraTab50");
            ultraTab50.ForceApplyResources = "";
            ultraTab51.Key = "tpDictProp";
            ultraTab51.TabPage = this.tpDictProp;
            resources.ApplyResources(ultraTab51, "ultraTab51");
            ultraTab51.ForceApplyResources = "";
            ultraTab52.Key = "tpWLLayout";
            ultraTab52.TabPage = this.tpWLLayout;
            resources.ApplyResources(ultraTab52, "ultraTab52");
            ultraTab52.ForceApplyResources = "";
            ultraTab53.Key = "tpDPMDevSec";
            ultraTab53.TabPage = this.tpDPMDevSec;
            resources.ApplyResources(ultraTab53, "ultraTab53");
            ultraTab53.ForceApplyResources = "";
            ultraTab54.Key = "tpDPMAutoConv";
            ultraTab54.TabPage = this.tpDPMAutoConv;
            resources.ApplyResources(ultraTab54, "ultraTab54");
            ultraTab54.ForceApplyResources = "";
            ultraTab55.Key = "tpDictGeneralConfig";
            ultraTab55.TabPage = this.tpDictGeneralConfig;
            resources.ApplyResources(ultraTab55, "ultraTab55");
            ultraTab55.ForceApplyResources = "";
            ultraTab56.Key = "tpEnterpriseSettings";
            ultraTab56.TabPage = this.tpEnterpriseSettings;
            resources.ApplyResources(ultraTab56, "ultraTab56");
            ultraTab56.ForceApplyResources = "";
            ultraTab57.Key = "tpEnterpriseLicensing";
            ultraTab57.TabPage = this.tpEnterpriseLicensing;
            resources.ApplyResources(ultraTab57, "ultraTab57");
            ultraTab57.ForceApplyResources = "";
            ultraTab58.Key = "tpFootControlWizard";
            ultraTab58.TabPage = this.tpFootControlWizard;
            resources.ApplyResources(ultraTab58, "ultraTab58");
            ultraTab58.ForceApplyResources = "";
            ultraTab59.Key = "tpDictDocumentLink";
            ultraTab59.TabPage = this.tpDictDocumentLink;
            resources.ApplyResources(ultraTab59, "ultraTab59");
            ultraTab59.ForceApplyResources = "";
            ultraTab60.Key = "tpPRAudioDeviceSettings";
            ultraTab60.TabPage = this.tpPRAudioDeviceSettings;
            resources.ApplyResources(ultraTab60, "ultraTab60");
            ultraTab60.ForceApplyResources = "";
            ultraTab61.Key = "tpEnterpriseSystemVariables";
            ultraTab61.TabPage = this.tpEnterpriseSystemVariables;
            resources.ApplyResources(ultraTab61, "ultraTab61");
            ultraTab61.ForceApplyResources = "";
            ultraTab62.Key = "tpSrSettings";
            ultraTab62.TabPage = this.tpSrSettings;
            resources.ApplyResources(ultraTab62, "ultraTab62");
            ultraTab62.ForceApplyResources = "";
            ultraTab63.Key = "tpDpmSrSettings";
            ultraTab63.TabPage = this.tpDpmSrSettings;
            resources.ApplyResources(ultraTab63, "ultraTab63");
            ultraTab63.ForceApplyResources = "";
            ultraTab64.Key = "tpSrOptions";
            ultraTab64.TabPage = this.tpSrOptions;
            resources.ApplyResources(ultraTab64, "ultraTab64");
            ultraTab64.ForceApplyResources = "";
            ultraTab65.Key = "tpSrOfflineDragonRec";
            ultraTab65.TabPage = this.tpSrOfflineDragonRec;
            resources.ApplyResources(ultraTab65, "ultraTab65");
            ultraTab65.ForceApplyResources = "";
            ultraTab66.Key = "tpEnterpriseWaitingList";
            ultraTab66.TabPage = this.tpEnterpriseWaitingList;
            resources.ApplyResources(ultraTab66, "ultraTab66");
            ultraTab66.ForceApplyResources = "";
            ultraTab67.Key = "tpWLLanguageSettings";
            ultraTab67.TabPage = this.tpWLLanguageSettings;
            resources.ApplyResources(ultraTab67, "ultraTab67");
            ultraTab67.ForceApplyResources = "";
            ultraTab68.Key = "tpSrDragonCorrection";
            ultraTab68.TabPage = this.tpSrDragonCorrection;
            resources.ApplyResources(ultraTab68, "ultraTab68");
            ultraTab68.ForceApplyResources = "";
            ultraTab69.Key = "tpSRExternal";
            ultraTab69.TabPage = this.tpSRExternal;
            resources.ApplyResources(ultraTab69, "ultraTab69");
            ultraTab69.ForceApplyResources = "";
            ultraTab70.Key = "tpSrRecordingSettings";
            ultraTab70.TabPage = this.tpSrRecordingSettings;
            resources.ApplyResources(ultraTab70, "ultraTab70");
            ultraTab70.ForceApplyResources = "";
            ultraTab71.Key = "tpSrTroubleshooting";
            ultraTab71.TabPage = this.tpSrTroubleshooting;
            resources.ApplyResources(ultraTab71, "ultraTab71");
            ultraTab71.ForceApplyResources = "";
            ultraTab72.Key = "tpSROffline";
            ultraTab72.TabPage = this.tpSROffline;
            resources.ApplyResources(ultraTab72, "ultraTab72");
            ultraTab72.ForceApplyResources = "";
            ultraTab73.Key = "tpRulesTemplates";
            ultraTab73.TabPage = this.tpRulesTemplates;
            resources.ApplyResources(ultraTab73, "ultraTab73");
            ultraTab73.ForceApplyResources = "";
            ultraTab74.Key = "tpWLToolbar";
            ultraTab74.TabPage = this.tpWLToolbar;
            resources.ApplyResources(ultraTab74, "ultraTab74");
            ultraTab74.ForceApplyResources = "";
            ultraTab75.Key = "tpWLAdvanced";
            ultraTab75.TabPage = this.tpWLAdvanced;
            resources.ApplyResources(ultraTab75, "ultraTab75");
            ultraTab75.ForceApplyResources = "";
            ultraTab76.Key = "tpEnterpriseInteroperability";
            ultraTab76.TabPage = this.tpEnterpriseInteroperability;
            resources.ApplyResources(ultraTab76, "ultraTab76");
            ultraTab76.ForceApplyResources = "";
            ultraTab77.Key = "tpSrDragonAdaptation";
            ultraTab77.TabPage = this.tpSrDragonAdaptation;
            resources.ApplyResources(ultraTab77, "ultraTab77");
            ultraTab77.ForceApplyResources = "";
            ultraTab78.Key = "tpEnterprisePlugins";
            ultraTab78.TabPage = this.tpEnterprisePlugins;
            resources.ApplyResources(ultraTab78, "ultraTab78");
            ultraTab78.ForceApplyResources = "";
            this.tab.Tabs.AddRange(new UltraTab[] {
            ultraTab11,
            ultraTab12,
            ultraTab13,
            ultraTab14,
            ultraTab15,
            ultraTab16,
            ultraTab17,
            ultraTab18,
            ultraTab19,
            ultraTab20,
            ultraTab21,
            ultraTab22,
            ultraTab23,
            ultraTab24,
            ultraTab25,
            ultraTab26,
            ultraTab27,
            ultraTab28,
            ultraTab29,
            ultraTab30,
            ultraTab31,
            ultraTab32,
            ultraTab33,
            ultraTab34,
            ultraTab35,
            ultraTab36,
            ultraTab37,
            ultraTab38,
            ultraTab39,
            ultraTab40,
            ultraTab41,
            ultraTab42,
            ultraTab43,
            ultraTab44,
            ultraTab45,
            ultraTab46,
            ultraTab47,
            ultraTab48,
            ultraTab49,
            ultraTab50,
            ultraTab51,
            ultraTab52,
            ultraTab53,
            ultraTab54,
            ultraTab55,
            ultraTab56,
            ultraTab57,
            ultraTab58,
            ultraTab59,
            ultraTab60,
            ultraTab61,
            ultraTab62,
            ultraTab63,
            ultraTab64,
            ultraTab65,
            ultraTab66,
            ultraTab67,
            ultraTab68,
            ultraTab69,
            ultraTab70,
            ultraTab71,
            ultraTab72,
            ultraTab73,
            ultraTab74,
            ultraTab75,
            ultraTab76,
            ultraTab77,
            ultraTab78});
            this.tab.TabStop = false;
            this.tab.SelectedTabChanged += new SelectedTabChangedEventHandler(this.OnSettingsPageChanged);
            resources.ApplyResources(this.tpShared, "tpShared");
            this.tpShared.Name = "tpShared";
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.BackColor = System.Drawing.Color.Transparent;
            this.radioButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.StyleLibraryName = "NEWSTYLESET";
            this.label2.StyleSetName = "ULTRALABEL";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.StyleLibraryName = "NEWSTYLESET";
            this.label3.StyleSetName = "ULTRALABEL";
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = ToolTipDisplayStyle.Office2007;
            this.toolTipManager.MaxLength = 100;
            // 
            // errProvider
            // 
            this.errProvider.BlinkRate = 0;
            this.errProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.BlinkRate = 0;
            this.warningProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // uacProvider
            // 
            this.uacProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.uacProvider.ContainerControl = this;
            // 
            // SettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SettingsPanel";
            this.Load += new System.EventHandler(this.SettingsPanel_Load);
            this.panTree.ClientArea.ResumeLayout(false);
            this.panTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.panRight.ClientArea.ResumeLayout(false);
            this.panRight.ResumeLayout(false);
            this.panAll.ClientArea.ResumeLayout(false);
            this.panAll.ResumeLayout(false);
            this.tpWLFileOpsFileOperations.ResumeLayout(false);
            this.panWLFileOpsFileOperations.ClientArea.ResumeLayout(false);
            this.panWLFileOpsFileOperations.ResumeLayout(false);
            this.tpWLFileOpsDragAndDrop.ResumeLayout(false);
            this.panWLFileOpsDragAndDrop.ClientArea.ResumeLayout(false);
            this.panWLFileOpsDragAndDrop.ResumeLayout(false);
            this.tpWLFileOpsDictationState.ResumeLayout(false);
            this.panWLFileOpsDictationState.ClientArea.ResumeLayout(false);
            this.panWLFileOpsDictationState.ResumeLayout(false);
            this.tpWLFileOpsDictationSecurity.ResumeLayout(false);
            this.panWLFileOpsDictationSecurity.ClientArea.ResumeLayout(false);
            this.panWLFileOpsDictationSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWLModifyDictations)).EndInit();
            this.grpWLModifyDictations.ResumeLayout(false);
            this.tpCommon.ResumeLayout(false);
            this.panPurgeCommon.ClientArea.ResumeLayout(false);
            this.panPurgeCommon.ClientArea.PerformLayout();
            this.panPurgeCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbPurgeCommon)).EndInit();
            this.gbPurgeCommon.ResumeLayout(false);
            this.gbPurgeCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumWLPurgeDays)).EndInit();
            this.tpArchive.ResumeLayout(false);
            this.panPurgeArchive.ClientArea.ResumeLayout(false);
            this.panPurgeArchive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFolderSettingsArchive)).EndInit();
            this.gbFolderSettingsArchive.ResumeLayout(false);
            this.gbFolderSettingsArchive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unumWLPurgingArchiveDays)).EndInit();
            this.tpBackup.ResumeLayout(false);
            this.panPurgeBackup.ClientArea.ResumeLayout(false);
            this.panPurgeBackup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFolderSettingsBackup)).EndInit();
            this.gbFolderSettingsBackup.ResumeLayout(false);
            this.gbFolderSettingsBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unumWLPurgingBackupDays)).EndInit();
            this.tpWLLayoutDictProp.ResumeLayout(false);
            this.panWLLayoutDictProp.ClientArea.ResumeLayout(false);
            this.panWLLayoutDictProp.ClientArea.PerformLayout();
            this.panWLLayoutDictProp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDictPropsOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDictPropsHidden)).EndInit();
            this.panDictPropVisibleAndOrder.ClientArea.ResumeLayout(false);
            this.panDictPropVisibleAndOrder.ResumeLayout(false);
            this.tpWLLayoutDictListColumns.ResumeLayout(false);
            this.panWLLayoutDictListColumns.ClientArea.ResumeLayout(false);
            this.panWLLayoutDictListColumns.ClientArea.PerformLayout();
            this.panWLLayoutDictListColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDictListColumnsHidden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDictListColumnsOrder)).EndInit();
            this.panDictListVisibleColumns.ClientArea.ResumeLayout(false);
            this.panDictListVisibleColumns.ResumeLayout(false);
            this.tpWLLayoutDictListFilters.ResumeLayout(false);
            this.panWLLayoutDictListFilters.ClientArea.ResumeLayout(false);
            this.panWLLayoutDictListFilters.ResumeLayout(false);
            this.tpPRFeatures.ResumeLayout(false);
            this.panDummy02.ClientArea.ResumeLayout(false);
            this.panDummy02.ResumeLayout(false);
            this.panPRFeaturesAll.ClientArea.ResumeLayout(false);
            this.panPRFeaturesAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPRFileHandling)).EndInit();
            this.grpPRFileHandling.ResumeLayout(false);
            this.panPRFeaturesInstructions.ClientArea.ResumeLayout(false);
            this.panPRFeaturesInstructions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPRPlayerFeatures)).EndInit();
            this.grpPRPlayerFeatures.ResumeLayout(false);
            this.tpDPMDeliveryAfterDownload.ResumeLayout(false);
            this.panDummy48.ClientArea.ResumeLayout(false);
            this.panDummy48.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDPMDelAfterDownloadDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMDelAfterDownload)).EndInit();
            this.grpDPMDelAfterDownload.ResumeLayout(false);
            this.tpDPMDownloadedDicts.ResumeLayout(false);
            this.panDummy47.ClientArea.ResumeLayout(false);
            this.panDummy47.ResumeLayout(false);
            this.panDPMDownloadedDictations.ClientArea.ResumeLayout(false);
            this.panDPMDownloadedDictations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMDownloadedDicts)).EndInit();
            this.grpDPMDownloadedDicts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMDownloadDictProp)).EndInit();
            this.grpDPMDownloadDictProp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDPMEncryptAfterDPMDownloadDisabled)).EndInit();
            this.panDPMDownloadedDictationsSpacer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMRenameDownloadedDictFilenameUsingDictProps)).EndInit();
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.ResumeLayout(false);
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMRenameDownloadedDictFilenameDictPropIDs)).EndInit();
            this.tpDictManualDelivery.ResumeLayout(false);
            this.panDummy12.ClientArea.ResumeLayout(false);
            this.panDummy12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictManualDelivery)).EndInit();
            this.grpDictManualDelivery.ResumeLayout(false);
            this.tpDictFinishDictCommon.ResumeLayout(false);
            this.panDummy10.ClientArea.ResumeLayout(false);
            this.panDummy10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictFinishedOtherOptions)).EndInit();
            this.grpDictFinishedOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAutoDeliveryFinishOptionSendToSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSRDictFinishOptions)).EndInit();
            this.grpSRDictFinishOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSrDictFinishOptionsWarningWithSpeechKitEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDictFinishSpeechLiveServiceOptionNoEncryptionWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDictFinishSpeechLiveServiceOptionWarningNotAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSrDictFinishOptionsWarningWithoutSREnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSrDictFinishOptionsWarningWithSREnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDictRenameNewDictFilenameUsingDictProps)).EndInit();
            this.grpDictRenameNewDictFilenameUsingDictProps.ResumeLayout(false);
            this.grpDictRenameNewDictFilenameUsingDictProps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDictRenameNewDictFilenameDictPropIDs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDictFinishedDeliveryAuthor)).EndInit();
            this.grpDictFinishedDeliveryAuthor.ResumeLayout(false);
            this.tpDictAutoConvert.ResumeLayout(false);
            this.panDummy01.ClientArea.ResumeLayout(false);
            this.panDummy01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picConvertWarningFinishOptionSendToSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDictAutoConvAtDictFinish)).EndInit();
            this.grpDictAutoConvAtDictFinish.ResumeLayout(false);
            this.panDictAutoConvAtDictFinishAudioSettings.ClientArea.ResumeLayout(false);
            this.panDictAutoConvAtDictFinishAudioSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictAutoConvAtDictFinishAudioSettings)).EndInit();
            this.grpDictAutoConvAtDictFinishAudioSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictAutoConvAtFileOpen)).EndInit();
            this.grpDictAutoConvAtFileOpen.ResumeLayout(false);
            this.panDictAutoConvAtFileOpenAudioSettings.ClientArea.ResumeLayout(false);
            this.panDictAutoConvAtFileOpenAudioSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictAutoConvAtFileOpenAudioSettings)).EndInit();
            this.grpDictAutoConvAtFileOpenAudioSettings.ResumeLayout(false);
            this.tpDelDialUp.ResumeLayout(false);
            this.panDummy35.ClientArea.ResumeLayout(false);
            this.panDummy35.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDelDialUp)).EndInit();
            this.grpDelDialUp.ResumeLayout(false);
            this.tpDelEmail.ResumeLayout(false);
            this.panDummy33.ClientArea.ResumeLayout(false);
            this.panDummy33.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDelEMailSettings)).EndInit();
            this.grpDelEMailSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDelEmailOptions)).EndInit();
            this.grpDelEmailOptions.ResumeLayout(false);
            this.tpDPMAdvConf.ResumeLayout(false);
            this.panDummy44.ClientArea.ResumeLayout(false);
            this.panDummy44.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMResetDevice)).EndInit();
            this.grpDPMResetDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMTransferFromToDevice)).EndInit();
            this.grpDPMTransferFromToDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMImportExportConfig)).EndInit();
            this.grpDPMImportExportConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMAdvDevConf)).EndInit();
            this.grpDPMAdvDevConf.ResumeLayout(false);
            this.tpDPMProgramOptions.ResumeLayout(false);
            this.panDummy32.ClientArea.ResumeLayout(false);
            this.panDummy32.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMProgramSettings)).EndInit();
            this.grpDPMProgramSettings.ResumeLayout(false);
            this.tpWLBarcode.ResumeLayout(false);
            this.panDummy41.ClientArea.ResumeLayout(false);
            this.panDummy41.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBarcodeOpenCreateDictation)).EndInit();
            this.grpBarcodeOpenCreateDictation.ResumeLayout(false);
            this.panBarcodeAllOptions.ClientArea.ResumeLayout(false);
            this.panBarcodeAllOptions.ResumeLayout(false);
            this.panBarcodeCheckboxes.ClientArea.ResumeLayout(false);
            this.panBarcodeCheckboxes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBarcodeInput)).EndInit();
            this.grpBarcodeInput.ResumeLayout(false);
            this.grpBarcodeInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcodeTargetPropertiesIDs)).EndInit();
            this.tpDelFTP.ResumeLayout(false);
            this.panDummy34.ClientArea.ResumeLayout(false);
            this.panDummy34.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDelFTPSettings)).EndInit();
            this.grpDelFTPSettings.ResumeLayout(false);
            this.tpPRAppearance.ResumeLayout(false);
            this.panDummy07.ClientArea.ResumeLayout(false);
            this.panDummy07.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPRDestinationFolderSelection)).EndInit();
            this.grpPRDestinationFolderSelection.ResumeLayout(false);
            this.panPRAppearanceContainer.ClientArea.ResumeLayout(false);
            this.panPRAppearanceContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPRPlayerAppear)).EndInit();
            this.grpPRPlayerAppear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPRDictPropsShownInPR)).EndInit();
            this.grpPRDictPropsShownInPR.ResumeLayout(false);
            this.grpPRDictPropsShownInPR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPRUserLabelsIDs)).EndInit();
            this.tpWLHotkeys.ResumeLayout(false);
            this.panDummy26.ClientArea.ResumeLayout(false);
            this.panDummy26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpHotkeys)).EndInit();
            this.grpHotkeys.ResumeLayout(false);
            this.tpRulesAuthorProfiles.ResumeLayout(false);
            this.panDummy18.ClientArea.ResumeLayout(false);
            this.panDummy18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictAuthorProfiles)).EndInit();
            this.grpDictAuthorProfiles.ResumeLayout(false);
            this.tpDictUserPrefs.ResumeLayout(false);
            this.panDummy08.ClientArea.ResumeLayout(false);
            this.panDummy08.ResumeLayout(false);
            this.panDictUserPrefAll.ClientArea.ResumeLayout(false);
            this.panDictUserPrefAll.ResumeLayout(false);
            this.panDictUserPrefSpacer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictUserPrefsTrans)).EndInit();
            this.grpDictUserPrefsTrans.ResumeLayout(false);
            this.grpDictUserPrefsTrans.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserDisplayedName)).EndInit();
            this.tpDPMPath.ResumeLayout(false);
            this.panDummy31.ClientArea.ResumeLayout(false);
            this.panDummy31.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMAssignPath)).EndInit();
            this.grpDPMAssignPath.ResumeLayout(false);
            this.grpDPMAssignPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMManuallyAssignedPath)).EndInit();
            this.tpPRFootControl.ResumeLayout(false);
            this.panDummy19.ClientArea.ResumeLayout(false);
            this.panDummy19.ResumeLayout(false);
            this.panPRFootControlAll.ClientArea.ResumeLayout(false);
            this.panPRFootControlAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpHWFootCOMPort)).EndInit();
            this.grpHWFootCOMPort.ResumeLayout(false);
            this.panPRFootControlHandsfree.ClientArea.ResumeLayout(false);
            this.panPRFootControlHandsfree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpHWFootcontrol)).EndInit();
            this.grpHWFootcontrol.ResumeLayout(false);
            this.tpUpdProxy.ResumeLayout(false);
            this.panDummy38.ClientArea.ResumeLayout(false);
            this.panDummy38.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdProxySettings)).EndInit();
            this.grpUpdProxySettings.ResumeLayout(false);
            this.grpUpdProxySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumUpdProxyPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpdProxyAddress)).EndInit();
            this.tpWLFolders.ResumeLayout(false);
            this.panDummy28.ClientArea.ResumeLayout(false);
            this.panDummy28.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWLFolders)).EndInit();
            this.grpWLFolders.ResumeLayout(false);
            this.tpDictReceiveTransFinishedNotif.ResumeLayout(false);
            this.panDummy11.ClientArea.ResumeLayout(false);
            this.panDummy11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDictReceiveTransFinNotif)).EndInit();
            this.grpDictReceiveTransFinNotif.ResumeLayout(false);
            this.tpPRPlayback.ResumeLayout(false);
            this.panDummy03.ClientArea.ResumeLayout(false);
            this.panDummy03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPRPlaybackSettings)).EndInit();
            this.grpPRPlaybackSettings.ResumeLayout(false);
            this.grpPRPlaybackSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumPRAutoBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unumPRWindingSpeed)).EndInit();
            this.tpPRSpeechMike.ResumeLayout(false);
            this.panDummy05.ClientArea.ResumeLayout(false);
            this.panDummy05.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpHWSpeechMikePremiumSettings)).EndInit();
            this.grpHWSpeechMikePremiumSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpHWSpeechMike)).EndInit();
            this.grpHWSpeechMike.ResumeLayout(false);
            this.tpUpdSpeechExec.ResumeLayout(false);
            this.panDummy36.ClientArea.ResumeLayout(false);
            this.panDummy36.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdSE)).EndInit();
            this.grpUpdSE.ResumeLayout(false);
            this.grpUpdSE.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumUpdSEDays)).EndInit();
            this.tpWLStartup.ResumeLayout(false);
            this.panDummy45.ClientArea.ResumeLayout(false);
            this.panDummy45.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWLStartupFolder)).EndInit();
            this.grpWLStartupFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWLStart)).EndInit();
            this.grpWLStart.ResumeLayout(false);
            this.grpWLStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumWLDelayStartupBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpWLAutoStart)).EndInit();
            this.grpWLAutoStart.ResumeLayout(false);
            this.tpRulesSubfolders.ResumeLayout(false);
            this.panDummy42.ClientArea.ResumeLayout(false);
            this.panDummy42.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRulesSubfolders)).EndInit();
            this.grpRulesSubfolders.ResumeLayout(false);
            this.grpRulesSubfolders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRulesSpecifySubfolderByDictPropertyIDs)).EndInit();
            this.tpMikeWizard.ResumeLayout(false);
            this.panDummy40.ClientArea.ResumeLayout(false);
            this.panDummy40.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMikeTroubleshooting)).EndInit();
            this.grpMikeTroubleshooting.ResumeLayout(false);
            this.grpMikeTroubleshooting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMikeWizard)).EndInit();
            this.grpMikeWizard.ResumeLayout(false);
            this.grpMikeWizard.PerformLayout();
            this.tpDictOpenSuspendTrans.ResumeLayout(false);
            this.panDummy13.ClientArea.ResumeLayout(false);
            this.panDummy13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBehExtApp1)).EndInit();
            this.grpBehExtApp1.ResumeLayout(false);
            this.grpBehExtApp1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBehExtApp1FileSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBehExtApp1CommandLine)).EndInit();
            this.tpWLNotif.ResumeLayout(false);
            this.panDummy24.ClientArea.ResumeLayout(false);
            this.panDummy24.ResumeLayout(false);
            this.panNotificationAll.ClientArea.ResumeLayout(false);
            this.panNotificationAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWLAutoCloseMessage)).EndInit();
            this.grpWLAutoCloseMessage.ResumeLayout(false);
            this.grpWLAutoCloseMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumNotifAutoCloseNotificationInterval)).EndInit();
            this.panNotificationSpacer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRemindControls)).EndInit();
            this.grpRemindControls.ResumeLayout(false);
            this.grpRemindControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumNotifReminderInterval)).EndInit();
            this.panNotificationSpacer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpNotifControls)).EndInit();
            this.grpNotifControls.ResumeLayout(false);
            this.grpNotifControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotifCriteriaBase64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotifyCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotifSoundNotificationFileSpec)).EndInit();
            this.tpWLFileOperations.ResumeLayout(false);
            this.panDummy23.ClientArea.ResumeLayout(false);
            this.panDummy23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabWLFileOperations)).EndInit();
            this.tabWLFileOperations.ResumeLayout(false);
            this.tpWLVisibility.ResumeLayout(false);
            this.panDummy27.ClientArea.ResumeLayout(false);
            this.panDummy27.ResumeLayout(false);
            this.panWLVisibility.ClientArea.ResumeLayout(false);
            this.panWLVisibility.ResumeLayout(false);
            this.panWLExitOptions.ClientArea.ResumeLayout(false);
            this.panWLExitOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpExit)).EndInit();
            this.grpExit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpTranscriptionistVisibility)).EndInit();
            this.grpTranscriptionistVisibility.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpAuthorWLVisibility)).EndInit();
            this.grpAuthorWLVisibility.ResumeLayout(false);
            this.panWLTroubleshootingSettingsSpacer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWLVisibilityTroubleshooting)).EndInit();
            this.grpWLVisibilityTroubleshooting.ResumeLayout(false);
            this.grpWLVisibilityTroubleshooting.PerformLayout();
            this.panWLCarouselSettingsSpacer.ResumeLayout(false);
        }
    }
}
#pragma warning restore 1591
