using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    partial class FirmwareWarning : FrmBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FirmwareWarning", "Dispose", "{0}", new object[] { disposing });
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareWarning));
            this.labelFirmware1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.labelFirmware2 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.checkBoxFirmwareDialog = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.panWindowFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            this.panWindowFrame.ClientArea.SuspendLayout();
            this.panWindowFrame.SuspendLayout();
            this.SuspendLayout();
            // labelFirmware1
            resources.ApplyResources(this.labelFirmware1, "labelFirmware1");
            this.labelFirmware1.Name = "labelFirmware1";
            // labelFirmware2
            resources.ApplyResources(this.labelFirmware2, "labelFirmware2");
            this.labelFirmware2.Name = "labelFirmware2";
            // checkBoxFirmwareDialog
            resources.ApplyResources(this.checkBoxFirmwareDialog, "checkBoxFirmwareDialog");
            this.checkBoxFirmwareDialog.Name = "checkBoxFirmwareDialog";
            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // panWindowFrame
            resources.ApplyResources(this.panWindowFrame, "panWindowFrame");
            this.panWindowFrame.Name = "panWindowFrame";
            // panWindowFrame.ClientArea
            this.panWindowFrame.ClientArea.Controls.Add(this.labelFirmware1);
            this.panWindowFrame.ClientArea.Controls.Add(this.labelFirmware2);
            // FirmwareWarning
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panWindowFrame);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.checkBoxFirmwareDialog);
            this.Name = "FirmwareWarning";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.panWindowFrame.ClientArea.ResumeLayout(false);
            this.panWindowFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelFirmware1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelFirmware2;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxFirmwareDialog;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame panWindowFrame;
    }
}
