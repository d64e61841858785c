using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR.SpeechKit
{
	partial class SrSpeechKitCorrectionSettings
	{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitCorrectionSettings));
			Appearance appearance37 = new Appearance();
			chkSRAllowListeningToImperfectAudio = new ExecCheckBoxCommonStyle();
			grpSRCorrectionExportSettings = new ExecUltraGroupBoxCommonStyle();
			lblSRFinishCorrectionExportPath = new ExecUltraLabelCommonStyle();
			lblSRFinishCorrectionExportActionDescription = new ExecUltraLabelCommonStyle();
			picSRFinishCorrectionExportPathError = new System.Windows.Forms.PictureBox();
			btnSRFinishCorrectionExportPathBrowse = new UltraButton();
			cmbSRFinishCorrectionExportAction = new ExecComboBoxCommonStyle();
			txtSRFinishCorrectionExportPath = new ExecUltraTextEditorCommonStyle();
			grpRecorderAppearance = new ExecUltraGroupBoxCommonStyle();
			lblZoomLevel = new ExecUltraLabelCommonStyle();
			zoomControl = new global::SpeechExec.Recognition.UI.Common.Controls.ZoomControl();
			grpSRCorrectionSyncAudioWithText = new ExecUltraGroupBoxCommonStyle();
			chkSRCorrectionSyncAudioWithText = new ExecCheckBoxCommonStyle();
			lblSRCorrectionSyncAudioWithText = new ExecUltraLabelCommonStyle();
			grbCorrectionWindowSettings = new ExecUltraGroupBoxCommonStyle();
			chkSRShowFootControlWarning = new ExecCheckBoxCommonStyle();
			unumSRCorrectionAutoBackspaceSeconds = new ExecUltraNumEditorCommonStyle();
			lblSRCorrectionAutoBackspaceSeconds = new ExecUltraLabelCommonStyle();
			chkSRCorrectionEnableAutoBackspace = new ExecCheckBoxCommonStyle();
			((System.ComponentModel.ISupportInitialize)grpSRCorrectionExportSettings).BeginInit();
			grpSRCorrectionExportSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)picSRFinishCorrectionExportPathError).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtSRFinishCorrectionExportPath).BeginInit();
			((System.ComponentModel.ISupportInitialize)grpRecorderAppearance).BeginInit();
			grpRecorderAppearance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)grpSRCorrectionSyncAudioWithText).BeginInit();
			grpSRCorrectionSyncAudioWithText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)grbCorrectionWindowSettings).BeginInit();
			grbCorrectionWindowSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)unumSRCorrectionAutoBackspaceSeconds).BeginInit();
			SuspendLayout();
			// 
			// chkSRAllowListeningToImperfectAudio
			// 
			resources.ApplyResources(chkSRAllowListeningToImperfectAudio, "chkSRAllowListeningToImperfectAudio");
			chkSRAllowListeningToImperfectAudio.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			chkSRAllowListeningToImperfectAudio.Name = "chkSRAllowListeningToImperfectAudio";
			chkSRAllowListeningToImperfectAudio.UseVisualStyleBackColor = true;
			// 
			// grpSRCorrectionExportSettings
			// 
			resources.ApplyResources(grpSRCorrectionExportSettings, "grpSRCorrectionExportSettings");
			grpSRCorrectionExportSettings.Controls.Add(lblSRFinishCorrectionExportPath);
			grpSRCorrectionExportSettings.Controls.Add(lblSRFinishCorrectionExportActionDescription);
			grpSRCorrectionExportSettings.Controls.Add(picSRFinishCorrectionExportPathError);
			grpSRCorrectionExportSettings.Controls.Add(btnSRFinishCorrectionExportPathBrowse);
			grpSRCorrectionExportSettings.Controls.Add(cmbSRFinishCorrectionExportAction);
			grpSRCorrectionExportSettings.Controls.Add(txtSRFinishCorrectionExportPath);
			grpSRCorrectionExportSettings.Name = "grpSRCorrectionExportSettings";
			grpSRCorrectionExportSettings.StyleLibraryName = "NEWSTYLESET";
			grpSRCorrectionExportSettings.StyleSetName = "ULTRAGRPBOX";
			// 
			// lblSRFinishCorrectionExportPath
			// 
			resources.ApplyResources(lblSRFinishCorrectionExportPath, "lblSRFinishCorrectionExportPath");
			lblSRFinishCorrectionExportPath.Name = "lblSRFinishCorrectionExportPath";
			lblSRFinishCorrectionExportPath.StyleLibraryName = "NEWSTYLESET";
			lblSRFinishCorrectionExportPath.StyleSetName = "ULTRALABEL";
			// 
			// lblSRFinishCorrectionExportActionDescription
			// 
			resources.ApplyResources(lblSRFinishCorrectionExportActionDescription, "lblSRFinishCorrectionExportActionDescription");
			lblSRFinishCorrectionExportActionDescription.Name = "lblSRFinishCorrectionExportActionDescription";
			lblSRFinishCorrectionExportActionDescription.StyleLibraryName = "NEWSTYLESET";
			lblSRFinishCorrectionExportActionDescription.StyleSetName = "ULTRALABEL";
			// 
			// picSRFinishCorrectionExportPathError
			// 
			resources.ApplyResources(picSRFinishCorrectionExportPathError, "picSRFinishCorrectionExportPathError");
			picSRFinishCorrectionExportPathError.Name = "picSRFinishCorrectionExportPathError";
			picSRFinishCorrectionExportPathError.TabStop = false;
			// 
			// btnSRFinishCorrectionExportPathBrowse
			// 
			resources.ApplyResources(btnSRFinishCorrectionExportPathBrowse, "btnSRFinishCorrectionExportPathBrowse");
			btnSRFinishCorrectionExportPathBrowse.Name = "btnSRFinishCorrectionExportPathBrowse";
			// 
			// cmbSRFinishCorrectionExportAction
			// 
			cmbSRFinishCorrectionExportAction.BackColor = System.Drawing.Color.White;
			cmbSRFinishCorrectionExportAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbSRFinishCorrectionExportAction.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			resources.ApplyResources(cmbSRFinishCorrectionExportAction, "cmbSRFinishCorrectionExportAction");
			cmbSRFinishCorrectionExportAction.Name = "cmbSRFinishCorrectionExportAction";
			// 
			// txtSRFinishCorrectionExportPath
			// 
			resources.ApplyResources(txtSRFinishCorrectionExportPath, "txtSRFinishCorrectionExportPath");
			txtSRFinishCorrectionExportPath.Name = "txtSRFinishCorrectionExportPath";
			txtSRFinishCorrectionExportPath.StyleLibraryName = "NEWSTYLESET";
			txtSRFinishCorrectionExportPath.StyleSetName = "ULTRATEXTEDITOR";
			// 
			// grpRecorderAppearance
			// 
			resources.ApplyResources(grpRecorderAppearance, "grpRecorderAppearance");
			grpRecorderAppearance.Controls.Add(lblZoomLevel);
			grpRecorderAppearance.Controls.Add(zoomControl);
			grpRecorderAppearance.Name = "grpRecorderAppearance";
			grpRecorderAppearance.StyleLibraryName = "NEWSTYLESET";
			grpRecorderAppearance.StyleSetName = "ULTRAGRPBOX";
			// 
			// lblZoomLevel
			// 
			resources.ApplyResources(lblZoomLevel, "lblZoomLevel");
			lblZoomLevel.Name = "lblZoomLevel";
			lblZoomLevel.StyleLibraryName = "NEWSTYLESET";
			lblZoomLevel.StyleSetName = "ULTRALABEL";
			// 
			// zoomControl
			// 
			zoomControl.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(zoomControl, "zoomControl");
			zoomControl.Name = "zoomControl";
			zoomControl.ZoomFactor = 1D;
			// 
			// grpSRCorrectionSyncAudioWithText
			// 
			resources.ApplyResources(grpSRCorrectionSyncAudioWithText, "grpSRCorrectionSyncAudioWithText");
			grpSRCorrectionSyncAudioWithText.Controls.Add(chkSRCorrectionSyncAudioWithText);
			grpSRCorrectionSyncAudioWithText.Controls.Add(lblSRCorrectionSyncAudioWithText);
			grpSRCorrectionSyncAudioWithText.Name = "grpSRCorrectionSyncAudioWithText";
			grpSRCorrectionSyncAudioWithText.StyleLibraryName = "NEWSTYLESET";
			grpSRCorrectionSyncAudioWithText.StyleSetName = "ULTRAGRPBOX";
			// 
			// chkSRCorrectionSyncAudioWithText
			// 
			resources.ApplyResources(chkSRCorrectionSyncAudioWithText, "chkSRCorrectionSyncAudioWithText");
			chkSRCorrectionSyncAudioWithText.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			chkSRCorrectionSyncAudioWithText.Name = "chkSRCorrectionSyncAudioWithText";
			chkSRCorrectionSyncAudioWithText.UseVisualStyleBackColor = true;
			// 
			// lblSRCorrectionSyncAudioWithText
			// 
			resources.ApplyResources(lblSRCorrectionSyncAudioWithText, "lblSRCorrectionSyncAudioWithText");
			lblSRCorrectionSyncAudioWithText.Name = "lblSRCorrectionSyncAudioWithText";
			lblSRCorrectionSyncAudioWithText.StyleLibraryName = "NEWSTYLESET";
			lblSRCorrectionSyncAudioWithText.StyleSetName = "ULTRALABEL";
			// 
			// grbCorrectionWindowSettings
			// 
			resources.ApplyResources(grbCorrectionWindowSettings, "grbCorrectionWindowSettings");
			grbCorrectionWindowSettings.Controls.Add(chkSRShowFootControlWarning);
			grbCorrectionWindowSettings.Controls.Add(unumSRCorrectionAutoBackspaceSeconds);
			grbCorrectionWindowSettings.Controls.Add(lblSRCorrectionAutoBackspaceSeconds);
			grbCorrectionWindowSettings.Controls.Add(chkSRCorrectionEnableAutoBackspace);
			grbCorrectionWindowSettings.Controls.Add(grpSRCorrectionExportSettings);
			grbCorrectionWindowSettings.Controls.Add(grpSRCorrectionSyncAudioWithText);
			grbCorrectionWindowSettings.Controls.Add(chkSRAllowListeningToImperfectAudio);
			grbCorrectionWindowSettings.Name = "grbCorrectionWindowSettings";
			grbCorrectionWindowSettings.StyleLibraryName = "NEWSTYLESET";
			grbCorrectionWindowSettings.StyleSetName = "ULTRAGRPBOX";
			// 
			// chkSRShowFootControlWarning
			// 
			resources.ApplyResources(chkSRShowFootControlWarning, "chkSRShowFootControlWarning");
			chkSRShowFootControlWarning.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			chkSRShowFootControlWarning.Name = "chkSRShowFootControlWarning";
			chkSRShowFootControlWarning.UseVisualStyleBackColor = true;
			chkSRShowFootControlWarning.CheckedChanged += chkSRShowFootControlWarning_CheckedChanged;
			// 
			// appearance37
			// 
			appearance37.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(appearance37, "appearance37");
			resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
			appearance37.ForceApplyResources = "|FontData";
			unumSRCorrectionAutoBackspaceSeconds.Appearance = appearance37;
			unumSRCorrectionAutoBackspaceSeconds.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(unumSRCorrectionAutoBackspaceSeconds, "unumSRCorrectionAutoBackspaceSeconds");
			unumSRCorrectionAutoBackspaceSeconds.MaxValue = 60;
			unumSRCorrectionAutoBackspaceSeconds.MinValue = 1;
			unumSRCorrectionAutoBackspaceSeconds.Name = "unumSRCorrectionAutoBackspaceSeconds";
			unumSRCorrectionAutoBackspaceSeconds.PromptChar = ' ';
			unumSRCorrectionAutoBackspaceSeconds.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			unumSRCorrectionAutoBackspaceSeconds.StyleLibraryName = "NEWSTYLESET";
			unumSRCorrectionAutoBackspaceSeconds.StyleSetName = "ULTRANUMEDITOR";
			unumSRCorrectionAutoBackspaceSeconds.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			// 
			// lblSRCorrectionAutoBackspaceSeconds
			// 
			resources.ApplyResources(lblSRCorrectionAutoBackspaceSeconds, "lblSRCorrectionAutoBackspaceSeconds");
			lblSRCorrectionAutoBackspaceSeconds.Name = "lblSRCorrectionAutoBackspaceSeconds";
			lblSRCorrectionAutoBackspaceSeconds.StyleLibraryName = "NEWSTYLESET";
			lblSRCorrectionAutoBackspaceSeconds.StyleSetName = "ULTRALABEL";
			// 
			// chkSRCorrectionEnableAutoBackspace
			// 
			resources.ApplyResources(chkSRCorrectionEnableAutoBackspace, "chkSRCorrectionEnableAutoBackspace");
			chkSRCorrectionEnableAutoBackspace.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			chkSRCorrectionEnableAutoBackspace.Name = "chkSRCorrectionEnableAutoBackspace";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(grbCorrectionWindowSettings);
			Controls.Add(grpRecorderAppearance);
			Name = "SrSpeechKitCorrectionSettings";
			((System.ComponentModel.ISupportInitialize)grpSRCorrectionExportSettings).EndInit();
			grpSRCorrectionExportSettings.ResumeLayout(false);
			grpSRCorrectionExportSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)picSRFinishCorrectionExportPathError).EndInit();
			((System.ComponentModel.ISupportInitialize)txtSRFinishCorrectionExportPath).EndInit();
			((System.ComponentModel.ISupportInitialize)grpRecorderAppearance).EndInit();
			grpRecorderAppearance.ResumeLayout(false);
			grpRecorderAppearance.PerformLayout();
			((System.ComponentModel.ISupportInitialize)grpSRCorrectionSyncAudioWithText).EndInit();
			grpSRCorrectionSyncAudioWithText.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)grbCorrectionWindowSettings).EndInit();
			grbCorrectionWindowSettings.ResumeLayout(false);
			grbCorrectionWindowSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)unumSRCorrectionAutoBackspaceSeconds).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
