namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    using ValdeZa.SpeechExec.UICommon.Controls;

    partial class FrmCommandEditor
    {
        private System.ComponentModel.IContainer components;

        private ExecUltraLabelCommonStyle lblCommand;

        private ExecUltraTextEditorCommonStyle txtCommand;

        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private ExecUltraLabelCommonStyle lblWarning;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
        private ExecUltraPanelAsFrame panWindowFrame;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCommandEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblCommand = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtCommand = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblWarning = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.panWindowFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommand)).BeginInit();
            this.panWindowFrame.ClientArea.SuspendLayout();
            this.panWindowFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCommand
            // 
            resources.ApplyResources(this.lblCommand, "lblCommand");
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.StyleLibraryName = "NEWSTYLESET";
            this.lblCommand.StyleSetName = "ULTRALABEL";
            // 
            // txtCommand
            // 
            resources.ApplyResources(this.txtCommand, "txtCommand");
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.StyleLibraryName = "NEWSTYLESET";
            this.txtCommand.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            appearance1.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_36x36;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lblWarning.Appearance = appearance1;
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.StyleLibraryName = "NEWSTYLESET";
            this.lblWarning.StyleSetName = "ULTRALABEL";
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // panWindowFrame
            // 
            resources.ApplyResources(this.panWindowFrame, "panWindowFrame");
            // 
            // panWindowFrame.ClientArea
            // 
            this.panWindowFrame.ClientArea.Controls.Add(this.lblCommand);
            this.panWindowFrame.ClientArea.Controls.Add(this.lblWarning);
            this.panWindowFrame.ClientArea.Controls.Add(this.txtCommand);
            this.panWindowFrame.Name = "panWindowFrame";
            this.panWindowFrame.StyleLibraryName = "NEWSTYLESET";
            this.panWindowFrame.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // FrmCommandEditor
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panWindowFrame);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmCommandEditor";
            ((System.ComponentModel.ISupportInitialize)(this.txtCommand)).EndInit();
            this.panWindowFrame.ClientArea.ResumeLayout(false);
            this.panWindowFrame.ClientArea.PerformLayout();
            this.panWindowFrame.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
