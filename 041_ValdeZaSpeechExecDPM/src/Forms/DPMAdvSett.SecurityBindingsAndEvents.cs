/*
 * Connects the controls of the advanced-settings panel to the general view model
 * `_dpmAdvGeneralVM` and handles the panel's own control events. The CreateDPM3Bindings methods
 * bind check boxes, radio buttons and combos on the button configuration, protection, encryption
 * and security tabs. Bindings with `DataSourceUpdateMode.Never` only carry view-model state into
 * `Enabled`, `Visible`, `Height` or `Checked`, while `OnPropertyChanged` bindings also write user
 * choices back. Button handlers for encryption, PIN, PUK and keyword transfer pass the work on
 * through the panel's events and leave the device work to subscribers. The keyword grid's import
 * and paste buttons all rely on `GetPropertyValuesImportCells`, both to decide whether they are
 * enabled and to find which cells receive data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using PIA.DpmCtrlLib;


using UICommonStrings = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings;
using DPMStrings = ValdeZa.SpeechExec.DPM.Resources.DPMStrings;

using ValdeZa.SpeechExec.AudioCommon;
using ValdeZa.SpeechExec.Common.DPM;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Core.UI;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using DSSProActivation;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DPM.DomainModel;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.Services;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Keywords;
using SpExec.Core.UI.Resources;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    /// <summary>
    /// Class implements the GUI for the advanced settings.
    /// </summary>
    internal partial class DPMAdvSett: TreeSettingsPanelBase
    {
        /// <summary>
        /// Tag passed as the module name to every trace call in this class.
        /// </summary>
        private const string ModuleName = "DPMAdvSett";

        /// <summary>
        /// Create the 3.0 bindings for content of PIA.Contorl on Button configuration TabPage.
        /// </summary>
        private void CreateDPM3Bindings_ButtonConfigurationPage()
        {
            Trace.LogEnter(ModuleName, nameof(CreateDPM3Bindings_ButtonConfigurationPage));

            // Each check box is tied to one setting item of the view model, so its checked state
            // follows that item.
            checkBoxLPButton.CreateNewCheckBoxBinding(_dpmAdvGeneralVM, DpmSettingItems.EOLButtonEnabled);
            checkBoxDELButton.CreateNewCheckBoxBinding(_dpmAdvGeneralVM, DpmSettingItems.DELButtonEnabled);
            checkBoxINSOVRButton.CreateNewCheckBoxBinding(_dpmAdvGeneralVM, DpmSettingItems.InsertButtonEnabled);

            // Value and display members are set before `DataSource`, so the list is shown with
            // these members from the first binding; the selected item is then written back to the
            // view model as soon as it changes.
            comboBoxReconfigureAdditionalFunctionKeys.ValueMember = "Value";
            comboBoxReconfigureAdditionalFunctionKeys.DisplayMember = "Text";
            comboBoxReconfigureAdditionalFunctionKeys.DataSource = _dpmAdvGeneralVM.AdditionalFunctionKeys;
            comboBoxReconfigureAdditionalFunctionKeys.DataBindings.Add("SelectedItem", _dpmAdvGeneralVM,
                "SelectedAdditionalFunctionKey", false, DataSourceUpdateMode.OnPropertyChanged);

            // All three radio buttons bind the same `FourPositionStyle` item, each with its own
            // enum value, so the checked button reflects which value that single item holds.
            radioBtnZentevik.CreateNewBinding(_dpmAdvGeneralVM, DpmSettingItems.FourPositionStyle,
                dpmFourPosSwitch.dpmFourPosSwitch_Zentevik);
            radioBtnZentevikClassic.CreateNewBinding(_dpmAdvGeneralVM, DpmSettingItems.FourPositionStyle,
                dpmFourPosSwitch.dpmFourPosSwitch_ZentevikClassic);
            radioBtnGrundig.CreateNewBinding(_dpmAdvGeneralVM, DpmSettingItems.FourPositionStyle,
                dpmFourPosSwitch.dpmFourPosSwitch_Grundig);


            // Barcode mode works the same way: one setting item shared by two radio buttons, each
            // with its own mode value.
            radioBtnKeyboard.CreateNewBinding(_dpmAdvGeneralVM, DpmSettingItems.BarcodeMode, dpmBarcodeMode.dpmBarcodeMode_Keyboard);
            radioBtnBarcodeEvent.CreateNewBinding(_dpmAdvGeneralVM, DpmSettingItems.BarcodeMode, dpmBarcodeMode.dpmBarcodeMode_Event);

            comboBoxSelectBarcodeScanButton.ValueMember = "Value";
            comboBoxSelectBarcodeScanButton.DisplayMember = "Text";
            comboBoxSelectBarcodeScanButton.DataSource = _dpmAdvGeneralVM.AllBarcodeScanButtons;
            comboBoxSelectBarcodeScanButton.DataBindings.Add("SelectedItem",
                _dpmAdvGeneralVM, nameof(_dpmAdvGeneralVM.SelectedBarcodeScanButton), false,
                DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Create the 3.0 bindings for content of PIA.Contorl on Protection TabPage.
        /// </summary>
        private void CreateDPM3Bindings_ProtectionPage()
        {
            Trace.LogEnter(ModuleName, nameof(CreateDPM3Bindings_ProtectionPage));

            checkBoxProtectDevice.CreateNewCheckBoxBinding(_dpmAdvGeneralVM, DpmSettingItems.ProtectDevice);
        }

        /// <summary>
        /// Create the 3.0 bindings for content of PIA.Contorl on DSS Pro Encryption TabPage.
        /// </summary>
        private void CreateDPM3Bindings_DssProEncryptionPage()
        {
            Trace.LogEnter(ModuleName, nameof(CreateDPM3Bindings_DssProEncryptionPage));
            
            // The three encryption radio buttons share the `DssProEncryptionType` property and
            // differ only in the encryption type each one represents.
            radioBtnNoEncryption.CreateNewBinding(_dpmAdvGeneralVM, nameof(_dpmAdvGeneralVM.DssProEncryptionType),
                enEncryptionType.NoEncryption);
            radioBtnUseMasterPwdForEncryption.CreateNewBinding(_dpmAdvGeneralVM,
                nameof(_dpmAdvGeneralVM.DssProEncryptionType), enEncryptionType.MasterPasswordForEncryption);
            radioBtnUseEncryptionForSelectedAuthorProfile.CreateNewBinding(_dpmAdvGeneralVM,
                nameof(_dpmAdvGeneralVM.DssProEncryptionType), enEncryptionType.AuthorProfileForEncryption);

            // Seeds the view model with the combo's current text and then updates it on each
            // selection change, because the combo text is not bound through a `Binding`.
            _dpmAdvGeneralVM.AuthorProfileForEncryptPwd = comboBoxSelectAuthorProfile.Text;
            comboBoxSelectAuthorProfile.SelectedIndexChanged += (c, e) => _dpmAdvGeneralVM.AuthorProfileForEncryptPwd = comboBoxSelectAuthorProfile.Text;
            
            // These enabled states are one-way: the view model decides when the encryption group,
            // the author profile combo and the transfer button can be used.
            groupBoxEncryptionSettings.DataBindings.Add("Enabled", _dpmAdvGeneralVM,
                "IsDssProEncryptionSettingsEnabled", false, DataSourceUpdateMode.Never);
            comboBoxSelectAuthorProfile.DataBindings.Add("Enabled", _dpmAdvGeneralVM,
                "IsAuthorProfileForEncryptionEnabled", false, DataSourceUpdateMode.Never);
            btnTransferEncryptionKeyToDevice.DataBindings.Add("Enabled", _dpmAdvGeneralVM,
                "IsTransferDssProEncryptionSettingToDeviceEnabled", false, DataSourceUpdateMode.Never);

            // Removing the handler before adding it leaves exactly one subscription even when this
            // method runs more than once; without that step, a second call would make the handler
            // fire twice.
            try
            {
                _dpmAdvGeneralVM.AcceptEncryptionSettingButtonClicked -= DpmAdvGeneralVM_AcceptEncryptionSettingButtonClicked;
            }
            catch
            {
                // Nothing to do
            }

            _dpmAdvGeneralVM.AcceptEncryptionSettingButtonClicked += DpmAdvGeneralVM_AcceptEncryptionSettingButtonClicked;

            // The transfer button asks the view model to send the current encryption settings to
            // the device.
            btnTransferEncryptionKeyToDevice.Click += (c, e) => _dpmAdvGeneralVM.TransferDssProEncryptionSettingsToDpm();
        }
          
        /// <summary>
        /// Accept encryption setting (note: device serial number and additional folder states are requested directly from DPM when needed) 
        /// </summary>
        /// <param name="encType">encryption type</param>
        /// <param name="authorProfileName">author profile name</param>
        /// <returns>true if succeeded</returns>
        private bool DpmAdvGeneralVM_AcceptEncryptionSettingButtonClicked(enEncryptionType encType, string authorProfileName)
        {
            Trace.LogEnter(ModuleName, nameof(DpmAdvGeneralVM_AcceptEncryptionSettingButtonClicked), "{0}", authorProfileName);
            // Forwards the view model's current encryption type and author profile, not the
            // arguments it receives, to the panel's own `AcceptEncryptionSettingButtonClicked`
            // event and returns that event's result.
            return AcceptEncryptionSettingButtonClicked.Invoke(_dpmAdvGeneralVM.DssProEncryptionType,
                _dpmAdvGeneralVM.AuthorProfileForEncryptPwd);
        }

        /// <summary>
        /// Create the 3.0 bindings for content of PIA.Contorl on Security TabPage.
        /// </summary>
        private void CreateDPM3Bindings_SecurityPage()
        {
            Trace.LogEnter(ModuleName, nameof(CreateDPM3Bindings_SecurityPage));
            
            // The group box height comes from the view model, so that model controls how much of
            // the security section is shown.
            groupBoxSecuritySettings.DataBindings.Add("Height", _dpmAdvGeneralVM,
                "SecuritySettingsGroupBoxHeight", false, DataSourceUpdateMode.Never);
            // The warning icons for inactivity period and append mode share one visibility flag,
            // and the controls they guard share one enabled flag.
            picDPM3PlusInactivityPeriodWarning.DataBindings.Add("Visible", _dpmAdvGeneralVM,
                "Is190FirmwareWarningVisible", false, DataSourceUpdateMode.Never);
            panInactivityPeriod.DataBindings.Add("Enabled", _dpmAdvGeneralVM,
                "IsControlWith190FirmwareWarningEnabled", false, DataSourceUpdateMode.Never);
            // Only the power-on-only radio button writes back to the view model; the
            // power-on-and-inactivity button is one-way, so its checked state follows
            // `IsPinCodeRequiredAfterAnInactivityPeriod`.
            radioBtnAtPowerOnOnly.DataBindings.Add("Checked", _dpmAdvGeneralVM,
                "IsPinCodeRequiredAtPowerOn", false, DataSourceUpdateMode.OnPropertyChanged);
            radioBtnAtPowerOnAndAfterInactivityPeriod.DataBindings.Add("Checked", _dpmAdvGeneralVM,
                "IsPinCodeRequiredAfterAnInactivityPeriod", false, DataSourceUpdateMode.Never);
            // The inactivity period spinner can only be edited while a PIN is required after
            // inactivity, and its value is written back to the view model on each change.
            numericUpDownLockingTimeAfterNoUsage.DataBindings.Add("Enabled", _dpmAdvGeneralVM,
                "IsPinCodeRequiredAfterAnInactivityPeriod", false, DataSourceUpdateMode.Never);
            numericUpDownLockingTimeAfterNoUsage.DataBindings.Add("Value", _dpmAdvGeneralVM,
                "InactivityPeriod", false, DataSourceUpdateMode.OnPropertyChanged);

            picDPM3PlusAppendModeWarning.DataBindings.Add("Visible", _dpmAdvGeneralVM,
                "Is190FirmwareWarningVisible", false, DataSourceUpdateMode.Never);
            checkBoxUseAppendMode.DataBindings.Add("Enabled", _dpmAdvGeneralVM,
                "IsControlWith190FirmwareWarningEnabled", false, DataSourceUpdateMode.Never);
            // Append mode is bound twice: its enabled state follows the firmware flag and its
            // checked state follows the `AppendMode` setting item.
            checkBoxUseAppendMode.CreateNewCheckBoxBinding(_dpmAdvGeneralVM, DpmSettingItems.AppendMode);
            checkBoxProhibitFileAlteration.CreateNewCheckBoxBinding(_dpmAdvGeneralVM, DpmSettingItems.ProhibitFileAlteration);
        }

        /// <summary>
        /// Add tabs to helpID relations
        /// </summary>
        protected virtual void addTabToHelpIDRelations()
        {
            // Maps each tab's control name to a help ID, so the help shown depends on the active
            // tab.
            Trace.LogEnter(ModuleName, nameof(addTabToHelpIDRelations));
            // Clear hashtable at any time method call to prevent dublicated events set
            m_hshTabToHelpIDRelation.Clear();
            // General
            m_hshTabToHelpIDRelation.Add(tpGeneral.Name, 33);
            //Display
            m_hshTabToHelpIDRelation.Add(tpDisplay.Name, 82);
            // Advanced
            m_hshTabToHelpIDRelation.Add(tpAdvanced.Name, 34);
            // Keyword definition
            m_hshTabToHelpIDRelation.Add(tpKwDefinition.Name, 35);
            // Keyword options
            if (m_bIs9450 || KeywordCapabilityEnabled())
            {
                // Keyword options grid
                m_hshTabToHelpIDRelation.Add(tpKwOptions9450.Name, 36);
            }
            else
            {
                // Keyword options fixed
                m_hshTabToHelpIDRelation.Add(tpKwOptions.Name, 50);
            }

            // Dictation List settings
            m_hshTabToHelpIDRelation.Add(tpDlSettings.Name, 37);
            // 'Button configuration' tab
            m_hshTabToHelpIDRelation.Add(tpButtonConfiguration.Name, 83);
            // Protection
            m_hshTabToHelpIDRelation.Add(tpProtection.Name, 38);
            // DSSPro Encryption
            m_hshTabToHelpIDRelation.Add(tpDSSProEncryption.Name, 84);
            //Device security
            m_hshTabToHelpIDRelation.Add(tpDeviceSecurity.Name, 116);
        }

        /// <summary>
        /// Fill combo box that related to advanced backspace.
        /// </summary>
        private void fillAdvBackspaceCombo()
        {
            // Fills the combo only for the four backspace device types; for any other device type
            // it returns early and leaves the combo untouched.
            Trace.LogEnter(ModuleName, nameof(fillAdvBackspaceCombo));
            //if it's a "HP PRO mode" or "HP TRIBUTARY mode"
            dpmDeviceType DeviceType = m_devSettings.DeviceType;
            if (DeviceType != dpmDeviceType.dpmDpm2PlusHpBackspace && DeviceType != dpmDeviceType.dpmDpm2PlusLfhBackspace &&
                DeviceType != dpmDeviceType.dpmDpm3PlusHpBackspace && DeviceType != dpmDeviceType.dpmDpm3PlusLhfBackspace)
            {
                return;
            }

            // The item index equals the number of seconds: index 0 is Off, index 1 is "1" with the
            // singular unit, and indexes 2 to 4 are "2", "3" and "4" with the plural unit. Five
            // entries in all, with Off selected.
            cmbAdvBackspace.Items.Clear();
            cmbAdvBackspace.Items.Insert(0, DPMStrings.TEXT_OFF);
            cmbAdvBackspace.Items.Insert(1, 1.ToString() + " " + DPMStrings.TEXT_SECOND);
            for (int i = 2; i < 5; i++)
            {
                cmbAdvBackspace.Items.Insert(i, i.ToString() + " " + DPMStrings.TEXT_SECONDS);
            }

            cmbAdvBackspace.SelectedIndex = 0;
        }

        /// <summary>
        /// Called when DSSPro encryption radio button checked change.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        internal virtual void EncryptionRelatedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(EncryptionRelatedRadioButton_CheckedChanged));
            // Sets a flag that an encryption choice has changed;
            // `btnTransferEncryptionKeyToDevice_Click` clears it once a subscriber accepts the
            // setting.
            m_bEncryptionChecked = true;
        }

        /// <summary>
        /// Handles clicks on the Keywords label.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        private void labelSelectKws_Click(object sender, EventArgs e)
        {
            // Only traces the click.
            Trace.LogEnter(ModuleName, nameof(labelSelectKws_Click));
        }

        /// <summary>
        /// Handles button click mouse event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        private void buttonConfigurePINCode_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(buttonConfigurePINCode_Click));
            // Raised only when there is a subscriber, so the click does nothing while no one
            // listens.
            if (ConfigurePINCodeButtonClicked != null)
            {
                ConfigurePINCodeButtonClicked.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Handles button click mouse event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        private void buttonConfigurePUKCode_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(buttonConfigurePUKCode_Click));
            // Same pattern as the PIN button, for the PUK event.
            if (ConfigurePUKCodeButtonClicked != null)
            {
                ConfigurePUKCodeButtonClicked.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Handles button click mouse event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        private void btnTransferEncryptionKeyToDevice_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(btnTransferEncryptionKeyToDevice_Click));
            // Does nothing unless there is a subscriber to accept the setting.
            if (AcceptEncryptionSettingButtonClicked != null)
            {
                // When none of the three encryption radio buttons is checked, an error box is
                // shown and nothing is sent.
                if (!radioBtnNoEncryption.Checked && !radioBtnUseMasterPwdForEncryption.Checked &&
                    !radioBtnUseEncryptionForSelectedAuthorProfile.Checked)
                {
                    MessageBox.Show(UICommonStrings.ERROR_NO_ENCRYPTION_MODE_SELECTED,
                        Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Picks the type from the first checked button, in the order no encryption,
                    // master password, author profile. For example, when only the author profile
                    // button is checked, the result is `AuthorProfileForEncryption`.
                    enEncryptionType type = radioBtnNoEncryption.Checked
                        ? enEncryptionType.NoEncryption
                        : radioBtnUseMasterPwdForEncryption.Checked
                            ? enEncryptionType.MasterPasswordForEncryption
                            : enEncryptionType.AuthorProfileForEncryption;
                    // The encryption-changed flag is cleared only when the subscriber returns
                    // true; on false it stays set.
                    if (AcceptEncryptionSettingButtonClicked.Invoke(type, comboBoxSelectAuthorProfile.Text))
                    {
                        m_bEncryptionChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the recording mode changes. It enables the encryption group only outside plain
        /// DSS mode and only if the device supports encryption, then rebuilds the recording format
        /// list for the new mode.
        /// </summary>
        private void DSSMode_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(DSSMode_CheckedChanged));

            groupBoxEncryptionSettings.Enabled = !radioBtnDSSMode.Checked && m_devSettings.Caps.Encryption;
            // The format list depends on device type, the PCM check box and whether DSS Pro mode
            // is selected, so the same call appears in the PCM handler.
            comboBoxRecordingFormat.DataSource =
                m_devSettings.getAllRecordingFormatsColl(m_devSettings.DeviceType, checkBoxEnablePCM.Checked,
                    radioBtnDSSProMode.Checked);
            UpdateRecordingFormatComboBoxVisibility();
        }

        private void UserDefinedLabels_ValueChanged(object sender, EventArgs e)
        {
            // The spinner value is truncated to int, so any value below 1 counts as no
            // user-defined labels.
            Trace.LogEnter(ModuleName, nameof(UserDefinedLabels_ValueChanged));

            // Handle user defined label values.
            if ((int)numericUpDownUserDefinedLabels.Value <= 0)
            {
                // Disable the UDL radioButton if checked.
                if (radioBtnUserDefinedLabel.Checked)
                {
                    // The checked label radio is moved to "None" before it is disabled, so a
                    // disabled button is never left as the selection.
                    radioBtnUserDefinedLabel.Checked = false;
                    radioBtnNone.Checked = true;
                }

                radioBtnUserDefinedLabel.Enabled = false;

                // Disable the radio button "None" if no other radio buttons are enabled.
                if (!radioBtnKeyword.Enabled && !radioBtnSpecialInstruction.Enabled)
                {
                    // "None" is disabled only when the keyword and special instruction buttons are
                    // also disabled, that is, when there is nothing left to choose between.
                    radioBtnNone.Enabled = false;
                }
            }
            else
            {
                // Enable the UDL radio button.
                radioBtnUserDefinedLabel.Enabled = true;
                // Enable the radio button "None".
                radioBtnNone.Enabled = true;
            }

        }

        private void checkBoxProhibitFileAlteration_Click(object sender, EventArgs e)
        {
            // Clicking either of the two file check boxes runs the same check.
            Trace.LogEnter(ModuleName, nameof(checkBoxProhibitFileAlteration_Click));
            ShowLockupWarningIfNeeded();
        }

        private void checkBoxGenOneFile_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(checkBoxGenOneFile_Click));
            ShowLockupWarningIfNeeded();
        }

        /// <summary>
        /// Shows the lockup warning only when "generate one file" and "prohibit file alteration"
        /// are both checked; the check boxes themselves are not changed.
        /// </summary>
        private void ShowLockupWarningIfNeeded()
        {
            Trace.LogEnter(ModuleName, "ShowLockupWarning");

            if (checkBoxGenOneFile.Checked && checkBoxProhibitFileAlteration.Checked)
            {
                MessageBox.Show(DPMStrings.LockupWarningMessage, DPMStrings.WarningTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void checkBoxEnablePCM_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(checkBoxEnablePCM_CheckedChanged));

            // Rebuilds the format list because the PCM option changes which formats are offered.
            comboBoxRecordingFormat.DataSource =
                m_devSettings.getAllRecordingFormatsColl(m_devSettings.DeviceType, checkBoxEnablePCM.Checked,
                    radioBtnDSSProMode.Checked);
            UpdateRecordingFormatComboBoxVisibility();
        }

        /// <summary>
        /// Handle value changed in recording format combo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxRecordingFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(comboBoxRecordingFormat_SelectedIndexChanged));

            // When the selected item is not an `EnumValue`, the warning keeps its current
            // visibility.
            if (comboBoxRecordingFormat.SelectedItem is EnumValue val)
            {
                // The warning shows for the QP compression mode, except on the three listed device
                // types. For example, QP on `dpmDpm3PlusHpBackspace` keeps it hidden.
                picDPM3PlusQPFormatWarning.Visible = val.Value.Id == (int) dpmCompressionMode.dpmCompressionModeQP &&
                                                     m_devSettings.DeviceType != dpmDeviceType.dpmDpm3Embeded &&
                                                     m_devSettings.DeviceType != dpmDeviceType.dpmDpm3PlusLhfBackspace &&
                                                     m_devSettings.DeviceType != dpmDeviceType.dpmDpm3PlusHpBackspace;
            }
        }

        /// <summary>
        /// Called when btnTransferKeywords has been clicked to transfer keywords to device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTransferKeywords_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(ModuleName, nameof(btnTransferKeywords_Click));

            // With invalid keyword characters, a message names the setting and the parent form's
            // title, and the method returns before any transfer starts.
            if (m_bKeywordsInvalid)
            {
                KeywordsBinding.MsgInvalidCharInput(enDpmSettProperties.SetKeywordUsageString, ParentForm.Text);
                return;
            }

            // The transfer runs first, and its state is then handed to subscribers, if there are
            // any.
            var transferState = m_devSettings.TransferKeywordsDirect();

            if (TransferKeywordsButtonClicked != null)
            {
                TransferKeywordsButtonClicked(transferState);
            }
        }

        private void btnPasteValues_Click(object sender, EventArgs e)
        {
            // Paste and import use the same target rule: they return without doing anything unless
            // there is a usable active cell or at least one usable selected cell.
            var activeCell = GetPropertyValuesImportCells(out var selectedCellsInFirstColumn);
            if (activeCell == null && (selectedCellsInFirstColumn == null || !selectedCellsInFirstColumn.Any()))
            {
                return;
            }

            // A null result means there is no data to insert, so the grid stays unchanged.
            var data = GetPropertyValuesFromClipboard();
            if (data == null)
            {
                return;
            }

            InsertPropertyValuesIntoGrid(activeCell, selectedCellsInFirstColumn, data);
        }

        private void btnImportValues_Click(object sender, EventArgs e)
        {
            var activeCell = GetPropertyValuesImportCells(out var selectedCellsInFirstColumn);
            if (activeCell == null && (selectedCellsInFirstColumn == null || !selectedCellsInFirstColumn.Any()))
            {
                return;
            }

            // Same flow as paste, except that the values come from a file.
            var data = GetPropertyValuesFromFile();
            if (data == null)
            {
                return;
            }

            InsertPropertyValuesIntoGrid(activeCell, selectedCellsInFirstColumn, data);
        }

        /// <summary>
        /// Leaving the grid, changing the selection and activating a cell all refresh the button
        /// state, so it follows the current targets.
        /// </summary>
        private void dataGridKwStrings_Leave(object sender, EventArgs e)
        {
            UpdateImportAndPasteValuesButtonsState();
        }

        private void dataGridKwStrings_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            UpdateImportAndPasteValuesButtonsState();
        }

        private void dataGridKwStrings_AfterCellActivate(object sender, EventArgs e)
        {
            UpdateImportAndPasteValuesButtonsState();
        }

        private void UpdateImportAndPasteValuesButtonsState()
        {
            var activeCell = GetPropertyValuesImportCells(out var selectedCellsInFirstColumn);
            // Both buttons share one enabled state, computed with the same rule the click handlers
            // use to decide whether to act.
            btnImportValues.Enabled = btnPasteValues.Enabled =
                activeCell != null || (selectedCellsInFirstColumn != null && selectedCellsInFirstColumn.Any());
        }

        private void btnImportValues_SizeChanged(object sender, EventArgs e)
        {
            // Moves the buttons when the import button's width changes, so their right edges stay
            // aligned.
            UpdateImportAndPasteValuesButtonsLocation();
        }

        private void UpdateImportAndPasteValuesButtonsLocation()
        {
            // Right-aligns import with the grid panel and places paste 6 pixels to its left. For
            // example, panel right 500, import width 80 and paste width 70 give import left 420
            // and paste left 344.
            btnImportValues.Left = panGridKwStrings.Right - btnImportValues.Width;
            btnPasteValues.Left = btnImportValues.Left - 6 - btnPasteValues.Width;
        }

        /// <summary>
        /// Only those cells can import/paste property values:
        /// - a single selected cell that is not read only
        /// - multiple selected cells that are not read only, but only the first cell in each column is relevant
        /// </summary>
        private UltraGridCell GetPropertyValuesImportCells(
            out IList<UltraGridCell> selectedCellsInFirstColumn)
        {
            // The out list stays null when no usable cell is selected; it is filled separately
            // from the active-cell check further down.
            selectedCellsInFirstColumn = null;

            var activeCell = dataGridKwStrings.ActiveCell;
            var columnsCells = new Dictionary<int, List<UltraGridCell>>();
            foreach (UltraGridCell selectedCell in dataGridKwStrings.Selected.Cells)
            {
                // Cells in row 0 and cells in read-only columns are skipped.
                if (selectedCell.Row.Index == 0 || selectedCell.Column.IsReadOnly)
                {
                    continue;
                }

                // Groups the remaining selected cells by column index.
                if (!columnsCells.ContainsKey(selectedCell.Column.Index))
                {
                    columnsCells[selectedCell.Column.Index] = new List<UltraGridCell>();
                }

                columnsCells[selectedCell.Column.Index].Add(selectedCell);
            }

            if (columnsCells.Any())
            {
                // Only the column with the lowest index is kept, sorted by row. For example, cells
                // at (row 3, col 2), (row 1, col 2) and (row 2, col 1) give the list [(row 2, col
                // 1)].
                selectedCellsInFirstColumn =
                    columnsCells[columnsCells.Keys.Min()].OrderBy(c => c.Row.Index).ToList();
            }

            // The active cell is returned only when it exists, is not in row 0 and its column is
            // not read-only; otherwise the result is null.
            if (activeCell == null)
            {
                return null;
            }

            if (activeCell.Row.Index == 0)
            {
                return null;
            }

            if (activeCell.Column.IsReadOnly)
            {
                return null;
            }

            return activeCell;
        }
    }
}
