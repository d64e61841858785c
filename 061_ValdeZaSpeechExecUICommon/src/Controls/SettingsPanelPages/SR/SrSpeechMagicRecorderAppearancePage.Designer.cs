namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    partial class SrSpeechMagicRecorderAppearancePage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.btnChooseAutotextHighlightColor1.Click -= new System.EventHandler(this.ChangeAutotextHighlightColor);
                }
                catch
                {

                }
                try
                {
                    this.btnChooseAutotextHighlightColor2.Click -= new System.EventHandler(this.ChangeAutotextHighlightColor);
                }
                catch
                {

                }
                try
                {
                    this.btnChooseRecordingColor1.Click -= new System.EventHandler(this.ChangeCustomRecordingBackgroundColor);
                }
                catch
                {

                }
                try
                {
                    this.btnChooseRecordingColor2.Click -= new System.EventHandler(this.ChangeCustomRecordingBackgroundColor);
                }
                catch
                {

                }
                try
                {
                    this.zoomControl.ZoomFactorChanged -= new System.EventHandler(this.ZoomFactorChanged);
                }
                catch
                {

                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechMagicRecorderAppearancePage));
            this.grpRecorderAppearance = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.btnChooseRecordingColor2 = new Infragistics.Win.Misc.UltraButton();
            this.lblZoomLevel = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblRecordingColorDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.zoomControl = new global::SpeechExec.Recognition.SpeechMagic.UI.Controls.ZoomControl();
            this.panChooseRecordingColor = new Infragistics.Win.Misc.UltraPanel();
            this.btnChooseRecordingColor1 = new Infragistics.Win.Misc.UltraButton();
            this.chkShowCustomRecordingColors = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.grpAutotextSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.panChooseAutotextHighlightColor = new Infragistics.Win.Misc.UltraPanel();
            this.btnChooseAutotextHighlightColor1 = new Infragistics.Win.Misc.UltraButton();
            this.btnChooseAutotextHighlightColor2 = new Infragistics.Win.Misc.UltraButton();
            this.lblChooseAutotextHighlightColor = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpRecorderAppearance)).BeginInit();
            this.grpRecorderAppearance.SuspendLayout();
            this.panChooseRecordingColor.ClientArea.SuspendLayout();
            this.panChooseRecordingColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAutotextSettings)).BeginInit();
            this.grpAutotextSettings.SuspendLayout();
            this.panChooseAutotextHighlightColor.ClientArea.SuspendLayout();
            this.panChooseAutotextHighlightColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRecorderAppearance
            // 
            resources.ApplyResources(this.grpRecorderAppearance, "grpRecorderAppearance");
            this.grpRecorderAppearance.Controls.Add(this.btnChooseRecordingColor2);
            this.grpRecorderAppearance.Controls.Add(this.lblZoomLevel);
            this.grpRecorderAppearance.Controls.Add(this.lblRecordingColorDescription);
            this.grpRecorderAppearance.Controls.Add(this.zoomControl);
            this.grpRecorderAppearance.Controls.Add(this.panChooseRecordingColor);
            this.grpRecorderAppearance.Controls.Add(this.chkShowCustomRecordingColors);
            this.grpRecorderAppearance.Name = "grpRecorderAppearance";
            this.grpRecorderAppearance.StyleLibraryName = "NEWSTYLESET";
            this.grpRecorderAppearance.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnChooseRecordingColor2
            // 
            resources.ApplyResources(this.btnChooseRecordingColor2, "btnChooseRecordingColor2");
            this.btnChooseRecordingColor2.Name = "btnChooseRecordingColor2";
            // 
            // lblZoomLevel
            // 
            resources.ApplyResources(this.lblZoomLevel, "lblZoomLevel");
            this.lblZoomLevel.Name = "lblZoomLevel";
            this.lblZoomLevel.StyleLibraryName = "NEWSTYLESET";
            this.lblZoomLevel.StyleSetName = "ULTRALABEL";
            // 
            // lblRecordingColorDescription
            // 
            resources.ApplyResources(this.lblRecordingColorDescription, "lblRecordingColorDescription");
            this.lblRecordingColorDescription.Name = "lblRecordingColorDescription";
            this.lblRecordingColorDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblRecordingColorDescription.StyleSetName = "ULTRALABEL";
            // 
            // zoomControl
            // 
            this.zoomControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.zoomControl, "zoomControl");
            this.zoomControl.Name = "zoomControl";
            this.zoomControl.ZoomFactor = 1D;
            // 
            // panChooseRecordingColor
            // 
            this.panChooseRecordingColor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            // 
            // panChooseRecordingColor.ClientArea
            // 
            this.panChooseRecordingColor.ClientArea.Controls.Add(this.btnChooseRecordingColor1);
            resources.ApplyResources(this.panChooseRecordingColor, "panChooseRecordingColor");
            this.panChooseRecordingColor.Name = "panChooseRecordingColor";
            // 
            // btnChooseRecordingColor1
            // 
            this.btnChooseRecordingColor1.BackColorInternal = System.Drawing.SystemColors.Window;
            this.btnChooseRecordingColor1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.btnChooseRecordingColor1, "btnChooseRecordingColor1");
            this.btnChooseRecordingColor1.Name = "btnChooseRecordingColor1";
            this.btnChooseRecordingColor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkShowCustomRecordingColors
            // 
            resources.ApplyResources(this.chkShowCustomRecordingColors, "chkShowCustomRecordingColors");
            this.chkShowCustomRecordingColors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkShowCustomRecordingColors.Name = "chkShowCustomRecordingColors";
            this.chkShowCustomRecordingColors.UseVisualStyleBackColor = true;
            // 
            // grpAutotextSettings
            // 
            resources.ApplyResources(this.grpAutotextSettings, "grpAutotextSettings");
            this.grpAutotextSettings.Controls.Add(this.panChooseAutotextHighlightColor);
            this.grpAutotextSettings.Controls.Add(this.btnChooseAutotextHighlightColor2);
            this.grpAutotextSettings.Controls.Add(this.lblChooseAutotextHighlightColor);
            this.grpAutotextSettings.Name = "grpAutotextSettings";
            this.grpAutotextSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpAutotextSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // panChooseAutotextHighlightColor
            // 
            this.panChooseAutotextHighlightColor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            // 
            // panChooseAutotextHighlightColor.ClientArea
            // 
            this.panChooseAutotextHighlightColor.ClientArea.Controls.Add(this.btnChooseAutotextHighlightColor1);
            resources.ApplyResources(this.panChooseAutotextHighlightColor, "panChooseAutotextHighlightColor");
            this.panChooseAutotextHighlightColor.Name = "panChooseAutotextHighlightColor";
            // 
            // btnChooseAutotextHighlightColor1
            // 
            this.btnChooseAutotextHighlightColor1.BackColorInternal = System.Drawing.SystemColors.Window;
            this.btnChooseAutotextHighlightColor1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.btnChooseAutotextHighlightColor1, "btnChooseAutotextHighlightColor1");
            this.btnChooseAutotextHighlightColor1.Name = "btnChooseAutotextHighlightColor1";
            this.btnChooseAutotextHighlightColor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnChooseAutotextHighlightColor2
            // 
            resources.ApplyResources(this.btnChooseAutotextHighlightColor2, "btnChooseAutotextHighlightColor2");
            this.btnChooseAutotextHighlightColor2.Name = "btnChooseAutotextHighlightColor2";
            // 
            // lblChooseAutotextHighlightColor
            // 
            resources.ApplyResources(this.lblChooseAutotextHighlightColor, "lblChooseAutotextHighlightColor");
            this.lblChooseAutotextHighlightColor.Name = "lblChooseAutotextHighlightColor";
            this.lblChooseAutotextHighlightColor.StyleLibraryName = "NEWSTYLESET";
            this.lblChooseAutotextHighlightColor.StyleSetName = "ULTRALABEL";
            // 
            // SrSpeechMagicRecorderAppearancePage
            // 
            this.Controls.Add(this.grpAutotextSettings);
            this.Controls.Add(this.grpRecorderAppearance);
            this.Name = "SrSpeechMagicRecorderAppearancePage";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.grpRecorderAppearance)).EndInit();
            this.grpRecorderAppearance.ResumeLayout(false);
            this.grpRecorderAppearance.PerformLayout();
            this.panChooseRecordingColor.ClientArea.ResumeLayout(false);
            this.panChooseRecordingColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpAutotextSettings)).EndInit();
            this.grpAutotextSettings.ResumeLayout(false);
            this.grpAutotextSettings.PerformLayout();
            this.panChooseAutotextHighlightColor.ClientArea.ResumeLayout(false);
            this.panChooseAutotextHighlightColor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ExecUltraGroupBoxCommonStyle grpRecorderAppearance;
        private Infragistics.Win.Misc.UltraPanel panChooseRecordingColor;
        private Infragistics.Win.Misc.UltraButton btnChooseRecordingColor1;
        private ExecCheckBoxCommonStyle chkShowCustomRecordingColors;
        private ExecUltraLabelCommonStyle lblRecordingColorDescription;
        private global::SpeechExec.Recognition.SpeechMagic.UI.Controls.ZoomControl zoomControl;
        private ExecUltraLabelCommonStyle lblZoomLevel;
        private ExecUltraGroupBoxCommonStyle grpAutotextSettings;
        private ExecUltraLabelCommonStyle lblChooseAutotextHighlightColor;
        private Infragistics.Win.Misc.UltraButton btnChooseAutotextHighlightColor2;
        private Infragistics.Win.Misc.UltraButton btnChooseRecordingColor2;
        private Infragistics.Win.Misc.UltraButton btnChooseAutotextHighlightColor1;
        private Infragistics.Win.Misc.UltraPanel panChooseAutotextHighlightColor;
    }
}
