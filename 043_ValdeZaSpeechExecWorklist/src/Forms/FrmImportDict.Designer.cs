namespace ValdeZa.SpeechExec.Worklist.Forms
{
    partial class FrmImportDict
    {
        private System.Windows.Forms.ToolTip m_tt;
        private System.Windows.Forms.Button btnCancel;
        private ValdeZa.SpeechExec.Worklist.Controls.Import.ImportPanel impPan;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.CheckBox chkDeleteFiles;
        private System.Windows.Forms.GroupBox grpOptions;
        private Infragistics.Win.Misc.UltraButton btnChangeDestinationFolder;
        private System.Windows.Forms.Label lblDestinationFolder;
        private System.Windows.Forms.Button btnHelp;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbChangeStateTo;
        private System.Windows.Forms.Label lblChangeStateTo;
        private System.Windows.Forms.Label lblDraStateRemain;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDestinationFolder;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter( nameof( FrmImportDict ), nameof( Dispose ), "{0}", disposing );

            if( disposing )
                clearChildBindings(this);

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( FrmImportDict ));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkDeleteFiles = new System.Windows.Forms.CheckBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.lblDraStateRemain = new System.Windows.Forms.Label();
            this.cbChangeStateTo = new System.Windows.Forms.ComboBox();
            this.lblChangeStateTo = new System.Windows.Forms.Label();
            this.txtDestinationFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnChangeDestinationFolder = new Infragistics.Win.Misc.UltraButton();
            this.lblDestinationFolder = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.impPan = new ValdeZa.SpeechExec.Worklist.Controls.Import.ImportPanel();
            this.grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationFolder)).BeginInit();
            this.SuspendLayout();
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnImport.Name = "btnImport";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // chkDeleteFiles
            // 
            resources.ApplyResources(this.chkDeleteFiles, "chkDeleteFiles");
            this.chkDeleteFiles.Name = "chkDeleteFiles";
            // 
            // grpOptions
            // 
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.grpOptions.Controls.Add(this.lblDraStateRemain);
            this.grpOptions.Controls.Add(this.cbChangeStateTo);
            this.grpOptions.Controls.Add(this.lblChangeStateTo);
            this.grpOptions.Controls.Add(this.txtDestinationFolder);
            this.grpOptions.Controls.Add(this.btnChangeDestinationFolder);
            this.grpOptions.Controls.Add(this.lblDestinationFolder);
            this.grpOptions.Controls.Add(this.chkDeleteFiles);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.TabStop = false;
            //
            // lblDraStateRemain
            //
            resources.ApplyResources(this.lblDraStateRemain, "lblDraStateRemain");
            this.lblDraStateRemain.Name = "lblDraStateRemain";
            //
            // cbChangeStateTo
            //
            resources.ApplyResources(this.cbChangeStateTo, "cbChangeStateTo");
            this.cbChangeStateTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChangeStateTo.FormattingEnabled = true;
            this.cbChangeStateTo.Name = "cbChangeStateTo";
            //
            // lblChangeStateTo
            //
            resources.ApplyResources(this.lblChangeStateTo, "lblChangeStateTo");
            this.lblChangeStateTo.Name = "lblChangeStateTo";
            // 
            // txtDestinationFolder
            // 
            resources.ApplyResources(this.txtDestinationFolder, "txtDestinationFolder");
            appearance1.ForeColor = System.Drawing.Color.DarkGray;
            this.txtDestinationFolder.Appearance = appearance1;
            this.txtDestinationFolder.Name = "txtDestinationFolder";
            this.txtDestinationFolder.ReadOnly = true;
            this.txtDestinationFolder.TabStop = false;
            // 
            // btnChangeDestinationFolder
            // 
            resources.ApplyResources(this.btnChangeDestinationFolder, "btnChangeDestinationFolder");
            this.btnChangeDestinationFolder.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnChangeDestinationFolder.ImageSize = new System.Drawing.Size(20,20);
            this.btnChangeDestinationFolder.Name = "btnChangeDestinationFolder";
            this.btnChangeDestinationFolder.ShowFocusRect = false;
            this.btnChangeDestinationFolder.ShowOutline = false;
            this.btnChangeDestinationFolder.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnChangeDestinationFolder.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnChangeDestinationFolder.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnChangeDestinationFolder.Click += new System.EventHandler(this.btnChangeDestinationFolder_Click);
            // 
            // lblDestinationFolder
            // 
            resources.ApplyResources(this.lblDestinationFolder, "lblDestinationFolder");
            this.lblDestinationFolder.Name = "lblDestinationFolder";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            //
            // impPan
            //
            resources.ApplyResources(this.impPan, "impPan");
            this.impPan.Name = "impPan";
            // 
            // FrmImportDict
            // 
            this.AcceptButton = this.btnImport;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.impPan);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Name = "FrmImportDict";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.FrmImportDict_FormClosing );
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationFolder)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
