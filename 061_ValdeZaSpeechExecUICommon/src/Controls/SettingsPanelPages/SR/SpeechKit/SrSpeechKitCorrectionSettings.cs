/*
 * Settings page for the correction options of the speech recognition engine. It registers its
 * controls with the shared settings panel and copies the zoom factor, the finish export action and
 * the foot control warning flag between panel and controls. It also keeps the export path editor
 * enabled, and its error icon visible, only when the chosen action needs a path. The constructor
 * hooks the change handlers. Those handlers call OnSettingsChanged and, for the combo and the path
 * text, rerun UpdateUIState. ValidateFolderSettings reports the export path when it is required
 * but fails validation. The other checkboxes and the seconds editor are only listed in
 * GetSettingControlDescriptionList; this class does not read or write their values itself.
 */
using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;

using System.Windows.Forms;
using Infragistics;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using SpeechExec.Recognition.UI.Common.Controls;
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR.SpeechKit
{
	internal partial class SrSpeechKitCorrectionSettings : SettingsPanelPageBase
	{
		private System.ComponentModel.IContainer components;
		private ExecCheckBoxCommonStyle chkSRAllowListeningToImperfectAudio;
		private ExecUltraGroupBoxCommonStyle grpSRCorrectionExportSettings;
		private ExecUltraLabelCommonStyle lblSRFinishCorrectionExportPath;
		private ExecUltraLabelCommonStyle lblSRFinishCorrectionExportActionDescription;
		private PictureBox picSRFinishCorrectionExportPathError;
		private UltraButton btnSRFinishCorrectionExportPathBrowse;
		private ExecComboBoxCommonStyle cmbSRFinishCorrectionExportAction;
		private ExecUltraTextEditorCommonStyle txtSRFinishCorrectionExportPath;
		private ExecUltraGroupBoxCommonStyle grpRecorderAppearance;
		private ExecUltraLabelCommonStyle lblZoomLevel;
		private ZoomControl zoomControl;
		private ExecUltraGroupBoxCommonStyle grpSRCorrectionSyncAudioWithText;
		private ExecCheckBoxCommonStyle chkSRCorrectionSyncAudioWithText;
		private ExecUltraLabelCommonStyle lblSRCorrectionSyncAudioWithText;
		private ExecUltraGroupBoxCommonStyle grbCorrectionWindowSettings;
		private ExecUltraNumEditorCommonStyle unumSRCorrectionAutoBackspaceSeconds;
		private ExecUltraLabelCommonStyle lblSRCorrectionAutoBackspaceSeconds;
		private ExecCheckBoxCommonStyle chkSRCorrectionEnableAutoBackspace;
		private ExecCheckBoxCommonStyle chkSRShowFootControlWarning;

		public SrSpeechKitCorrectionSettings(ISettingsPanel settingsPanel) :
			base(settingsPanel)
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(SrSpeechKitCorrectionSettings));

			// Every control field is null until this runs, so all event hooks below must come
			// after it.
			InitializeComponent();

			zoomControl.ZoomFactorChanged += ZoomFactorChanged;
			zoomControl.ApplyToolTips(settingsPanel);

			// The combo items are EnumValue objects. TransferSettingsToControls and
			// IsExportPathRequired cast items back to EnumValue and compare Value.Id with
			// SRFinishExportMode ids.
			var finishExportActionValues = new LocalizedEnumValues<SRFinishExportMode>("SR_CORRECTION_FINISH_OPTION_").AllValues;
			cmbSRFinishCorrectionExportAction.DataSource = finishExportActionValues;
			// SelectionChangeCommitted is raised for user choices, not when SelectedItem is
			// assigned in code. Loading settings therefore neither marks the page changed nor
			// refreshes the UI through this handler.
			cmbSRFinishCorrectionExportAction.SelectionChangeCommitted += CmbSRFinishCorrectionExportAction_SelectionChangeCommitted;

			txtSRFinishCorrectionExportPath.DataBindings.Clear();
			// Also raised when the browse button writes a folder into Text, so a picked folder is
			// revalidated at once.
			txtSRFinishCorrectionExportPath.TextChanged += TxtSRFinishCorrectionExportPath_TextChanged;

			// The tooltip is set once here; UpdateUIState only toggles the picture's visibility.
			settingsPanel.SetToolTipFormatted(picSRFinishCorrectionExportPathError, UICommonStrings.ERROR_PATH_IS_INVALID);
			btnSRFinishCorrectionExportPathBrowse.Click += BtnSRFinishCorrectionExportPathBrowse_Click;

		}

		public override SettingControlDescriptionList GetSettingControlDescriptionList()
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(GetSettingControlDescriptionList));
			var retSettingControlDescriptionList = new SettingControlDescriptionList();
			// Each entry pairs a setting ID with its control. Lock data makes the listed labels
			// and buttons follow that setting's lock state, and places the lock icon next to the
			// named label.
			SettingControlDescription zoomSettingControlDescription = retSettingControlDescriptionList.AddNew(SettingIDs.SR_SpeechKit_CorrectionZoomLevel, zoomControl, false, true);
			zoomSettingControlDescription.LockData.AddLockRelatedControl(lblZoomLevel, false);
			zoomSettingControlDescription.LockData.ControlWithLockIconPlacement = lblZoomLevel;

			retSettingControlDescriptionList.AddNew(SettingIDs.SR_SpeechKit_CorrectionFinishExportAction, cmbSRFinishCorrectionExportAction, false, true);

			SettingControlDescription exportPathSettingControlDescription = retSettingControlDescriptionList.AddNew(SettingIDs.SR_SpeechKit_CorrectionFinishExportPath, txtSRFinishCorrectionExportPath, true, true);
			exportPathSettingControlDescription.LockData.AddLockRelatedControl(btnSRFinishCorrectionExportPathBrowse, true);
			exportPathSettingControlDescription.LockData.AddLockRelatedControl(lblSRFinishCorrectionExportPath, true);
			exportPathSettingControlDescription.LockData.ControlWithLockIconPlacement = lblSRFinishCorrectionExportPath;

			retSettingControlDescriptionList.AddNew(SettingIDs.SR_SpeechKit_CorrectionSyncAudioWithText, chkSRCorrectionSyncAudioWithText, true, true);
			retSettingControlDescriptionList.AddNew(SettingIDs.SR_SpeechKit_CorrectionAllowListeningToImperfectAudio, chkSRAllowListeningToImperfectAudio, true, true);
			// Ties the seconds editor to the auto-backspace checkbox's checked state.
			retSettingControlDescriptionList.AddNew(SettingIDs.SR_SpeechKit_CorrectionEnableAutoBackspace, chkSRCorrectionEnableAutoBackspace, true, true).AddCheckRelatedControl(unumSRCorrectionAutoBackspaceSeconds);
			retSettingControlDescriptionList.AddNew(SettingIDs.SR_SpeechKit_CorrectionAutoBackspaceSeconds, unumSRCorrectionAutoBackspaceSeconds, true, true).LockData.AddLockRelatedControl(lblSRCorrectionAutoBackspaceSeconds, false);

			return retSettingControlDescriptionList;
		}

		public override void TransferSettingsFromControls()
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(TransferSettingsFromControls));
			SettingsPanel.SetFloatValue(SettingIDs.SR_SpeechKit_CorrectionZoomLevel, zoomControl.ZoomFactor);

			// The "as" cast yields null when nothing is selected, and in that case the stored
			// action is left unchanged.
			EnumValue selectedFinishExportAction = cmbSRFinishCorrectionExportAction.SelectedItem as EnumValue;

			if (selectedFinishExportAction != null)
			{
				SettingsPanel.SetIntValue(SettingIDs.SR_SpeechKit_CorrectionFinishExportAction, selectedFinishExportAction.Value.Id);
			}

			// The checkbox means "show warning" but the setting means "do not show again", so the
			// value is inverted. Checked stores false, unchecked stores true.
			SettingsPanel.SetBoolValue(SettingIDs.SR_SpeechKit_CorrectionFootControlWarningDoNotShowAgain, !chkSRShowFootControlWarning.Checked);
		}

		public override void TransferSettingsToControls()
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(TransferSettingsToControls));
			zoomControl.ZoomFactor = SettingsPanel.GetFloatValue(SettingIDs.SR_SpeechKit_CorrectionZoomLevel);

			// Stays null if the stored id matches no combo item or the read throws. The combo then
			// keeps whatever selection it already had.
			EnumValue finishExportAction = null;
			try
			{
				int finishExportActionInt = SettingsPanel.GetIntValue(SettingIDs.SR_SpeechKit_CorrectionFinishExportAction);
				foreach (var enumValue in cmbSRFinishCorrectionExportAction.Items)
				{
					if (((EnumValue)enumValue).Value.Id == finishExportActionInt)
					{
						finishExportAction = (EnumValue)enumValue;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}

			if (finishExportAction != null)
			{
				cmbSRFinishCorrectionExportAction.SelectedItem = finishExportAction;
			}

			// Must run after the selection is set, because the programmatic assignment above does
			// not raise SelectionChangeCommitted and would not refresh the export path controls.
			UpdateUIState();

			// Assigning Checked raises CheckedChanged, and so OnSettingsChanged, whenever the
			// loaded value differs from the current one.
			chkSRShowFootControlWarning.Checked = !SettingsPanel.GetBoolValue(SettingIDs.SR_SpeechKit_CorrectionFootControlWarningDoNotShowAgain);
		}

		public override void PageSelected()
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(PageSelected));
		}

		public override IEnumerable<KeyValuePair<string, string>> ValidateFolderSettings()
		{
			Trace.LogEnter("SrSpeechKitRecordingSettings", nameof(ValidateFolderSettings));
			var returnedList = new List<KeyValuePair<string, string>>(1);

			// Adds at most one pair. The key is the path label's text passed through
			// StringHelper.RemoveAndCharactersFromString with ':' removed, and the value is the
			// rejected path. Focus moves to the path box.
			if ((IsExportPathRequired()) && (!IsExportPathValid(txtSRFinishCorrectionExportPath.Text)))
			{
				returnedList.Add(new KeyValuePair<string, string>(StringHelper.RemoveAndCharactersFromString(lblSRFinishCorrectionExportPath.Text).Replace(":", ""), txtSRFinishCorrectionExportPath.Text));
				txtSRFinishCorrectionExportPath.Focus();
			}

			return returnedList;
		}

		private bool IsExportPathRequired()
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(IsExportPathRequired));
			// Only the SEF and Audio modes write an export file and need a path. Any other mode,
			// or no EnumValue selected, returns false.
			if (cmbSRFinishCorrectionExportAction.SelectedItem is EnumValue)
			{
				var selectedValue = (EnumValue)cmbSRFinishCorrectionExportAction.SelectedItem;
				return ((selectedValue.Value.Id == (int)SRFinishExportMode.SEF) || ((selectedValue.Value.Id == (int)SRFinishExportMode.Audio)));
			}
			return false;
		}

		private void UpdateUIState()
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(UpdateUIState));
			if (IsExportPathRequired())
			{
				// Enable the export path fields if the action requires them, so that the user can set a valid export path.
				SetExportPathUIEnabledIfNotLocked(true);
				// The error icon shows only when a path is required and the current text fails
				// validation. An empty text shows it whenever validateUNCPath rejects it.
				picSRFinishCorrectionExportPathError.Visible = (!IsExportPathValid(txtSRFinishCorrectionExportPath.Text));
			}
			else
			{
				   // Otherwise disable the related controls and hide the related error picture
				SetExportPathUIEnabledIfNotLocked(false);
				picSRFinishCorrectionExportPathError.Visible = false;
			}
		}

		void SetExportPathUIEnabledIfNotLocked(bool isEnabled)
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(SetExportPathUIEnabledIfNotLocked), "isEnabled:{0}", new object[] { isEnabled.ToString() });
			// When the export path setting is locked, the enabled state is left to the lock
			// handling and not touched here.
			if (!SettingsPanel.IsSettingLocked(SettingIDs.SR_SpeechKit_CorrectionFinishExportPath))
			{
				txtSRFinishCorrectionExportPath.Enabled = isEnabled;
				btnSRFinishCorrectionExportPathBrowse.Enabled = isEnabled;
			}
		}

		private bool IsExportPathValid(string exportPath)
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(IsExportPathValid), "exportPath:{0}", new object[] { exportPath ?? "" });
			try
			{
				// Any exception from validation, such as on a null or malformed path, is logged
				// and treated as an invalid path.
				return DirectoryHelper.validateUNCPath(exportPath);
			}
			catch (Exception e)
			{
				Trace.LogError(e);
				// if path is invalid exception could be thrown
				return false;
			}
		}

		private void BtnSRFinishCorrectionExportPathBrowse_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SrSpeechKitRecordingSettings", nameof(BtnSRFinishCorrectionExportPathBrowse_Click));
			// The current text is passed as the starting folder. A null or empty result leaves the
			// text unchanged.
			string folderPath = SettingsPanel.BrowseForFolder(txtSRFinishCorrectionExportPath.Text);

			if (!String.IsNullOrEmpty(folderPath))
			{
				txtSRFinishCorrectionExportPath.Text = folderPath;
			}
		}

		private void CmbSRFinishCorrectionExportAction_SelectionChangeCommitted(object sender, EventArgs e)
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(CmbSRFinishCorrectionExportAction_SelectionChangeCommitted));
			try
			{
				// The page is marked changed before the UI is refreshed. Exceptions are logged so
				// they do not escape the combo's event.
				OnSettingsChanged(); // Notify about the changed settings
				UpdateUIState();
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		private void TxtSRFinishCorrectionExportPath_TextChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(TxtSRFinishCorrectionExportPath_TextChanged));
			try
			{
				// Runs on every keystroke, so the error icon tracks the text as it is typed.
				OnSettingsChanged(); // Notify about the changed settings
				UpdateUIState();
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		private void ZoomFactorChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(ZoomFactorChanged));
			// The zoom value is only read back in TransferSettingsFromControls; this handler just
			// flags the page as changed.
			OnSettingsChanged();
		}

		private void chkSRShowFootControlWarning_CheckedChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SrSpeechKitCorrectionSettings", nameof(chkSRShowFootControlWarning_CheckedChanged));
			// Also reached when TransferSettingsToControls assigns Checked, not only on user
			// clicks.
			OnSettingsChanged();
		}
	}
}
