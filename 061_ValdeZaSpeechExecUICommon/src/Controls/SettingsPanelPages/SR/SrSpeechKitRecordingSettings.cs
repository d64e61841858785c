/*
 * Settings page for SpeechKit recordings that edits four things: a custom recording background
 * color, a default zoom factor, the export action run when an online recording finishes, and the
 * folder used by that export. The constructor wires the control events, and
 * GetSettingControlDescriptionList registers the controls with their setting IDs plus their check
 * and lock relations. TransferSettingsToControls loads values from the settings panel and
 * TransferSettingsFromControls writes them back. User edits call OnSettingsChanged and
 * UpdateUIState, which enables the path editor only for export modes that need a folder.
 * ValidateFolderSettings reports an invalid required path to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using SettingIDs = ValdeZa.SpeechExec.Common.Constants.SettingIDs;

using Infragistics.Win.Misc;

using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using SpeechExec.Core.UI.WinForms.Interfaces;

using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpeechExec.Recognition.UI.Common.Enums;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;


namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    /// <summary>
    /// Settings page SpeechKit Online Recording settings.
    /// </summary>
    internal class SrSpeechKitRecordingSettings : SettingsPanelPageBase
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because every later statement uses the controls it
        /// creates.
        /// </summary>
        public SrSpeechKitRecordingSettings(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "SrSpeechKitRecordingSettings");
            InitializeComponent();

            // initialize the UI
            btnChooseRecordingColor1.Click += ChangeCustomRecordingBackgroundColor;
            // Both color buttons share one handler, and that handler always edits
            // btnChooseRecordingColor1. Clicking either button therefore opens the same dialog for
            // the same stored color.
            btnChooseRecordingColor2.Click += ChangeCustomRecordingBackgroundColor;
            zoomControl.ZoomFactorChanged += ZoomFactorChanged;
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnChooseRecordingColor2);
            zoomControl.ApplyToolTips(settingsPanel);

            //bind the controls
            enumValuesForExportCombo = new LocalizedEnumValues<SpeechKitFinishExportMode>("SR_ONLINE_DICTATION_FINISH_OPTION_").AllValues;
            cmbSRFinishRecordingExportAction.DataSource = enumValuesForExportCombo;
            // SelectionChangeCommitted fires for user picks, not for the programmatic SelectedItem
            // assignment in TransferSettingsToControls. Loading settings therefore does not flag
            // the page as changed.
            cmbSRFinishRecordingExportAction.SelectionChangeCommitted += this.CmbSRFinishRecordingExportAction_SelectionChangeCommitted;

            txtSRFinishRecordingExportPath.DataBindings.Clear();
            // TextChanged also fires for programmatic text changes. A folder chosen via the browse
            // button therefore revalidates the path and flags a change too.
            txtSRFinishRecordingExportPath.TextChanged += this.TxtSRFinishRecordingExportPath_TextChanged;
            // The tooltip is set once here. UpdateUIState later only toggles the icon's
            // visibility.
            settingsPanel.SetToolTipFormatted(picSRFinishRecordingExportPathError, UICommonStrings.ERROR_PATH_IS_INVALID);
            btnSRFinishRecordingExportPathBrowse.Click += this.BtnSRFinishRecordingExportPathBrowse_Click;
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// The folder browser starts at the current text. A null or empty result, such as a
        /// cancelled dialog, leaves the text untouched.
        /// </summary>
        private void BtnSRFinishRecordingExportPathBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "BtnSRFinishRecordingExportPathBrowse_Click");
            var backupPath = this.SettingsPanel.BrowseForFolder(this.txtSRFinishRecordingExportPath.Text);
            if (!string.IsNullOrEmpty(backupPath))
            {
                this.txtSRFinishRecordingExportPath.Text = backupPath;
            }
        }

        /// <summary>
        /// Builds the mapping from setting IDs to controls. The checkbox entry lists both color
        /// buttons as its check-related controls and carries the color setting inside its lock
        /// data. The zoom and export path entries place their lock icons on their labels.
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "GetSettingControlDescriptionList");
            SettingControlDescriptionList ret = new SettingControlDescriptionList();

            SettingControlDescription settingDesc2 =
                ret.AddNew(SettingIDs.SR_SpeechKit_UseRecordingFrameAndBackgroundColor,
                    this.chkShowCustomRecordingColors, true, true);

            SettingControlDescription settingDescColor =
                ret.AddNew(SettingIDs.SR_SpeechKit_RecordingBackgroundColor, this.btnChooseRecordingColor1, false, false);

            settingDesc2.AddCheckRelatedControl(this.btnChooseRecordingColor1);
            settingDesc2.AddCheckRelatedControl(this.btnChooseRecordingColor2);

            settingDesc2.LockData.AddRelatedSettingControl(settingDescColor);
            settingDesc2.LockData.AddLockRelatedControl(btnChooseRecordingColor2, true);
            settingDesc2.LockData.AddLockRelatedControl(lblRecordingColorDescription, false);

            SettingControlDescription zoomControlDesc = ret.AddNew(SettingIDs.SR_SpeechKit_DefaultZoomLevel, this.zoomControl, false, true);
            zoomControlDesc.LockData.AddLockRelatedControl(this.lblZoomLevel, false);
            zoomControlDesc.LockData.ControlWithLockIconPlacement = this.lblZoomLevel;


            // Export settings 
            ret.AddNew(SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportAction,
                this.cmbSRFinishRecordingExportAction, false, true);


            SettingControlDescription settingDescSRFinishRecordingExportPath =
                ret.AddNew(SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportPath, this.txtSRFinishRecordingExportPath, true, true);
            settingDescSRFinishRecordingExportPath.LockData.AddLockRelatedControl(this.btnSRFinishRecordingExportPathBrowse, true);
            settingDescSRFinishRecordingExportPath.LockData.AddLockRelatedControl(this.lblSRFinishRecordingExportPath, true);
            settingDescSRFinishRecordingExportPath.LockData.ControlWithLockIconPlacement = this.lblSRFinishRecordingExportPath;

            return ret;
        }

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "TransferSettingsFromControls");
            // ToArgb packs alpha into the int so TransferSettingsToControls can restore it with
            // Color.FromArgb. For example, opaque white is stored as -1 (0xFFFFFFFF).
            SettingsPanel.SetIntValue(SettingIDs.SR_SpeechKit_RecordingBackgroundColor,
                btnChooseRecordingColor1.Appearance.BackColor.ToArgb());
            SettingsPanel.SetFloatValue(SettingIDs.SR_SpeechKit_DefaultZoomLevel, zoomControl.ZoomFactor);

            // When nothing is selected, no export action is written, so the previously stored
            // value remains.
            if (this.cmbSRFinishRecordingExportAction.SelectedItem is EnumValue)
            {
                SettingsPanel.SetIntValue(SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportAction,
                    ((EnumValue)this.cmbSRFinishRecordingExportAction.SelectedItem).Value.Id);
            }
        }

        /// <summary>
        /// Loads the color and zoom first, then selects the matching export action, then refreshes
        /// the path UI. The refresh is needed because setting SelectedItem here does not raise
        /// SelectionChangeCommitted.
        /// </summary>
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "TransferSettingsToControls");
            btnChooseRecordingColor1.Appearance.BackColor =
                Color.FromArgb(SettingsPanel.GetIntValue(SettingIDs.SR_SpeechKit_RecordingBackgroundColor));

            zoomControl.ZoomFactor = (double)SettingsPanel.GetFloatValue(SettingIDs.SR_SpeechKit_DefaultZoomLevel);

            // Stays null when no item's Id equals the stored value. In that case the combo keeps
            // whatever it had selected before.
            EnumValue foundEnumValue = null;
            try
            {
                var value = SettingsPanel.GetIntValue(SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportAction);

                // loop found because of performance, instead of SelectEnumValue
                foreach (EnumValue enumValue in this.cmbSRFinishRecordingExportAction.Items)
                {
                    if (enumValue.Value.Id == value)
                    {
                        foundEnumValue = enumValue;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                // Log and ignore if error. No reaction.
                Trace.LogError(exc);
            }

            if (foundEnumValue != null)
            {
                this.cmbSRFinishRecordingExportAction.SelectedItem = foundEnumValue;
            }

            UpdateUIState();
        }

        /// <summary>
        /// This method is called every time the user selects this dialog page
        /// </summary>
        public override void PageSelected()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "PageSelected");
        }

        /// <summary>
        /// This page runs no background work, so there is nothing to cancel beyond the trace entry.
        /// </summary>
        public override void CancelAnyRunningTask()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "CancelAnyRunningTask");
        }


        /// <summary>
        /// Returns an empty list when no export folder is needed or the path is valid. Otherwise it
        /// returns one pair: the cleaned label text with every colon removed, and the offending
        /// path. The path box also receives focus.
        /// </summary>
        public override IEnumerable<KeyValuePair<string, string>> ValidateFolderSettings()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "ValidateFolderSettings");

            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>(1);

            // Check export path
            if (this.IsExportPathRequired() && !this.IsExportPathValid(this.txtSRFinishRecordingExportPath.Text))
            {
                result.Add(new KeyValuePair<string, string>(
                    StringHelper.RemoveAndCharactersFromString(lblSRFinishRecordingExportPath.Text).Replace(":", ""),
                    txtSRFinishRecordingExportPath.Text));

                this.txtSRFinishRecordingExportPath.Focus();
            }

            return result;
        }

        /// <summary>
        /// True only for ExportPerBookmark and ExportWholeRecording. Any other mode, or no
        /// EnumValue selected, means no folder is needed, so validation is skipped and the path UI
        /// is disabled.
        /// </summary>
        private bool IsExportPathRequired()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "IsExportPathRequired");
            if (this.cmbSRFinishRecordingExportAction.SelectedItem is EnumValue)
            {
                var selectedExportOption = (EnumValue)this.cmbSRFinishRecordingExportAction.SelectedItem;
                return selectedExportOption.Value.Id == (int)SpeechKitFinishExportMode.ExportPerBookmark
                       || selectedExportOption.Value.Id == (int)SpeechKitFinishExportMode.ExportWholeRecording;
            }

            return false;
        }

        /// <summary>
        /// The error icon shows only when a path is required and invalid. A bad path under a mode
        /// that needs no folder stays hidden.
        /// </summary>
        private void UpdateUIState()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "UpdateUIState");
            if (this.IsExportPathRequired())
            {
                SetExportPathUIEnabledIfNotLocked(true);
                this.picSRFinishRecordingExportPathError.Visible = !this.IsExportPathValid(this.txtSRFinishRecordingExportPath.Text);
            }
            else
            {
                SetExportPathUIEnabledIfNotLocked(false);
                this.picSRFinishRecordingExportPathError.Visible = false;
            }

        }

        /// <summary>
        /// A locked setting keeps whatever Enabled state the lock handling gave it. Overwriting it
        /// here would replace the lock appearance.
        /// </summary>
        private void SetExportPathUIEnabledIfNotLocked(bool isEnabled)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "SetExportPathUIEnabledIfNotLocked", "isEnabled:{0}", isEnabled.ToString());

            // only if not locked otherwise, the lock icon appearance is overriden
            if (!this.SettingsPanel.IsSettingLocked(SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportPath))
            {
                this.txtSRFinishRecordingExportPath.Enabled = isEnabled;
                this.btnSRFinishRecordingExportPathBrowse.Enabled = isEnabled;
            }
        }

        /// <summary>
        /// Any exception from the UNC check counts as invalid rather than escaping into the event
        /// handlers. A null path is traced as an empty string.
        /// </summary>
        private bool IsExportPathValid(string exportPath)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "IsExportPathValid", "exportPath:{0}", exportPath ?? "");
            try
            {
                return DirectoryHelper.validateUNCPath(exportPath);
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                return false;
            }
        }

        /// <summary>
        /// Flags the change before refreshing the UI. Exceptions are logged and swallowed so a
        /// failure never leaves the event handler.
        /// </summary>
        private void CmbSRFinishRecordingExportAction_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "CmbSRFinishRecordingExportAction_SelectionChangeCommitted");
            try
            {
                OnSettingsChanged();
                UpdateUIState();
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
            }
        }


        private void TxtSRFinishRecordingExportPath_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "TxtSRFinishRecordingExportPath_TextChanged");
            try
            {
                OnSettingsChanged();
                UpdateUIState();
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
            }
        }

        /// <summary>
        /// Only marks the page dirty. The zoom value itself is read later in
        /// TransferSettingsFromControls.
        /// </summary>
        private void ZoomFactorChanged(object source, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "ZoomFactorChanged");
            this.OnSettingsChanged();
        }

        private void ChangeCustomRecordingBackgroundColor(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "ChangeCustomRecordingBackgroundColor");
            ChangeRecordingBackgroundColor();
        }

        /// <summary>
        /// The dialog is seeded with the current color. Only OK applies the new color and flags a
        /// change, while Cancel leaves both the color and the dirty state alone. The using block
        /// disposes the dialog after it closes.
        /// </summary>
        private void ChangeRecordingBackgroundColor()
        {
            Trace.LogEnter("SrSpeechKitRecordingSettings", "ChangeRecordingBackgroundColor");
            // Always the first button, whichever button was clicked, because it holds the color
            // that gets saved.
            UltraButton b = btnChooseRecordingColor1;
            using (FrmColorDialog dlg = new FrmColorDialog(UICommonStrings.TitleChangeRecordingBackgroundColor))
            {
                dlg.Color = b.Appearance.BackColor;
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    b.Appearance.BackColor = dlg.Color;
                    OnSettingsChanged();
                }
            }
        }

        #endregion Methods
        #region Disposal

        /// <summary>
        /// components is disposed only when disposing is true and it has been created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }
        #endregion Disposal
        #region component designer generated section

        /// <summary>
        /// InitializeComponent below never assigns this field, so it stays null and Dispose skips
        /// it.
        /// </summary>
        private IContainer components;
        private ExecUltraGroupBoxCommonStyle grpRecorderAppearance;
        private UltraButton btnChooseRecordingColor2;
        private ExecUltraLabelCommonStyle lblZoomLevel;
        private ExecUltraLabelCommonStyle lblRecordingColorDescription;
        /// <summary>
        /// Its ZoomFactor is a double. TransferSettingsToControls casts the stored float to double
        /// when loading it.
        /// </summary>
        private global::SpeechExec.Recognition.UI.Common.Controls.ZoomControl zoomControl;
        private UltraPanel panChooseRecordingColor;
        /// <summary>
        /// Its Appearance.BackColor is the single source of the saved recording background color.
        /// </summary>
        private UltraButton btnChooseRecordingColor1;
        private ExecCheckBoxCommonStyle chkShowCustomRecordingColors;
        private ExecUltraGroupBoxCommonStyle grpSRFinishRecordingExportAction;
        private ExecUltraLabelCommonStyle lblSRFinishRecordingExportPath;
        private ExecUltraLabelCommonStyle lblSRFinishRecordingExportActionDescription;
        /// <summary>
        /// Visible only while UpdateUIState finds a required export path invalid.
        /// </summary>
        private PictureBox picSRFinishRecordingExportPathError;
        private UltraButton btnSRFinishRecordingExportPathBrowse;
        private ExecComboBoxCommonStyle cmbSRFinishRecordingExportAction;
        private ExecUltraTextEditorCommonStyle txtSRFinishRecordingExportPath;
        /// <summary>
        /// Keeps the localized export modes that serve as the combo's data source.
        /// </summary>
        private EnumValueCollection enumValuesForExportCombo;

        /// <summary>
        /// Creates the controls and applies their text, position and size from the form resources.
        /// Layout is suspended during setup and resumed at the end so controls are not laid out
        /// repeatedly while being added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitRecordingSettings));
            this.grpRecorderAppearance = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.btnChooseRecordingColor2 = new Infragistics.Win.Misc.UltraButton();
            this.lblZoomLevel = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblRecordingColorDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.zoomControl = new global::SpeechExec.Recognition.UI.Common.Controls.ZoomControl();
            this.panChooseRecordingColor = new Infragistics.Win.Misc.UltraPanel();
            this.btnChooseRecordingColor1 = new Infragistics.Win.Misc.UltraButton();
            this.chkShowCustomRecordingColors = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.grpSRFinishRecordingExportAction = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblSRFinishRecordingExportPath = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSRFinishRecordingExportActionDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.picSRFinishRecordingExportPathError = new System.Windows.Forms.PictureBox();
            this.btnSRFinishRecordingExportPathBrowse = new Infragistics.Win.Misc.UltraButton();
            this.cmbSRFinishRecordingExportAction = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.txtSRFinishRecordingExportPath = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpRecorderAppearance)).BeginInit();
            this.grpRecorderAppearance.SuspendLayout();
            this.panChooseRecordingColor.ClientArea.SuspendLayout();
            this.panChooseRecordingColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSRFinishRecordingExportAction)).BeginInit();
            this.grpSRFinishRecordingExportAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRFinishRecordingExportPathError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSRFinishRecordingExportPath)).BeginInit();
            this.SuspendLayout();
            // 
            // grpRecorderAppearance
            // 
            resources.ApplyResources(this.grpRecorderAppearance, "grpRecorderAppearance");
            this.grpRecorderAppearance.Controls.Add(this.btnChooseRecordingColor2);
            this.grpRecorderAppearance.Controls.Add(this.lblZoomLevel);
            this.grpRecorderAppearance.Controls.Add(this.lblRecordingColorDescription);
            this.grpRecorderAppearance.Controls.Add(this.zoomControl);
            this.grpRecorderAppearance.Controls.Add(this.panChooseRecordingColor);
            this.grpRecorderAppearance.Controls.Add(this.chkShowCustomRecordingColors);
            this.grpRecorderAppearance.Name = "grpRecorderAppearance";
            this.grpRecorderAppearance.StyleLibraryName = "NEWSTYLESET";
            this.grpRecorderAppearance.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnChooseRecordingColor2
            // 
            resources.ApplyResources(this.btnChooseRecordingColor2, "btnChooseRecordingColor2");
            this.btnChooseRecordingColor2.Name = "btnChooseRecordingColor2";
            // 
            // lblZoomLevel
            // 
            resources.ApplyResources(this.lblZoomLevel, "lblZoomLevel");
            this.lblZoomLevel.Name = "lblZoomLevel";
            this.lblZoomLevel.StyleLibraryName = "NEWSTYLESET";
            this.lblZoomLevel.StyleSetName = "ULTRALABEL";
            // 
            // lblRecordingColorDescription
            // 
            resources.ApplyResources(this.lblRecordingColorDescription, "lblRecordingColorDescription");
            this.lblRecordingColorDescription.Name = "lblRecordingColorDescription";
            this.lblRecordingColorDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblRecordingColorDescription.StyleSetName = "ULTRALABEL";
            // 
            // zoomControl
            // 
            this.zoomControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.zoomControl, "zoomControl");
            this.zoomControl.Name = "zoomControl";
            this.zoomControl.ZoomFactor = 1D;
            // 
            // panChooseRecordingColor
            // 
            this.panChooseRecordingColor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            // 
            // panChooseRecordingColor.ClientArea
            // 
            this.panChooseRecordingColor.ClientArea.Controls.Add(this.btnChooseRecordingColor1);
            resources.ApplyResources(this.panChooseRecordingColor, "panChooseRecordingColor");
            this.panChooseRecordingColor.Name = "panChooseRecordingColor";
            // 
            // btnChooseRecordingColor1
            // 
            this.btnChooseRecordingColor1.BackColorInternal = System.Drawing.SystemColors.Window;
            this.btnChooseRecordingColor1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPButton;
            resources.ApplyResources(this.btnChooseRecordingColor1, "btnChooseRecordingColor1");
            this.btnChooseRecordingColor1.Name = "btnChooseRecordingColor1";
            this.btnChooseRecordingColor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkShowCustomRecordingColors
            // 
            resources.ApplyResources(this.chkShowCustomRecordingColors, "chkShowCustomRecordingColors");
            this.chkShowCustomRecordingColors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkShowCustomRecordingColors.Name = "chkShowCustomRecordingColors";
            this.chkShowCustomRecordingColors.UseVisualStyleBackColor = true;
            // 
            // grpSRFinishRecordingExportAction
            // 
            resources.ApplyResources(this.grpSRFinishRecordingExportAction, "grpSRFinishRecordingExportAction");
            this.grpSRFinishRecordingExportAction.Controls.Add(this.lblSRFinishRecordingExportPath);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.lblSRFinishRecordingExportActionDescription);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.picSRFinishRecordingExportPathError);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.btnSRFinishRecordingExportPathBrowse);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.cmbSRFinishRecordingExportAction);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.txtSRFinishRecordingExportPath);
            this.grpSRFinishRecordingExportAction.Name = "grpSRFinishRecordingExportAction";
            this.grpSRFinishRecordingExportAction.StyleLibraryName = "NEWSTYLESET";
            this.grpSRFinishRecordingExportAction.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSRFinishRecordingExportPath
            // 
            resources.ApplyResources(this.lblSRFinishRecordingExportPath, "lblSRFinishRecordingExportPath");
            this.lblSRFinishRecordingExportPath.Name = "lblSRFinishRecordingExportPath";
            this.lblSRFinishRecordingExportPath.StyleLibraryName = "NEWSTYLESET";
            this.lblSRFinishRecordingExportPath.StyleSetName = "ULTRALABEL";
            // 
            // lblSRFinishRecordingExportActionDescription
            // 
            resources.ApplyResources(this.lblSRFinishRecordingExportActionDescription, "lblSRFinishRecordingExportActionDescription");
            this.lblSRFinishRecordingExportActionDescription.Name = "lblSRFinishRecordingExportActionDescription";
            this.lblSRFinishRecordingExportActionDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblSRFinishRecordingExportActionDescription.StyleSetName = "ULTRALABEL";
            // 
            // picSRFinishRecordingExportPathError
            // 
            resources.ApplyResources(this.picSRFinishRecordingExportPathError, "picSRFinishRecordingExportPathError");
            this.picSRFinishRecordingExportPathError.Name = "picSRFinishRecordingExportPathError";
            this.picSRFinishRecordingExportPathError.TabStop = false;
            // 
            // btnSRFinishRecordingExportPathBrowse
            // 
            resources.ApplyResources(this.btnSRFinishRecordingExportPathBrowse, "btnSRFinishRecordingExportPathBrowse");
            this.btnSRFinishRecordingExportPathBrowse.Name = "btnSRFinishRecordingExportPathBrowse";
            // 
            // cmbSRFinishRecordingExportAction
            // 
            resources.ApplyResources(this.cmbSRFinishRecordingExportAction, "cmbSRFinishRecordingExportAction");
            this.cmbSRFinishRecordingExportAction.BackColor = System.Drawing.Color.White;
            this.cmbSRFinishRecordingExportAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSRFinishRecordingExportAction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSRFinishRecordingExportAction.Name = "cmbSRFinishRecordingExportAction";
            // 
            // txtSRFinishRecordingExportPath
            // 
            resources.ApplyResources(this.txtSRFinishRecordingExportPath, "txtSRFinishRecordingExportPath");
            this.txtSRFinishRecordingExportPath.Name = "txtSRFinishRecordingExportPath";
            this.txtSRFinishRecordingExportPath.StyleLibraryName = "NEWSTYLESET";
            this.txtSRFinishRecordingExportPath.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // SrSpeechKitRecordingSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSRFinishRecordingExportAction);
            this.Controls.Add(this.grpRecorderAppearance);
            this.Name = "SrSpeechKitRecordingSettings";
            ((System.ComponentModel.ISupportInitialize)(this.grpRecorderAppearance)).EndInit();
            this.grpRecorderAppearance.ResumeLayout(false);
            this.grpRecorderAppearance.PerformLayout();
            this.panChooseRecordingColor.ClientArea.ResumeLayout(false);
            this.panChooseRecordingColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSRFinishRecordingExportAction)).EndInit();
            this.grpSRFinishRecordingExportAction.ResumeLayout(false);
            this.grpSRFinishRecordingExportAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSRFinishRecordingExportPathError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSRFinishRecordingExportPath)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated section
    } // class SrSpeechKitRecordingSettings
} // namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
