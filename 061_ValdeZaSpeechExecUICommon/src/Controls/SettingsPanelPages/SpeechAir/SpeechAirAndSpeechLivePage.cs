/*
 * A settings page with one group box holding a caption, a description and a drop-down list for the
 * download target location. The list items come from localized values of
 * DpmDownloadTargetLocationSettingType. The combo is reported under
 * SpeechAir_TargetLocationForDownload as the page's only setting control. The transfer and
 * selection overrides do nothing but trace. Sizes, positions and texts come from the page's
 * resource file.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Enums;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SpeechAir
{
    internal class SpeechAirAndSpeechLivePage : SettingsPanelPageBase
    {
        public SpeechAirAndSpeechLivePage(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SpeechAirAndSpeechLivePage", nameof(SpeechAirAndSpeechLivePage));

            InitializeComponent();
       
            // This must follow InitializeComponent, which creates the combo.
            cmbSpeechAirTargetLocationForDownload.DataSource =
                new LocalizedEnumValues<DpmDownloadTargetLocationSettingType>("DpmDownloadTargetLocationSettingType_").AllValues;
            // Anchored top-left here. OnPaint later adds Right, so from the first paint on the
            // combo widens and narrows with its container.
            cmbSpeechAirTargetLocationForDownload.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        }

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SpeechAirAndSpeechLivePage", nameof(TransferSettingsFromControls));
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SpeechAirAndSpeechLivePage", nameof(TransferSettingsToControls));
        }

        public override void PageSelected()
        {
            Trace.LogEnter("SpeechAirAndSpeechLivePage", nameof(PageSelected));
        }

        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SpeechAirAndSpeechLivePage", nameof(GetSettingControlDescriptionList));

            SettingControlDescriptionList list = new SettingControlDescriptionList();

            // The only entry in the list, so this combo is the page's sole reported setting
            // control.
            list.AddNew(SettingIDs.SpeechAir_TargetLocationForDownload, cmbSpeechAirTargetLocationForDownload, true, true);

            return list;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // This runs on every paint, but after the first paint it reassigns the same anchor
            // each time.
            cmbSpeechAirTargetLocationForDownload.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private ExecUltraGroupBoxCommonStyle grbSpeechAirTargetLocationForDownload;
        private ExecUltraLabelCommonStyle lblSpeechAirTargetLocationForDownload;
        private ExecUltraLabelCommonStyle lblSpeechAirTargetLocationForDownloadDescription;
        private ExecComboBoxCommonStyle cmbSpeechAirTargetLocationForDownload;

        /// <summary>
        /// BeginInit and both SuspendLayout calls are matched by EndInit and ResumeLayout at the
        /// end. The appearance object takes its font from the resources before it is assigned to
        /// the caption label.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechAirAndSpeechLivePage));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            this.grbSpeechAirTargetLocationForDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblSpeechAirTargetLocationForDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSpeechAirTargetLocationForDownloadDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.cmbSpeechAirTargetLocationForDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirTargetLocationForDownload)).BeginInit();
            this.grbSpeechAirTargetLocationForDownload.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbSpeechAirTargetLocationForDownload
            // 
            resources.ApplyResources(this.grbSpeechAirTargetLocationForDownload, "grbSpeechAirTargetLocationForDownload");
            this.grbSpeechAirTargetLocationForDownload.Controls.Add(this.lblSpeechAirTargetLocationForDownload);
            this.grbSpeechAirTargetLocationForDownload.Controls.Add(this.lblSpeechAirTargetLocationForDownloadDescription);
            this.grbSpeechAirTargetLocationForDownload.Controls.Add(this.cmbSpeechAirTargetLocationForDownload);
            this.grbSpeechAirTargetLocationForDownload.Name = "grbSpeechAirTargetLocationForDownload";
            this.grbSpeechAirTargetLocationForDownload.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechAirTargetLocationForDownload.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSpeechAirTargetLocationForDownload
            // 
            resources.ApplyResources(this.lblSpeechAirTargetLocationForDownload, "lblSpeechAirTargetLocationForDownload");
            resources.ApplyResources(appearance, "appearance43");
            resources.ApplyResources(appearance.FontData, "appearance43.FontData");
            appearance.ForceApplyResources = "FontData|";
            this.lblSpeechAirTargetLocationForDownload.Appearance = appearance;
            this.lblSpeechAirTargetLocationForDownload.Name = "lblSpeechAirTargetLocationForDownload";
            this.lblSpeechAirTargetLocationForDownload.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechAirTargetLocationForDownload.StyleSetName = "ULTRALABEL";
            // 
            // lblSpeechAirTargetLocationForDownloadDescription
            // 
            resources.ApplyResources(this.lblSpeechAirTargetLocationForDownloadDescription, "lblSpeechAirTargetLocationForDownloadDescription");
            this.lblSpeechAirTargetLocationForDownloadDescription.Name = "lblSpeechAirTargetLocationForDownloadDescription";
            this.lblSpeechAirTargetLocationForDownloadDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechAirTargetLocationForDownloadDescription.StyleSetName = "ULTRALABEL";
            // 
            // cmbSpeechAirTargetLocationForDownload
            // 
            resources.ApplyResources(this.cmbSpeechAirTargetLocationForDownload, "cmbSpeechAirTargetLocationForDownload");
            this.cmbSpeechAirTargetLocationForDownload.BackColor = System.Drawing.Color.White;
            this.cmbSpeechAirTargetLocationForDownload.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeechAirTargetLocationForDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSpeechAirTargetLocationForDownload.FormattingEnabled = true;
            this.cmbSpeechAirTargetLocationForDownload.Name = "cmbSpeechAirTargetLocationForDownload";
            // 
            // SpeechAirAndSpeechLivePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbSpeechAirTargetLocationForDownload);
            this.Name = "SpeechAirAndSpeechLivePage";
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirTargetLocationForDownload)).EndInit();
            this.grbSpeechAirTargetLocationForDownload.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
