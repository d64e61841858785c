namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmNewGroup
    {
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.Misc.UltraGroupBox grbNewGroup;
        private System.Windows.Forms.LinkLabel lblMoreGroupsFromAD;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox txtNewGroupName;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private Infragistics.Win.Misc.UltraGroupBox grbOptions;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid griOptions;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewGroup));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.grbNewGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.grbOptions = new Infragistics.Win.Misc.UltraGroupBox();
            this.griOptions = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.lblMoreGroupsFromAD = new System.Windows.Forms.LinkLabel();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtNewGroupName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grbNewGroup)).BeginInit();
            this.grbNewGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbOptions)).BeginInit();
            this.grbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // grbNewGroup
            // 
            resources.ApplyResources(this.grbNewGroup, "grbNewGroup");
            this.grbNewGroup.Controls.Add(this.grbOptions);
            this.grbNewGroup.Controls.Add(this.lblMoreGroupsFromAD);
            this.grbNewGroup.Controls.Add(this.lblGroupName);
            this.grbNewGroup.Controls.Add(this.txtNewGroupName);
            this.grbNewGroup.Name = "grbNewGroup";
            this.grbNewGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // grbOptions
            // 
            resources.ApplyResources(this.grbOptions, "grbOptions");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.grbOptions.Appearance = appearance2;
            this.grbOptions.Controls.Add(this.griOptions);
            this.grbOptions.Name = "grbOptions";
            this.grbOptions.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // griOptions
            // 
            resources.ApplyResources(this.griOptions, "griOptions");
            this.griOptions.AutoApplySorting = true;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.griOptions.DisplayLayout.Override.RowAppearance = appearance1;
            this.griOptions.GridLinesVisible = true;
            this.griOptions.Name = "griOptions";
            this.griOptions.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.griOptions_InitializeRow);
            this.griOptions.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.griOptions_CellChange);
            this.griOptions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.griOptions_MouseUp);
            // 
            // lblMoreGroupsFromAD
            // 
            resources.ApplyResources(this.lblMoreGroupsFromAD, "lblMoreGroupsFromAD");
            this.lblMoreGroupsFromAD.BackColor = System.Drawing.Color.Transparent;
            this.lblMoreGroupsFromAD.Name = "lblMoreGroupsFromAD";
            this.lblMoreGroupsFromAD.TabStop = true;
            this.lblMoreGroupsFromAD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMoreGroupsFromAD_LinkClicked);
            // 
            // lblGroupName
            // 
            resources.ApplyResources(this.lblGroupName, "lblGroupName");
            this.lblGroupName.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupName.Name = "lblGroupName";
            // 
            // txtNewGroupName
            // 
            resources.ApplyResources(this.txtNewGroupName, "txtNewGroupName");
            this.txtNewGroupName.Name = "txtNewGroupName";
            this.txtNewGroupName.TextChanged += new System.EventHandler(this.txtNewGroupName_TextChanged);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmNewGroup
            // 
            this.AcceptButton = this.btnAdd;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grbNewGroup);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmNewGroup";
            this.Shown += new System.EventHandler(this.FrmNewGroup_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grbNewGroup)).EndInit();
            this.grbNewGroup.ResumeLayout(false);
            this.grbNewGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbOptions)).EndInit();
            this.grbOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
