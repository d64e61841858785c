namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    partial class FrmProfileExportRename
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProfileExportRename));
            this.lblProfileCollisionDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblLocalProfileDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblExportProfileDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblOldProfileName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtNewProfileName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProfileCollisionDescription
            // 
            resources.ApplyResources(this.lblProfileCollisionDescription, "lblProfileCollisionDescription");
            this.lblProfileCollisionDescription.Name = "lblProfileCollisionDescription";
            // 
            // lblLocalProfileDescription
            // 
            resources.ApplyResources(this.lblLocalProfileDescription, "lblLocalProfileDescription");
            this.lblLocalProfileDescription.Name = "lblLocalProfileDescription";
            // 
            // lblExportProfileDescription
            // 
            resources.ApplyResources(this.lblExportProfileDescription, "lblExportProfileDescription");
            this.lblExportProfileDescription.Name = "lblExportProfileDescription";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblOldProfileName
            // 
            resources.ApplyResources(this.lblOldProfileName, "lblOldProfileName");
            this.lblOldProfileName.Name = "lblOldProfileName";
            // 
            // txtNewProfileName
            // 
            resources.ApplyResources(this.txtNewProfileName, "txtNewProfileName");
            this.txtNewProfileName.Name = "txtNewProfileName";
            this.txtNewProfileName.ValueChanged += new System.EventHandler(this.txtNewProfileName_ValueChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FrmProfileExportRename
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtNewProfileName);
            this.Controls.Add(this.lblOldProfileName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblExportProfileDescription);
            this.Controls.Add(this.lblLocalProfileDescription);
            this.Controls.Add(this.lblProfileCollisionDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmProfileExportRename";
            this.Load += new System.EventHandler(this.FrmProfileExportRename_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.ExecUltraLabelCommonStyle lblProfileCollisionDescription;
        private Controls.ExecUltraLabelCommonStyle lblLocalProfileDescription;
        private Controls.ExecUltraLabelCommonStyle lblExportProfileDescription;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Controls.ExecUltraLabelCommonStyle lblOldProfileName;
        private Controls.ExecUltraTextEditorCommonStyle txtNewProfileName;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
