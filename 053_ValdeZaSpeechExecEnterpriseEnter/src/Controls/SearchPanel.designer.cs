namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls
{
    partial class SearchPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btnSearch = new Infragistics.Win.Misc.UltraButton();
            this.txtSearch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.panSpacer2 = new Infragistics.Win.Misc.UltraPanel();
            this.pbSearch = new System.Windows.Forms.PictureBox();
            this.panSpacer1 = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.panSpacer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).BeginInit();
            this.panSpacer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            appearance1.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.ADItemDeleted;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnSearch.Appearance = appearance1;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSearch.Location = new System.Drawing.Point(238, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(23, 23);
            this.btnSearch.TabIndex = 23;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearch
            // 
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottomUp;
            appearance2.TextVAlignAsString = "Middle";
            this.txtSearch.Appearance = appearance2;
            this.txtSearch.AutoSize = false;
            this.txtSearch.BackColor = System.Drawing.Color.Transparent;
            this.txtSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(21, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(212, 23);
            this.txtSearch.TabIndex = 22;
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // panSpacer2
            // 
            this.panSpacer2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panSpacer2.Location = new System.Drawing.Point(233, 0);
            this.panSpacer2.Name = "panSpacer2";
            this.panSpacer2.Size = new System.Drawing.Size(5, 23);
            this.panSpacer2.TabIndex = 24;
            // 
            // pbSearch
            // 
            this.pbSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbSearch.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.Search;
            this.pbSearch.ImageLocation = "";
            this.pbSearch.Location = new System.Drawing.Point(0, 0);
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.Size = new System.Drawing.Size(16, 23);
            this.pbSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbSearch.TabIndex = 25;
            this.pbSearch.TabStop = false;
            // 
            // panSpacer1
            // 
            this.panSpacer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panSpacer1.Location = new System.Drawing.Point(16, 0);
            this.panSpacer1.Name = "panSpacer1";
            this.panSpacer1.Size = new System.Drawing.Size(5, 23);
            this.panSpacer1.TabIndex = 26;
            // 
            // SearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.panSpacer1);
            this.Controls.Add(this.pbSearch);
            this.Controls.Add(this.panSpacer2);
            this.Controls.Add(this.btnSearch);
            this.Name = "SearchPanel";
            this.Size = new System.Drawing.Size(261, 23);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.panSpacer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).EndInit();
            this.panSpacer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Infragistics.Win.Misc.UltraButton btnSearch;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSearch;
        private Infragistics.Win.Misc.UltraPanel panSpacer2;
        private System.Windows.Forms.PictureBox pbSearch;
        private Infragistics.Win.Misc.UltraPanel panSpacer1;
    }
}
