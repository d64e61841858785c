#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

#endregion Using directives

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    /// <summary>
    /// This is the UI for the advanced SpeechMagic speech recognition settings.
    /// </summary>
    internal class SrSpeechMagicAdvancedPage : SettingsPanelPageBase
    {
        #region Members

        private System.ComponentModel.IContainer components;

        #endregion Members

        public SrSpeechMagicAdvancedPage(ValdeZa.SpeechExec.UICommon.Interfaces.ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechMagicAdvancedPage", "SrSpeechMagicAdvancedPage");

            this.InitializeComponent();
        }

        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechMagicAdvancedPage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList result = new SettingControlDescriptionList();

            result.AddNew(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_UserSyncBasePeriodHours, this.nupdBaseSyncPeriod, true, false);
            result.AddNew(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes, this.nupdMaxRandomOffset, true, false);

            return result;
        }

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrSpeechMagicProfilesPage", "TransferSettingsFromControls");
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechMagicProfilesPage", "TransferSettingsFromControls");
        }

        public override void PageSelected()
        {
            Trace.LogEnter("SrSpeechMagicAdvancedPage", "PageSelected");
        }
        #region Event Handlers

        private void lnklblMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAdvancedPage", "lnklblMoreInfo_LinkClicked");
            SettingsPanel.ShowHelp(SettingsPanel.HelpID);
        }

        #endregion Event Handlers




        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechMagicAdvancedPage));
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.grbSynchronizationSettings = new ExecUltraGroupBoxCommonStyle();
            this.nupdMaxRandomOffset = new ExecUltraNumEditorCommonStyle();
            this.lblMaxRandomOffset = new ExecUltraLabelCommonStyle();
            this.nupdBaseSyncPeriod = new ExecUltraNumEditorCommonStyle();
            this.lblBaseSyncPeriod = new ExecUltraLabelCommonStyle();
            this.lnklblMoreInfo = new ExecLinkLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSynchronizationSettings)).BeginInit();
            this.grbSynchronizationSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdMaxRandomOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdBaseSyncPeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // grbSynchronizationSettings
            // 
            resources.ApplyResources(this.grbSynchronizationSettings, "grbSynchronizationSettings");
            this.grbSynchronizationSettings.Controls.Add(this.nupdMaxRandomOffset);
            this.grbSynchronizationSettings.Controls.Add(this.lblMaxRandomOffset);
            this.grbSynchronizationSettings.Controls.Add(this.nupdBaseSyncPeriod);
            this.grbSynchronizationSettings.Controls.Add(this.lblBaseSyncPeriod);
            this.grbSynchronizationSettings.Controls.Add(this.lnklblMoreInfo);
            this.grbSynchronizationSettings.Name = "grbSynchronizationSettings";
            this.grbSynchronizationSettings.StyleLibraryName = "NEWSTYLESET";
            this.grbSynchronizationSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // nupdMaxRandomOffset
            // 
            appearance37.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance37, "appearance37");
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            appearance37.ForceApplyResources = "|FontData";
            this.nupdMaxRandomOffset.Appearance = appearance37;
            this.nupdMaxRandomOffset.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdMaxRandomOffset, "nupdMaxRandomOffset");
            this.nupdMaxRandomOffset.MaskInput = "nn";
            this.nupdMaxRandomOffset.MaxValue = 59;
            this.nupdMaxRandomOffset.MinValue = 10;
            this.nupdMaxRandomOffset.Name = "nupdMaxRandomOffset";
            this.nupdMaxRandomOffset.PromptChar = ' ';
            this.nupdMaxRandomOffset.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdMaxRandomOffset.StyleLibraryName = "NEWSTYLESET";
            this.nupdMaxRandomOffset.StyleSetName = "ULTRANUMEDITOR";
            this.nupdMaxRandomOffset.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.nupdMaxRandomOffset.Value = 30;
            // 
            // lblMaxRandomOffset
            // 
            resources.ApplyResources(this.lblMaxRandomOffset, "lblMaxRandomOffset");
            this.lblMaxRandomOffset.Name = "lblMaxRandomOffset";
            this.lblMaxRandomOffset.StyleLibraryName = "NEWSTYLESET";
            this.lblMaxRandomOffset.StyleSetName = "ULTRALABEL";
            // 
            // nupdBaseSyncPeriod
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.nupdBaseSyncPeriod.Appearance = appearance1;
            this.nupdBaseSyncPeriod.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdBaseSyncPeriod, "nupdBaseSyncPeriod");
            this.nupdBaseSyncPeriod.MaskInput = "nn";
            this.nupdBaseSyncPeriod.MaxValue = 48;
            this.nupdBaseSyncPeriod.MinValue = 0;
            this.nupdBaseSyncPeriod.Name = "nupdBaseSyncPeriod";
            this.nupdBaseSyncPeriod.PromptChar = ' ';
            this.nupdBaseSyncPeriod.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdBaseSyncPeriod.StyleLibraryName = "NEWSTYLESET";
            this.nupdBaseSyncPeriod.StyleSetName = "ULTRANUMEDITOR";
            this.nupdBaseSyncPeriod.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.nupdBaseSyncPeriod.Value = 4;
            // 
            // lblBaseSyncPeriod
            // 
            resources.ApplyResources(this.lblBaseSyncPeriod, "lblBaseSyncPeriod");
            this.lblBaseSyncPeriod.Name = "lblBaseSyncPeriod";
            this.lblBaseSyncPeriod.StyleLibraryName = "NEWSTYLESET";
            this.lblBaseSyncPeriod.StyleSetName = "ULTRALABEL";
            // 
            // lnklblMoreInfo
            // 
            resources.ApplyResources(this.lnklblMoreInfo, "lnklblMoreInfo");
            this.lnklblMoreInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lnklblMoreInfo.Name = "lnklblMoreInfo";
            this.lnklblMoreInfo.TabStop = true;
            this.lnklblMoreInfo.UseCompatibleTextRendering = true;
            this.lnklblMoreInfo.UseLinkAreaTags = true;
            this.lnklblMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnklblMoreInfo_LinkClicked);
            // 
            // SrSpeechMagicAdvancedPage
            // 
            this.Controls.Add(this.grbSynchronizationSettings);
            this.Name = "SrSpeechMagicAdvancedPage";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.grbSynchronizationSettings)).EndInit();
            this.grbSynchronizationSettings.ResumeLayout(false);
            this.grbSynchronizationSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdMaxRandomOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdBaseSyncPeriod)).EndInit();
            this.ResumeLayout(false);
        }

        private ExecUltraGroupBoxCommonStyle grbSynchronizationSettings;
        private ExecLinkLabelCommonStyle lnklblMoreInfo;
        private ExecUltraNumEditorCommonStyle nupdBaseSyncPeriod;
        private ExecUltraLabelCommonStyle lblBaseSyncPeriod;
        private ExecUltraNumEditorCommonStyle nupdMaxRandomOffset;
        private ExecUltraLabelCommonStyle lblMaxRandomOffset;
        #endregion
    }
}
