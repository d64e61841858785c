namespace ValdeZa.SpeechExec.UICommon.Forms
{
    partial class FrmFileSave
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFileSave));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.grpPath = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblPath = new Infragistics.Win.Misc.UltraLabel();
            this.llblBrowse = new System.Windows.Forms.LinkLabel();
            this.txtPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grpPath)).BeginInit();
            this.grpPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            this.SuspendLayout();
            // 
            // grpPath
            // 
            resources.ApplyResources(this.grpPath, "grpPath");
            this.grpPath.Controls.Add(this.lblPath);
            this.grpPath.Controls.Add(this.llblBrowse);
            this.grpPath.Controls.Add(this.txtPath);
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisPathWithLineLimit;
            this.grpPath.HeaderAppearance = appearance1;
            this.grpPath.Name = "grpPath";
            this.grpPath.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWordWithLineLimit;
            this.lblPath.Appearance = appearance2;
            this.lblPath.Name = "lblPath";
            // 
            // llblBrowse
            // 
            resources.ApplyResources(this.llblBrowse, "llblBrowse");
            this.llblBrowse.BackColor = System.Drawing.Color.Transparent;
            this.llblBrowse.Name = "llblBrowse";
            this.llblBrowse.Click += new System.EventHandler(this.llblBrowse_Click);
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            appearance3.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            this.txtPath.Appearance = appearance3;
            this.txtPath.Name = "txtPath";
            this.txtPath.ValueChanged += new System.EventHandler(this.txtPath_ValueChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmFileSave
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpPath);
            this.Name = "FrmFileSave";
            this.Shown += new System.EventHandler(this.FrmFileSave_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grpPath)).EndInit();
            this.grpPath.ResumeLayout(false);
            this.grpPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox grpPath;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPath;
        private System.Windows.Forms.LinkLabel llblBrowse;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private Infragistics.Win.Misc.UltraLabel lblPath;
    }
}
