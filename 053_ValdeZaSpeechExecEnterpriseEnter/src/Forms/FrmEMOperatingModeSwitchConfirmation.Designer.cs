namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmEMOperatingModeSwitchConfirmation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEMOperatingModeSwitchConfirmation));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.panUpperArea = new System.Windows.Forms.Panel();
            this.chkConfirmSwitch = new System.Windows.Forms.CheckBox();
            this.lblImportant = new Infragistics.Win.Misc.UltraLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panUpperArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panUpperArea
            // 
            resources.ApplyResources(this.panUpperArea, "panUpperArea");
            this.panUpperArea.BackColor = System.Drawing.Color.White;
            this.panUpperArea.Controls.Add(this.chkConfirmSwitch);
            this.panUpperArea.Controls.Add(this.lblImportant);
            this.panUpperArea.Controls.Add(this.pictureBox1);
            this.panUpperArea.Controls.Add(this.lblWarning);
            this.panUpperArea.Name = "panUpperArea";
            // 
            // chkConfirmSwitch
            // 
            resources.ApplyResources(this.chkConfirmSwitch, "chkConfirmSwitch");
            this.chkConfirmSwitch.Name = "chkConfirmSwitch";
            this.chkConfirmSwitch.UseVisualStyleBackColor = true;
            this.chkConfirmSwitch.CheckedChanged += new System.EventHandler(this.chkConfirmSwitch_CheckedChanged);
            // 
            // lblImportant
            // 
            resources.ApplyResources(this.lblImportant, "lblImportant");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            this.lblImportant.Appearance = appearance1;
            this.lblImportant.Name = "lblImportant";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.warning_36x36;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.Name = "lblWarning";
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
            // FrmEMOperatingModeSwitchConfirmation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panUpperArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmEMOperatingModeSwitchConfirmation";
            this.panUpperArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panUpperArea;
        private System.Windows.Forms.CheckBox chkConfirmSwitch;
        private Infragistics.Win.Misc.UltraLabel lblImportant;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
