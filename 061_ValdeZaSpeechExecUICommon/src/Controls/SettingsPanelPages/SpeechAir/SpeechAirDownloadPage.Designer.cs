namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SpeechAir
{
    partial class SpeechAirDownloadPage
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle grbSpeechAirAutoDownload;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSpeechAirAutoDownloadExplanation;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSpeechAirAutoAndManualDownloadExplanation;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSpeechAirManualDownloadExplanation;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radSpeechAirEnableManualDownload;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radSpeechAirEnableAutoDownload;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle grbSpeechAirDownloadFileType;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle txtDownloadFilesKw1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radDownloadFilesKw1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radDownloadFileSelection;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radDownloadEOLFiles;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radDownloadAllFiles;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle chkSpeechAirDeleteFilesAfterDownload;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle grbSpeechAirDownloadedDicts;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle grbSpeechAirDownloadDictProp;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle chkSpeechAirDispDictDialogAfterDPMDownload;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle chkSpeechAirCopyToBackupFolder;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechAirDownloadPage));
            this.grbSpeechAirAutoDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblSpeechAirAutoDownloadExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSpeechAirAutoAndManualDownloadExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSpeechAirManualDownloadExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.radSpeechAirEnableManualDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radSpeechAirEnableAutoDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.grbSpeechAirDownloadFileType = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.txtDownloadFilesKw1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.radDownloadFilesKw1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radDownloadFileSelection = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radDownloadEOLFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radDownloadAllFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.chkSpeechAirDeleteFilesAfterDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.grbSpeechAirDownloadedDicts = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.grbSpeechAirDownloadDictProp = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chkSpeechAirDispDictDialogAfterDPMDownload = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chkSpeechAirCopyToBackupFolder = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirAutoDownload)).BeginInit();
            this.grbSpeechAirAutoDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirDownloadFileType)).BeginInit();
            this.grbSpeechAirDownloadFileType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDownloadFilesKw1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirDownloadedDicts)).BeginInit();
            this.grbSpeechAirDownloadedDicts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirDownloadDictProp)).BeginInit();
            this.grbSpeechAirDownloadDictProp.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbSpeechAirAutoDownload
            // 
            resources.ApplyResources(this.grbSpeechAirAutoDownload, "grbSpeechAirAutoDownload");
            this.grbSpeechAirAutoDownload.Controls.Add(this.lblSpeechAirAutoDownloadExplanation);
            this.grbSpeechAirAutoDownload.Controls.Add(this.lblSpeechAirAutoAndManualDownloadExplanation);
            this.grbSpeechAirAutoDownload.Controls.Add(this.lblSpeechAirManualDownloadExplanation);
            this.grbSpeechAirAutoDownload.Controls.Add(this.radSpeechAirEnableManualDownload);
            this.grbSpeechAirAutoDownload.Controls.Add(this.radSpeechAirEnableAutoDownload);
            this.grbSpeechAirAutoDownload.Name = "grbSpeechAirAutoDownload";
            this.grbSpeechAirAutoDownload.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechAirAutoDownload.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSpeechAirAutoDownloadExplanation
            // 
            resources.ApplyResources(this.lblSpeechAirAutoDownloadExplanation, "lblSpeechAirAutoDownloadExplanation");
            this.lblSpeechAirAutoDownloadExplanation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lblSpeechAirAutoDownloadExplanation.Name = "lblSpeechAirAutoDownloadExplanation";
            this.lblSpeechAirAutoDownloadExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechAirAutoDownloadExplanation.StyleSetName = "ULTRALABEL";
            this.lblSpeechAirAutoDownloadExplanation.TabStop = true;
            // 
            // lblSpeechAirAutoAndManualDownloadExplanation
            // 
            resources.ApplyResources(this.lblSpeechAirAutoAndManualDownloadExplanation, "lblSpeechAirAutoAndManualDownloadExplanation");
            this.lblSpeechAirAutoAndManualDownloadExplanation.Name = "lblSpeechAirAutoAndManualDownloadExplanation";
            this.lblSpeechAirAutoAndManualDownloadExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechAirAutoAndManualDownloadExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblSpeechAirManualDownloadExplanation
            // 
            resources.ApplyResources(this.lblSpeechAirManualDownloadExplanation, "lblSpeechAirManualDownloadExplanation");
            this.lblSpeechAirManualDownloadExplanation.Name = "lblSpeechAirManualDownloadExplanation";
            this.lblSpeechAirManualDownloadExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechAirManualDownloadExplanation.StyleSetName = "ULTRALABEL";
            // 
            // radSpeechAirEnableManualDownload
            // 
            resources.ApplyResources(this.radSpeechAirEnableManualDownload, "radSpeechAirEnableManualDownload");
            this.radSpeechAirEnableManualDownload.BackColor = System.Drawing.Color.Transparent;
            this.radSpeechAirEnableManualDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSpeechAirEnableManualDownload.Name = "radSpeechAirEnableManualDownload";
            this.radSpeechAirEnableManualDownload.UseVisualStyleBackColor = false;
            // 
            // radSpeechAirEnableAutoDownload
            // 
            resources.ApplyResources(this.radSpeechAirEnableAutoDownload, "radSpeechAirEnableAutoDownload");
            this.radSpeechAirEnableAutoDownload.BackColor = System.Drawing.Color.Transparent;
            this.radSpeechAirEnableAutoDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSpeechAirEnableAutoDownload.Name = "radSpeechAirEnableAutoDownload";
            this.radSpeechAirEnableAutoDownload.UseVisualStyleBackColor = false;
            // 
            // grbSpeechAirDownloadFileType
            // 
            resources.ApplyResources(this.grbSpeechAirDownloadFileType, "grbSpeechAirDownloadFileType");
            this.grbSpeechAirDownloadFileType.Controls.Add(this.txtDownloadFilesKw1);
            this.grbSpeechAirDownloadFileType.Controls.Add(this.radDownloadFilesKw1);
            this.grbSpeechAirDownloadFileType.Controls.Add(this.radDownloadFileSelection);
            this.grbSpeechAirDownloadFileType.Controls.Add(this.radDownloadEOLFiles);
            this.grbSpeechAirDownloadFileType.Controls.Add(this.radDownloadAllFiles);
            this.grbSpeechAirDownloadFileType.Name = "grbSpeechAirDownloadFileType";
            this.grbSpeechAirDownloadFileType.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechAirDownloadFileType.StyleSetName = "ULTRAGRPBOX";
            // 
            // txtDownloadFilesKw1
            // 
            resources.ApplyResources(this.txtDownloadFilesKw1, "txtDownloadFilesKw1");
            this.txtDownloadFilesKw1.MaxLength = 30;
            this.txtDownloadFilesKw1.Name = "txtDownloadFilesKw1";
            this.txtDownloadFilesKw1.StyleLibraryName = "NEWSTYLESET";
            this.txtDownloadFilesKw1.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // radDownloadFilesKw1
            // 
            resources.ApplyResources(this.radDownloadFilesKw1, "radDownloadFilesKw1");
            this.radDownloadFilesKw1.BackColor = System.Drawing.Color.Transparent;
            this.radDownloadFilesKw1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radDownloadFilesKw1.Name = "radDownloadFilesKw1";
            this.radDownloadFilesKw1.UseVisualStyleBackColor = false;
            this.radDownloadFilesKw1.CheckedChanged += new System.EventHandler(this.radDownloadFilter_CheckedChanged);
            // 
            // radDownloadFileSelection
            // 
            resources.ApplyResources(this.radDownloadFileSelection, "radDownloadFileSelection");
            this.radDownloadFileSelection.BackColor = System.Drawing.Color.Transparent;
            this.radDownloadFileSelection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radDownloadFileSelection.Name = "radDownloadFileSelection";
            this.radDownloadFileSelection.UseVisualStyleBackColor = false;
            this.radDownloadFileSelection.CheckedChanged += new System.EventHandler(this.radDownloadFilter_CheckedChanged);
            // 
            // radDownloadEOLFiles
            // 
            resources.ApplyResources(this.radDownloadEOLFiles, "radDownloadEOLFiles");
            this.radDownloadEOLFiles.BackColor = System.Drawing.Color.Transparent;
            this.radDownloadEOLFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radDownloadEOLFiles.Name = "radDownloadEOLFiles";
            this.radDownloadEOLFiles.UseVisualStyleBackColor = false;
            this.radDownloadEOLFiles.CheckedChanged += new System.EventHandler(this.radDownloadFilter_CheckedChanged);
            // 
            // radDownloadAllFiles
            // 
            resources.ApplyResources(this.radDownloadAllFiles, "radDownloadAllFiles");
            this.radDownloadAllFiles.BackColor = System.Drawing.Color.Transparent;
            this.radDownloadAllFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radDownloadAllFiles.Name = "radDownloadAllFiles";
            this.radDownloadAllFiles.UseVisualStyleBackColor = false;
            this.radDownloadAllFiles.CheckedChanged += new System.EventHandler(this.radDownloadFilter_CheckedChanged);
            // 
            // chkSpeechAirDeleteFilesAfterDownload
            // 
            resources.ApplyResources(this.chkSpeechAirDeleteFilesAfterDownload, "chkSpeechAirDeleteFilesAfterDownload");
            this.chkSpeechAirDeleteFilesAfterDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSpeechAirDeleteFilesAfterDownload.Name = "chkSpeechAirDeleteFilesAfterDownload";
            // 
            // grbSpeechAirDownloadedDicts
            // 
            resources.ApplyResources(this.grbSpeechAirDownloadedDicts, "grbSpeechAirDownloadedDicts");
            this.grbSpeechAirDownloadedDicts.Controls.Add(this.grbSpeechAirDownloadDictProp);
            this.grbSpeechAirDownloadedDicts.Controls.Add(this.chkSpeechAirCopyToBackupFolder);
            this.grbSpeechAirDownloadedDicts.Name = "grbSpeechAirDownloadedDicts";
            this.grbSpeechAirDownloadedDicts.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechAirDownloadedDicts.StyleSetName = "ULTRAGRPBOX";
            // 
            // grbSpeechAirDownloadDictProp
            // 
            resources.ApplyResources(this.grbSpeechAirDownloadDictProp, "grbSpeechAirDownloadDictProp");
            this.grbSpeechAirDownloadDictProp.Controls.Add(this.chkSpeechAirDispDictDialogAfterDPMDownload);
            this.grbSpeechAirDownloadDictProp.Controls.Add(this.chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles);
            this.grbSpeechAirDownloadDictProp.Name = "grbSpeechAirDownloadDictProp";
            this.grbSpeechAirDownloadDictProp.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechAirDownloadDictProp.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkSpeechAirDispDictDialogAfterDPMDownload
            // 
            resources.ApplyResources(this.chkSpeechAirDispDictDialogAfterDPMDownload, "chkSpeechAirDispDictDialogAfterDPMDownload");
            this.chkSpeechAirDispDictDialogAfterDPMDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSpeechAirDispDictDialogAfterDPMDownload.Name = "chkSpeechAirDispDictDialogAfterDPMDownload";
            // 
            // chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles
            // 
            resources.ApplyResources(this.chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles, "chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles");
            this.chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles.Name = "chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles";
            // 
            // chkSpeechAirCopyToBackupFolder
            // 
            resources.ApplyResources(this.chkSpeechAirCopyToBackupFolder, "chkSpeechAirCopyToBackupFolder");
            this.chkSpeechAirCopyToBackupFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSpeechAirCopyToBackupFolder.Name = "chkSpeechAirCopyToBackupFolder";
            // 
            // SpeechAirDownloadPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbSpeechAirDownloadedDicts);
            this.Controls.Add(this.chkSpeechAirDeleteFilesAfterDownload);
            this.Controls.Add(this.grbSpeechAirDownloadFileType);
            this.Controls.Add(this.grbSpeechAirAutoDownload);
            this.Name = "SpeechAirDownloadPage";
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirAutoDownload)).EndInit();
            this.grbSpeechAirAutoDownload.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirDownloadFileType)).EndInit();
            this.grbSpeechAirDownloadFileType.ResumeLayout(false);
            this.grbSpeechAirDownloadFileType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDownloadFilesKw1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirDownloadedDicts)).EndInit();
            this.grbSpeechAirDownloadedDicts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirDownloadDictProp)).EndInit();
            this.grbSpeechAirDownloadDictProp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
