namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmFolderProperties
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFolderProperties));
            this.propertyControl = new ValdeZa.SpeechExec.PropertyControls.PropertyControl();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // propertyControl
            // 
            resources.ApplyResources(this.propertyControl, "propertyControl");
            this.propertyControl.CheckBoxColumnText = " ";
            this.propertyControl.CheckBoxColumnVisible = false;
            this.propertyControl.IsAutoColumnResize = true;
            this.propertyControl.IsHeaderVisible = true;
            this.propertyControl.IsToolTipEnabled = true;
            this.propertyControl.Name = "propertyControl";
            this.propertyControl.NameColumnText = " ";
            this.propertyControl.ToolTipDisplayDelay = 3000;
            this.propertyControl.ToolTipInitialDelay = 1000;
            this.propertyControl.ToolTipReshowDelay = 1000;
            this.propertyControl.ValueColumnText = " ";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmFolderProperties
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.propertyControl);
            this.Name = "FrmFolderProperties";
            this.ResumeLayout(false);

        }

        #endregion

        private ValdeZa.SpeechExec.PropertyControls.PropertyControl propertyControl;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

    }
}
