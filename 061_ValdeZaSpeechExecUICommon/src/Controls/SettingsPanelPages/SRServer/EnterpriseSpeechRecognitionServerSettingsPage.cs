/*
 * Settings page for speech recognition server options: a custom profile folder path switched on by
 * a checkbox, and an automatic service restart interval entered as hours and minutes.
 * GetSettingControlDescriptionList ties each setting ID to its main control and to dependent
 * controls, so the panel can enable, disable, highlight or lock them as groups.
 * TransferSettingsToControls loads the stored restart mode and interval into the controls.
 * TransferSettingsFromControls writes them back, converting between a single stored minute count
 * and the hours/minutes editor pair.
 */
using System;
using System.Linq;
using System.ComponentModel;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.Common.Utility;
using Infragistics.Win;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SRServer
{
    /// <summary>
    /// Summary description for EnterpriseSpeechRecognitionServerSettingsPage.
    /// </summary>
    internal class EnterpriseSpeechRecognitionServerSettingsPage : SettingsPanelPageBase
    {
        #region Private member
        /// <summary>
        /// Container for designer components. InitializeComponent never assigns it, so it stays
        /// null and the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Controls
        private ExecUltraGroupBoxCommonStyle grbCustomDragonProfileFolderPath;
        private ExecUltraTextEditorCommonStyle txtSrServerCustomDragonProfileFolderPath;
        private ExecCheckBoxCommonStyle chkSrServerCustomLocalDragonProfileFolderEnabled;
        private ExecUltraLabelCommonStyle lbCustomDragonProfileFolderPathExplanation;
        private ExecUltraLabelCommonStyle lbCustomDragonProfileFolderPath;
        private ExecUltraLabelCommonStyle lblSrServerCustomDragonProfileImportantNotes;
        private ExecUltraGroupBoxCommonStyle grbAutomaticRestart;
        private ExecUltraLabelCommonStyle lblAutomaticRestartHours;
        /// <summary>
        /// Hour and minute editors for the restart interval; InitializeComponent limits hours to
        /// 0–10000 and minutes to 1–59.
        /// </summary>
        protected ExecUltraNumEditorCommonStyle nupdAutomaticRestartHours;
        protected ExecUltraNumEditorCommonStyle nupdAutomaticRestartMinutes;
        private ExecCheckBoxCommonStyle chkAutomaticRestart;
        private ExecUltraLabelCommonStyle lblAutomaticRestartDescription;
        private ExecUltraLabelCommonStyle lblAutomaticRestartMinutes;
        private ExecUltraLabelCommonStyle lblColon;
        private ExecUltraLabelCommonStyle lblAutomaticRestartNote;
        #endregion Controls
        #region ctor
        /// <summary>
        /// Initializes a new instance of the EnterpriseSpeechRecognitionServerSettingsPage.
        /// </summary>
        /// <param name="settingsPanel">The ISettingsPanel instance associated with this page</param>
        public EnterpriseSpeechRecognitionServerSettingsPage(ISettingsPanel settingsPanel) :
            base(settingsPanel)
        {
            Trace.LogEnter(nameof(EnterpriseSpeechRecognitionServerSettingsPage), nameof(EnterpriseSpeechRecognitionServerSettingsPage));

            // Must run first, because it creates every control field that the next lines and the
            // transfer methods use.
            InitializeComponent();

            // Both folder controls are explicitly enabled after the designer setup runs.
            chkSrServerCustomLocalDragonProfileFolderEnabled.Enabled = true;
            txtSrServerCustomDragonProfileFolderPath.Enabled = true;
        }

        #endregion ctor

        #region GetSettingControlDescriptionList()
        /// <summary>
        /// Returns a list with all settings controls.<br/>
        /// Called when the settings page implementation wants to know what settings controls might be enabled/disabled, highlighted etc.<br/>
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter(nameof(EnterpriseSpeechRecognitionServerSettingsPage), nameof(GetSettingControlDescriptionList));

            // A new list is built on each call, so repeated calls return separate lists.
            SettingControlDescriptionList list = new SettingControlDescriptionList();

            /////////////////////////
            // Dragon
            ////////////////////////
            // SR_Server_Dragon_UseCustomDragonProfileFolderPath
            SettingControlDescription desSrServerCustomLocalDragonProfileFolderEnabled = list.AddNew(SettingIDs.SR_Server_Dragon_UseCustomDragonProfileFolderPath, chkSrServerCustomLocalDragonProfileFolderEnabled, true, true);
            // The path text box is registered as dependent on the folder checkbox, so the panel
            // can handle the two together.
            desSrServerCustomLocalDragonProfileFolderEnabled.AddCheckRelatedControl(txtSrServerCustomDragonProfileFolderPath);

            // SR_Server_Dragon_CustomDragonProfileFolderPath
            SettingControlDescription desSrServerCustomDragonProfileFolderPath = list.AddNew(SettingIDs.SR_Server_Dragon_CustomDragonProfileFolderPath, txtSrServerCustomDragonProfileFolderPath, true, true);
            // The lock icon for the path setting is placed on the path label, and that label is
            // also tied to the setting's lock state.
            desSrServerCustomDragonProfileFolderPath.LockData.ControlWithLockIconPlacement = lbCustomDragonProfileFolderPath;
            desSrServerCustomDragonProfileFolderPath.LockData.AddLockRelatedControl(lbCustomDragonProfileFolderPath, false);

            // SR_Server_Dragon_AttemptServiceRestartMode
            SettingControlDescription desSrServerAutomaticRestart = list.AddNew(SettingIDs.SR_Server_Dragon_AttemptServiceRestartMode, chkAutomaticRestart, false, true);
            // Both interval editors are registered as dependent on the restart checkbox.
            desSrServerAutomaticRestart.AddCheckRelatedControl(nupdAutomaticRestartHours);
            desSrServerAutomaticRestart.AddCheckRelatedControl(nupdAutomaticRestartMinutes);

            //SR_Server_Dragon_AttemptServiceRestartAfterXMinutes
             SettingControlDescription desSrServerAutomaticRestartMinutes = list.AddNew(SettingIDs.SR_Server_Dragon_AttemptServiceRestartAfterXMinutes, nupdAutomaticRestartHours, false, true);
            // The interval setting is registered on the hours editor alone, so the minutes editor
            // is added here as lock-related and shares the lock state of that one setting.
            desSrServerAutomaticRestartMinutes.LockData.AddLockRelatedControl(nupdAutomaticRestartMinutes,true);

            return list;
        }
        #endregion GetSettingControlDescriptionList()

        #region TransferSettingsFromControls()
        /// <summary>
        /// Transfers from the the settings controls to the settings in memory<br/>
        /// Called by the settings panel control when the settings should be saved.<br/>
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter(nameof(EnterpriseSpeechRecognitionServerSettingsPage), nameof(TransferSettingsFromControls));

            // SR_Server_Dragon_AttemptServiceRestartMode
            String srServerDragonSrServiceRestartMode = chkAutomaticRestart.Checked ? SRServiceRestartMode.AfterXMinutes.ToString() : SRServiceRestartMode.Never.ToString();
            // The mode is stored as an enum name string: AfterXMinutes when the box is checked,
            // otherwise Never.
            this.SettingsPanel.SetStringValue(SettingIDs.SR_Server_Dragon_AttemptServiceRestartMode, srServerDragonSrServiceRestartMode);

            // SR_Server_Dragon_AttemptServiceRestartAfterXMinutes
            TimeSpan rateSpan = new TimeSpan((int)nupdAutomaticRestartHours.Value, (int)nupdAutomaticRestartMinutes.Value, 0);
            // Hours and minutes are combined into one count. For example, 2 h and 30 min gives a
            // TimeSpan of 2:30:00, so TotalMinutes is 150. The largest input, 10000 h and 59 min,
            // gives 600059, which fits in an int.
            int minutes = (int)rateSpan.TotalMinutes;
            // The interval is saved whatever the checkbox state, so a value entered while restarts
            // are off is kept.
            this.SettingsPanel.SetIntValue(SettingIDs.SR_Server_Dragon_AttemptServiceRestartAfterXMinutes, minutes);
        }
        #endregion TransferSettingsFromControls()

        #region TransferSettingsToControls()
        /// <summary>
        /// Transfers from the the setting in memory to the settings controls<br/>
        /// Called by the settings panel control when a call to ISettingsPanel.UpdateDisplay() is received
        /// </summary>
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter(nameof(EnterpriseSpeechRecognitionServerSettingsPage), nameof(TransferSettingsToControls));

            // SR_Server_Dragon_Attempt_Service_Restart_Mode
            if (StringHelper.compare(this.SettingsPanel.GetStringValue(SettingIDs.SR_Server_Dragon_AttemptServiceRestartMode), SRServiceRestartMode.AfterXMinutes.ToString(), true))
            {
                // Only a stored mode that StringHelper.compare matches to AfterXMinutes checks the
                // box.
                chkAutomaticRestart.Checked = true;
            }
            else
            {
                // Any other stored mode string leaves the box unchecked.
                chkAutomaticRestart.Checked = false;
            }

            // SR_Server_Dragon_AttemptServiceRestartAfterXMinutes
            TimeSpan rateSpan = TimeSpan.FromMinutes(this.SettingsPanel.GetIntValue(SettingIDs.SR_Server_Dragon_AttemptServiceRestartAfterXMinutes));
            // TotalHours is used instead of Hours so intervals over a day stay in hours rather
            // than rolling into days. For example, 1530 minutes gives 25.5, which the cast
            // truncates to 25.
            nupdAutomaticRestartHours.Value = (int)rateSpan.TotalHours;
            // Minutes is the remainder after whole hours, 0–59. For example, 1530 minutes gives
            // 30, and 150 minutes gives 2 h and 30 min.
            nupdAutomaticRestartMinutes.Value = rateSpan.Minutes;
        }
        #endregion TransferSettingsToControls()

        #region PageSelected()
        /// <summary>
        /// Selecting the page only writes a trace entry; the controls are not reloaded here.
        /// </summary>
        public override void PageSelected()
        {
            Trace.LogEnter(nameof(EnterpriseSpeechRecognitionServerSettingsPage), nameof(PageSelected));
        }
        #endregion PageSelected()

        #region Dispose
        /// <summary>
        /// Disposes the component container when present, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        #region InitializeComponent
        /// <summary>
        /// Designer layout code. It creates the controls, applies localized resources and style
        /// sets, and nests the restart and folder controls in their two group boxes. The BeginInit
        /// and SuspendLayout calls are paired with EndInit and ResumeLayout at the end, so layout
        /// is computed once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterpriseSpeechRecognitionServerSettingsPage));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.grbAutomaticRestart = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblAutomaticRestartNote = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblAutomaticRestartDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblAutomaticRestartMinutes = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblColon = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.chkAutomaticRestart = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.lblAutomaticRestartHours = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.nupdAutomaticRestartHours = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.nupdAutomaticRestartMinutes = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.grbCustomDragonProfileFolderPath = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblSrServerCustomDragonProfileImportantNotes = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbCustomDragonProfileFolderPath = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbCustomDragonProfileFolderPathExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtSrServerCustomDragonProfileFolderPath = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.chkSrServerCustomLocalDragonProfileFolderEnabled = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbAutomaticRestart)).BeginInit();
            this.grbAutomaticRestart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutomaticRestartHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutomaticRestartMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbCustomDragonProfileFolderPath)).BeginInit();
            this.grbCustomDragonProfileFolderPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSrServerCustomDragonProfileFolderPath)).BeginInit();
            this.SuspendLayout();
            // 
            // grbAutomaticRestart
            // 
            resources.ApplyResources(this.grbAutomaticRestart, "grbAutomaticRestart");
            this.grbAutomaticRestart.Controls.Add(this.lblAutomaticRestartNote);
            this.grbAutomaticRestart.Controls.Add(this.lblAutomaticRestartDescription);
            this.grbAutomaticRestart.Controls.Add(this.lblAutomaticRestartMinutes);
            this.grbAutomaticRestart.Controls.Add(this.lblColon);
            this.grbAutomaticRestart.Controls.Add(this.chkAutomaticRestart);
            this.grbAutomaticRestart.Controls.Add(this.lblAutomaticRestartHours);
            this.grbAutomaticRestart.Controls.Add(this.nupdAutomaticRestartHours);
            this.grbAutomaticRestart.Controls.Add(this.nupdAutomaticRestartMinutes);
            this.grbAutomaticRestart.Name = "grbAutomaticRestart";
            this.grbAutomaticRestart.StyleLibraryName = "NEWSTYLESET";
            this.grbAutomaticRestart.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblAutomaticRestartNote
            // 
            resources.ApplyResources(this.lblAutomaticRestartNote, "lblAutomaticRestartNote");
            this.lblAutomaticRestartNote.Name = "lblAutomaticRestartNote";
            this.lblAutomaticRestartNote.StyleLibraryName = "NEWSTYLESET";
            this.lblAutomaticRestartNote.StyleSetName = "ULTRALABEL";
            // 
            // lblAutomaticRestartDescription
            // 
            resources.ApplyResources(this.lblAutomaticRestartDescription, "lblAutomaticRestartDescription");
            this.lblAutomaticRestartDescription.Name = "lblAutomaticRestartDescription";
            this.lblAutomaticRestartDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblAutomaticRestartDescription.StyleSetName = "ULTRALABEL";
            // 
            // lblAutomaticRestartMinutes
            // 
            resources.ApplyResources(this.lblAutomaticRestartMinutes, "lblAutomaticRestartMinutes");
            this.lblAutomaticRestartMinutes.Name = "lblAutomaticRestartMinutes";
            this.lblAutomaticRestartMinutes.StyleLibraryName = "NEWSTYLESET";
            this.lblAutomaticRestartMinutes.StyleSetName = "ULTRALABEL";
            // 
            // lblColon
            // 
            resources.ApplyResources(this.lblColon, "lblColon");
            this.lblColon.Name = "lblColon";
            this.lblColon.StyleLibraryName = "NEWSTYLESET";
            this.lblColon.StyleSetName = "ULTRALABEL";
            // 
            // chkAutomaticRestart
            // 
            resources.ApplyResources(this.chkAutomaticRestart, "chkAutomaticRestart");
            this.chkAutomaticRestart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkAutomaticRestart.Name = "chkAutomaticRestart";
            this.chkAutomaticRestart.UseVisualStyleBackColor = true;
            // 
            // lblAutomaticRestartHours
            // 
            resources.ApplyResources(this.lblAutomaticRestartHours, "lblAutomaticRestartHours");
            this.lblAutomaticRestartHours.Name = "lblAutomaticRestartHours";
            this.lblAutomaticRestartHours.StyleLibraryName = "NEWSTYLESET";
            this.lblAutomaticRestartHours.StyleSetName = "ULTRALABEL";
            // 
            // nupdAutomaticRestartHours
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "|FontData";
            this.nupdAutomaticRestartHours.Appearance = appearance3;
            this.nupdAutomaticRestartHours.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdAutomaticRestartHours, "nupdAutomaticRestartHours");
            this.nupdAutomaticRestartHours.MaskInput = "nnnnn";
            this.nupdAutomaticRestartHours.MaxValue = 10000;
            this.nupdAutomaticRestartHours.MinValue = 0;
            this.nupdAutomaticRestartHours.Name = "nupdAutomaticRestartHours";
            this.nupdAutomaticRestartHours.PromptChar = ' ';
            this.nupdAutomaticRestartHours.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.nupdAutomaticRestartHours.StyleLibraryName = "NEWSTYLESET";
            this.nupdAutomaticRestartHours.StyleSetName = "ULTRANUMEDITOR";
            this.nupdAutomaticRestartHours.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            // 
            // nupdAutomaticRestartMinutes
            // 
            appearance7.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "|FontData";
            this.nupdAutomaticRestartMinutes.Appearance = appearance7;
            this.nupdAutomaticRestartMinutes.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdAutomaticRestartMinutes, "nupdAutomaticRestartMinutes");
            this.nupdAutomaticRestartMinutes.MaskInput = "nn";
            this.nupdAutomaticRestartMinutes.MaxValue = 59;
            this.nupdAutomaticRestartMinutes.MinValue = 1;
            this.nupdAutomaticRestartMinutes.Name = "nupdAutomaticRestartMinutes";
            this.nupdAutomaticRestartMinutes.PromptChar = ' ';
            this.nupdAutomaticRestartMinutes.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.nupdAutomaticRestartMinutes.StyleLibraryName = "NEWSTYLESET";
            this.nupdAutomaticRestartMinutes.StyleSetName = "ULTRANUMEDITOR";
            this.nupdAutomaticRestartMinutes.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            // 
            // grbCustomDragonProfileFolderPath
            // 
            resources.ApplyResources(this.grbCustomDragonProfileFolderPath, "grbCustomDragonProfileFolderPath");
            this.grbCustomDragonProfileFolderPath.Controls.Add(this.lblSrServerCustomDragonProfileImportantNotes);
            this.grbCustomDragonProfileFolderPath.Controls.Add(this.lbCustomDragonProfileFolderPath);
            this.grbCustomDragonProfileFolderPath.Controls.Add(this.lbCustomDragonProfileFolderPathExplanation);
            this.grbCustomDragonProfileFolderPath.Controls.Add(this.txtSrServerCustomDragonProfileFolderPath);
            this.grbCustomDragonProfileFolderPath.Controls.Add(this.chkSrServerCustomLocalDragonProfileFolderEnabled);
            this.grbCustomDragonProfileFolderPath.Name = "grbCustomDragonProfileFolderPath";
            this.grbCustomDragonProfileFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.grbCustomDragonProfileFolderPath.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSrServerCustomDragonProfileImportantNotes
            // 
            resources.ApplyResources(this.lblSrServerCustomDragonProfileImportantNotes, "lblSrServerCustomDragonProfileImportantNotes");
            this.lblSrServerCustomDragonProfileImportantNotes.Name = "lblSrServerCustomDragonProfileImportantNotes";
            this.lblSrServerCustomDragonProfileImportantNotes.StyleLibraryName = "NEWSTYLESET";
            this.lblSrServerCustomDragonProfileImportantNotes.StyleSetName = "ULTRALABEL";
            // 
            // lbCustomDragonProfileFolderPath
            // 
            resources.ApplyResources(this.lbCustomDragonProfileFolderPath, "lbCustomDragonProfileFolderPath");
            this.lbCustomDragonProfileFolderPath.Name = "lbCustomDragonProfileFolderPath";
            this.lbCustomDragonProfileFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.lbCustomDragonProfileFolderPath.StyleSetName = "ULTRALABEL";
            // 
            // lbCustomDragonProfileFolderPathExplanation
            // 
            resources.ApplyResources(this.lbCustomDragonProfileFolderPathExplanation, "lbCustomDragonProfileFolderPathExplanation");
            this.lbCustomDragonProfileFolderPathExplanation.Name = "lbCustomDragonProfileFolderPathExplanation";
            this.lbCustomDragonProfileFolderPathExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lbCustomDragonProfileFolderPathExplanation.StyleSetName = "ULTRALABEL";
            // 
            // txtSrServerCustomDragonProfileFolderPath
            // 
            resources.ApplyResources(this.txtSrServerCustomDragonProfileFolderPath, "txtSrServerCustomDragonProfileFolderPath");
            this.txtSrServerCustomDragonProfileFolderPath.Name = "txtSrServerCustomDragonProfileFolderPath";
            this.txtSrServerCustomDragonProfileFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.txtSrServerCustomDragonProfileFolderPath.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // chkSrServerCustomLocalDragonProfileFolderEnabled
            // 
            resources.ApplyResources(this.chkSrServerCustomLocalDragonProfileFolderEnabled, "chkSrServerCustomLocalDragonProfileFolderEnabled");
            this.chkSrServerCustomLocalDragonProfileFolderEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSrServerCustomLocalDragonProfileFolderEnabled.Name = "chkSrServerCustomLocalDragonProfileFolderEnabled";
            this.chkSrServerCustomLocalDragonProfileFolderEnabled.UseVisualStyleBackColor = true;
            // 
            // EnterpriseSpeechRecognitionServerSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbAutomaticRestart);
            this.Controls.Add(this.grbCustomDragonProfileFolderPath);
            this.Name = "EnterpriseSpeechRecognitionServerSettingsPage";
            ((System.ComponentModel.ISupportInitialize)(this.grbAutomaticRestart)).EndInit();
            this.grbAutomaticRestart.ResumeLayout(false);
            this.grbAutomaticRestart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutomaticRestartHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutomaticRestartMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbCustomDragonProfileFolderPath)).EndInit();
            this.grbCustomDragonProfileFolderPath.ResumeLayout(false);
            this.grbCustomDragonProfileFolderPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSrServerCustomDragonProfileFolderPath)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
        #endregion Designer generated code
    }
}
