/*
 * Copies dictation device settings between this panel's controls and m_devSettings, in both
 * directions. transferSettingsToControls fills the controls from the settings and rewires the
 * event handlers so each is subscribed once; for DPM 3 devices it builds a DpmSettingsVM and page
 * bindings instead and skips the rest. transferSettingsFromControls reads the controls back and
 * turns each radio group into an enum integer, with a fallback when no button in the group is
 * checked. Keyword handling in both directions goes through helpers that pick either the
 * 9450/keyword-capable controls or the basic ones, using the same m_bIs9450 ||
 * KeywordCapabilityEnabled() test. Firmware warnings are held back during the write-back and
 * checked once at the end.
 */
using System;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.DPM.Helpers;
using ValdeZa.SpeechExec.DPM.ViewModels;
using ValdeZa.SpeechExec.UICommon.Controls;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    internal partial class DPMAdvSett : TreeSettingsPanelBase
    {
        /// <summary>
        /// Writes control state into m_devSettings. For DPM 3 devices only the keyword options are
        /// copied. For all other devices every page's controls are read, and then the firmware
        /// warning check runs once.
        /// </summary>
        public override void transferSettingsFromControls()
        {
#pragma warning disable
                            Trace.LogEnter("DPMAdvSett", "transferSettingsFromControls");

            // This branch returns before IsFirmwareWarningEnabled is changed, so the finally block
            // does not run and ShowFirmwareWarningIfNeeded is never called for DPM 3 devices.
            if (Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType))
            {
                TransferKeywordOptionsSettingsFromControls();
                return;
            }

            EnumValue evRecordingFormat = null;
            // suppress firmware warning if a setting gets updated (e.g. switching between radio buttons "4-position" and "other")
            // otherwise we get a warning for each update
            m_devSettings.IsFirmwareWarningEnabled = false;

            // show firmware warning if a setting has changed
            try
            {
                // The 'as' cast gives null when nothing is selected or the item is not an
                // EnumValue, and RecordingFormat then becomes 0 rather than throwing.
                evRecordingFormat = this.comboBoxRecordingFormat.SelectedItem as EnumValue;

                m_devSettings.RecordingFormat = (int)(evRecordingFormat != null ? evRecordingFormat.Value.Id : 0);
                m_devSettings.PCMEnabled = this.checkBoxEnablePCM.Checked;
                // The nested conditionals take the first checked button in the order Low, Medium,
                // High and fall back to Low if none is checked. The radio groups below follow the
                // same pattern, each with its own fallback value.
                m_devSettings.MicrophoneSensitivity =
                    this.radioBtnMicrophoneSensitivityLow.Checked ? (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensLow :
                    this.radioBtnMicrophoneSensitivityMedium.Checked ? (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensMedium :
                    this.radioBtnMicrophoneSensitivityHigh.Checked ? (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensHigh :
                    (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensLow;
                m_devSettings.ProMode = radioBtnDSSProMode.Checked;

                // Only two buttons are tested; with neither checked the prefix type falls back to
                // Keyword1.
                m_devSettings.FileNamePrefixType =
                    this.radioBtnFileNameKeyword1.Checked ? (int)PIA.DpmCtrlLib.dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1 :
                    this.radioBtnFileNamePrefix.Checked ? (int)PIA.DpmCtrlLib.dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix :
                    (int)PIA.DpmCtrlLib.dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1;

                // The prefix text is stored whatever prefix type is selected, so a user prefix
                // typed earlier survives switching to Keyword1.
                m_devSettings.FileNamePrefixString = this.textBoxFileNamePrefixString.Text;

                // If neither dictation-number button is checked, the value falls back to
                // ContinueExisting.
                m_devSettings.DictationNumber = this.radioBtnDictationNumberContinueExisitng.Checked ? (int)PIA.DpmCtrlLib.dpmFileCounterSource.dpmFileCounterSource_ContinueExisting : 
                                                radioBtnDictationNumberStartNew.Checked ? (int)PIA.DpmCtrlLib.dpmFileCounterSource.dpmFileCounterSource_StartNewAt : 
                                                (int)PIA.DpmCtrlLib.dpmFileCounterSource.dpmFileCounterSource_ContinueExisting;

                // The start value is stored as text, for example 42 becomes "42".
                // transferSettingsToControls reads it back with Int32.Parse.
                m_devSettings.FileCounterString = ( this.numericUpDownDictationNumberNewSequenceValue.Value).ToString();


                m_devSettings.SpecialInstruction = this.checkBoxGenSpecialInstruction.Checked;
                m_devSettings.DeviceBeep = this.checkBoxGenDeviceBeep.Checked;
                m_devSettings.EnableNoiseReduction = this.checkBoxEnableNoiseReduction.Checked;
                m_devSettings.VoiceActivation = this.checkBoxGenVARecording.Checked;
                m_devSettings.OneFile = this.checkBoxGenOneFile.Checked;
                m_devSettings.RecordNotify = this.checkBoxGenRecNotify.Checked;
                m_devSettings.Appearance = this.radioBtnAppearanceStandardDisplay.Checked ? (int)PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Simple : this.radioBtnAppearanceAdvancedDisplay.Checked ? (int)PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Advanced : (int)PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Simple;
                m_devSettings.TotalTimeType = this.radioBtnUsedTime.Checked ? (int)PIA.DpmCtrlLib.dpmTotalTimeType.dpmTotalTimeType_Used : this.radioBtnRemainingTime.Checked ? (int)PIA.DpmCtrlLib.dpmTotalTimeType.dpmTotalTimeType_Remaining : (int)PIA.DpmCtrlLib.dpmTotalTimeType.dpmTotalTimeType_Used;
                m_devSettings.UsDateTimeFormat = this.checkBoxGenUsDateTimeFormat.Checked;
                // The numeric control's decimal value is cast to int, which drops any fractional
                // part.
                m_devSettings.UserStringCount = (int)this.numericUpDownUserDefinedLabels.Value;

                // There are five possible results: the four checked-button cases in order None,
                // Keyword, SpecialInstruction and UserDefinedLabel, plus a fallback to None.
                m_devSettings.RequiredInputType = this.radioBtnNone.Checked ? (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeNone : this.radioBtnKeyword.Checked ? (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeKeyword : this.radioBtnSpecialInstruction.Checked ? (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeSpecialInstruction : this.radioBtnUserDefinedLabel.Checked ? (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeUserDefinedLabel : (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeNone;

                // Keyword options are copied through the same helper used on the DPM 3 path, so
                // both paths read them the same way.
                TransferKeywordOptionsSettingsFromControls();

                // The download values use enDownloadMode and enDownloadFilter rather than the
                // PIA.DpmCtrlLib enums used elsewhere in this method.
                m_devSettings.DownloadMode = this.radioBtnAfterConnecting.Checked ? (int)enDownloadMode.AfterConnection : this.radioAfterDLVC.Checked ? (int)enDownloadMode.DLButton : (int)enDownloadMode.AfterConnection;
                // The checks run in the order All, EOL, FileSelection, SelectByKeyword; if none is
                // checked the filter falls back to All.
                m_devSettings.DownloadFilter = this.radioBtnAllFiles.Checked ? (int)enDownloadFilter.All : this.radioBtnEOLFiles.Checked ? (int)enDownloadFilter.EOL : this.radioBtnFileSelection.Checked ? (int)enDownloadFilter.FileSelection : this.radioBtnFilesKw1.Checked ? (int)enDownloadFilter.SelectByKeyword : (int)enDownloadFilter.All;
                // The keyword text is stored even when the filter is not SelectByKeyword.
                m_devSettings.Keyword1String = this.textBoxFilesKw1.Text;

                m_devSettings.DeleteFilesAfterDownload = this.checkBoxDelFilesAfterDl.Checked;
                m_devSettings.EOLButtonEnabled = this.checkBoxLPButton.Checked;
                m_devSettings.InsertButtonEnabled = this.checkBoxINSOVRButton.Checked;
                m_devSettings.DELButtonEnabled = this.checkBoxDELButton.Checked;

                EnumValue evAdditionalKey = this.comboBoxReconfigureAdditionalFunctionKeys.SelectedItem as EnumValue;

                // As with the recording format, an empty selection stores 0.
                m_devSettings.AdditionalFunctionKey = (int)(evAdditionalKey != null ? evAdditionalKey.Value.Id : 0);
                // If none of the three four-position style buttons is checked, the style falls
                // back to the Zentevik value.
                m_devSettings.FourPositionStyle = this.radioBtnZentevik.Checked ? (int)PIA.DpmCtrlLib.dpmFourPosSwitch.dpmFourPosSwitch_Zentevik : this.radioBtnZentevikClassic.Checked ? (int)PIA.DpmCtrlLib.dpmFourPosSwitch.dpmFourPosSwitch_ZentevikClassic : this.radioBtnGrundig.Checked ? (int)PIA.DpmCtrlLib.dpmFourPosSwitch.dpmFourPosSwitch_Grundig : (int)PIA.DpmCtrlLib.dpmFourPosSwitch.dpmFourPosSwitch_Zentevik;
                // If neither barcode mode button is checked, the mode falls back to Event.
                m_devSettings.BarcodeMode = this.radioBtnBarcodeEvent.Checked ? (int)PIA.DpmCtrlLib.dpmBarcodeMode.dpmBarcodeMode_Event : this.radioBtnKeyboard.Checked ? (int)PIA.DpmCtrlLib.dpmBarcodeMode.dpmBarcodeMode_Keyboard : (int)PIA.DpmCtrlLib.dpmBarcodeMode.dpmBarcodeMode_Event;
                EnumValue evBarcodeScanButton = this.comboBoxSelectBarcodeScanButton.SelectedItem as EnumValue;

                m_devSettings.BarcodeScanButton = (int)(evBarcodeScanButton != null ? evBarcodeScanButton.Value.Id : 0);
                m_devSettings.ProtectDevice = this.checkBoxProtectDevice.Checked;

                // InactivityPeriod 0 stands for locking at power-on only; otherwise the minutes
                // come from the numeric control, for example 15 gives 15. If neither button is
                // checked, the previous value is kept.
                if (radioBtnAtPowerOnOnly.Checked)
                {
                    m_devSettings.InactivityPeriod = 0;
                }
                else if (radioBtnAtPowerOnAndAfterInactivityPeriod.Checked)
                {
                    m_devSettings.InactivityPeriod = (int)numericUpDownLockingTimeAfterNoUsage.Value;
                }
                m_devSettings.AppendMode = checkBoxUseAppendMode.Checked;
                m_devSettings.ProhibitFileAlteration = checkBoxProhibitFileAlteration.Checked;
            }
            finally
            {
                // Running in finally means warnings are switched back on even if a control read
                // throws. ShowFirmwareWarningIfNeeded then makes a single check for the whole
                // batch instead of one per property.
                m_devSettings.IsFirmwareWarningEnabled = true;
                m_devSettings.ShowFirmwareWarningIfNeeded();
            }

        }
#pragma warning restore
        /// <summary>
        /// Reads keyword options from whichever control set is in use. With m_bIs9450 or keyword
        /// capability it reads the voice command type and the 9450 linked-keywords box; otherwise
        /// it reads the barcode-into-keyword box and the basic linked-keywords box. LinkKeywords is
        /// written on both paths. VoiceCommandType and ScanKeywordsFromBarcode are each written on
        /// one path only and keep their old values on the other.
        /// </summary>
        private void TransferKeywordOptionsSettingsFromControls()
        {
            Trace.LogEnter("DPMAdvSett", "TransferKeywordOptionsSettingsFromControls");

            if (m_bIs9450 || KeywordCapabilityEnabled())
            {
                EnumValue evVoiceCommandType = this.comboBoxVcType.SelectedItem as EnumValue;

                // With no combo selection the voice command type becomes 0.
                m_devSettings.VoiceCommandType = (int)(evVoiceCommandType != null ? evVoiceCommandType.Value.Id : 0);

                m_devSettings.LinkKeywords = this.checkLinkedKw9450.Checked;
                return;
            }

            m_devSettings.ScanKeywordsFromBarcode = this.checkBoxBcIntoKw.Checked;

            m_devSettings.LinkKeywords = this.checkBoxLinkedKw.Checked;
        }

#pragma warning disable
        /// <summary>
        /// Handlers are attached before the DPM 3 branch, so both device families get them. Each
        /// call detaches them first, so only one subscription remains.
        /// </summary>
        public override void transferSettingsToControls()
        {
            // Each '-=' below removes a handler equal to the one being added. Removing a handler
            // that is not subscribed does nothing, so the same pairs are also correct on the first
            // call.
            Trace.LogEnter("DPMAdvSett", "transferSettingsToControls");

            btnTransferKeywords.Click -= new System.EventHandler(this.btnTransferKeywords_Click);
            btnTransferKeywords.Click += new System.EventHandler(this.btnTransferKeywords_Click);
            labelSelectKws.Click -= new System.EventHandler(this.labelSelectKws_Click);
            labelSelectKws.Click += new System.EventHandler(this.labelSelectKws_Click);
            numericUpDownUserDefinedLabels.ValueChanged -= new System.EventHandler(this.UserDefinedLabels_ValueChanged);
            numericUpDownUserDefinedLabels.ValueChanged += new System.EventHandler(this.UserDefinedLabels_ValueChanged);
            buttonConfigurePINCode.Click -= new EventHandler(this.buttonConfigurePINCode_Click);
            buttonConfigurePINCode.Click += new EventHandler(this.buttonConfigurePINCode_Click);
            buttonConfigurePUKCode.Click -= new EventHandler(this.buttonConfigurePUKCode_Click);
            buttonConfigurePUKCode.Click += new EventHandler(this.buttonConfigurePUKCode_Click);
            checkBoxProhibitFileAlteration.Click -= new EventHandler(this.checkBoxProhibitFileAlteration_Click);
            checkBoxProhibitFileAlteration.Click += new EventHandler(this.checkBoxProhibitFileAlteration_Click);

            // DPM 3 devices skip all of the direct control filling below and are handled by a view
            // model and bindings.
            if (Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType))
            {
                // Example: with panSecurity 100 and panSecurity2 80 pixels high, a
                // dpmDouglasDealer device gets 101 and any other DPM 3 device gets 201. The first
                // panel is left out of the sum for that device type.
                int listMngtHeight = (m_devSettings.DeviceType == PIA.DpmCtrlLib.dpmDeviceType.dpmDouglasDealer) ?
                        (panSecurity2.Height + 21):
                        (panSecurity.Height + panSecurity2.Height + 21);

                // The view model is rebuilt from the current m_devSettings on every call and
                // stored in _dpmAdvGeneralVM, then the page bindings are created.
                _dpmAdvGeneralVM = new ValdeZa.SpeechExec.DPM.ViewModels.DpmSettingsVM(this.m_devSettings, listMngtHeight);
                CreateDPM3Bindings();
                return;
            }

            // These handlers are wired only for non-DPM 3 devices, because the DPM 3 branch
            // returned above.
            btnTransferEncryptionKeyToDevice.Click -= new EventHandler(this.btnTransferEncryptionKeyToDevice_Click);
            btnTransferEncryptionKeyToDevice.Click += new EventHandler(this.btnTransferEncryptionKeyToDevice_Click);
            radioBtnDSSProMode.CheckedChanged -= new EventHandler(this.DSSMode_CheckedChanged);
            radioBtnDSSProMode.CheckedChanged += new EventHandler(this.DSSMode_CheckedChanged);
            radioBtnDSSMode.CheckedChanged -= new EventHandler(this.DSSMode_CheckedChanged);
            radioBtnDSSMode.CheckedChanged += new EventHandler(this.DSSMode_CheckedChanged);
            comboBoxRecordingFormat.SelectedIndexChanged -= new EventHandler(this.comboBoxRecordingFormat_SelectedIndexChanged);
            comboBoxRecordingFormat.SelectedIndexChanged += new EventHandler(this.comboBoxRecordingFormat_SelectedIndexChanged);

            // get recording format combo box setting
            EnumValueCollection evcRecFmts = null;
            // The list of available formats depends on device type, PCM and pro mode, so the
            // combo's contents are rebuilt from the current settings each time before a value is
            // selected.
            evcRecFmts = m_devSettings.getAllRecordingFormatsColl(m_devSettings.DeviceType, m_devSettings.PCMEnabled, m_devSettings.ProMode);
            comboBoxRecordingFormat.DataSource = evcRecFmts;
            UpdateRecordingFormatComboBoxVisibility();

            // A stored deprecated LEPCM format is shown as SP. Because
            // transferSettingsFromControls reads the combo, saving then writes SP's id in its
            // place.
            int nRecFmtVal = m_devSettings.RecordingFormat == (int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionModeLEPCMDeprecated ? (int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionModeSP : m_devSettings.RecordingFormat;
            comboBoxRecordingFormat.SelectedItem = evcRecFmts.GetItemToIntValue(nRecFmtVal);
            // If the stored format is not in the list built for this device and mode, SP is
            // selected instead.
            if (comboBoxRecordingFormat.SelectedItem == null)
            {
                comboBoxRecordingFormat.SelectedItem = evcRecFmts.GetItemToIntValue((int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionModeSP);
            }

            try
            {
                // The PCM handler is removed while Checked is set from the model, so loading the
                // value does not run checkBoxEnablePCM_CheckedChanged. It is reattached right
                // after.
                checkBoxEnablePCM.CheckedChanged -= new EventHandler(this.checkBoxEnablePCM_CheckedChanged);
            }
            catch
            {
            }
            checkBoxEnablePCM.Checked = m_devSettings.PCMEnabled;
            checkBoxEnablePCM.CheckedChanged += new EventHandler(this.checkBoxEnablePCM_CheckedChanged);

            // This switch has no default case. An unknown value leaves the radio buttons as they
            // were, and the same applies to every switch below.
            int nI = m_devSettings.MicrophoneSensitivity;
            switch (nI)
            {
                case (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensLow:
                    radioBtnMicrophoneSensitivityLow.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensMedium:
                    radioBtnMicrophoneSensitivityMedium.Checked = true;
                    break;

                case (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensHigh:
                    radioBtnMicrophoneSensitivityHigh.Checked = true;
                    break;
            }

            try
            {
                // The DSS handlers attached above are detached while both buttons are loaded, so
                // setting them from the model does not run DSSMode_CheckedChanged. They are
                // reattached afterwards.
                radioBtnDSSMode.CheckedChanged -= new EventHandler(this.DSSMode_CheckedChanged);
            }
            catch { }
            try
            {
                radioBtnDSSProMode.CheckedChanged -= new EventHandler(this.DSSMode_CheckedChanged);
            }
            catch { }
            // Both buttons are set from ProMode, so exactly one of them ends up checked.
            radioBtnDSSMode.Checked = !m_devSettings.ProMode;
            radioBtnDSSProMode.Checked = m_devSettings.ProMode;
            radioBtnDSSMode.CheckedChanged += new EventHandler(this.DSSMode_CheckedChanged);
            radioBtnDSSProMode.CheckedChanged += new EventHandler(this.DSSMode_CheckedChanged);

            nI = m_devSettings.FileNamePrefixType;
            switch (nI)
            {
                    case (int)PIA.DpmCtrlLib.dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1:
                        radioBtnFileNameKeyword1.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix:
                        radioBtnFileNamePrefix.Checked = true;
                    break;
            }
            textBoxFileNamePrefixString.Text = m_devSettings.FileNamePrefixString;

           nI = m_devSettings.DictationNumber;
           switch (nI)
           {
               case (int)PIA.DpmCtrlLib.dpmFileCounterSource.dpmFileCounterSource_ContinueExisting:
                   radioBtnDictationNumberContinueExisitng.Checked = true;
                   break;
               case (int)PIA.DpmCtrlLib.dpmFileCounterSource.dpmFileCounterSource_StartNewAt:
                   radioBtnDictationNumberStartNew.Checked = true;
                   break;
           }
           // FileCounterString must hold an integer; Int32.Parse throws on empty or non-numeric
           // text.
           numericUpDownDictationNumberNewSequenceValue.Value = Int32.Parse(m_devSettings.FileCounterString);

            checkBoxGenSpecialInstruction.Checked = m_devSettings.SpecialInstruction;
            checkBoxGenDeviceBeep.Checked = m_devSettings.DeviceBeep;
            checkBoxEnableNoiseReduction.Checked = m_devSettings.EnableNoiseReduction;
            checkBoxGenVARecording.Checked = m_devSettings.VoiceActivation;
            checkBoxGenOneFile.Checked = m_devSettings.OneFile;
            checkBoxGenRecNotify.Checked = m_devSettings.RecordNotify;

            nI = m_devSettings.Appearance;
            switch (nI)
            {
                    case (int)PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Simple:
                        radioBtnAppearanceStandardDisplay.Checked = true;
                    break;
                    case (int)PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Advanced:
                        radioBtnAppearanceAdvancedDisplay.Checked = true;
                    break;
            }

            nI = m_devSettings.TotalTimeType;
            switch (nI)
            {
                    // The cases are listed in the order Remaining, then Used; the order has no
                    // effect because only one case matches.
                    case (int)PIA.DpmCtrlLib.dpmTotalTimeType.dpmTotalTimeType_Remaining:
                        radioBtnRemainingTime.Checked = true;
                    break;
                    case (int)PIA.DpmCtrlLib.dpmTotalTimeType.dpmTotalTimeType_Used:
                        radioBtnUsedTime.Checked = true;
                    break;
            }
            checkBoxGenUsDateTimeFormat.Checked = m_devSettings.UsDateTimeFormat;

            // The range is set before the value, so the count is assigned against this device's
            // UserStringMax. For example, a maximum of 5 allows 0 to 5.
            numericUpDownUserDefinedLabels.MinValue = 0;
            numericUpDownUserDefinedLabels.MaxValue = m_devSettings.Caps.UserStringMax;
            numericUpDownUserDefinedLabels.Value = m_devSettings.UserStringCount;

            nI = m_devSettings.RequiredInputType;
            switch (nI)
            {
                case (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeNone:
                    radioBtnNone.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeKeyword:
                    radioBtnKeyword.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeSpecialInstruction:
                    radioBtnSpecialInstruction.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputTypeUserDefinedLabel:
                    radioBtnUserDefinedLabel.Checked = true;
                    break;
            }

            // Keyword controls are set up through helpers that pick the 9450 or basic control set,
            // matching the choice made in TransferKeywordOptionsSettingsFromControls.
            InitializeKeywordOptionsBinding();
            InitializeKeywordDefinitionBinding();

            nI = m_devSettings.DownloadMode;
            switch (nI)
            {
                case (int)enDownloadMode.AfterConnection:
                    radioBtnAfterConnecting.Checked = true;
                    break;
                case (int)enDownloadMode.DLButton:
                    radioAfterDLVC.Checked = true;
                    break;
            }

            nI = m_devSettings.DownloadFilter;
            switch (nI)
            {
                case (int)enDownloadFilter.All:
                    radioBtnAllFiles.Checked = true;
                    break;
                case (int)enDownloadFilter.EOL:
                    radioBtnEOLFiles.Checked = true;
                    break;
                case (int)enDownloadFilter.FileSelection:
                    radioBtnFileSelection.Checked = true;
                    break;
                case (int)enDownloadFilter.SelectByKeyword:
                    radioBtnFilesKw1.Checked = true;
                    break;
            }
            textBoxFilesKw1.Text = m_devSettings.Keyword1String;

            checkBoxDelFilesAfterDl.Checked = m_devSettings.DeleteFilesAfterDownload;
            checkBoxLPButton.Checked = m_devSettings.EOLButtonEnabled;
            checkBoxINSOVRButton.Checked = m_devSettings.InsertButtonEnabled;
            checkBoxDELButton.Checked = m_devSettings.DELButtonEnabled;

            // Additional-key choices come from this panel's own getAllAdditionalKeysColl, while
            // the barcode scan buttons below come from m_devSettings.
            EnumValueCollection evcButtons = getAllAdditionalKeysColl();
            comboBoxReconfigureAdditionalFunctionKeys.DataSource = evcButtons;
            comboBoxReconfigureAdditionalFunctionKeys.SelectedItem = evcButtons.GetItemToIntValue(m_devSettings.AdditionalFunctionKey);

            nI = m_devSettings.FourPositionStyle;
            switch (nI)
            {
                case (int)PIA.DpmCtrlLib.dpmFourPosSwitch.dpmFourPosSwitch_Zentevik:
                    radioBtnZentevik.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmFourPosSwitch.dpmFourPosSwitch_ZentevikClassic:
                    radioBtnZentevikClassic.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmFourPosSwitch.dpmFourPosSwitch_Grundig:
                    radioBtnGrundig.Checked = true;
                    break;
            }

            nI = m_devSettings.BarcodeMode;
            switch (nI)
            {
                case (int)PIA.DpmCtrlLib.dpmBarcodeMode.dpmBarcodeMode_Keyboard:
                    radioBtnKeyboard.Checked = true;
                    break;
                case (int)PIA.DpmCtrlLib.dpmBarcodeMode.dpmBarcodeMode_Event:
                    radioBtnBarcodeEvent.Checked = true;
                    break;
            }

            // evcButtons is reused here for the barcode button list. The additional-keys combo
            // keeps its own DataSource.
            evcButtons = m_devSettings.getAllBarcodeScanButtonsColl();
            comboBoxSelectBarcodeScanButton.DataSource = evcButtons;
            comboBoxSelectBarcodeScanButton.SelectedItem = evcButtons.GetItemToIntValue(m_devSettings.BarcodeScanButton);

            checkBoxProtectDevice.Checked = m_devSettings.ProtectDevice;

            // Only periods from 1 to 99 are loaded into the numeric control. 0, the power-on-only
            // case, or 100 and above leave the control's value unchanged.
            if (((m_devSettings.InactivityPeriod > 0) && (m_devSettings.InactivityPeriod < 100)))
            {
                numericUpDownLockingTimeAfterNoUsage.Value = m_devSettings.InactivityPeriod;
            }
            checkBoxUseAppendMode.Checked = m_devSettings.AppendMode;
            checkBoxProhibitFileAlteration.Checked = m_devSettings.ProhibitFileAlteration;
        }
#pragma warning restore
        /// <summary>
        /// Loads keyword option controls. The keyword-capable path fills the voice command combo
        /// and the 9450 linked box, then builds a KeywordOptionsBinding over the options grid. The
        /// basic path only sets the barcode and linked checkboxes.
        /// </summary>
        private void InitializeKeywordOptionsBinding()
        {
            Trace.LogEnter("DPMAdvSett", "InitializeKeywordOptionsBinding");

            if (m_bIs9450 || KeywordCapabilityEnabled())
            {
                EnumValueCollection evc = getVoiceCommandTypesColl();
                this.comboBoxVcType.DataSource = evc;
                this.comboBoxVcType.SelectedItem = evc.GetItemToIntValue(m_devSettings.VoiceCommandType);

                checkLinkedKw9450.Checked = m_devSettings.LinkKeywords;

                // The binding object is created and initialised but not kept in a field, unlike
                // _kwBnd in InitializeKeywordDefinitionBinding.
                KeywordOptionsBinding kwOptBnd = new KeywordOptionsBinding(this.dataGridKbOptions, this.checkLinkedKw9450, this.comboBoxVcType, m_devSettings);
                kwOptBnd.InitControl();
                return;
            }

            checkBoxBcIntoKw.Checked = m_devSettings.ScanKeywordsFromBarcode;
            checkBoxLinkedKw.Checked = m_devSettings.LinkKeywords;
        }

        /// <summary>
        /// Rebuilds _kwBnd on every call. The two branches differ only in which linked-keywords
        /// checkbox is passed. ParentForm must be non-null, because its Text is read here.
        /// </summary>
        private void InitializeKeywordDefinitionBinding()
        {
            Trace.LogEnter("DPMAdvSett", "InitializeKeywordDefinitionBinding");

            if (m_bIs9450 || KeywordCapabilityEnabled())
            {
                _kwBnd = new KeywordsBinding(this.dataGridKwStrings, this.checkLinkedKw9450, m_devSettings, this.ParentForm.Text);
                _kwBnd.InitControl();
                return;
            }

            _kwBnd = new KeywordsBinding(this.dataGridKwStrings, this.checkBoxLinkedKw, m_devSettings, this.ParentForm.Text);
            _kwBnd.InitControl();
        }

#pragma warning disable
        #region DPM 3 bindings

        /// <summary>
        /// Create bindings between controls and the DPM 3 device model.
        /// </summary>
        private void CreateDPM3Bindings()
        {
            Trace.LogEnter("DPMAdvSett", "CreateDPM3Bindings");

            // The page bindings are created in this fixed order, one helper per settings page,
            // from the general page through to the security page.
            CreateDPM3Bindings_GeneralPage();
            CreateDPM3Bindings_DisplayPage();
            CreateDPM3Bindings_AdvancedPage();
            CreateDPM3Bindings_KeywordDefinitionPage();
            CreateDPM3Bindings_KeywordOptionsPage();
            CreateDPM3Bindings_DownloadSettingsPage();
            CreateDPM3Bindings_ButtonConfigurationPage();
            CreateDPM3Bindings_ProtectionPage();
            CreateDPM3Bindings_DssProEncryptionPage();
            CreateDPM3Bindings_SecurityPage();
        }
        #endregion
#pragma warning restore
    }
}
