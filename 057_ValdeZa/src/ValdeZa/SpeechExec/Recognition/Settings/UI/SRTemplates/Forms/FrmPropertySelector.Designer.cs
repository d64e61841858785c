namespace ValdeZa.SpeechExec.Recognition.Settings.UI.SRTemplates.Forms
{
    partial class FrmPropertySelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPropertySelector));
            this.pnlListWrapper = new Infragistics.Win.Misc.UltraPanel();
            this.lbxProperties = new System.Windows.Forms.ListBox();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.pnlListWrapper.ClientArea.SuspendLayout();
            this.pnlListWrapper.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlListWrapper
            // 
            resources.ApplyResources(this.pnlListWrapper, "pnlListWrapper");
            // 
            // pnlListWrapper.ClientArea
            // 
            this.pnlListWrapper.ClientArea.Controls.Add(this.lbxProperties);
            this.pnlListWrapper.Name = "pnlListWrapper";
            this.pnlListWrapper.StyleLibraryName = "NEWSTYLESET";
            this.pnlListWrapper.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lbxProperties
            // 
            this.lbxProperties.BackColor = System.Drawing.Color.White;
            this.lbxProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbxProperties.DisplayMember = "Value";
            resources.ApplyResources(this.lbxProperties, "lbxProperties");
            this.lbxProperties.Name = "lbxProperties";
            this.lbxProperties.ValueMember = "Key";
            this.lbxProperties.DoubleClick += new System.EventHandler(this.lbxProperties_DoubleClick);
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
            // FrmPropertySelector
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlListWrapper);
            this.Name = "FrmPropertySelector";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.pnlListWrapper.ClientArea.ResumeLayout(false);
            this.pnlListWrapper.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private Infragistics.Win.Misc.UltraPanel pnlListWrapper;
        private System.Windows.Forms.ListBox lbxProperties;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
    }
}
