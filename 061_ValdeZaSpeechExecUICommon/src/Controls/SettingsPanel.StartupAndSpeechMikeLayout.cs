/*
 * Configures already-created settings-page controls with localized resources, style sets, numeric
 * ranges, nesting and click handlers.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using SpeechExec.Core.UI.WinForms.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        /// <summary>
        /// Every control field used here must be constructed before this runs, because this method
        /// only configures them.
        /// </summary>
        void InitializeComponentPart6()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPanel));

            var appearance8 = new Infragistics.Win.Appearance();
            var appearance9 = new Infragistics.Win.Appearance();
            var appearance10 = new Infragistics.Win.Appearance();
            var appearance11 = new Infragistics.Win.Appearance();
            var appearance12 = new Infragistics.Win.Appearance();
            var editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            var appearance13 = new Infragistics.Win.Appearance();
            var appearance14 = new Infragistics.Win.Appearance();
            var appearance15 = new Infragistics.Win.Appearance();
            var ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var ultraTab23 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var ultraTab24 = new Infragistics.Win.UltraWinTabControl.UltraTab();

            this.grpPRPlaybackSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpPRPlaybackSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkPRAutoResumePlaybackAfterPosChange
            // 
            resources.ApplyResources(this.chkPRAutoResumePlaybackAfterPosChange, "chkPRAutoResumePlaybackAfterPosChange");
            this.chkPRAutoResumePlaybackAfterPosChange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRAutoResumePlaybackAfterPosChange.Name = "chkPRAutoResumePlaybackAfterPosChange";
            this.chkPRAutoResumePlaybackAfterPosChange.UseVisualStyleBackColor = true;
            // 
            // chkPRAcousticSpokenInstructionIndication
            // 
            resources.ApplyResources(this.chkPRAcousticSpokenInstructionIndication, "chkPRAcousticSpokenInstructionIndication");
            this.chkPRAcousticSpokenInstructionIndication.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRAcousticSpokenInstructionIndication.Name = "chkPRAcousticSpokenInstructionIndication";
            //
            // unumPRAutoBS
            //
            appearance10.BackColor = System.Drawing.Color.White;
            this.unumPRAutoBS.Appearance = appearance10;
            this.unumPRAutoBS.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumPRAutoBS, "unumPRAutoBS");
            this.unumPRAutoBS.MaxValue = 60;
            this.unumPRAutoBS.MinValue = 0;
            this.unumPRAutoBS.Name = "unumPRAutoBS";
            this.unumPRAutoBS.PromptChar = ' ';
            this.unumPRAutoBS.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.unumPRAutoBS.StyleLibraryName = "NEWSTYLESET";
            this.unumPRAutoBS.StyleSetName = "ULTRANUMEDITOR";
            this.unumPRAutoBS.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            //
            // unumPRWindingSpeed
            //
            appearance11.BackColor = System.Drawing.Color.White;
            this.unumPRWindingSpeed.Appearance = appearance11;
            this.unumPRWindingSpeed.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumPRWindingSpeed, "unumPRWindingSpeed");
            this.unumPRWindingSpeed.MaxValue = 30;
            this.unumPRWindingSpeed.MinValue = 2;
            this.unumPRWindingSpeed.Name = "unumPRWindingSpeed";
            this.unumPRWindingSpeed.PromptChar = ' ';
            this.unumPRWindingSpeed.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.unumPRWindingSpeed.StyleLibraryName = "NEWSTYLESET";
            this.unumPRWindingSpeed.StyleSetName = "ULTRANUMEDITOR";
            this.unumPRWindingSpeed.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.unumPRWindingSpeed.Value = 5;
            // 
            // chkPRAcousticFeedback
            // 
            resources.ApplyResources(this.chkPRAcousticFeedback, "chkPRAcousticFeedback");
            this.chkPRAcousticFeedback.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRAcousticFeedback.Name = "chkPRAcousticFeedback";
            //
            // lblPRWindingSpeed
            //
            resources.ApplyResources(this.lblPRWindingSpeed, "lblPRWindingSpeed");
            this.lblPRWindingSpeed.Name = "lblPRWindingSpeed";
            this.lblPRWindingSpeed.StyleLibraryName = "NEWSTYLESET";
            this.lblPRWindingSpeed.StyleSetName = "ULTRALABEL";
            //
            // lblPRAutoBS
            //
            resources.ApplyResources(this.lblPRAutoBS, "lblPRAutoBS");
            this.lblPRAutoBS.Name = "lblPRAutoBS";
            this.lblPRAutoBS.StyleLibraryName = "NEWSTYLESET";
            this.lblPRAutoBS.StyleSetName = "ULTRALABEL";
            // 
            // chkPRAutoBackspace
            // 
            resources.ApplyResources(this.chkPRAutoBackspace, "chkPRAutoBackspace");
            this.chkPRAutoBackspace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRAutoBackspace.Name = "chkPRAutoBackspace";
            //
            // lblPRSec2
            //
            resources.ApplyResources(this.lblPRSec2, "lblPRSec2");
            this.lblPRSec2.Name = "lblPRSec2";
            this.lblPRSec2.StyleLibraryName = "NEWSTYLESET";
            this.lblPRSec2.StyleSetName = "ULTRALABEL";
            // 
            // tpPRSpeechMike
            // 
            this.tpPRSpeechMike.Controls.Add(this.panDummy05);
            resources.ApplyResources(this.tpPRSpeechMike, "tpPRSpeechMike");
            this.tpPRSpeechMike.Name = "tpPRSpeechMike";
            // 
            // panDummy05
            // 
            this.panDummy05.AutoScroll = true;
            // 
            // panDummy05.ClientArea
            // 
            this.panDummy05.ClientArea.Controls.Add(this.grpHWSpeechMikePremiumSettings);
            this.panDummy05.ClientArea.Controls.Add(this.grpHWSpeechMike);
            resources.ApplyResources(this.panDummy05, "panDummy05");
            this.panDummy05.Name = "panDummy05";
            // 
            // grpHWSpeechMikePremiumSettings
            // 
            resources.ApplyResources(this.grpHWSpeechMikePremiumSettings, "grpHWSpeechMikePremiumSettings");
            this.grpHWSpeechMikePremiumSettings.Controls.Add(this.chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk);
            this.grpHWSpeechMikePremiumSettings.Name = "grpHWSpeechMikePremiumSettings";
            this.grpHWSpeechMikePremiumSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpHWSpeechMikePremiumSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk
            // 
            resources.ApplyResources(this.chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk, "chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk");
            this.chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk.Name = "chkHWSpeechMikePremiumAutoStopRecordAfterOnDesk";
            // 
            // grpHWSpeechMike
            // 
            resources.ApplyResources(this.grpHWSpeechMike, "grpHWSpeechMike");
            this.grpHWSpeechMike.Controls.Add(this.chkHWSpMikeRECButtonCreateNewDict);
            this.grpHWSpeechMike.Controls.Add(this.chkHWEOLDoubleClick);
            this.grpHWSpeechMike.Controls.Add(this.chkHWEnableCMDForSpokenInstruction);
            this.grpHWSpeechMike.Name = "grpHWSpeechMike";
            this.grpHWSpeechMike.StyleLibraryName = "NEWSTYLESET";
            this.grpHWSpeechMike.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkHWSpMikeRECButtonCreateNewDict
            // 
            resources.ApplyResources(this.chkHWSpMikeRECButtonCreateNewDict, "chkHWSpMikeRECButtonCreateNewDict");
            this.chkHWSpMikeRECButtonCreateNewDict.Checked = true;
            this.chkHWSpMikeRECButtonCreateNewDict.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHWSpMikeRECButtonCreateNewDict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkHWSpMikeRECButtonCreateNewDict.Name = "chkHWSpMikeRECButtonCreateNewDict";
            // 
            // chkHWEOLDoubleClick
            // 
            resources.ApplyResources(this.chkHWEOLDoubleClick, "chkHWEOLDoubleClick");
            this.chkHWEOLDoubleClick.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkHWEOLDoubleClick.Name = "chkHWEOLDoubleClick";
            // 
            // chkHWEnableCMDForSpokenInstruction
            // 
            resources.ApplyResources(this.chkHWEnableCMDForSpokenInstruction, "chkHWEnableCMDForSpokenInstruction");
            this.chkHWEnableCMDForSpokenInstruction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkHWEnableCMDForSpokenInstruction.Name = "chkHWEnableCMDForSpokenInstruction";
            // 
            // tpUpdSpeechExec
            // 
            this.tpUpdSpeechExec.Controls.Add(this.panDummy36);
            resources.ApplyResources(this.tpUpdSpeechExec, "tpUpdSpeechExec");
            this.tpUpdSpeechExec.Name = "tpUpdSpeechExec";
            // 
            // panDummy36
            // 
            this.panDummy36.AutoScroll = true;
            // 
            // panDummy36.ClientArea
            // 
            this.panDummy36.ClientArea.Controls.Add(this.grpUpdSE);
            resources.ApplyResources(this.panDummy36, "panDummy36");
            this.panDummy36.Name = "panDummy36";
            // 
            // grpUpdSE
            // 
            resources.ApplyResources(this.grpUpdSE, "grpUpdSE");
            this.grpUpdSE.Controls.Add(this.unumUpdSEDays);
            this.grpUpdSE.Controls.Add(this.lblUpdSEExpl);
            this.grpUpdSE.Controls.Add(this.btnUpdSECheckNow);
            this.grpUpdSE.Controls.Add(this.lblUpdSEDays);
            this.grpUpdSE.Controls.Add(this.lblUpdSEEvery);
            this.grpUpdSE.Controls.Add(this.chkUpdSECheckAuto);
            this.grpUpdSE.Name = "grpUpdSE";
            this.grpUpdSE.StyleLibraryName = "NEWSTYLESET";
            this.grpUpdSE.StyleSetName = "ULTRAGRPBOX";
            // 
            // unumUpdSEDays
            // 
            resources.ApplyResources(this.unumUpdSEDays, "unumUpdSEDays");
            appearance12.BackColor = System.Drawing.Color.White;
            this.unumUpdSEDays.Appearance = appearance12;
            this.unumUpdSEDays.BackColor = System.Drawing.Color.White;
            this.unumUpdSEDays.MaxValue = 999;
            this.unumUpdSEDays.MinValue = 1;
            this.unumUpdSEDays.Name = "unumUpdSEDays";
            this.unumUpdSEDays.PromptChar = ' ';
            this.unumUpdSEDays.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.unumUpdSEDays.StyleLibraryName = "NEWSTYLESET";
            this.unumUpdSEDays.StyleSetName = "ULTRANUMEDITOR";
            this.unumUpdSEDays.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.unumUpdSEDays.Value = 14;
            // 
            // lblUpdSEExpl
            // 
            resources.ApplyResources(this.lblUpdSEExpl, "lblUpdSEExpl");
            this.lblUpdSEExpl.Name = "lblUpdSEExpl";
            this.lblUpdSEExpl.StyleLibraryName = "NEWSTYLESET";
            this.lblUpdSEExpl.StyleSetName = "ULTRALABEL";
            // 
            // btnUpdSECheckNow
            // 
            resources.ApplyResources(this.btnUpdSECheckNow, "btnUpdSECheckNow");
            this.btnUpdSECheckNow.Name = "btnUpdSECheckNow";
            this.btnUpdSECheckNow.Click += new System.EventHandler(this.btnUpdSECheckNow_Click);
            // 
            // lblUpdSEDays
            // 
            resources.ApplyResources(this.lblUpdSEDays, "lblUpdSEDays");
            this.lblUpdSEDays.Name = "lblUpdSEDays";
            this.lblUpdSEDays.StyleLibraryName = "NEWSTYLESET";
            this.lblUpdSEDays.StyleSetName = "ULTRALABEL";
            // 
            // lblUpdSEEvery
            // 
            resources.ApplyResources(this.lblUpdSEEvery, "lblUpdSEEvery");
            this.lblUpdSEEvery.Name = "lblUpdSEEvery";
            this.lblUpdSEEvery.StyleLibraryName = "NEWSTYLESET";
            this.lblUpdSEEvery.StyleSetName = "ULTRALABEL";
            // 
            // chkUpdSECheckAuto
            // 
            resources.ApplyResources(this.chkUpdSECheckAuto, "chkUpdSECheckAuto");
            this.chkUpdSECheckAuto.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkUpdSECheckAuto.Name = "chkUpdSECheckAuto";
            // 
            // tpWLStartup
            // 
            this.tpWLStartup.Controls.Add(this.panDummy45);
            resources.ApplyResources(this.tpWLStartup, "tpWLStartup");
            this.tpWLStartup.Name = "tpWLStartup";
            // 
            // panDummy45
            // 
            this.panDummy45.AutoScroll = true;
            // 
            // panDummy45.ClientArea
            // 
            this.panDummy45.ClientArea.Controls.Add(this.grpWLStartupFolder);
            this.panDummy45.ClientArea.Controls.Add(this.grpWLStart);
            this.panDummy45.ClientArea.Controls.Add(this.grpWLAutoStart);
            resources.ApplyResources(this.panDummy45, "panDummy45");
            this.panDummy45.Name = "panDummy45";
            // 
            // grpWLStartupFolder
            // 
            resources.ApplyResources(this.grpWLStartupFolder, "grpWLStartupFolder");
            this.grpWLStartupFolder.Controls.Add(this.panStartupFolder);
            this.grpWLStartupFolder.Controls.Add(this.lblWLStartupFolderExplanation);
            this.grpWLStartupFolder.Name = "grpWLStartupFolder";
            this.grpWLStartupFolder.StyleLibraryName = "NEWSTYLESET";
            this.grpWLStartupFolder.StyleSetName = "ULTRAGRPBOX";
            // 
            // panStartupFolder
            // 
            resources.ApplyResources(this.panStartupFolder, "panStartupFolder");
            this.panStartupFolder.Name = "panStartupFolder";
            // here we inform the control how to acquire tree node image if it needs to do so :
            this.panStartupFolder.GetTreeNodeImage += OnGetTreeNodeImage;
            // 
            // lblWLStartupFolderExplanation
            // 
            resources.ApplyResources(this.lblWLStartupFolderExplanation, "lblWLStartupFolderExplanation");
            this.lblWLStartupFolderExplanation.Name = "lblWLStartupFolderExplanation";
            this.lblWLStartupFolderExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLStartupFolderExplanation.StyleSetName = "ULTRALABEL";
            // 
            // grpWLStart
            // 
            resources.ApplyResources(this.grpWLStart, "grpWLStart");
            this.grpWLStart.Controls.Add(this.chkWLDisableRedemption);
            this.grpWLStart.Controls.Add(this.lblWLDisableRedemption);
            this.grpWLStart.Controls.Add(this.chkWLStartNewUserWizard);
            this.grpWLStart.Controls.Add(this.lblWLStartNewUserWizard);
            this.grpWLStart.Controls.Add(this.chkWLStartInHiddenMode);
            this.grpWLStart.Controls.Add(this.unumWLDelayStartupBy);
            this.grpWLStart.Controls.Add(this.lblWLDelayStartupBySeconds);
            this.grpWLStart.Controls.Add(this.lblWLDelayStartupBy);
            this.grpWLStart.Controls.Add(this.chkWLDelayAutoStartup);
            this.grpWLStart.Controls.Add(this.lblWLDelayStartupExplanation);
            this.grpWLStart.Controls.Add(this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec);
            this.grpWLStart.Controls.Add(this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec);
            this.grpWLStart.Name = "grpWLStart";
            this.grpWLStart.StyleLibraryName = "NEWSTYLESET";
            this.grpWLStart.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkWLDisableRedemption
            // 
            resources.ApplyResources(this.chkWLDisableRedemption, "chkWLDisableRedemption");
            this.chkWLDisableRedemption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLDisableRedemption.Name = "chkWLDisableRedemption";
            // 
            // lblWLDisableRedemption
            // 
            resources.ApplyResources(this.lblWLDisableRedemption, "lblWLDisableRedemption");
            this.lblWLDisableRedemption.Name = "lblWLDisableRedemption";
            this.lblWLDisableRedemption.StyleLibraryName = "NEWSTYLESET";
            this.lblWLDisableRedemption.StyleSetName = "ULTRALABEL";
            // 
            // chkWLStartNewUserWizard
            // 
            resources.ApplyResources(this.chkWLStartNewUserWizard, "chkWLStartNewUserWizard");
            this.chkWLStartNewUserWizard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLStartNewUserWizard.Name = "chkWLStartNewUserWizard";
            // 
            // lblWLStartNewUserWizard
            // 
            resources.ApplyResources(this.lblWLStartNewUserWizard, "lblWLStartNewUserWizard");
            this.lblWLStartNewUserWizard.Name = "lblWLStartNewUserWizard";
            this.lblWLStartNewUserWizard.StyleLibraryName = "NEWSTYLESET";
            this.lblWLStartNewUserWizard.StyleSetName = "ULTRALABEL";
            // 
            // chkWLStartInHiddenMode
            // 
            resources.ApplyResources(this.chkWLStartInHiddenMode, "chkWLStartInHiddenMode");
            this.chkWLStartInHiddenMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLStartInHiddenMode.Name = "chkWLStartInHiddenMode";
            //
            // unumWLDelayStartupBy
            //
            appearance13.BackColor = System.Drawing.Color.White;
            this.unumWLDelayStartupBy.Appearance = appearance13;
            this.unumWLDelayStartupBy.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumWLDelayStartupBy, "unumWLDelayStartupBy");
            this.unumWLDelayStartupBy.MaxValue = 60;
            this.unumWLDelayStartupBy.MinValue = 1;
            this.unumWLDelayStartupBy.Name = "unumWLDelayStartupBy";
            this.unumWLDelayStartupBy.PromptChar = ' ';
            this.unumWLDelayStartupBy.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.unumWLDelayStartupBy.StyleLibraryName = "NEWSTYLESET";
            this.unumWLDelayStartupBy.StyleSetName = "ULTRANUMEDITOR";
            this.unumWLDelayStartupBy.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.unumWLDelayStartupBy.Value = 1;
            //
            // lblWLDelayStartupBySeconds
            //
            resources.ApplyResources(this.lblWLDelayStartupBySeconds, "lblWLDelayStartupBySeconds");
            this.lblWLDelayStartupBySeconds.Name = "lblWLDelayStartupBySeconds";
            this.lblWLDelayStartupBySeconds.StyleLibraryName = "NEWSTYLESET";
            this.lblWLDelayStartupBySeconds.StyleSetName = "ULTRALABEL";
            // 
            // lblWLDelayStartupBy
            // 
            resources.ApplyResources(this.lblWLDelayStartupBy, "lblWLDelayStartupBy");
            this.lblWLDelayStartupBy.Name = "lblWLDelayStartupBy";
            this.lblWLDelayStartupBy.StyleLibraryName = "NEWSTYLESET";
            this.lblWLDelayStartupBy.StyleSetName = "ULTRALABEL";
            // 
            // chkWLDelayAutoStartup
            // 
            resources.ApplyResources(this.chkWLDelayAutoStartup, "chkWLDelayAutoStartup");
            this.chkWLDelayAutoStartup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLDelayAutoStartup.Name = "chkWLDelayAutoStartup";
            // 
            // lblWLDelayStartupExplanation
            // 
            resources.ApplyResources(this.lblWLDelayStartupExplanation, "lblWLDelayStartupExplanation");
            this.lblWLDelayStartupExplanation.Name = "lblWLDelayStartupExplanation";
            this.lblWLDelayStartupExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLDelayStartupExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec
            // 
            resources.ApplyResources(this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec, "lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec");
            this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Name = "lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec";
            this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.StyleLibraryName = "NEWSTYLESET";
            this.lblWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.StyleSetName = "ULTRALABEL";
            //
            // chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec
            //
            resources.ApplyResources(this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec, "chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec");
            this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec.Name = "chkWLAutomaticallyCreateNewDictationAfterStartingSpeechExec";
            //
            // grpWLAutoStart
            //
            resources.ApplyResources(this.grpWLAutoStart, "grpWLAutoStart");
            this.grpWLAutoStart.Controls.Add(this.lblWLUseAutoStartupExplanation);
            this.grpWLAutoStart.Controls.Add(this.chkWLUseAutoStartup);
            this.grpWLAutoStart.Name = "grpWLAutoStart";
            this.grpWLAutoStart.StyleLibraryName = "NEWSTYLESET";
            this.grpWLAutoStart.StyleSetName = "ULTRAGRPBOX";
            //
            // lblWLUseAutoStartupExplanation
            //
            resources.ApplyResources(this.lblWLUseAutoStartupExplanation, "lblWLUseAutoStartupExplanation");
            this.lblWLUseAutoStartupExplanation.Name = "lblWLUseAutoStartupExplanation";
            this.lblWLUseAutoStartupExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLUseAutoStartupExplanation.StyleSetName = "ULTRALABEL";
            //
            // chkWLUseAutoStartup
            //
            resources.ApplyResources(this.chkWLUseAutoStartup, "chkWLUseAutoStartup");
            this.chkWLUseAutoStartup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkWLUseAutoStartup.Name = "chkWLUseAutoStartup";
            // 
            // tpRulesSubfolders
            // 
            this.tpRulesSubfolders.Controls.Add(this.panDummy42);
            resources.ApplyResources(this.tpRulesSubfolders, "tpRulesSubfolders");
            this.tpRulesSubfolders.Name = "tpRulesSubfolders";
            // 
            // panDummy42
            // 
            this.panDummy42.AutoScroll = true;
            // 
            // panDummy42.ClientArea
            // 
            this.panDummy42.ClientArea.Controls.Add(this.grpRulesSubfolders);
            resources.ApplyResources(this.panDummy42, "panDummy42");
            this.panDummy42.Name = "panDummy42";
            //
            // grpRulesSubfolders
            //
            resources.ApplyResources(this.grpRulesSubfolders, "grpRulesSubfolders");
            this.grpRulesSubfolders.Controls.Add(this.lblRulesCreateFinishSubfolderByDictPropertyExplanation);
            this.grpRulesSubfolders.Controls.Add(this.txtRulesSpecifySubfolderByDictPropertyIDs);
            this.grpRulesSubfolders.Controls.Add(this.btnRulesSpecifySubfolderByDictPropertyIDs);
            this.grpRulesSubfolders.Controls.Add(this.chkRulesCreateFinishSubfolderByDictProperty);
            this.grpRulesSubfolders.Name = "grpRulesSubfolders";
            this.grpRulesSubfolders.StyleLibraryName = "NEWSTYLESET";
            this.grpRulesSubfolders.StyleSetName = "ULTRAGRPBOX";
            //
            // lblRulesCreateFinishSubfolderByDictPropertyExplanation
            //
            resources.ApplyResources(this.lblRulesCreateFinishSubfolderByDictPropertyExplanation, "lblRulesCreateFinishSubfolderByDictPropertyExplanation");
            this.lblRulesCreateFinishSubfolderByDictPropertyExplanation.Name = "lblRulesCreateFinishSubfolderByDictPropertyExplanation";
            this.lblRulesCreateFinishSubfolderByDictPropertyExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblRulesCreateFinishSubfolderByDictPropertyExplanation.StyleSetName = "ULTRALABEL";
            //
            // txtRulesSpecifySubfolderByDictPropertyIDs
            //
            resources.ApplyResources(this.txtRulesSpecifySubfolderByDictPropertyIDs, "txtRulesSpecifySubfolderByDictPropertyIDs");
            this.txtRulesSpecifySubfolderByDictPropertyIDs.Name = "txtRulesSpecifySubfolderByDictPropertyIDs";
            this.txtRulesSpecifySubfolderByDictPropertyIDs.StyleLibraryName = "NEWSTYLESET";
            this.txtRulesSpecifySubfolderByDictPropertyIDs.StyleSetName = "ULTRATEXTEDITOR";
            this.txtRulesSpecifySubfolderByDictPropertyIDs.TabStop = false;
            //
            // btnRulesSpecifySubfolderByDictPropertyIDs
            //
            resources.ApplyResources(this.btnRulesSpecifySubfolderByDictPropertyIDs, "btnRulesSpecifySubfolderByDictPropertyIDs");
            this.btnRulesSpecifySubfolderByDictPropertyIDs.Name = "btnRulesSpecifySubfolderByDictPropertyIDs";
            this.btnRulesSpecifySubfolderByDictPropertyIDs.Click += new System.EventHandler(this.btnRulesSpecifySubfolderByDictPropertyIDs_Click);
            //
            // chkRulesCreateFinishSubfolderByDictProperty
            //
            resources.ApplyResources(this.chkRulesCreateFinishSubfolderByDictProperty, "chkRulesCreateFinishSubfolderByDictProperty");
            this.chkRulesCreateFinishSubfolderByDictProperty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkRulesCreateFinishSubfolderByDictProperty.Name = "chkRulesCreateFinishSubfolderByDictProperty";
            // 
            // tpMikeWizard
            // 
            this.tpMikeWizard.Controls.Add(this.panDummy40);
            resources.ApplyResources(this.tpMikeWizard, "tpMikeWizard");
            this.tpMikeWizard.Name = "tpMikeWizard";
            // 
            // panDummy40
            // 
            this.panDummy40.AutoScroll = true;
            // 
            // panDummy40.ClientArea
            // 
            this.panDummy40.ClientArea.Controls.Add(this.grpMikeTroubleshooting);
            this.panDummy40.ClientArea.Controls.Add(this.grpMikeWizard);
            resources.ApplyResources(this.panDummy40, "panDummy40");
            this.panDummy40.Name = "panDummy40";
            // 
            // grpMikeTroubleshooting
            // 
            resources.ApplyResources(this.grpMikeTroubleshooting, "grpMikeTroubleshooting");
            this.grpMikeTroubleshooting.Controls.Add(this.btnMikeTroubleshooting);
            this.grpMikeTroubleshooting.Controls.Add(this.lblMikeTroubleshooting);
            this.grpMikeTroubleshooting.Name = "grpMikeTroubleshooting";
            this.grpMikeTroubleshooting.StyleLibraryName = "NEWSTYLESET";
            this.grpMikeTroubleshooting.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnMikeTroubleshooting
            // 
            resources.ApplyResources(this.btnMikeTroubleshooting, "btnMikeTroubleshooting");
            this.btnMikeTroubleshooting.Name = "btnMikeTroubleshooting";
            this.btnMikeTroubleshooting.Click += new System.EventHandler(this.btnMikeTroubleshooting_Click);
            // 
            // lblMikeTroubleshooting
            // 
            resources.ApplyResources(this.lblMikeTroubleshooting, "lblMikeTroubleshooting");
            this.lblMikeTroubleshooting.Name = "lblMikeTroubleshooting";
            this.lblMikeTroubleshooting.StyleLibraryName = "NEWSTYLESET";
            this.lblMikeTroubleshooting.StyleSetName = "ULTRALABEL";
            // 
            // grpMikeWizard
            // 
            resources.ApplyResources(this.grpMikeWizard, "grpMikeWizard");
            this.grpMikeWizard.Controls.Add(this.btnMikeWizard);
            this.grpMikeWizard.Controls.Add(this.lblMikeWizardExplanation);
            this.grpMikeWizard.Name = "grpMikeWizard";
            this.grpMikeWizard.StyleLibraryName = "NEWSTYLESET";
            this.grpMikeWizard.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnMikeWizard
            // 
            resources.ApplyResources(this.btnMikeWizard, "btnMikeWizard");
            this.btnMikeWizard.Name = "btnMikeWizard";
            this.btnMikeWizard.Click += new System.EventHandler(this.btnMikeWizard_Click);
            // 
            // lblMikeWizardExplanation
            // 
            resources.ApplyResources(this.lblMikeWizardExplanation, "lblMikeWizardExplanation");
            this.lblMikeWizardExplanation.Name = "lblMikeWizardExplanation";
            this.lblMikeWizardExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblMikeWizardExplanation.StyleSetName = "ULTRALABEL";
            // 
            // tpDictOpenSuspendTrans
            // 
            this.tpDictOpenSuspendTrans.Controls.Add(this.panDummy13);
            resources.ApplyResources(this.tpDictOpenSuspendTrans, "tpDictOpenSuspendTrans");
            this.tpDictOpenSuspendTrans.Name = "tpDictOpenSuspendTrans";
            // 
            // panDummy13
            // 
            this.panDummy13.AutoScroll = true;
            // 
            // panDummy13.ClientArea
            // 
            this.panDummy13.ClientArea.Controls.Add(this.chkDictMoveSuspTransToTransSuspFolderTrans);
            this.panDummy13.ClientArea.Controls.Add(this.grpBehExtApp1);
            resources.ApplyResources(this.panDummy13, "panDummy13");
            this.panDummy13.Name = "panDummy13";
            // 
            // chkDictMoveSuspTransToTransSuspFolderTrans
            // 
            resources.ApplyResources(this.chkDictMoveSuspTransToTransSuspFolderTrans, "chkDictMoveSuspTransToTransSuspFolderTrans");
            this.chkDictMoveSuspTransToTransSuspFolderTrans.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictMoveSuspTransToTransSuspFolderTrans.Name = "chkDictMoveSuspTransToTransSuspFolderTrans";
            // 
            // grpBehExtApp1
            // 
            resources.ApplyResources(this.grpBehExtApp1, "grpBehExtApp1");
            this.grpBehExtApp1.Controls.Add(this.lblBehExtApp1CommandLine);
            this.grpBehExtApp1.Controls.Add(this.lblBehExtApp1FileSpec);
            this.grpBehExtApp1.Controls.Add(this.btnBehBrowseExtApp1);
            this.grpBehExtApp1.Controls.Add(this.txtBehExtApp1FileSpec);
            this.grpBehExtApp1.Controls.Add(this.txtBehExtApp1CommandLine);
            this.grpBehExtApp1.Controls.Add(this.chkBehStartExtApp1WhenTranscribe);
            this.grpBehExtApp1.Name = "grpBehExtApp1";
            this.grpBehExtApp1.StyleLibraryName = "NEWSTYLESET";
            this.grpBehExtApp1.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblBehExtApp1CommandLine
            // 
            resources.ApplyResources(this.lblBehExtApp1CommandLine, "lblBehExtApp1CommandLine");
            this.lblBehExtApp1CommandLine.Name = "lblBehExtApp1CommandLine";
            this.lblBehExtApp1CommandLine.StyleLibraryName = "NEWSTYLESET";
            this.lblBehExtApp1CommandLine.StyleSetName = "ULTRALABEL";
            // 
            // lblBehExtApp1FileSpec
            // 
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "";
            this.lblBehExtApp1FileSpec.Appearance = appearance9;
            resources.ApplyResources(this.lblBehExtApp1FileSpec, "lblBehExtApp1FileSpec");
            this.lblBehExtApp1FileSpec.Name = "lblBehExtApp1FileSpec";
            this.lblBehExtApp1FileSpec.StyleLibraryName = "NEWSTYLESET";
            this.lblBehExtApp1FileSpec.StyleSetName = "ULTRALABEL";
            // 
            // btnBehBrowseExtApp1
            // 
            resources.ApplyResources(this.btnBehBrowseExtApp1, "btnBehBrowseExtApp1");
            this.btnBehBrowseExtApp1.Name = "btnBehBrowseExtApp1";
            this.btnBehBrowseExtApp1.Click += new System.EventHandler(this.btnBehBrowseExtApp1_Click);
            // 
            // txtBehExtApp1FileSpec
            // 
            resources.ApplyResources(this.txtBehExtApp1FileSpec, "txtBehExtApp1FileSpec");
            this.txtBehExtApp1FileSpec.Name = "txtBehExtApp1FileSpec";
            this.txtBehExtApp1FileSpec.StyleLibraryName = "NEWSTYLESET";
            this.txtBehExtApp1FileSpec.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // txtBehExtApp1CommandLine
            // 
            resources.ApplyResources(this.txtBehExtApp1CommandLine, "txtBehExtApp1CommandLine");
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio;
            resources.ApplyResources(editorButton1, "editorButton1");
            this.txtBehExtApp1CommandLine.ButtonsRight.Add(editorButton1);
            this.txtBehExtApp1CommandLine.Name = "txtBehExtApp1CommandLine";
            this.txtBehExtApp1CommandLine.StyleLibraryName = "NEWSTYLESET";
            this.txtBehExtApp1CommandLine.StyleSetName = "ULTRATEXTEDITOR";
            this.txtBehExtApp1CommandLine.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtBehExtApp1CommandLine_EditorButtonClick);
            this.txtBehExtApp1CommandLine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBehExtApp1CommandLine_KeyDown);
            // 
            // chkBehStartExtApp1WhenTranscribe
            // 
            resources.ApplyResources(this.chkBehStartExtApp1WhenTranscribe, "chkBehStartExtApp1WhenTranscribe");
            this.chkBehStartExtApp1WhenTranscribe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkBehStartExtApp1WhenTranscribe.Name = "chkBehStartExtApp1WhenTranscribe";
            // 
            // tpWLNotif
            // 
            this.tpWLNotif.Controls.Add(this.panDummy24);
            resources.ApplyResources(this.tpWLNotif, "tpWLNotif");
            this.tpWLNotif.Name = "tpWLNotif";
            // 
            // panDummy24.ClientArea
            // 
            this.panDummy24.ClientArea.Controls.Add(this.panNotificationAll);
            resources.ApplyResources(this.panDummy24, "panDummy24");
            this.panDummy24.Name = "panDummy24";
            // 
            // panNotificationAll
            // 
            resources.ApplyResources(this.panNotificationAll, "panNotificationAll");
            // 
            // panNotificationAll.ClientArea
            // 
            this.panNotificationAll.ClientArea.Controls.Add(this.grpWLAutoCloseMessage);
            this.panNotificationAll.ClientArea.Controls.Add(this.panNotificationSpacer2);
            this.panNotificationAll.ClientArea.Controls.Add(this.grpRemindControls);
            this.panNotificationAll.ClientArea.Controls.Add(this.panNotificationSpacer1);
            this.panNotificationAll.ClientArea.Controls.Add(this.grpNotifControls);
            this.panNotificationAll.Name = "panNotificationAll";
            //
            // grpWLAutoCloseMessage
            // 
            this.grpWLAutoCloseMessage.Controls.Add(this.unumNotifAutoCloseNotificationInterval);
            this.grpWLAutoCloseMessage.Controls.Add(this.lblNotifSecAutoClose);
            this.grpWLAutoCloseMessage.Controls.Add(this.lblNotifAutoCloseNotificationInterval);
            this.grpWLAutoCloseMessage.Controls.Add(this.chkNotifAutoCloseNotificationEnabled);
            resources.ApplyResources(this.grpWLAutoCloseMessage, "grpWLAutoCloseMessage");
            this.grpWLAutoCloseMessage.Name = "grpWLAutoCloseMessage";
            this.grpWLAutoCloseMessage.StyleLibraryName = "NEWSTYLESET";
            this.grpWLAutoCloseMessage.StyleSetName = "ULTRAGRPBOX";
            //
            // unumNotifAutoCloseNotificationInterval
            //
            appearance14.BackColor = System.Drawing.Color.White;
            this.unumNotifAutoCloseNotificationInterval.Appearance = appearance14;
            this.unumNotifAutoCloseNotificationInterval.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumNotifAutoCloseNotificationInterval, "unumNotifAutoCloseNotificationInterval");
            this.unumNotifAutoCloseNotificationInterval.MaxValue = 60;
            this.unumNotifAutoCloseNotificationInterval.MinValue = 1;
            this.unumNotifAutoCloseNotificationInterval.Name = "unumNotifAutoCloseNotificationInterval";
            this.unumNotifAutoCloseNotificationInterval.PromptChar = ' ';
            this.unumNotifAutoCloseNotificationInterval.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.unumNotifAutoCloseNotificationInterval.StyleLibraryName = "NEWSTYLESET";
            this.unumNotifAutoCloseNotificationInterval.StyleSetName = "ULTRANUMEDITOR";
            this.unumNotifAutoCloseNotificationInterval.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.unumNotifAutoCloseNotificationInterval.Value = 1;
            //
            // lblNotifSecAutoClose
            // 
            resources.ApplyResources(this.lblNotifSecAutoClose, "lblNotifSecAutoClose");
            this.lblNotifSecAutoClose.Name = "lblNotifSecAutoClose";
            this.lblNotifSecAutoClose.StyleLibraryName = "NEWSTYLESET";
            this.lblNotifSecAutoClose.StyleSetName = "ULTRALABEL";
            // 
            // lblNotifAutoCloseNotificationInterval
            // 
            resources.ApplyResources(this.lblNotifAutoCloseNotificationInterval, "lblNotifAutoCloseNotificationInterval");
            this.lblNotifAutoCloseNotificationInterval.Name = "lblNotifAutoCloseNotificationInterval";
            this.lblNotifAutoCloseNotificationInterval.StyleLibraryName = "NEWSTYLESET";
            this.lblNotifAutoCloseNotificationInterval.StyleSetName = "ULTRALABEL";
            // 
            // chkNotifAutoCloseNotificationEnabled
            // 
            resources.ApplyResources(this.chkNotifAutoCloseNotificationEnabled, "chkNotifAutoCloseNotificationEnabled");
            this.chkNotifAutoCloseNotificationEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkNotifAutoCloseNotificationEnabled.Name = "chkNotifAutoCloseNotificationEnabled";
            // 
            // panNotificationSpacer2
            // 
            resources.ApplyResources(this.panNotificationSpacer2, "panNotificationSpacer2");
            this.panNotificationSpacer2.Name = "panNotificationSpacer2";
            //
            // grpRemindControls
            //
            this.grpRemindControls.Controls.Add(this.unumNotifReminderInterval);
            this.grpRemindControls.Controls.Add(this.lblNotifMinReminderInterval);
            this.grpRemindControls.Controls.Add(this.lblNotifReminderInterval);
            this.grpRemindControls.Controls.Add(this.chkNotifReminderEnabled);
            resources.ApplyResources(this.grpRemindControls, "grpRemindControls");
            this.grpRemindControls.Name = "grpRemindControls";
            this.grpRemindControls.StyleLibraryName = "NEWSTYLESET";
            this.grpRemindControls.StyleSetName = "ULTRAGRPBOX";
            // 
            // unumNotifReminderInterval
            // 
            appearance15.BackColor = System.Drawing.Color.White;
            this.unumNotifReminderInterval.Appearance = appearance15;
            this.unumNotifReminderInterval.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumNotifReminderInterval, "unumNotifReminderInterval");
            this.unumNotifReminderInterval.MaxValue = 120;
            this.unumNotifReminderInterval.MinValue = 1;
            this.unumNotifReminderInterval.Name = "unumNotifReminderInterval";
            this.unumNotifReminderInterval.PromptChar = ' ';
            this.unumNotifReminderInterval.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.unumNotifReminderInterval.StyleLibraryName = "NEWSTYLESET";
            this.unumNotifReminderInterval.StyleSetName = "ULTRANUMEDITOR";
            this.unumNotifReminderInterval.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.unumNotifReminderInterval.Value = 1;
            // 
            // lblNotifMinReminderInterval
            // 
            resources.ApplyResources(this.lblNotifMinReminderInterval, "lblNotifMinReminderInterval");
            this.lblNotifMinReminderInterval.Name = "lblNotifMinReminderInterval";
            this.lblNotifMinReminderInterval.StyleLibraryName = "NEWSTYLESET";
            this.lblNotifMinReminderInterval.StyleSetName = "ULTRALABEL";
            // 
            // lblNotifReminderInterval
            // 
            resources.ApplyResources(this.lblNotifReminderInterval, "lblNotifReminderInterval");
            this.lblNotifReminderInterval.Name = "lblNotifReminderInterval";
            this.lblNotifReminderInterval.StyleLibraryName = "NEWSTYLESET";
            this.lblNotifReminderInterval.StyleSetName = "ULTRALABEL";
            // 
            // chkNotifReminderEnabled
            // 
            resources.ApplyResources(this.chkNotifReminderEnabled, "chkNotifReminderEnabled");
            this.chkNotifReminderEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkNotifReminderEnabled.Name = "chkNotifReminderEnabled";
            // 
            // panNotificationSpacer1
            // 
            resources.ApplyResources(this.panNotificationSpacer1, "panNotificationSpacer1");
            this.panNotificationSpacer1.Name = "panNotificationSpacer1";
            //
            // grpNotifControls
            //
            this.grpNotifControls.Controls.Add(this.radNotifForAll);
            this.grpNotifControls.Controls.Add(this.radNotifForUrgentOnly);
            this.grpNotifControls.Controls.Add(this.radNotifDisabled);
            this.grpNotifControls.Controls.Add(this.txtNotifCriteriaBase64);
            this.grpNotifControls.Controls.Add(this.btnNotifyCriteriaModify);
            this.grpNotifControls.Controls.Add(this.txtNotifyCriteria);
            this.grpNotifControls.Controls.Add(this.chkNotifCriteria);
            this.grpNotifControls.Controls.Add(this.lblWLNotifExplanation);
            this.grpNotifControls.Controls.Add(this.lblNotifSoundNotificationFileSpec);
            this.grpNotifControls.Controls.Add(this.btnNotifBrowseForSound);
            this.grpNotifControls.Controls.Add(this.txtNotifSoundNotificationFileSpec);
            this.grpNotifControls.Controls.Add(this.chkNotifSoundNotificationEnabled);
            resources.ApplyResources(this.grpNotifControls, "grpNotifControls");
            this.grpNotifControls.Name = "grpNotifControls";
            this.grpNotifControls.StyleLibraryName = "NEWSTYLESET";
            this.grpNotifControls.StyleSetName = "ULTRAGRPBOX";
            // 
            // radNotifForAll
            // 
            this.radNotifForAll.BackColor = System.Drawing.Color.Transparent;
            this.radNotifForAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radNotifForAll, "radNotifForAll");
            this.radNotifForAll.Name = "radNotifForAll";
            this.radNotifForAll.TabStop = true;
            this.radNotifForAll.UseVisualStyleBackColor = true;
            // 
            // radNotifForUrgentOnly
            // 
            this.radNotifForUrgentOnly.BackColor = System.Drawing.Color.Transparent;
            this.radNotifForUrgentOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radNotifForUrgentOnly, "radNotifForUrgentOnly");
            this.radNotifForUrgentOnly.Name = "radNotifForUrgentOnly";
            this.radNotifForUrgentOnly.TabStop = true;
            this.radNotifForUrgentOnly.UseVisualStyleBackColor = true;
            // 
            // radNotifDisabled
            // 
            this.radNotifDisabled.BackColor = System.Drawing.Color.Transparent;
            this.radNotifDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radNotifDisabled, "radNotifDisabled");
            this.radNotifDisabled.Name = "radNotifDisabled";
            this.radNotifDisabled.TabStop = true;
            this.radNotifDisabled.UseVisualStyleBackColor = true;
            // 
            // txtNotifCriteriaBase64
            // 
            resources.ApplyResources(this.txtNotifCriteriaBase64, "txtNotifCriteriaBase64");
            this.txtNotifCriteriaBase64.Name = "txtNotifCriteriaBase64";
            this.txtNotifCriteriaBase64.StyleLibraryName = "NEWSTYLESET";
            this.txtNotifCriteriaBase64.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // btnNotifyCriteriaModify
            // 
            resources.ApplyResources(this.btnNotifyCriteriaModify, "btnNotifyCriteriaModify");
            this.btnNotifyCriteriaModify.Name = "btnNotifyCriteriaModify";
            this.btnNotifyCriteriaModify.Click += new System.EventHandler(this.btnNotifyCriteriaModify_Click);
            // 
            // txtNotifyCriteria
            // 
            resources.ApplyResources(this.txtNotifyCriteria, "txtNotifyCriteria");
            this.txtNotifyCriteria.Name = "txtNotifyCriteria";
            this.txtNotifyCriteria.ReadOnly = true;
            this.txtNotifyCriteria.StyleLibraryName = "NEWSTYLESET";
            this.txtNotifyCriteria.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // chkNotifCriteria
            // 
            resources.ApplyResources(this.chkNotifCriteria, "chkNotifCriteria");
            this.chkNotifCriteria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkNotifCriteria.Name = "chkNotifCriteria";
            // 
            // lblWLNotifExplanation
            // 
            resources.ApplyResources(this.lblWLNotifExplanation, "lblWLNotifExplanation");
            this.lblWLNotifExplanation.Name = "lblWLNotifExplanation";
            this.lblWLNotifExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblWLNotifExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblNotifSoundNotificationFileSpec
            // 
            resources.ApplyResources(this.lblNotifSoundNotificationFileSpec, "lblNotifSoundNotificationFileSpec");
            this.lblNotifSoundNotificationFileSpec.Name = "lblNotifSoundNotificationFileSpec";
            this.lblNotifSoundNotificationFileSpec.StyleLibraryName = "NEWSTYLESET";
            this.lblNotifSoundNotificationFileSpec.StyleSetName = "ULTRALABEL";
            // 
            // btnNotifBrowseForSound
            // 
            resources.ApplyResources(this.btnNotifBrowseForSound, "btnNotifBrowseForSound");
            this.btnNotifBrowseForSound.Name = "btnNotifBrowseForSound";
            this.btnNotifBrowseForSound.Click += new System.EventHandler(this.btnNotifBrowseForSound_Click);
            // 
            // txtNotifSoundNotificationFileSpec
            // 
            resources.ApplyResources(this.txtNotifSoundNotificationFileSpec, "txtNotifSoundNotificationFileSpec");
            this.txtNotifSoundNotificationFileSpec.Name = "txtNotifSoundNotificationFileSpec";
            this.txtNotifSoundNotificationFileSpec.StyleLibraryName = "NEWSTYLESET";
            this.txtNotifSoundNotificationFileSpec.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // chkNotifSoundNotificationEnabled
            // 
            resources.ApplyResources(this.chkNotifSoundNotificationEnabled, "chkNotifSoundNotificationEnabled");
            this.chkNotifSoundNotificationEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkNotifSoundNotificationEnabled.Name = "chkNotifSoundNotificationEnabled";
            // 
            // tpWLFileOperations
            // 
            this.tpWLFileOperations.Controls.Add(this.panDummy23);
            resources.ApplyResources(this.tpWLFileOperations, "tpWLFileOperations");
            this.tpWLFileOperations.Name = "tpWLFileOperations";
            appearance8.BackColor = System.Drawing.Color.White;
            this.panDummy23.Appearance = appearance8;
            this.panDummy23.AutoScroll = true;
            this.panDummy23.BackColorInternal = System.Drawing.SystemColors.Control;
            this.panDummy23.ClientArea.Controls.Add(this.tabWLFileOperations);
            resources.ApplyResources(this.panDummy23, "panDummy23");
            this.panDummy23.Name = "panDummy23";
            // 
            // tabWLFileOperations
            // 
            resources.ApplyResources(this.tabWLFileOperations, "tabWLFileOperations");
            this.tabWLFileOperations.Controls.Add(this.ultraTabSharedControlsPage3);
            this.tabWLFileOperations.Controls.Add(this.tpWLFileOpsFileOperations);
            this.tabWLFileOperations.Controls.Add(this.tpWLFileOpsDragAndDrop);
            this.tabWLFileOperations.Controls.Add(this.tpWLFileOpsDictationState);
            this.tabWLFileOperations.Controls.Add(this.tpWLFileOpsDictationSecurity);
            this.tabWLFileOperations.InterTabSpacing = new Infragistics.Win.DefaultableInteger(5);
            this.tabWLFileOperations.Name = "tabWLFileOperations";
            this.tabWLFileOperations.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabWLFileOperations.SpaceBeforeTabs = new Infragistics.Win.DefaultableInteger(1);
            this.tabWLFileOperations.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
            this.tabWLFileOperations.StyleLibraryName = "NEWSTYLESET";
            this.tabWLFileOperations.StyleSetName = "ULTRATABCONTROL";
            this.tabWLFileOperations.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab9.TabPage = this.tpWLFileOpsFileOperations;
            resources.ApplyResources(ultraTab9, "ultraTab1");
            ultraTab9.ForceApplyResources = "";
            ultraTab10.TabPage = this.tpWLFileOpsDragAndDrop;
            resources.ApplyResources(ultraTab10, "ultraTab2");
            ultraTab10.ForceApplyResources = "";
            ultraTab23.TabPage = this.tpWLFileOpsDictationState;
            resources.ApplyResources(ultraTab23, "ultraTab3");
            ultraTab23.ForceApplyResources = "";
            ultraTab24.TabPage = this.tpWLFileOpsDictationSecurity;
            resources.ApplyResources(ultraTab24, "ultraTab4");
            ultraTab24.ForceApplyResources = "";
            this.tabWLFileOperations.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab9,
            ultraTab10,
            ultraTab23,
            ultraTab24});
            this.tabWLFileOperations.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.tabWLFileOperations.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage3
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage3, "ultraTabSharedControlsPage3");
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            //
            // tpWLVisibility
            //
            this.tpWLVisibility.Controls.Add(this.panDummy27);
            resources.ApplyResources(this.tpWLVisibility, "tpWLVisibility");
            this.tpWLVisibility.Name = "tpWLVisibility";
            // 
            // panDummy27
            // 
            this.panDummy27.AutoScroll = true;
            // 
            // panDummy27.ClientArea
            // 
            this.panDummy27.ClientArea.Controls.Add(this.panWLVisibility);
            resources.ApplyResources(this.panDummy27, "panDummy27");
            this.panDummy27.Name = "panDummy27";
            //
            // panWLVisibility
            //
            resources.ApplyResources(this.panWLVisibility, "panWLVisibility");
            //
            // panWLVisibility.ClientArea
            //
            this.panWLVisibility.ClientArea.Controls.Add(this.panWLExitOptions);
            this.panWLVisibility.ClientArea.Controls.Add(this.panWLTroubleshootingSettingsSpacer);
            this.panWLVisibility.ClientArea.Controls.Add(this.grpWLVisibilityTroubleshooting);
            this.panWLVisibility.ClientArea.Controls.Add(this.panWLCarouselSettingsSpacer);
            this.panWLVisibility.ClientArea.Controls.Add(this.grpCarouselSettings);
            this.panWLVisibility.ClientArea.Controls.Add(this.panWLVisibilityOptionsSpacer);
            this.panWLVisibility.ClientArea.Controls.Add(this.grpVisibility);
            this.panWLVisibility.Name = "panWLVisibility";
            // 
            // panWLExitOptions.ClientArea
            // 
            this.panWLExitOptions.ClientArea.Controls.Add(this.grpExit);
            this.panWLExitOptions.ClientArea.Controls.Add(this.grpTranscriptionistVisibility);
            this.panWLExitOptions.ClientArea.Controls.Add(this.grpAuthorWLVisibility);
            resources.ApplyResources(this.panWLExitOptions, "panWLExitOptions");
            this.panWLExitOptions.Name = "panWLExitOptions";
            // 
            // grpExit
            // 
            resources.ApplyResources(this.grpExit, "grpExit");
            this.grpExit.Controls.Add(this.chkWLExitSpeechExecWhenClickingX);
            this.grpExit.Name = "grpExit";
            this.grpExit.StyleLibraryName = "NEWSTYLESET";
            this.grpExit.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkWLExitSpeechExecWhenClickingX
            // 
            resources.ApplyResources(this.chkWLExitSpeechExecWhenClickingX, "chkWLExitSpeechExecWhenClickingX");
        }
    }
}
