namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
	partial class SrSpeechMagicRecordingSettingsPage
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
			if(disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechMagicRecordingSettingsPage));
            this.grpRecordingSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chkKeepSoundFileAndDocument = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chkConfirmDictationFinish = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpRecordingSettings)).BeginInit();
            this.grpRecordingSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRecordingSettings
            // 
            resources.ApplyResources(this.grpRecordingSettings, "grpRecordingSettings");
            this.grpRecordingSettings.Controls.Add(this.chkConfirmDictationFinish);
            this.grpRecordingSettings.Controls.Add(this.chkKeepSoundFileAndDocument);
            this.grpRecordingSettings.Name = "grpRecordingSettings";
            this.grpRecordingSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpRecordingSettings.StyleSetName = "ULTRAGRPBOX";

            // 
            // chkKeepSoundFileAndDocument
            // 
            this.chkKeepSoundFileAndDocument.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chkKeepSoundFileAndDocument, "chkKeepSoundFileAndDocument");
            this.chkKeepSoundFileAndDocument.Name = "chkKeepSoundFileAndDocument";
            this.chkKeepSoundFileAndDocument.UseVisualStyleBackColor = true;
            // 
            // chkConfirmDictationFinish
            // 
            this.chkConfirmDictationFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chkConfirmDictationFinish, "chkConfirmDictationFinish");
            this.chkConfirmDictationFinish.Name = "chkConfirmDictationFinish";
            this.chkConfirmDictationFinish.UseVisualStyleBackColor = true;
            // 
            // SrSpeechMagicRecordingSettingsPage
            // 
            this.Controls.Add(this.grpRecordingSettings);
            this.Name = "SrSpeechMagicRecordingSettingsPage";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.grpRecordingSettings)).EndInit();
            this.grpRecordingSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ExecUltraGroupBoxCommonStyle grpRecordingSettings;
        private ExecCheckBoxCommonStyle chkKeepSoundFileAndDocument;
        private ExecCheckBoxCommonStyle chkConfirmDictationFinish;

		#endregion
	}
}
