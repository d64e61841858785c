using ValdeZa.SpeechExec.UICommon.Forms;
using Infragistics.Win.Misc;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmExportUserRelationships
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportUserRelationships));
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            this.grpExport = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnBrowse = new Infragistics.Win.Misc.UltraButton();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.radComma = new System.Windows.Forms.RadioButton();
            this.radSemicolon = new System.Windows.Forms.RadioButton();
            this.lblSpecifyDelimiter = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpExport)).BeginInit();
            this.grpExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpExport
            // 
            resources.ApplyResources(this.grpExport, "grpExport");
            this.grpExport.Controls.Add(this.btnBrowse);
            this.grpExport.Controls.Add(this.lblFilePath);
            this.grpExport.Controls.Add(this.txtFilePath);
            this.grpExport.Controls.Add(this.radComma);
            this.grpExport.Controls.Add(this.radSemicolon);
            this.grpExport.Controls.Add(this.lblSpecifyDelimiter);
            this.grpExport.Name = "grpExport";
            this.grpExport.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.browse_for_folder_normal_20x20;
            resources.ApplyResources(appearance26, "appearance26");
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            appearance26.ForceApplyResources = "|FontData";
            this.btnBrowse.Appearance = appearance26;
            this.btnBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance29.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.browse_for_folder_hottrack_20x20;
            resources.ApplyResources(appearance29, "appearance29");
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            appearance29.ForceApplyResources = "|FontData";
            this.btnBrowse.HotTrackAppearance = appearance29;
            this.btnBrowse.ImageSize = new System.Drawing.Size(20, 20);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ShowFocusRect = false;
            this.btnBrowse.ShowOutline = false;
            this.btnBrowse.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowse.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowse.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblFilePath
            // 
            resources.ApplyResources(this.lblFilePath, "lblFilePath");
            this.lblFilePath.BackColor = System.Drawing.Color.Transparent;
            this.lblFilePath.Name = "lblFilePath";
            // 
            // txtFilePath
            // 
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.TextChanged += new System.EventHandler(this.txtFilePath_TextChanged);
            // 
            // radComma
            // 
            resources.ApplyResources(this.radComma, "radComma");
            this.radComma.BackColor = System.Drawing.Color.Transparent;
            this.radComma.Name = "radComma";
            this.radComma.UseVisualStyleBackColor = false;
            // 
            // radSemicolon
            // 
            resources.ApplyResources(this.radSemicolon, "radSemicolon");
            this.radSemicolon.BackColor = System.Drawing.Color.Transparent;
            this.radSemicolon.Checked = true;
            this.radSemicolon.Name = "radSemicolon";
            this.radSemicolon.TabStop = true;
            this.radSemicolon.UseVisualStyleBackColor = false;
            // 
            // lblSpecifyDelimiter
            // 
            resources.ApplyResources(this.lblSpecifyDelimiter, "lblSpecifyDelimiter");
            this.lblSpecifyDelimiter.BackColor = System.Drawing.Color.Transparent;
            this.lblSpecifyDelimiter.Name = "lblSpecifyDelimiter";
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
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FrmExportUserRelationships
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmExportUserRelationships";
            ((System.ComponentModel.ISupportInitialize)(this.grpExport)).EndInit();
            this.grpExport.ResumeLayout(false);
            this.grpExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private UltraGroupBox grpExport;
        private Label lblFilePath;
        private TextBox txtFilePath;
        private RadioButton radComma;
        private RadioButton radSemicolon;
        private Label lblSpecifyDelimiter;
        private Button btnCancel;
        private Button btnOK;
        private UltraButton btnBrowse;
        private ErrorProvider errorProvider;
    }
}
