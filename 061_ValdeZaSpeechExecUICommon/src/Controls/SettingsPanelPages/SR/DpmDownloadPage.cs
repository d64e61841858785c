/*
 * Builds and runs the DPM download settings page: the download mode, file size limit, folder
 * structure, audio notification and start-external-program options. The constructor lays out the
 * designer-built controls, hiding or resizing some based on the panel's app type and working
 * style. GetSettingControlDescriptionList binds each setting ID to its control and declares which
 * controls follow a checkbox or share a lock, so the settings panel can drive enabling and
 * locking. The two transfer methods do nothing. ValidateFolderSettings reports enabled options
 * whose path is empty or fails the UNC check. The link handlers either raise
 * RequestDpmFunctionality or move the panel's tree selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    internal class DpmDownloadPage : SettingsPanelPageBase, IDpmSettingsPanelPage
    {
        // event for invoking advanced DPM Settings window
        public event Action<DPMRelatedConfigurationEventArgs> RequestDpmFunctionality;
        
        /// <summary>
        /// The panel passed in is handed to the base class and is read below for AppType and
        /// WorkingStyle. InitializeComponent has to run first, because every control field is null
        /// until it does.
        /// </summary>
        public DpmDownloadPage(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
        	Trace.LogEnter("DpmDownloadPage", "DpmDownloadPage");
            this.InitializeComponent();

            // no 2 folders in RC
            if(settingsPanel.AppType == WorklistAppType.RC)
            {
                // Shrinks the group box by the checkbox height plus a 6-pixel gap before hiding
                // the checkbox, so no blank band is left. With a 17-pixel checkbox, the group
                // loses 23 pixels.
                grpDPMDownloadSett.Height -= chkDPMKeepSourceSubfolderStructure.Height + 6;
                chkDPMKeepSourceSubfolderStructure.Visible = false;
            }

            // display link or ultralabel, depending on working style widgets
            bool autoWidgets = (settingsPanel.WorkingStyle != SettingsWorkingStyleEnum.USER);
            // Only the USER working style shows the clickable link. Every other style shows the
            // plain label, and exactly one of the two is visible.
            lnkLblDPMAutoDownloadExplanation.Visible = !autoWidgets;
            lblAutoDownloadExplanation.Visible = autoWidgets;

            // adjust start external app controls width, but don't let last element go outside the group box
            txtDPMStartExternalAppCommandLine.Left = lblDPMStartExternalAppCommandLine.Left + lblDPMStartExternalAppCommandLine.Width;
            txtDPMStartExternalAppCommandLine.Width = txtDPMStartExternalAppPath.Width - lblDPMStartExternalAppCommandLine.Width;
        }

        // Use this method to retrieve the List of setting controls on the page
        // It is called also from the DPM Advanced Settings page to search for DPM setting controls
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("DpmDownloadPage", "GetSettingControlDescriptionList");
            // A new list is built on every call, so callers never share one. Each AddNew pairs a
            // setting ID with the control that shows it.
            SettingControlDescriptionList settCtrDescList = new SettingControlDescriptionList();

            // phone dowload: default and candidates lists for DPM auto and manual operations
            SettingControlDescription manualMode = settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_ManualDownloadEnabled,
                                                                      radDPMEnableManualDownload, true, false);
            SettingControlDescription autoMode = settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_AutoDownloadEnabled,
                                                                      radDPMEnableAutoDownload, true, true);
            // Registers the manual-mode radio as related in the auto-mode lock data, so the two
            // radio buttons for the one download choice are handled together when lock state is
            // applied.
            autoMode.LockData.AddRelatedSettingControl(manualMode);
            // The numeric size editor is tied to the size-limit checkbox. The designer limits the
            // editor to 15 through 100000, starting at 15.
            settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_UseFileSizeLimitDuringDownload,
                                   chkDPMUseFileSizeLimitDuringDownload, true, false).AddCheckRelatedControl(unumDPMFileSizeDuringDownload);
            settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_MaxFileSizeDuringDownload,
                                   unumDPMFileSizeDuringDownload, true, false);
            settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_KeepSourceSubfolderStructure,
                                   chkDPMKeepSourceSubfolderStructure, true, true);

            // audio notification settings
            SettingControlDescription autoNoti = settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_AudioNotifEnabled, 
                                                     chkDPMAudioNotifEnabled, true, true);
            // The sound-file box and its browse button are tied to the notification checkbox.
            autoNoti.AddCheckRelatedControl(txtDPMAudioNotifSoundfile);
            autoNoti.AddCheckRelatedControl(btnDPMBrowseAudioNotifSoundfile);
            
            SettingControlDescription autoNotiSoundfile = settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_AudioNotifSoundfile, 
                                                                txtDPMAudioNotifSoundfile, true, true);
            // The lock icon sits at the label instead of the text box. The browse button and label
            // are added with different flags as controls that follow this setting's lock.
            autoNotiSoundfile.LockData.ControlWithLockIconPlacement = lblDPMAudioNotifSoundfile;
            autoNotiSoundfile.LockData.AddLockRelatedControl(btnDPMBrowseAudioNotifSoundfile, true);
            autoNotiSoundfile.LockData.AddLockRelatedControl(lblDPMAudioNotifSoundfile, false);

            // start external program
            SettingControlDescription extApCmdLine = settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_StartExternalAppCommandLine, 
                                                         txtDPMStartExternalAppCommandLine, true, true);
            // Same lock arrangement as the sound file: the icon goes at the label, and the label
            // follows the lock.
            extApCmdLine.LockData.ControlWithLockIconPlacement = lblDPMStartExternalAppCommandLine;
            extApCmdLine.LockData.AddLockRelatedControl(lblDPMStartExternalAppCommandLine, false);
            
            SettingControlDescription extApPath = settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_StartExternalAppPath,
                                                      txtDPMStartExternalAppPath, true, true);
            extApPath.LockData.ControlWithLockIconPlacement = lblDPMStartExternalAppPath;
            extApPath.LockData.AddLockRelatedControl(lblDPMStartExternalAppPath, false);
            extApPath.LockData.AddLockRelatedControl(btnDPMBrowseStartExternalAppPath, true);
            
            // The enabling checkbox is registered after the path and command-line settings. It is
            // tied to the path box, the command-line box and the browse button.
            SettingControlDescription extApEnable = settCtrDescList.AddNew(Common.Constants.SettingIDs.DPM_StartExternalAppAfterDownloadEnabled,
                                                         chkDPMStartExternalAppAfterDownloadEnabled, true, true);
            extApEnable.AddCheckRelatedControl(txtDPMStartExternalAppPath);
            extApEnable.AddCheckRelatedControl(txtDPMStartExternalAppCommandLine);
            extApEnable.AddCheckRelatedControl(btnDPMBrowseStartExternalAppPath);

            return settCtrDescList;
        }

        // Transfer the settings from all relevant controls in the current page to the recognition settings
        public override void TransferSettingsFromControls()
        {
        	Trace.LogEnter("DpmDownloadPage", "TransferSettingsFromControls");
            // nothing here, the change events trigger all changes already
        }

        // Transfer the settings from all recognition settings to the controls in the current page
        public override void TransferSettingsToControls()
        {
        	Trace.LogEnter("DpmDownloadPage", "TransferSettingsToControls");
            // nothing here, the RC model gets updated directly when the DPM config is closed.
        }

        // Event, handles a setting page being selected
        public override void PageSelected()
        {
        	Trace.LogEnter("DpmDownloadPage", "PageSelected");
            //nothing here
        }

        /// <summary>
        /// Returns key/value pairs of the option's checkbox caption, with its ampersand characters
        /// stripped, and the offending text. The list is empty when each checked option has a path
        /// that is non-empty and passes the UNC check, or when neither option is checked. The
        /// capacity of 2 matches the two checks below.
        /// </summary>
        public override IEnumerable<KeyValuePair<string, string>> ValidateFolderSettings()
        {
            Trace.LogEnter("DpmDownloadPage", "ValidateFolderSettings");
            List<KeyValuePair <string, string>> errors = new List<KeyValuePair<string,string>>(2);

            //Auto notification sound file name
            if (chkDPMAudioNotifEnabled.Checked)
                if ((txtDPMAudioNotifSoundfile.Text == "") ||
                    (!DirectoryHelper.validateUNCPath(txtDPMAudioNotifSoundfile.Text)))
                {
                    errors.Add(new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(chkDPMAudioNotifEnabled.Text),
                        txtDPMAudioNotifSoundfile.Text));
                    // Moves focus to the failing box. If both checks fail, the later Focus call
                    // wins, so the external program path box ends up focused.
                    txtDPMAudioNotifSoundfile.Focus();
                }

            // Same check as for the sound file, applied to the external program path while its
            // option is checked.
            if (chkDPMStartExternalAppAfterDownloadEnabled.Checked)
                if ((txtDPMStartExternalAppPath.Text == "") ||
                    (!DirectoryHelper.validateUNCPath(txtDPMStartExternalAppPath.Text)))
                {
                    errors.Add(new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(chkDPMStartExternalAppAfterDownloadEnabled.Text),
                        txtDPMStartExternalAppPath.Text));
                    txtDPMStartExternalAppPath.Focus();
                }

            return errors;
        }

        private void lnkLblDPMAutoDownloadExplanation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("DpmDownloadPage", "lnkLblDPMAutoDownloadExplanation_LinkClicked");
            // Blocks the request only when both conditions hold: the USER working style and a
            // locked DPM config button setting. In any other style the event is raised even if
            // that setting is locked.
            if ((SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.USER) &&
                    SettingsPanel.IsSettingLocked(Common.Constants.SettingIDs.DPM_DPMConfigButtonEnabled))
            {
                // The message box uses the parent form's text as its caption.
                MessageBox.Show(UICommonStrings.FUNCTIONALITY_LOCKED_BY_ADMIN, ParentForm.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Asks the listener to show the advanced DPM settings opened at the download settings
            // page.
            var dpmEventArgs = new DPMRelatedConfigurationEventArgs(DPMRelatedConfigurationTypeEnum.ShowAdvancedDPMSettings, true, DPMAdvancedSettingsPage.DownloadSettings);
            // With no subscriber, the click does nothing after tracing.
            if (RequestDpmFunctionality != null)
            {
                RequestDpmFunctionality(dpmEventArgs);
            }
        }

        private void lnkLblDPMAutoDownloadFromManualPathExplanation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("DpmDownloadPage", "lnkLblDPMAutoDownloadFromManualPathExplanation_LinkClicked");
            // Moves the settings panel's tree selection to the DPM path node, so that page opens.
            SettingsPanel.SelectTreeNode(global::ValdeZa.SpeechExec.UICommon.Controls.SettingsPanel.TreeNodeKeysEnum.DPM_PATH);
        }

        // Event, handles Browse button click events to browse for audio notification sound file,
        private void btnDPMBrowseAudioNotifSoundfile_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmDownloadPage", "btnDPMBrowseAudioNotifSoundfile_Click");
            // Uses the WAV filter and hands over the sound-file box as the target of the base
            // class's file browse.
            BrowseForFile(CommonStrings.FILE_FILTER_WAV_FILES, txtDPMAudioNotifSoundfile);
        }

        // Event, handles Browse button click events to browse for external program's path,
        private void btnDPMBrowseStartExternalAppPath_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmDownloadPage", "btnDPMBrowseStartExternalAppPath_Click");
            // Same as the sound-file browse, but with the all-files filter and the external
            // program path box.
            BrowseForFile(CommonStrings.FILE_FILTER_ALL_FILES, txtDPMStartExternalAppPath);
        }

        // Clean up any used resources
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, before the
            // base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Forms Designer generated code - code generated here should only gets modified with the designer

        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grpDPMDownloadSett;
        private ExecCheckBoxCommonStyle chkDPMKeepSourceSubfolderStructure;
        private ExecUltraLabelCommonStyle lblDPMMegabytes;
        private ExecUltraNumEditorCommonStyle unumDPMFileSizeDuringDownload;
        private ExecUltraLabelCommonStyle lblDPMOnlyDownloadFilesSmallerThan;
        private ExecCheckBoxCommonStyle chkDPMUseFileSizeLimitDuringDownload;
        private Infragistics.Win.Misc.UltraPanel panDPMStartExternalAppControls;
        private ExecUltraLabelCommonStyle lblDPMStartExternalAppCommandLine;
        private ExecUltraLabelCommonStyle lblDPMStartExternalAppPath;
        private Infragistics.Win.Misc.UltraButton btnDPMBrowseStartExternalAppPath;
        private ExecUltraTextEditorCommonStyle txtDPMStartExternalAppPath;
        private ExecUltraTextEditorCommonStyle txtDPMStartExternalAppCommandLine;
        private ExecCheckBoxCommonStyle chkDPMStartExternalAppAfterDownloadEnabled;
        private ExecUltraLabelCommonStyle lblDPMAudioNotifSoundfile;
        private Infragistics.Win.Misc.UltraButton btnDPMBrowseAudioNotifSoundfile;
        private ExecUltraTextEditorCommonStyle txtDPMAudioNotifSoundfile;
        private ExecCheckBoxCommonStyle chkDPMAudioNotifEnabled;
        private ExecUltraGroupBoxCommonStyle grpDPMAutoDownload;
        private ExecUltraLabelCommonStyle lblDPMAutoAndManualDownloadExplanation;
        private ExecUltraLabelCommonStyle lblDPMManualDownloadExplanation;
        private ExecLinkLabelCommonStyle lnkLblDPMAutoDownloadFromManualPathExplanation;
        private ExecRadioButtonCommonStyle radDPMEnableManualDownload;
        private ExecRadioButtonCommonStyle radDPMEnableAutoDownload;
        private ExecLinkLabelCommonStyle lnkLblDPMAutoDownloadExplanation;
        private ExecUltraLabelCommonStyle lblAutoDownloadExplanation;

        /// <summary>
        /// Creates the controls, applies localized resources and nests them. The size, notification
        /// and external-program controls go in grpDPMDownloadSett, with the external-program
        /// controls inside a panel. The radio buttons and both link labels go in
        /// grpDPMAutoDownload. Each BeginInit and SuspendLayout is paired with an EndInit and
        /// ResumeLayout at the end. The two link handlers and both browse handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DpmDownloadPage));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.grpDPMDownloadSett = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chkDPMKeepSourceSubfolderStructure = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.lblDPMMegabytes = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.unumDPMFileSizeDuringDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.lblDPMOnlyDownloadFilesSmallerThan = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.chkDPMUseFileSizeLimitDuringDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.panDPMStartExternalAppControls = new Infragistics.Win.Misc.UltraPanel();
            this.lblDPMStartExternalAppCommandLine = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblDPMStartExternalAppPath = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnDPMBrowseStartExternalAppPath = new Infragistics.Win.Misc.UltraButton();
            this.txtDPMStartExternalAppPath = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.txtDPMStartExternalAppCommandLine = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.chkDPMStartExternalAppAfterDownloadEnabled = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.lblDPMAudioNotifSoundfile = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnDPMBrowseAudioNotifSoundfile = new Infragistics.Win.Misc.UltraButton();
            this.txtDPMAudioNotifSoundfile = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.chkDPMAudioNotifEnabled = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.grpDPMAutoDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblAutoDownloadExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblDPMAutoAndManualDownloadExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblDPMManualDownloadExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lnkLblDPMAutoDownloadFromManualPathExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecLinkLabelCommonStyle();
            this.radDPMEnableManualDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radDPMEnableAutoDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.lnkLblDPMAutoDownloadExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecLinkLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMDownloadSett)).BeginInit();
            this.grpDPMDownloadSett.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumDPMFileSizeDuringDownload)).BeginInit();
            this.panDPMStartExternalAppControls.ClientArea.SuspendLayout();
            this.panDPMStartExternalAppControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMStartExternalAppPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMStartExternalAppCommandLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMAudioNotifSoundfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMAutoDownload)).BeginInit();
            this.grpDPMAutoDownload.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDPMDownloadSett
            // 
            resources.ApplyResources(this.grpDPMDownloadSett, "grpDPMDownloadSett");
            this.grpDPMDownloadSett.Controls.Add(this.chkDPMKeepSourceSubfolderStructure);
            this.grpDPMDownloadSett.Controls.Add(this.lblDPMMegabytes);
            this.grpDPMDownloadSett.Controls.Add(this.unumDPMFileSizeDuringDownload);
            this.grpDPMDownloadSett.Controls.Add(this.lblDPMOnlyDownloadFilesSmallerThan);
            this.grpDPMDownloadSett.Controls.Add(this.chkDPMUseFileSizeLimitDuringDownload);
            this.grpDPMDownloadSett.Controls.Add(this.panDPMStartExternalAppControls);
            this.grpDPMDownloadSett.Controls.Add(this.lblDPMAudioNotifSoundfile);
            this.grpDPMDownloadSett.Controls.Add(this.btnDPMBrowseAudioNotifSoundfile);
            this.grpDPMDownloadSett.Controls.Add(this.txtDPMAudioNotifSoundfile);
            this.grpDPMDownloadSett.Controls.Add(this.chkDPMAudioNotifEnabled);
            this.grpDPMDownloadSett.Name = "grpDPMDownloadSett";
            this.grpDPMDownloadSett.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMDownloadSett.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkDPMKeepSourceSubfolderStructure
            // 
            resources.ApplyResources(this.chkDPMKeepSourceSubfolderStructure, "chkDPMKeepSourceSubfolderStructure");
            this.chkDPMKeepSourceSubfolderStructure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMKeepSourceSubfolderStructure.Name = "chkDPMKeepSourceSubfolderStructure";
            // 
            // lblDPMMegabytes
            // 
            resources.ApplyResources(this.lblDPMMegabytes, "lblDPMMegabytes");
            this.lblDPMMegabytes.Name = "lblDPMMegabytes";
            this.lblDPMMegabytes.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMMegabytes.StyleSetName = "ULTRALABEL";
            // 
            // unumDPMFileSizeDuringDownload
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.unumDPMFileSizeDuringDownload.Appearance = appearance1;
            this.unumDPMFileSizeDuringDownload.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumDPMFileSizeDuringDownload, "unumDPMFileSizeDuringDownload");
            this.unumDPMFileSizeDuringDownload.MaxValue = 100000;
            this.unumDPMFileSizeDuringDownload.MinValue = 15;
            this.unumDPMFileSizeDuringDownload.Name = "unumDPMFileSizeDuringDownload";
            this.unumDPMFileSizeDuringDownload.PromptChar = ' ';
            this.unumDPMFileSizeDuringDownload.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.unumDPMFileSizeDuringDownload.StyleLibraryName = "NEWSTYLESET";
            this.unumDPMFileSizeDuringDownload.StyleSetName = "ULTRANUMEDITOR";
            this.unumDPMFileSizeDuringDownload.Value = 15;
            // 
            // lblDPMOnlyDownloadFilesSmallerThan
            // 
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.lblDPMOnlyDownloadFilesSmallerThan.Appearance = appearance2;
            resources.ApplyResources(this.lblDPMOnlyDownloadFilesSmallerThan, "lblDPMOnlyDownloadFilesSmallerThan");
            this.lblDPMOnlyDownloadFilesSmallerThan.Name = "lblDPMOnlyDownloadFilesSmallerThan";
            this.lblDPMOnlyDownloadFilesSmallerThan.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMOnlyDownloadFilesSmallerThan.StyleSetName = "ULTRALABEL";
            // 
            // chkDPMUseFileSizeLimitDuringDownload
            // 
            resources.ApplyResources(this.chkDPMUseFileSizeLimitDuringDownload, "chkDPMUseFileSizeLimitDuringDownload");
            this.chkDPMUseFileSizeLimitDuringDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMUseFileSizeLimitDuringDownload.Name = "chkDPMUseFileSizeLimitDuringDownload";
            this.chkDPMUseFileSizeLimitDuringDownload.UseVisualStyleBackColor = true;
            // 
            // panDPMStartExternalAppControls
            // 
            resources.ApplyResources(this.panDPMStartExternalAppControls, "panDPMStartExternalAppControls");
            // 
            // panDPMStartExternalAppControls.ClientArea
            // 
            this.panDPMStartExternalAppControls.ClientArea.Controls.Add(this.lblDPMStartExternalAppCommandLine);
            this.panDPMStartExternalAppControls.ClientArea.Controls.Add(this.lblDPMStartExternalAppPath);
            this.panDPMStartExternalAppControls.ClientArea.Controls.Add(this.btnDPMBrowseStartExternalAppPath);
            this.panDPMStartExternalAppControls.ClientArea.Controls.Add(this.txtDPMStartExternalAppPath);
            this.panDPMStartExternalAppControls.ClientArea.Controls.Add(this.txtDPMStartExternalAppCommandLine);
            this.panDPMStartExternalAppControls.ClientArea.Controls.Add(this.chkDPMStartExternalAppAfterDownloadEnabled);
            this.panDPMStartExternalAppControls.Name = "panDPMStartExternalAppControls";
            // 
            // lblDPMStartExternalAppCommandLine
            // 
            resources.ApplyResources(this.lblDPMStartExternalAppCommandLine, "lblDPMStartExternalAppCommandLine");
            this.lblDPMStartExternalAppCommandLine.Name = "lblDPMStartExternalAppCommandLine";
            this.lblDPMStartExternalAppCommandLine.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMStartExternalAppCommandLine.StyleSetName = "ULTRALABEL";
            // 
            // lblDPMStartExternalAppPath
            // 
            resources.ApplyResources(this.lblDPMStartExternalAppPath, "lblDPMStartExternalAppPath");
            this.lblDPMStartExternalAppPath.Name = "lblDPMStartExternalAppPath";
            this.lblDPMStartExternalAppPath.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMStartExternalAppPath.StyleSetName = "ULTRALABEL";
            // 
            // btnDPMBrowseStartExternalAppPath
            // 
            resources.ApplyResources(this.btnDPMBrowseStartExternalAppPath, "btnDPMBrowseStartExternalAppPath");
            this.btnDPMBrowseStartExternalAppPath.Name = "btnDPMBrowseStartExternalAppPath";
            this.btnDPMBrowseStartExternalAppPath.Click += new System.EventHandler(this.btnDPMBrowseStartExternalAppPath_Click);
            // 
            // txtDPMStartExternalAppPath
            // 
            resources.ApplyResources(this.txtDPMStartExternalAppPath, "txtDPMStartExternalAppPath");
            this.txtDPMStartExternalAppPath.Name = "txtDPMStartExternalAppPath";
            this.txtDPMStartExternalAppPath.StyleLibraryName = "NEWSTYLESET";
            this.txtDPMStartExternalAppPath.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // txtDPMStartExternalAppCommandLine
            // 
            resources.ApplyResources(this.txtDPMStartExternalAppCommandLine, "txtDPMStartExternalAppCommandLine");
            this.txtDPMStartExternalAppCommandLine.Name = "txtDPMStartExternalAppCommandLine";
            this.txtDPMStartExternalAppCommandLine.StyleLibraryName = "NEWSTYLESET";
            this.txtDPMStartExternalAppCommandLine.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // chkDPMStartExternalAppAfterDownloadEnabled
            // 
            resources.ApplyResources(this.chkDPMStartExternalAppAfterDownloadEnabled, "chkDPMStartExternalAppAfterDownloadEnabled");
            this.chkDPMStartExternalAppAfterDownloadEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMStartExternalAppAfterDownloadEnabled.Name = "chkDPMStartExternalAppAfterDownloadEnabled";
            // 
            // lblDPMAudioNotifSoundfile
            // 
            resources.ApplyResources(this.lblDPMAudioNotifSoundfile, "lblDPMAudioNotifSoundfile");
            this.lblDPMAudioNotifSoundfile.Name = "lblDPMAudioNotifSoundfile";
            this.lblDPMAudioNotifSoundfile.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMAudioNotifSoundfile.StyleSetName = "ULTRALABEL";
            // 
            // btnDPMBrowseAudioNotifSoundfile
            // 
            resources.ApplyResources(this.btnDPMBrowseAudioNotifSoundfile, "btnDPMBrowseAudioNotifSoundfile");
            this.btnDPMBrowseAudioNotifSoundfile.Name = "btnDPMBrowseAudioNotifSoundfile";
            this.btnDPMBrowseAudioNotifSoundfile.Click += new System.EventHandler(this.btnDPMBrowseAudioNotifSoundfile_Click);
            // 
            // txtDPMAudioNotifSoundfile
            // 
            resources.ApplyResources(this.txtDPMAudioNotifSoundfile, "txtDPMAudioNotifSoundfile");
            this.txtDPMAudioNotifSoundfile.Name = "txtDPMAudioNotifSoundfile";
            this.txtDPMAudioNotifSoundfile.StyleLibraryName = "NEWSTYLESET";
            this.txtDPMAudioNotifSoundfile.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // chkDPMAudioNotifEnabled
            // 
            resources.ApplyResources(this.chkDPMAudioNotifEnabled, "chkDPMAudioNotifEnabled");
            this.chkDPMAudioNotifEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMAudioNotifEnabled.Name = "chkDPMAudioNotifEnabled";
            // 
            // grpDPMAutoDownload
            // 
            resources.ApplyResources(this.grpDPMAutoDownload, "grpDPMAutoDownload");
            this.grpDPMAutoDownload.Controls.Add(this.lblAutoDownloadExplanation);
            this.grpDPMAutoDownload.Controls.Add(this.lblDPMAutoAndManualDownloadExplanation);
            this.grpDPMAutoDownload.Controls.Add(this.lblDPMManualDownloadExplanation);
            this.grpDPMAutoDownload.Controls.Add(this.lnkLblDPMAutoDownloadFromManualPathExplanation);
            this.grpDPMAutoDownload.Controls.Add(this.radDPMEnableManualDownload);
            this.grpDPMAutoDownload.Controls.Add(this.radDPMEnableAutoDownload);
            this.grpDPMAutoDownload.Controls.Add(this.lnkLblDPMAutoDownloadExplanation);
            this.grpDPMAutoDownload.Name = "grpDPMAutoDownload";
            this.grpDPMAutoDownload.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMAutoDownload.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblAutoDownloadExplanation
            // 
            resources.ApplyResources(this.lblAutoDownloadExplanation, "lblAutoDownloadExplanation");
            this.lblAutoDownloadExplanation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lblAutoDownloadExplanation.Name = "lblAutoDownloadExplanation";
            this.lblAutoDownloadExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblAutoDownloadExplanation.StyleSetName = "ULTRALABEL";
            this.lblAutoDownloadExplanation.TabStop = true;
            // 
            // lblDPMAutoAndManualDownloadExplanation
            // 
            resources.ApplyResources(this.lblDPMAutoAndManualDownloadExplanation, "lblDPMAutoAndManualDownloadExplanation");
            this.lblDPMAutoAndManualDownloadExplanation.Name = "lblDPMAutoAndManualDownloadExplanation";
            this.lblDPMAutoAndManualDownloadExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMAutoAndManualDownloadExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblDPMManualDownloadExplanation
            // 
            resources.ApplyResources(this.lblDPMManualDownloadExplanation, "lblDPMManualDownloadExplanation");
            this.lblDPMManualDownloadExplanation.Name = "lblDPMManualDownloadExplanation";
            this.lblDPMManualDownloadExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMManualDownloadExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lnkLblDPMAutoDownloadFromManualPathExplanation 
            // 
            resources.ApplyResources(this.lnkLblDPMAutoDownloadFromManualPathExplanation, "lnkLblDPMAutoDownloadFromManualPathExplanation");
            this.lnkLblDPMAutoDownloadFromManualPathExplanation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lnkLblDPMAutoDownloadFromManualPathExplanation.Name = "lnkLblDPMAutoDownloadFromManualPathExplanation";
            this.lnkLblDPMAutoDownloadFromManualPathExplanation.TabStop = true;
            this.lnkLblDPMAutoDownloadFromManualPathExplanation.UseCompatibleTextRendering = true;
            this.lnkLblDPMAutoDownloadFromManualPathExplanation.UseLinkAreaTags = true;
            this.lnkLblDPMAutoDownloadFromManualPathExplanation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblDPMAutoDownloadFromManualPathExplanation_LinkClicked);
            // 
            // radDPMEnableManualDownload
            // 
            resources.ApplyResources(this.radDPMEnableManualDownload, "radDPMEnableManualDownload");
            this.radDPMEnableManualDownload.BackColor = System.Drawing.Color.Transparent;
            this.radDPMEnableManualDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radDPMEnableManualDownload.Name = "radDPMEnableManualDownload";
            this.radDPMEnableManualDownload.UseVisualStyleBackColor = false;
            // 
            // radDPMEnableAutoDownload
            // 
            resources.ApplyResources(this.radDPMEnableAutoDownload, "radDPMEnableAutoDownload");
            this.radDPMEnableAutoDownload.BackColor = System.Drawing.Color.Transparent;
            this.radDPMEnableAutoDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radDPMEnableAutoDownload.Name = "radDPMEnableAutoDownload";
            this.radDPMEnableAutoDownload.UseVisualStyleBackColor = false;
            // 
            // lnkLblDPMAutoDownloadExplanation 
            // 
            resources.ApplyResources(this.lnkLblDPMAutoDownloadExplanation, "lnkLblDPMAutoDownloadExplanation");
            this.lnkLblDPMAutoDownloadExplanation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lnkLblDPMAutoDownloadExplanation.Name = "lnkLblDPMAutoDownloadExplanation";
            this.lnkLblDPMAutoDownloadExplanation.TabStop = true;
            this.lnkLblDPMAutoDownloadExplanation.UseCompatibleTextRendering = true;
            this.lnkLblDPMAutoDownloadExplanation.UseLinkAreaTags = true;
            this.lnkLblDPMAutoDownloadExplanation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblDPMAutoDownloadExplanation_LinkClicked);
            // 
            // DpmDownloadPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDPMDownloadSett);
            this.Controls.Add(this.grpDPMAutoDownload);
            this.Name = "DpmDownloadPage";
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMDownloadSett)).EndInit();
            this.grpDPMDownloadSett.ResumeLayout(false);
            this.grpDPMDownloadSett.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumDPMFileSizeDuringDownload)).EndInit();
            this.panDPMStartExternalAppControls.ClientArea.ResumeLayout(false);
            this.panDPMStartExternalAppControls.ClientArea.PerformLayout();
            this.panDPMStartExternalAppControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMStartExternalAppPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMStartExternalAppCommandLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPMAudioNotifSoundfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDPMAutoDownload)).EndInit();
            this.grpDPMAutoDownload.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
