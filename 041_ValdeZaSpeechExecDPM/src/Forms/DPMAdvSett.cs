/*
 * Shows a device's advanced options as a tree-driven settings panel built on
 * TreeSettingsPanelBase. All the work starts when a DeviceSettings object is assigned to Settings.
 * The setter stores it, derives the device-family flags from its DeviceType and attaches tooltips
 * to the warning pictures. It then runs a fixed series of setup calls that fill the grids and
 * combos, build the tabs, initialise the base panel, copy settings into the controls and adjust
 * visibility. HelpID later looks up the active tab in the tab-to-help-ID table. Keyword validity
 * lives in a static field shared by all instances, and public events let a host react to the PIN,
 * PUK, encryption-key and keyword transfer buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.DPM.Configuration;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Helpers;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.ViewModels;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using UIResources = SpExec.Core.UI.Resources;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    /// <summary>
    ///  DPMAdvSett form
    /// </summary>
    internal partial class DPMAdvSett : TreeSettingsPanelBase
    {
        /// <summary> Eine user-definied Funktionstaste: Prefix </summary>
        public const string FUNCTION_KEY_PREFIX = "FUNCTION_KEY_";

        private const int MAX_KEYWORD_VALUE_CHARS = 15;

        #region DPM3 Devices General

        /// <summary>
        /// HelpID's for Tabs
        /// </summary>
        private Hashtable m_hshTabToHelpIDRelation = new Hashtable(7);

        #endregion

        /// <summary>
        /// Static, so this collection is shared by every instance of the panel rather than held per
        /// form.
        /// </summary>
        private static EnumValueCollection m_collAllAdditionalFunctionKeys;
        /// <summary>
        /// Answer returned by EncryptionChecked only when the current device is not a DPM3 device;
        /// for DPM3 devices the view model's flag is used instead.
        /// </summary>
        private bool m_bEncryptionChecked;
        /// <summary>
        /// Backing store for the static KeywordsInvalid property; because it is static, a value set
        /// through one panel instance is what every other instance reads.
        /// </summary>
        private static bool m_bKeywordsInvalid;
        /// <summary>
        /// Static like the function-key collection above, so it is shared across all panel
        /// instances.
        /// </summary>
        private static EnumValueCollection m_collVoiceCommandTypes;

        /// <summary>
        /// Filled only through the write-only KeywordMappings property; nothing in this class reads
        /// it back out through a getter.
        /// </summary>
        private string[] m_kwMappings;

        /// <summary>
        /// Current device settings; may be null, in which case the Settings setter stops right
        /// after storing it.
        /// </summary>
        private DeviceSettings m_devSettings;

        private DataTable tableKbOptions;
        private DataTable tableKeywords;
        /// <summary>
        /// Device-family flags set together in the Settings setter; each is true only for the exact
        /// device types compared there, and they keep their earlier values when null is assigned,
        /// because the setter returns before recomputing them.
        /// </summary>
        private bool m_bIs9220;
        private bool m_bIs9400;
        private bool m_bIs9450;
        private bool m_bIsDPM3;
        private bool m_bIs955;
        /// <summary>
        /// View model consulted by EncryptionChecked to decide whether DSS Pro encryption settings
        /// changed on DPM3 devices.
        /// </summary>
        private DpmSettingsVM _dpmAdvGeneralVM;
        private DataSet _Dpm3ControlsVisiblity;
        /// <summary>
        /// Maps each tree node of the settings tree to the tab page it stands for.
        /// </summary>
        private Dictionary<enDpmFrmTreeNodes, UltraTabPageControl> _TreeNodeToTabPage;
        private KeywordsBinding _kwBnd;
        private UltraPanel panDummy01;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private ExecUltraGroupBoxCommonStyle groupBoxRecordingFormat;
        private System.ComponentModel.IContainer components = null;
        private ExecRadioButtonCommonStyle radioBtnAppearanceAdvancedDisplay;
        private ExecRadioButtonCommonStyle radioBtnAppearanceStandardDisplay;
        private ExecRadioButtonCommonStyle radioBtnMicrophoneSensitivityMedium;
        private ExecRadioButtonCommonStyle radioBtnMicrophoneSensitivityLow;
        private ExecRadioButtonCommonStyle radioBtnMicrophoneSensitivityHigh;
        private ExecUltraGroupBoxCommonStyle groupBoxMicrophoneSensitivity;
        private ExecUltraTextEditorCommonStyle textBoxFileNamePrefixString;
        private ExecUltraGroupBoxCommonStyle groupBoxAppearance;
        private ExecRadioButtonCommonStyle radioBtnFileNamePrefix;
        private ExecRadioButtonCommonStyle radioBtnFileNameKeyword1;
        private ExecUltraGroupBoxCommonStyle groupBoxFileName;
        private ExecRadioButtonCommonStyle radioBtnDictationNumberStartNew;
        private ExecRadioButtonCommonStyle radioBtnDictationNumberContinueExisitng;
        private UltraPanel panDummy02;
        private ExecCheckBoxCommonStyle checkBoxGenUsDateTimeFormat;
        private ExecCheckBoxCommonStyle checkBoxGenSpecialInstruction;
        private ExecCheckBoxCommonStyle checkBoxGenDeviceBeep;
        private ExecCheckBoxCommonStyle checkBoxGenVARecording;
        private ExecCheckBoxCommonStyle checkBoxGenRecNotify;
        private ExecRadioButtonCommonStyle radioBtnUsedTime;
        private ExecRadioButtonCommonStyle radioBtnRemainingTime;
        private ExecCheckBoxCommonStyle checkBoxLPButton;
        private ExecCheckBoxCommonStyle checkBoxINSOVRButton;
        private ExecCheckBoxCommonStyle checkBoxDELButton;
        private ExecUltraLabelCommonStyle labelCheckMarkIndicates;
        private ExecUltraGroupBoxCommonStyle groupBoxRecordingTime;
        private ExecUltraGroupBoxCommonStyle groupBoxDPMButtons;
        private UltraPanel panDummy03;
        private ExecCheckBoxCommonStyle checkBoxLinkedKw;
        private UltraPanel panDummy05;
        private UltraPanel panDummy06;
        private UltraPanel panDummy07;
        private UltraPanel panDummy04;
        private ExecComboBoxCommonStyle comboBoxVcType;
        private ExecUltraLabelCommonStyle labelVcType;
        private ExecUltraLabelCommonStyle labelSelectKws;
        private ExecCheckBoxCommonStyle checkLinkedKw9450;
        private ExecRadioButtonCommonStyle radioBtnAfterConnecting;
        private ExecRadioButtonCommonStyle radioAfterDLVC;
        private ExecUltraGroupBoxCommonStyle groupBoxDlMode;
        private ExecRadioButtonCommonStyle radioBtnAllFiles;
        private ExecRadioButtonCommonStyle radioBtnEOLFiles;
        private ExecRadioButtonCommonStyle radioBtnFileSelection;
        private ExecRadioButtonCommonStyle radioBtnFilesKw1;
        private ExecUltraGroupBoxCommonStyle groupBoxDlFileType;
        private ExecUltraTextEditorCommonStyle textBoxFilesKw1;
        private ExecCheckBoxCommonStyle checkBoxDelFilesAfterDl;
        private ExecCheckBoxCommonStyle checkBoxProtectDevice;
        private ExecUltraLabelCommonStyle labelProtection;
        private UltraGrid dataGridKbOptions;
        private UltraGrid dataGridKwStrings;
        private ExecUltraLabelCommonStyle labelUsage;
        private ExecUltraLabelCommonStyle labelContent;
        private ExecUltraGroupBoxCommonStyle groupBoxDictNumber;
        private ExecUltraLabelCommonStyle labelSelectOption;
        private ExecCheckBoxCommonStyle checkBoxEnableNoiseReduction;
        private ExecUltraGroupBoxCommonStyle groupBoxEncryptionSettings;
        private ExecUltraGroupBoxCommonStyle groupBoxSecuritySettings;
        private UltraPanel panDummy08;
        private UltraPanel panDummy09;
        private ExecComboBoxCommonStyle comboBoxSelectAuthorProfile;
        private ExecRadioButtonCommonStyle radioBtnUseEncryptionForSelectedAuthorProfile;
        private ExecRadioButtonCommonStyle radioBtnUseMasterPwdForEncryption;
        private ExecRadioButtonCommonStyle radioBtnNoEncryption;
        private UltraPanel panDummy10;
        private ExecRadioButtonCommonStyle radioBtnZentevik;
        private ExecRadioButtonCommonStyle radioBtnGrundig;
        private ExecComboBoxCommonStyle comboBoxReconfigureAdditionalFunctionKeys;
        private UltraTabControl ultraTabControl;
        private UltraTabPageControl tpGeneral;
        private UltraTabPageControl tpDisplay;
        private UltraTabPageControl tpButtonConfiguration;
        private UltraTabPageControl tpKwDefinition;
        private UltraTabPageControl tpKwOptions;
        private UltraTabPageControl tpKwOptions9450;
        private UltraTabPageControl tpDSSProEncryption;
        private UltraTabPageControl tpDlSettings;
        private UltraTabPageControl tpProtection;
        private UltraTabPageControl tpAdvanced;
        private ExecCheckBoxCommonStyle checkBoxBcIntoKw;
        private UltraButton buttonConfigurePINCode;
        private UltraButton buttonConfigurePUKCode;
        private ExecUltraLabelCommonStyle labelEncryption;
        private PictureBox pictureBoxGrundig;
        private PictureBox pictureBoxZentevik;
        private ExecCheckBoxCommonStyle checkBoxProhibitFileAlteration;
        private ExecRadioButtonCommonStyle radioBtnBarcodeEvent;
        private ExecRadioButtonCommonStyle radioBtnKeyboard;
        private ExecComboBoxCommonStyle comboBoxSelectBarcodeScanButton;
        private ExecUltraGroupBoxCommonStyle groupBoxBarcodeScanMode;
        private ExecUltraGroupBoxCommonStyle groupBoxBarcodeScanButton;
        private ExecUltraLabelCommonStyle labelBarcodeSettings;
        private ExecUltraGroupBoxCommonStyle groupBoxDSSMode;
        private ExecRadioButtonCommonStyle radioBtnDSSProMode;
        private ExecRadioButtonCommonStyle radioBtnDSSMode;
        private ExecUltraLabelCommonStyle labelWarningForEmptyMasterPassword;
        private ExecRadioButtonCommonStyle radioBtnZentevikClassic;
        private PictureBox pictureBoxZentevikClassic;
        private ExecUltraLabelCommonStyle label1;
        private ExecUltraLabelCommonStyle label2;
        private ExecUltraLabelCommonStyle label3;
        private ExecUltraLabelCommonStyle labelBCScanButtonNote;
        private ExecUltraLabelCommonStyle labelAdditionalFunctionKey;
        private ExecComboBoxCommonStyle comboBoxRecordingFormat;
        private ExecCheckBoxCommonStyle checkBoxEnablePCM;
        private UltraTabPageControl tpDeviceSecurity;
        private UltraPanel panSecurity;
        private ExecUltraNumEditorCommonStyle numericUpDownDictationNumberNewSequenceValue;
        private PictureBox picDPM3PlusInactivityPeriodWarning;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
        private PictureBox picDPM3PlusQPFormatWarning;
        private ExecUltraLabelCommonStyle labelRequiredPINCodeInput;
        private ExecUltraLabelCommonStyle labelMinutes;
        private ExecCheckBoxCommonStyle checkBoxUseAppendMode;
        private ExecRadioButtonCommonStyle radioBtnAtPowerOnAndAfterInactivityPeriod;
        private ExecUltraLabelCommonStyle labelInactivityPeriod;
        private ExecRadioButtonCommonStyle radioBtnAtPowerOnOnly;
        private PictureBox picDPM3PlusAppendModeWarning;
        private UltraPanel panDisplayOptions;
        private ExecUltraGroupBoxCommonStyle groupBoxLowerArea;
        private ExecRadioButtonCommonStyle radioBtnFileName;
        private ExecRadioButtonCommonStyle radioBtnAuthorName;
        private UltraPanel panAdvMandatoryUserInputOptions;
        private ExecUltraGroupBoxCommonStyle groupBoxMandatoryUserInputOptions;
        private ExecRadioButtonCommonStyle radioBtnKeyword;
        private ExecRadioButtonCommonStyle radioBtnNone;
        private ExecRadioButtonCommonStyle radioBtnSpecialInstruction;
        private ExecRadioButtonCommonStyle radioBtnUserDefinedLabel;
        private UltraPanel panAdvAdditinalUserDefLabels;
        private ExecUltraLabelCommonStyle labelUserDefinedLabels;
        private ExecUltraNumEditorCommonStyle numericUpDownUserDefinedLabels;
        private UltraPanel panAdvAcousticFeedBack;
        private ExecUltraGroupBoxCommonStyle grpAcousticFeedback;
        private ExecUltraLabelCommonStyle lblAcousticFeedback;
        private ExecCheckBoxCommonStyle chkAcousticFeedback;
        private UltraPanel panDownloadMode;
        private UltraPanel panDownloadSettings;
        private UltraPanel panSecurity2;
        private ExecUltraNumEditorCommonStyle numericUpDownLockingTimeAfterNoUsage;
        private PictureBox picDPM3PlusLowerAreaWarning;
        private PictureBox picDPM3PlusAcousticFeedbackWarning;
        private PictureBox picDPM3PlusAdvBackspaceWarning;
        private ExecUltraTabControlCommonStyle tabControlFunctionKeys;
        private UltraTabSharedControlsPage tabControlFunctionKeysSharedPage;
        private ExecUltraPanelAsFrame panTabControlFunctionKeysSharedFrame;
        private UltraTabPageControl tpAdditionalFunctionKeys;
        private UltraTabPageControl tp4PositionStyle;
        private UltraTabPageControl tpBarcodeSettings;
        private ExecUltraPanelAsFrame panGridKwStrings;
        private UltraPanel panGridKbOptions;
        private UltraPanel panAdvBackspace;
        private ExecUltraLabelCommonStyle labelAdvBackspaceDescription;
        private System.Windows.Forms.ComboBox cmbAdvBackspace;
        private ExecUltraGroupBoxCommonStyle grpAdvBackspace;
        private UltraPanel panInactivityPeriod;
        private UltraButton btnImportValues;
        private UltraButton btnPasteValues;
        private UltraButton btnTransferKeywords;
        private UltraButton btnTransferEncryptionKeyToDevice;
        private ExecCheckBoxCommonStyle checkBoxGenOneFile;





        /// <summary>
        /// ConfigurePINCodeButtonClicked event occured
        /// </summary>
        public event System.EventHandler ConfigurePINCodeButtonClicked;

        /// <summary>
        /// ConfigurePUKCodeButtonClicked event occured
        /// </summary>
        public event System.EventHandler ConfigurePUKCodeButtonClicked;

        /// <summary>
        /// AccpeptEncryptionSettingButtonClicked event occured
        /// </summary>
        public event TransferEncryptionSettingEvent AcceptEncryptionSettingButtonClicked;

        /// <summary>
        /// TransferKeywordsButtonClicked event occured
        /// </summary>
        public event TransferKeywordsEvent TransferKeywordsButtonClicked;

        #region constructor, dispose

        /// <summary>
        /// Constructor
        /// </summary>
        public DPMAdvSett()
        {
            Trace.LogEnter("DPMAdvSett", "DPMAdvSett");

            // Must run before the lines below, which touch controls that only exist once the
            // designer code has created them.
            InitializeComponent();
            // DropDownList lets the user pick only from the listed voice command types; free text
            // cannot be typed in.
            comboBoxVcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // The transfer, paste, import and encryption-key buttons get the shared link-style
            // look; the PIN and PUK buttons pass false as an extra argument.
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnTransferKeywords);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnPasteValues);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnImportValues);
            TemplateFormWrapper.I.InitLinkButtonAppearance(buttonConfigurePINCode, false);
            TemplateFormWrapper.I.InitLinkButtonAppearance(buttonConfigurePUKCode, false);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnTransferEncryptionKeyToDevice);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load logic runs first, and then the two security panels are docked to the
            // top so they stack at the top of their container.
            base.OnLoad(e);
            panSecurity.Dock = DockStyle.Top;
            panSecurity2.Dock = DockStyle.Top;
        }

        #endregion

        /// <summary>
        /// Returns the Help-ID according to the active tab.
        /// </summary>
        public override int HelpID
        {
            // Falls back to the panel's base help ID when no tab is active or the active tab's key
            // has no entry.
            get
            {
                if (TabCtrl.ActiveTab != null)
                {
                    // A Hashtable indexer returns null for a missing key instead of throwing, so
                    // unmapped tabs reach the fallback below.
                    object objHelpID = m_hshTabToHelpIDRelation[TabCtrl.ActiveTab.Key];
                    if (objHelpID != null)
                    {
                        // The stored value is unboxed, so each entry must hold a boxed int; any
                        // other type would throw InvalidCastException here.
                        return (int)objHelpID;
                    }
                }

                return base.HelpID;
            }
        }

        /// <summary>
        /// Access to the displayed settings
        /// </summary>
        public DeviceSettings Settings
        {
            get { return m_devSettings; }
            set
            {
                // The new value is stored before the null check, so after assigning null the
                // getter returns null while the controls still show the previous device.
                m_devSettings = value;

                if (m_devSettings == null)
                {
                    //Initializing the AdvSettings.cs form fails for unsupported devices, 
                    //that means e.g. no data entry is possible, target devices can't be set
                    return;
                }
                //set the device types which are used for control visibility
                try
                {
                    // Runs before the device flags below are computed, so it cannot rely on them
                    // for this device.
                    InitKbDefinitonGrid();
                    // For example, a dpmdtDPM9400Nomic device makes m_bIs9400 true and leaves
                    // m_bIs9220, m_bIs9450 and m_bIs955 false; m_bIsDPM3 is decided separately by
                    // Dpm3Helper.
                    m_bIs9220 = (m_devSettings.DeviceType == dpmDeviceType.dpmDeviceType_DPM9220);
                    m_bIs9400 = ((m_devSettings.DeviceType == dpmDeviceType.dpmdtDPM9400) || (m_devSettings.DeviceType == dpmDeviceType.dpmdtDPM9400Nomic));
                    // Both the standard and the Plus variant of this model count as 9450 devices,
                    // so code keyed on m_bIs9450 treats them alike.
                    m_bIs9450 = ((m_devSettings.DeviceType == dpmDeviceType.dpm9450__POCKETMEMO) || (m_devSettings.DeviceType == dpmDeviceType.dpm9450Plus__POCKETMEMO));
                    m_bIsDPM3 = Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType);
                    m_bIs955 = (m_devSettings.DeviceType == dpmDeviceType.dpm9550Mobile);

                    // Five warning pictures share the same disabled-feature tooltip text; only the
                    // backspace warning below uses the text for the below-3.9 case.
                    toolTipManager.SetUltraToolTip(picDPM3PlusInactivityPeriodWarning, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED });
                    toolTipManager.SetUltraToolTip(picDPM3PlusQPFormatWarning, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED });
                    toolTipManager.SetUltraToolTip(picDPM3PlusAppendModeWarning, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED });
                    toolTipManager.SetUltraToolTip(picDPM3PlusLowerAreaWarning, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED });
                    toolTipManager.SetUltraToolTip(picDPM3PlusAcousticFeedbackWarning, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED });
                    toolTipManager.SetUltraToolTip(picDPM3PlusAdvBackspaceWarning, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED_BELOW_3_9 });

                    // These steps run in a fixed order: button strings and the backspace combo are
                    // filled before the tabs are set, the base panel is initialised after the tabs
                    // exist, and settings are copied into controls before help IDs, visibility and
                    // tree nodes are set up.
                    InitButtonStrings();
                    fillAdvBackspaceCombo();
                    SetTabs();
                    // Base initialisation runs only here, after the device-dependent tabs exist,
                    // rather than in the constructor.
                    base.initAfterConstruction();
                    // Copies the stored device settings into the controls; it runs after base
                    // initialisation so the controls are ready to receive values.
                    transferSettingsToControls();

                    addTabToHelpIDRelations();
                    // Visibility is set after the values are transferred, so values are in the
                    // controls whether or not they end up shown.
                    setControlsVisibility();
                    addAllTreeNodes();
                }
                catch (Exception eh)
                {
                    // Any exception from the steps above is shown in an error box and logged, and
                    // the remaining steps are skipped, so the panel can be left partly
                    // initialised.
                    MessageBox.Show(eh.Message, UIResources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Trace.LogError(eh);
                }
            }
        }

        /// <summary>
        /// Sets the author profiles list for encryption feature
        /// </summary>
        public SpExec.Common.Profiles.ProfileCollection AuthorProfiles { set { comboBoxSelectAuthorProfile.DataSource = value; } }


        /// <summary>
        /// Indicates whether the encryption configuration was changed
        /// </summary>
        public bool EncryptionChecked
        {
            // Settings must hold a non-null value before this is read, because the device type is
            // taken from m_devSettings without a null check.
            get
            {
                if (Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType))
                {
                    // DPM3 devices report the change through the view model, so
                    // m_bEncryptionChecked has no effect for them.
                    return _dpmAdvGeneralVM.IsDssProEncryptionSettingChanged;
                }

                return m_bEncryptionChecked;
            }
        }


        /// <summary>
        /// Indicates whether the keyword values are invalid
        /// </summary>
        public static bool KeywordsInvalid
        {
            // Static, so the value is the same for all instances no matter which panel set it.
            get
            {
                return m_bKeywordsInvalid;
            }

            set
            {
                m_bKeywordsInvalid = value;
            }
        }

        /// <summary>
        /// sets the array for keyword/method mappings
        /// </summary>
        public string[] KeywordMappings { set { m_kwMappings = value; } }


        #region protected methods

        /// <summary>
        /// The getter hands back the base panel's settings object; the setter discards the assigned
        /// value, so assigning to this property through this type changes nothing.
        /// </summary>
        public override ValdeZa.SpeechExec.Common.SystemSettings.SettingsBase SettingsObject
        {
            get
            {
                return base.SettingsObject;
            }
            set
            {
            }
        }


        /// <summary>
        /// Set settingIDs to the controls of the settings-panel.
        /// </summary>
        protected override void setSettIDsToControls()
        {
            // The entry is logged before the base class assigns its setting IDs, so the trace
            // shows the call even if the base call throws.
            Trace.LogEnter("DPMAdvSett", "setSettIDsToControls");
            base.setSettIDsToControls();
            new SettingID("Hallo");
        }

        #endregion
    }
}
