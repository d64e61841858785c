/*
 * Wires the controls of the DPM3 settings pages (general, display, advanced, keyword definition,
 * keyword options and download) to one shared view model, _dpmAdvGeneralVM. It uses WinForms data
 * bindings and the IndexerBinding and RadioButtonIndexerBinding helpers keyed by DpmSettingItems.
 * Setting values flow through those indexer keys. Enabled and Visible states follow named boolean
 * properties on the same view model, so changing one setting can enable, disable or reveal
 * controls on any page. Each page has its own method, and all of them assume _dpmAdvGeneralVM and
 * m_devSettings are assigned and the combo boxes already hold their items.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.DPM.Dictaphone;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Utils;
using ValdeZa.SpeechExec.UICommon.UndoRedoManager;
using ValdeZa.SpeechExec.DPM.ViewModel;
using ValdeZa.SpeechExec.UICommon.Controls;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    internal partial class DPMAdvSett : TreeSettingsPanelBase
    {

        /// <summary>
        /// Binds the general page; like the other page methods it should run once per set of
        /// controls, because adding a second binding for the same control property makes the
        /// WinForms ControlBindingsCollection throw an ArgumentException.
        /// </summary>
        private void CreateDPM3Bindings_GeneralPage()
        {
            Trace.LogEnter("DPMAdvSett", "CreateDPM3Bindings_GeneralPage");


            // Binding for Recording Format
            comboBoxRecordingFormat.ValueMember = "Value";
            // The list comes from the view model's RecordingFormats. DataSourceUpdateMode.Never
            // stops the combo box from writing the list back. This binding is added before the
            // SelectedItem binding so the items exist when a selection is applied, because
            // SelectedItem only takes an object that is in the list.
            comboBoxRecordingFormat.DataBindings.Add("DataSource",
                _dpmAdvGeneralVM,
                "RecordingFormats",
                false,
                DataSourceUpdateMode.Never);
            // SelectedItem is also bound with Never, so the view model drives the displayed
            // selection but the binding never writes it back; user changes reach the view model
            // only through the handler below.
            comboBoxRecordingFormat.DataBindings.Add("SelectedItem",
                _dpmAdvGeneralVM,
                "SelectedRecordingFormat",
                false,
                DataSourceUpdateMode.Never);
            // SelectionChangeCommitted fires for user selections but not for programmatic ones. A
            // selection pushed from the view model therefore does not loop back into
            // SelectedRecordingFormat.
            comboBoxRecordingFormat.SelectionChangeCommitted += (c, e) =>
            {
                // The cast assumes every item in RecordingFormats is an EnumValue; any other item
                // type would make it throw.
                _dpmAdvGeneralVM.SelectedRecordingFormat = (EnumValue)comboBoxRecordingFormat.SelectedItem;
            };

            // Binding for Enable PCM checkbox
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxEnablePCM,
                _dpmAdvGeneralVM,
                DpmSettingItems.PCMEnabled);

            // Binding for DSS mode radio buttons
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnDSSMode,
                _dpmAdvGeneralVM,
                DpmSettingItems.ProMode,
                false);
            // Both DSS radio buttons share the ProMode key and differ only in the value passed
            // (false for standard, true for pro), so exactly one of them matches the stored flag.
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnDSSProMode,
                _dpmAdvGeneralVM,
                DpmSettingItems.ProMode,
                true);

            // Binding for Microsphone sensitivity radio buttons
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnMicrophoneSensitivityLow,
                _dpmAdvGeneralVM,
                DpmSettingItems.MicrophoneSensitivity,
                dpmMicrophoneSensitivity.dpmMicSensLow);
            // Low, medium and high share the MicrophoneSensitivity key, with one
            // dpmMicrophoneSensitivity value per button.
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnMicrophoneSensitivityMedium,
                _dpmAdvGeneralVM,
                DpmSettingItems.MicrophoneSensitivity,
                dpmMicrophoneSensitivity.dpmMicSensMedium);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnMicrophoneSensitivityHigh,
                _dpmAdvGeneralVM,
                DpmSettingItems.MicrophoneSensitivity,
                dpmMicrophoneSensitivity.dpmMicSensHigh);

            // Binding for File Name Prefix related radio buttons and text
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnFileNameKeyword1,
                _dpmAdvGeneralVM,
                DpmSettingItems.FileNamePrefixType,
                dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1);
            // This button and the keyword button share FileNamePrefixType. Whether the prefix text
            // box is editable is decided separately by IsFileNamePrefixStringEnabled below.
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnFileNamePrefix,
                _dpmAdvGeneralVM,
                DpmSettingItems.FileNamePrefixType,
                dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix);
            // Unlike most settings here, the prefix text binds to a named view model property
            // rather than an indexer key. OnPropertyChanged writes each keystroke back instead of
            // waiting for validation.
            textBoxFileNamePrefixString.DataBindings.Add("Text",
                _dpmAdvGeneralVM,
                "FileNamePrefixString",
                false,
                DataSourceUpdateMode.OnPropertyChanged);

            // Bindings for Dictation Number related radio buttons and text
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnDictationNumberContinueExisitng,
                _dpmAdvGeneralVM,
                DpmSettingItems.DictationNumber,
                dpmFileCounterSource.dpmFileCounterSource_ContinueExisting);
            // The two dictation number buttons share the DictationNumber key. The start value
            // editor is enabled through IsDictationNumberNewSequenceValueEnabled further down.
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnDictationNumberStartNew,
                _dpmAdvGeneralVM,
                DpmSettingItems.DictationNumber,
                dpmFileCounterSource.dpmFileCounterSource_StartNewAt);

            // Binding "String to start new Dictation Number"
            IndexerBinding<DpmSettingItems>.CreateNewBinding(
                numericUpDownDictationNumberNewSequenceValue,
                "Value",
                DataSourceUpdateMode.OnPropertyChanged,
                _dpmAdvGeneralVM,
                DpmSettingItems.FileCounterString);

            // Binding for Special Instruction
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxGenSpecialInstruction,
                _dpmAdvGeneralVM,
                DpmSettingItems.SpecialInstruction);

            // Binding for Device Beep
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxGenDeviceBeep,
                _dpmAdvGeneralVM,
                DpmSettingItems.DeviceBeep);

            // Binding for Enable Noise Reduction (Noise Filter)
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxEnableNoiseReduction,
                _dpmAdvGeneralVM,
                DpmSettingItems.EnableNoiseReduction);

            // Binding for Voice Activation
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxGenVARecording,
                _dpmAdvGeneralVM,
                DpmSettingItems.VoiceActivation);

            // Binding for One File
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxGenOneFile,
                _dpmAdvGeneralVM,
                DpmSettingItems.OneFile);

            // Binding for Record Notify
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxGenRecNotify,
                _dpmAdvGeneralVM,
                DpmSettingItems.RecordNotify);

            // Uses the three-argument overload, so formatting is off and the default OnValidation
            // update mode applies; the combo box's enabled state follows
            // IsRecordingFormatsEnabled.
            comboBoxRecordingFormat.DataBindings.Add(
                "Enabled",
                _dpmAdvGeneralVM,
                "IsRecordingFormatsEnabled");

            // Binding for Warning icon visibility, related visible control
            picDPM3PlusQPFormatWarning.DataBindings.Add("Visible",
                _dpmAdvGeneralVM,
                "IsQPFormatWarningVisible",
                false,
                DataSourceUpdateMode.Never);

            // Binding for File name Prefix text
            textBoxFileNamePrefixString.DataBindings.Add(
                "Enabled",
                _dpmAdvGeneralVM,
                "IsFileNamePrefixStringEnabled");

            // Binding for Dictation Number new sequence value
            numericUpDownDictationNumberNewSequenceValue.DataBindings.Add(
                "Enabled",
                _dpmAdvGeneralVM,
                "IsDictationNumberNewSequenceValueEnabled");

            // Text binding for Instructiontype
            checkBoxGenSpecialInstruction.DataBindings.Add(
                "Text",
                _dpmAdvGeneralVM,
                "InstructionTypeText",
                false,
                DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Binds the display page. Appearance, total time type and lower area each use one
        /// DpmSettingItems key shared by a pair of radio buttons, with one enum value per button.
        /// </summary>
        private void CreateDPM3Bindings_DisplayPage()
        {
            Trace.LogEnter("DPMAdvSett", "CreateDPM3Bindings_DisplayPage");

            // Binding for Standard Display
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnAppearanceStandardDisplay,
                _dpmAdvGeneralVM,
                DpmSettingItems.Appearance,
                dpmAppearance.dpmAppearance_Simple);

            // Binding for Advanced Display Display
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnAppearanceAdvancedDisplay,
                _dpmAdvGeneralVM,
                DpmSettingItems.Appearance,
                dpmAppearance.dpmAppearance_Advanced);

            // Binding for Ttime Format
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnUsedTime,
                _dpmAdvGeneralVM,
                DpmSettingItems.TotalTimeType,
                dpmTotalTimeType.dpmTotalTimeType_Used);

            // Shares TotalTimeType with the used time button; selecting one clears the other's
            // match.
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnRemainingTime,
                _dpmAdvGeneralVM,
                DpmSettingItems.TotalTimeType,
                dpmTotalTimeType.dpmTotalTimeType_Remaining);

            // Binding for Lower Area Indicator warning icon visibility, related visible control
            picDPM3PlusLowerAreaWarning.DataBindings.Add("Visible",
                _dpmAdvGeneralVM,
                "Is190FirmwareWarningVisible",
                false,
                DataSourceUpdateMode.Never);

            // Disabling a group box disables every control inside it, so the two lower area radio
            // buttons follow IsControlWith190FirmwareWarningEnabled without bindings of their own.
            // The warning icon above reads Is190FirmwareWarningVisible, the same flag used for the
            // acoustic feedback warning on the advanced page.
            groupBoxLowerArea.DataBindings.Add("Enabled",
                _dpmAdvGeneralVM,
                "IsControlWith190FirmwareWarningEnabled",
                false,
                DataSourceUpdateMode.Never);

            // Binding for Lower Area Indicator - Author name
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnAuthorName,
                _dpmAdvGeneralVM,
                DpmSettingItems.LowerArea,
                dpmLowerArea.dpmLowerArea_AuthorName);

            // Binding for Lower Area Indicator - File name
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnFileName,
                _dpmAdvGeneralVM,
                DpmSettingItems.LowerArea,
                dpmLowerArea.dpmLowerArea_Filename);

            // Binding for "Show as US-Date + Time-Format in recordings under DPM (MM/DD/YYYY hh:mm:ss AM)"
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxGenUsDateTimeFormat,
                _dpmAdvGeneralVM,
                DpmSettingItems.UsDateTimeFormat);
        }

        /// <summary>
        /// Binds the advanced page. It bounds the user label count by the device capability, clamps
        /// the stored jump back time to the combo box's item range, and ties two controls to
        /// firmware warning flags.
        /// </summary>
        private void CreateDPM3Bindings_AdvancedPage()
        {
            Trace.LogEnter("DPMAdvSett", "CreateDPM3Bindings_AdvancedPage");

            // Bindings for Maximum User Defined Label count
            ((Infragistics.Win.UltraWinEditors.UltraNumericEditor)numericUpDownUserDefinedLabels).MinValue = 0;
            ((Infragistics.Win.UltraWinEditors.UltraNumericEditor)numericUpDownUserDefinedLabels).MaxValue = m_devSettings.Caps.UserStringMax;
            // The editor's Value is bound to UserStringCount and written back on every change,
            // within the 0 to UserStringMax range set above.
            IndexerBinding<DpmSettingItems>.CreateNewBinding(
                numericUpDownUserDefinedLabels,
                "Value",
                DataSourceUpdateMode.OnPropertyChanged,
                _dpmAdvGeneralVM,
                DpmSettingItems.UserStringCount);

            // Binding for Required Input Types
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnNone,
                _dpmAdvGeneralVM,
                DpmSettingItems.RequiredInputType,
                dpmRequiredInputType.dpmRequiredInputTypeNone);
            // The four RequiredInputType buttons share one key; each button is paired with one
            // dpmRequiredInputType value (none, keyword, special instruction or user defined
            // label).
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnKeyword,
                _dpmAdvGeneralVM,
                DpmSettingItems.RequiredInputType,
                dpmRequiredInputType.dpmRequiredInputTypeKeyword);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnSpecialInstruction,
                _dpmAdvGeneralVM,
                DpmSettingItems.RequiredInputType,
                dpmRequiredInputType.dpmRequiredInputTypeSpecialInstruction);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnUserDefinedLabel,
                _dpmAdvGeneralVM,
                DpmSettingItems.RequiredInputType,
                dpmRequiredInputType.dpmRequiredInputTypeUserDefinedLabel);

            // The same Is190FirmwareWarningVisible flag also drives the lower area warning on the
            // display page, so both icons appear or hide together.
            picDPM3PlusAcousticFeedbackWarning.DataBindings.Add("Visible",
                _dpmAdvGeneralVM,
                "Is190FirmwareWarningVisible",
                false,
                DataSourceUpdateMode.Never);

            // The checkbox's Enabled binding is separate from its checked value binding below, so
            // disabling it keeps the stored AcousticFeedback value unchanged.
            chkAcousticFeedback.DataBindings.Add("Enabled",
                _dpmAdvGeneralVM,
                "IsControlWith190FirmwareWarningEnabled",
                false,
                DataSourceUpdateMode.Never);

            // Binding for Acoustic Feedback
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                chkAcousticFeedback,
                _dpmAdvGeneralVM,
                DpmSettingItems.AcousticFeedback);

            // SliderJumpBackTime is later used as a SelectedIndex, and a ComboBox throws
            // ArgumentOutOfRangeException for an index at or past Items.Count. With 5 items and a
            // stored 7, the value becomes 4. With no items, any value of 0 or more becomes -1,
            // which means no selection.
            if (cmbAdvBackspace.Items.Count <= m_devSettings.SliderJumpBackTime)
            {
                // The clamp runs on m_devSettings before the SelectedIndex binding below is
                // created, so it must stay ahead of that binding.
                m_devSettings.SliderJumpBackTime = cmbAdvBackspace.Items.Count - 1;
            }

            // This icon uses the 390 firmware flag, unlike the 190 flag used for the acoustic
            // feedback and lower area controls.
            picDPM3PlusAdvBackspaceWarning.DataBindings.Add("Visible",
                    _dpmAdvGeneralVM,
                    "Is390FirmwareWarningVisible",
                    false,
                    DataSourceUpdateMode.Never);

            // The combo box's enabled state follows IsControlWith390FirmwareWarningEnabled,
            // matching the warning icon bound just above.
            cmbAdvBackspace.DataBindings.Add("Enabled",
                _dpmAdvGeneralVM,
                "IsControlWith390FirmwareWarningEnabled",
                false,
                DataSourceUpdateMode.Never);

            // The combo box position itself is the stored value: item index n is written to
            // SliderJumpBackTime as n on every change, so reordering the items changes the meaning
            // of stored values.
            IndexerBinding<DpmSettingItems>.CreateNewBinding(
               cmbAdvBackspace,
               "SelectedIndex",
               DataSourceUpdateMode.OnPropertyChanged,
                _dpmAdvGeneralVM,
               DpmSettingItems.SliderJumpBackTime);
        }

        /// <summary>
        /// Binds the keyword definition page; the keyword bindings themselves come from
        /// InitializeKeywordDefinitionBinding.
        /// </summary>
        private void CreateDPM3Bindings_KeywordDefinitionPage()
        {
            Trace.LogEnter("DPMAdvSett", "CreateDPM3Bindings_KeywordDefinitionPage");
            // Called before the transfer button binding, which depends only on IsDpmConnected and
            // not on anything set up by this call.
            InitializeKeywordDefinitionBinding();

            // Binding for Tansfer Keywords button
            btnTransferKeywords.DataBindings.Add(
                "Enabled",
                _dpmAdvGeneralVM,
                "IsDpmConnected",
                false,
                DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Binds the keyword options page entirely through InitializeKeywordOptionsBinding.
        /// </summary>
        private void CreateDPM3Bindings_KeywordOptionsPage()
        {
            Trace.LogEnter("DPMAdvSett", "CreateDPM3Bindings_KeywordOptionsPage");
            InitializeKeywordOptionsBinding();
        }

        /// <summary>
        /// Binds the download page. Download mode and download filter each use one shared key, with
        /// one enum value per radio button. The keyword text box is editable only while
        /// IsDownloadFilterKW1TextEnabled is true.
        /// </summary>
        private void CreateDPM3Bindings_DownloadSettingsPage()
        {
            Trace.LogEnter("DPMAdvSett", "CreateDPM3Bindings_DownloadSettingsPage");

            // Binding for Download mode "After connection"
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnAfterConnecting,
                _dpmAdvGeneralVM,
                DpmSettingItems.DownloadMode,
                enDownloadMode.AfterConnection);

            // Binding for Download mode "After DL button is pressed"
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioAfterDLVC,
                _dpmAdvGeneralVM,
                DpmSettingItems.DownloadMode,
                enDownloadMode.DLButton);

            // Binding for Download Filter "All"
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnAllFiles,
                _dpmAdvGeneralVM,
                DpmSettingItems.DownloadFilter,
                enDownloadFilter.All);

            // Binding for Download Filter "End-Of-Letter"
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnEOLFiles,
                _dpmAdvGeneralVM,
                DpmSettingItems.DownloadFilter,
                enDownloadFilter.EOL);

            // Binding for Download Filter "File Selection"
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnFileSelection,
                _dpmAdvGeneralVM,
                DpmSettingItems.DownloadFilter,
                enDownloadFilter.FileSelection);

            // Binding for Download Filter "Keyword"
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(
                radioBtnFilesKw1,
                _dpmAdvGeneralVM,
                DpmSettingItems.DownloadFilter,
                enDownloadFilter.SelectByKeyword);

            // The keyword text goes through the Keyword1String indexer key and is written back on
            // each keystroke, unlike the prefix text on the general page, which binds to a named
            // property.
            IndexerBinding<DpmSettingItems>.CreateNewBinding(
                textBoxFilesKw1,
                "Text",
                DataSourceUpdateMode.OnPropertyChanged,
                _dpmAdvGeneralVM,
                DpmSettingItems.Keyword1String);

            // Deleting files after download is a separate flag from the download filter, so it
            // applies with any filter choice.
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(
                checkBoxDelFilesAfterDl,
                _dpmAdvGeneralVM,
                DpmSettingItems.DeleteFilesAfterDownload);

            // Binding for Keyword filter text
            textBoxFilesKw1.DataBindings.Add(
                "Enabled",
                _dpmAdvGeneralVM,
                "IsDownloadFilterKW1TextEnabled");
        }
    }
}
