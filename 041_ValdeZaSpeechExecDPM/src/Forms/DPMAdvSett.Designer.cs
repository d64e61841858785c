using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

namespace ValdeZa.SpeechExec.DPM.Forms;


partial class DPMAdvSett
{
	/// <summary>
	/// Initializes the component.
	/// </summary>
	private void InitializeComponent()
	{
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DPMAdvSett));
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        tpAdditionalFunctionKeys = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        labelAdditionalFunctionKey = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        comboBoxReconfigureAdditionalFunctionKeys = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
        tp4PositionStyle = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        label3 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        label2 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        label1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        pictureBoxZentevikClassic = new System.Windows.Forms.PictureBox();
        radioBtnZentevikClassic = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        pictureBoxGrundig = new System.Windows.Forms.PictureBox();
        pictureBoxZentevik = new System.Windows.Forms.PictureBox();
        radioBtnGrundig = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnZentevik = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        tpBarcodeSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        labelBarcodeSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        groupBoxBarcodeScanButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        labelBCScanButtonNote = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        comboBoxSelectBarcodeScanButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
        groupBoxBarcodeScanMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnBarcodeEvent = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnKeyboard = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        tpGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy01 = new Infragistics.Win.Misc.UltraPanel();
        groupBoxDSSMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnDSSProMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnDSSMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        checkBoxGenRecNotify = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        checkBoxGenVARecording = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        checkBoxGenDeviceBeep = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        checkBoxGenSpecialInstruction = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        groupBoxFileName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnFileNameKeyword1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnFileNamePrefix = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        textBoxFileNamePrefixString = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
        groupBoxMicrophoneSensitivity = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnMicrophoneSensitivityHigh = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnMicrophoneSensitivityMedium = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnMicrophoneSensitivityLow = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        groupBoxDictNumber = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        numericUpDownDictationNumberNewSequenceValue = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
        radioBtnDictationNumberContinueExisitng = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnDictationNumberStartNew = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        groupBoxRecordingFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        picDPM3PlusQPFormatWarning = new System.Windows.Forms.PictureBox();
        checkBoxEnablePCM = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        comboBoxRecordingFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
        checkBoxEnableNoiseReduction = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        tpDisplay = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy09 = new Infragistics.Win.Misc.UltraPanel();
        picDPM3PlusLowerAreaWarning = new System.Windows.Forms.PictureBox();
        checkBoxGenUsDateTimeFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        panDisplayOptions = new Infragistics.Win.Misc.UltraPanel();
        groupBoxLowerArea = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnFileName = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnAuthorName = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        groupBoxRecordingTime = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnRemainingTime = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnUsedTime = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        groupBoxAppearance = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnAppearanceAdvancedDisplay = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnAppearanceStandardDisplay = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        tpButtonConfiguration = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy10 = new Infragistics.Win.Misc.UltraPanel();
        tabControlFunctionKeys = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTabControlCommonStyle();
        tabControlFunctionKeysSharedPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
        panTabControlFunctionKeysSharedFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
        groupBoxDPMButtons = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        labelCheckMarkIndicates = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        checkBoxDELButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        checkBoxINSOVRButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        checkBoxLPButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        tpKwDefinition = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy03 = new Infragistics.Win.Misc.UltraPanel();
        btnImportValues = new Infragistics.Win.Misc.UltraButton();
        btnPasteValues = new Infragistics.Win.Misc.UltraButton();
        btnTransferKeywords = new Infragistics.Win.Misc.UltraButton();
        panGridKwStrings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
        dataGridKwStrings = new Infragistics.Win.UltraWinGrid.UltraGrid();
        labelContent = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        labelUsage = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        tpKwOptions = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy04 = new Infragistics.Win.Misc.UltraPanel();
        checkBoxLinkedKw = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        labelSelectOption = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        checkBoxBcIntoKw = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        tpKwOptions9450 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy05 = new Infragistics.Win.Misc.UltraPanel();
        panGridKbOptions = new Infragistics.Win.Misc.UltraPanel();
        dataGridKbOptions = new Infragistics.Win.UltraWinGrid.UltraGrid();
        checkLinkedKw9450 = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        labelVcType = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        comboBoxVcType = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
        labelSelectKws = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        tpDSSProEncryption = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy08 = new Infragistics.Win.Misc.UltraPanel();
        groupBoxEncryptionSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        btnTransferEncryptionKeyToDevice = new Infragistics.Win.Misc.UltraButton();
        labelWarningForEmptyMasterPassword = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        radioBtnNoEncryption = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnUseMasterPwdForEncryption = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnUseEncryptionForSelectedAuthorProfile = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        comboBoxSelectAuthorProfile = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
        tpDlSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy06 = new Infragistics.Win.Misc.UltraPanel();
        panDownloadSettings = new Infragistics.Win.Misc.UltraPanel();
        groupBoxDlFileType = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        textBoxFilesKw1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
        radioBtnFilesKw1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnFileSelection = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnEOLFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnAllFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        checkBoxDelFilesAfterDl = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        panDownloadMode = new Infragistics.Win.Misc.UltraPanel();
        groupBoxDlMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioAfterDLVC = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnAfterConnecting = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        tpProtection = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy07 = new Infragistics.Win.Misc.UltraPanel();
        labelProtection = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        checkBoxProtectDevice = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        tpAdvanced = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        panDummy02 = new Infragistics.Win.Misc.UltraPanel();
        panAdvBackspace = new Infragistics.Win.Misc.UltraPanel();
        grpAdvBackspace = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        cmbAdvBackspace = new System.Windows.Forms.ComboBox();
        labelAdvBackspaceDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        picDPM3PlusAdvBackspaceWarning = new System.Windows.Forms.PictureBox();
        panAdvAcousticFeedBack = new Infragistics.Win.Misc.UltraPanel();
        grpAcousticFeedback = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        picDPM3PlusAcousticFeedbackWarning = new System.Windows.Forms.PictureBox();
        lblAcousticFeedback = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        chkAcousticFeedback = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        panAdvMandatoryUserInputOptions = new Infragistics.Win.Misc.UltraPanel();
        groupBoxMandatoryUserInputOptions = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        radioBtnKeyword = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnNone = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnSpecialInstruction = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        radioBtnUserDefinedLabel = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        panAdvAdditinalUserDefLabels = new Infragistics.Win.Misc.UltraPanel();
        labelUserDefinedLabels = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        numericUpDownUserDefinedLabels = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
        tpDeviceSecurity = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        groupBoxSecuritySettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
        panSecurity2 = new Infragistics.Win.Misc.UltraPanel();
        picDPM3PlusAppendModeWarning = new System.Windows.Forms.PictureBox();
        checkBoxUseAppendMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        checkBoxProhibitFileAlteration = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        panSecurity = new Infragistics.Win.Misc.UltraPanel();
        panInactivityPeriod = new Infragistics.Win.Misc.UltraPanel();
        numericUpDownLockingTimeAfterNoUsage = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
        radioBtnAtPowerOnOnly = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        labelInactivityPeriod = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        radioBtnAtPowerOnAndAfterInactivityPeriod = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
        labelMinutes = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        labelRequiredPINCodeInput = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        picDPM3PlusInactivityPeriodWarning = new System.Windows.Forms.PictureBox();
        labelEncryption = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
        buttonConfigurePINCode = new Infragistics.Win.Misc.UltraButton();
        buttonConfigurePUKCode = new Infragistics.Win.Misc.UltraButton();
        ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
        ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
        toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(components);
        checkBoxGenOneFile = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
        panTree.ClientArea.SuspendLayout();
        panTree.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(tree)).BeginInit();
        panRight.ClientArea.SuspendLayout();
        panRight.SuspendLayout();
        panAll.ClientArea.SuspendLayout();
        panAll.SuspendLayout();
        tpAdditionalFunctionKeys.SuspendLayout();
        tp4PositionStyle.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(pictureBoxZentevikClassic)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(pictureBoxGrundig)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(pictureBoxZentevik)).BeginInit();
        tpBarcodeSettings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxBarcodeScanButton)).BeginInit();
        groupBoxBarcodeScanButton.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxBarcodeScanMode)).BeginInit();
        groupBoxBarcodeScanMode.SuspendLayout();
        tpGeneral.SuspendLayout();
        panDummy01.ClientArea.SuspendLayout();
        panDummy01.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxDSSMode)).BeginInit();
        groupBoxDSSMode.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxFileName)).BeginInit();
        groupBoxFileName.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(textBoxFileNamePrefixString)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(groupBoxMicrophoneSensitivity)).BeginInit();
        groupBoxMicrophoneSensitivity.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxDictNumber)).BeginInit();
        groupBoxDictNumber.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(numericUpDownDictationNumberNewSequenceValue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(groupBoxRecordingFormat)).BeginInit();
        groupBoxRecordingFormat.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusQPFormatWarning)).BeginInit();
        tpDisplay.SuspendLayout();
        panDummy09.ClientArea.SuspendLayout();
        panDummy09.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusLowerAreaWarning)).BeginInit();
        panDisplayOptions.ClientArea.SuspendLayout();
        panDisplayOptions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxLowerArea)).BeginInit();
        groupBoxLowerArea.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxRecordingTime)).BeginInit();
        groupBoxRecordingTime.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxAppearance)).BeginInit();
        groupBoxAppearance.SuspendLayout();
        tpButtonConfiguration.SuspendLayout();
        panDummy10.ClientArea.SuspendLayout();
        panDummy10.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(tabControlFunctionKeys)).BeginInit();
        tabControlFunctionKeys.SuspendLayout();
        tabControlFunctionKeysSharedPage.SuspendLayout();
        panTabControlFunctionKeysSharedFrame.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxDPMButtons)).BeginInit();
        groupBoxDPMButtons.SuspendLayout();
        tpKwDefinition.SuspendLayout();
        panDummy03.ClientArea.SuspendLayout();
        panDummy03.SuspendLayout();
        panGridKwStrings.ClientArea.SuspendLayout();
        panGridKwStrings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(dataGridKwStrings)).BeginInit();
        tpKwOptions.SuspendLayout();
        panDummy04.ClientArea.SuspendLayout();
        panDummy04.SuspendLayout();
        tpKwOptions9450.SuspendLayout();
        panDummy05.ClientArea.SuspendLayout();
        panDummy05.SuspendLayout();
        panGridKbOptions.ClientArea.SuspendLayout();
        panGridKbOptions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(dataGridKbOptions)).BeginInit();
        tpDSSProEncryption.SuspendLayout();
        panDummy08.ClientArea.SuspendLayout();
        panDummy08.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxEncryptionSettings)).BeginInit();
        groupBoxEncryptionSettings.SuspendLayout();
        tpDlSettings.SuspendLayout();
        panDummy06.ClientArea.SuspendLayout();
        panDummy06.SuspendLayout();
        panDownloadSettings.ClientArea.SuspendLayout();
        panDownloadSettings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxDlFileType)).BeginInit();
        groupBoxDlFileType.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(textBoxFilesKw1)).BeginInit();
        panDownloadMode.ClientArea.SuspendLayout();
        panDownloadMode.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxDlMode)).BeginInit();
        groupBoxDlMode.SuspendLayout();
        tpProtection.SuspendLayout();
        panDummy07.ClientArea.SuspendLayout();
        panDummy07.SuspendLayout();
        tpAdvanced.SuspendLayout();
        panDummy02.ClientArea.SuspendLayout();
        panDummy02.SuspendLayout();
        panAdvBackspace.ClientArea.SuspendLayout();
        panAdvBackspace.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(grpAdvBackspace)).BeginInit();
        grpAdvBackspace.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusAdvBackspaceWarning)).BeginInit();
        panAdvAcousticFeedBack.ClientArea.SuspendLayout();
        panAdvAcousticFeedBack.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(grpAcousticFeedback)).BeginInit();
        grpAcousticFeedback.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusAcousticFeedbackWarning)).BeginInit();
        panAdvMandatoryUserInputOptions.ClientArea.SuspendLayout();
        panAdvMandatoryUserInputOptions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxMandatoryUserInputOptions)).BeginInit();
        groupBoxMandatoryUserInputOptions.SuspendLayout();
        panAdvAdditinalUserDefLabels.ClientArea.SuspendLayout();
        panAdvAdditinalUserDefLabels.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(numericUpDownUserDefinedLabels)).BeginInit();
        tpDeviceSecurity.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupBoxSecuritySettings)).BeginInit();
        groupBoxSecuritySettings.SuspendLayout();
        panSecurity2.ClientArea.SuspendLayout();
        panSecurity2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusAppendModeWarning)).BeginInit();
        panSecurity.ClientArea.SuspendLayout();
        panSecurity.SuspendLayout();
        panInactivityPeriod.ClientArea.SuspendLayout();
        panInactivityPeriod.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(numericUpDownLockingTimeAfterNoUsage)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusInactivityPeriodWarning)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(ultraTabControl)).BeginInit();
        ultraTabControl.SuspendLayout();
        SuspendLayout();
        // 
        // panTree
        // 
        resources.ApplyResources(panTree, "panTree");
        // 
        // tree
        // 
        resources.ApplyResources(tree, "tree");
        // 
        // panRight
        // 
        panRight.ClientArea.Controls.Add(ultraTabControl);
        resources.ApplyResources(panRight, "panRight");
        // 
        // panAll
        // 
        resources.ApplyResources(panAll, "panAll");
        // 
        // tpAdditionalFunctionKeys
        // 
        tpAdditionalFunctionKeys.Controls.Add(labelAdditionalFunctionKey);
        tpAdditionalFunctionKeys.Controls.Add(comboBoxReconfigureAdditionalFunctionKeys);
        resources.ApplyResources(tpAdditionalFunctionKeys, "tpAdditionalFunctionKeys");
        tpAdditionalFunctionKeys.Name = "tpAdditionalFunctionKeys";
        // 
        // labelAdditionalFunctionKey
        // 
        resources.ApplyResources(labelAdditionalFunctionKey, "labelAdditionalFunctionKey");
        labelAdditionalFunctionKey.Name = "labelAdditionalFunctionKey";
        labelAdditionalFunctionKey.StyleLibraryName = "NEWSTYLESET";
        labelAdditionalFunctionKey.StyleSetName = "ULTRALABEL";
        // 
        // comboBoxReconfigureAdditionalFunctionKeys
        // 
        resources.ApplyResources(comboBoxReconfigureAdditionalFunctionKeys, "comboBoxReconfigureAdditionalFunctionKeys");
        comboBoxReconfigureAdditionalFunctionKeys.BackColor = System.Drawing.Color.White;
        comboBoxReconfigureAdditionalFunctionKeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxReconfigureAdditionalFunctionKeys.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        comboBoxReconfigureAdditionalFunctionKeys.Name = "comboBoxReconfigureAdditionalFunctionKeys";
        // 
        // tp4PositionStyle
        // 
        tp4PositionStyle.Controls.Add(label3);
        tp4PositionStyle.Controls.Add(label2);
        tp4PositionStyle.Controls.Add(label1);
        tp4PositionStyle.Controls.Add(pictureBoxZentevikClassic);
        tp4PositionStyle.Controls.Add(radioBtnZentevikClassic);
        tp4PositionStyle.Controls.Add(pictureBoxGrundig);
        tp4PositionStyle.Controls.Add(pictureBoxZentevik);
        tp4PositionStyle.Controls.Add(radioBtnGrundig);
        tp4PositionStyle.Controls.Add(radioBtnZentevik);
        resources.ApplyResources(tp4PositionStyle, "tp4PositionStyle");
        tp4PositionStyle.Name = "tp4PositionStyle";
        // 
        // label3
        // 
        resources.ApplyResources(label3, "label3");
        label3.Name = "label3";
        label3.StyleLibraryName = "NEWSTYLESET";
        label3.StyleSetName = "ULTRALABEL";
        // 
        // label2
        // 
        resources.ApplyResources(label2, "label2");
        label2.Name = "label2";
        label2.StyleLibraryName = "NEWSTYLESET";
        label2.StyleSetName = "ULTRALABEL";
        // 
        // label1
        // 
        resources.ApplyResources(label1, "label1");
        label1.Name = "label1";
        label1.StyleLibraryName = "NEWSTYLESET";
        label1.StyleSetName = "ULTRALABEL";
        // 
        // pictureBoxZentevikClassic
        // 
        pictureBoxZentevikClassic.BackgroundImage = global::ValdeZa.SpeechExec.DPM.Properties.Resources.FourPositionStyleZentevik;
        resources.ApplyResources(pictureBoxZentevikClassic, "pictureBoxZentevikClassic");
        pictureBoxZentevikClassic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        pictureBoxZentevikClassic.Name = "pictureBoxZentevikClassic";
        pictureBoxZentevikClassic.TabStop = false;
        // 
        // radioBtnZentevikClassic
        // 
        radioBtnZentevikClassic.BackColor = System.Drawing.Color.Transparent;
        radioBtnZentevikClassic.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnZentevikClassic, "radioBtnZentevikClassic");
        radioBtnZentevikClassic.Name = "radioBtnZentevikClassic";
        radioBtnZentevikClassic.UseVisualStyleBackColor = false;
        // 
        // pictureBoxGrundig
        // 
        pictureBoxGrundig.BackgroundImage = global::ValdeZa.SpeechExec.DPM.Properties.Resources.FourPositionStyleGerman;
        resources.ApplyResources(pictureBoxGrundig, "pictureBoxGrundig");
        pictureBoxGrundig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        pictureBoxGrundig.Name = "pictureBoxGrundig";
        pictureBoxGrundig.TabStop = false;
        // 
        // pictureBoxZentevik
        // 
        pictureBoxZentevik.BackgroundImage = global::ValdeZa.SpeechExec.DPM.Properties.Resources.FourPositionStyleZentevik;
        resources.ApplyResources(pictureBoxZentevik, "pictureBoxZentevik");
        pictureBoxZentevik.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        pictureBoxZentevik.Name = "pictureBoxZentevik";
        pictureBoxZentevik.TabStop = false;
        // 
        // radioBtnGrundig
        // 
        radioBtnGrundig.BackColor = System.Drawing.Color.Transparent;
        radioBtnGrundig.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnGrundig, "radioBtnGrundig");
        radioBtnGrundig.Name = "radioBtnGrundig";
        radioBtnGrundig.UseVisualStyleBackColor = false;
        // 
        // radioBtnZentevik
        // 
        radioBtnZentevik.BackColor = System.Drawing.Color.Transparent;
        radioBtnZentevik.Checked = true;
        radioBtnZentevik.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnZentevik, "radioBtnZentevik");
        radioBtnZentevik.Name = "radioBtnZentevik";
        radioBtnZentevik.TabStop = true;
        radioBtnZentevik.UseVisualStyleBackColor = false;
        // 
        // tpBarcodeSettings
        // 
        tpBarcodeSettings.Controls.Add(labelBarcodeSettings);
        tpBarcodeSettings.Controls.Add(groupBoxBarcodeScanButton);
        tpBarcodeSettings.Controls.Add(groupBoxBarcodeScanMode);
        resources.ApplyResources(tpBarcodeSettings, "tpBarcodeSettings");
        tpBarcodeSettings.Name = "tpBarcodeSettings";
        // 
        // labelBarcodeSettings
        // 
        resources.ApplyResources(labelBarcodeSettings, "labelBarcodeSettings");
        labelBarcodeSettings.Name = "labelBarcodeSettings";
        labelBarcodeSettings.StyleLibraryName = "NEWSTYLESET";
        labelBarcodeSettings.StyleSetName = "ULTRALABEL";
        // 
        // groupBoxBarcodeScanButton
        // 
        resources.ApplyResources(groupBoxBarcodeScanButton, "groupBoxBarcodeScanButton");
        groupBoxBarcodeScanButton.Controls.Add(labelBCScanButtonNote);
        groupBoxBarcodeScanButton.Controls.Add(comboBoxSelectBarcodeScanButton);
        groupBoxBarcodeScanButton.Name = "groupBoxBarcodeScanButton";
        groupBoxBarcodeScanButton.StyleLibraryName = "NEWSTYLESET";
        groupBoxBarcodeScanButton.StyleSetName = "ULTRAGRPBOX";
        // 
        // labelBCScanButtonNote
        // 
        resources.ApplyResources(labelBCScanButtonNote, "labelBCScanButtonNote");
        labelBCScanButtonNote.Name = "labelBCScanButtonNote";
        labelBCScanButtonNote.StyleLibraryName = "NEWSTYLESET";
        labelBCScanButtonNote.StyleSetName = "ULTRALABEL";
        // 
        // comboBoxSelectBarcodeScanButton
        // 
        resources.ApplyResources(comboBoxSelectBarcodeScanButton, "comboBoxSelectBarcodeScanButton");
        comboBoxSelectBarcodeScanButton.BackColor = System.Drawing.Color.White;
        comboBoxSelectBarcodeScanButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxSelectBarcodeScanButton.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        comboBoxSelectBarcodeScanButton.Name = "comboBoxSelectBarcodeScanButton";
        // 
        // groupBoxBarcodeScanMode
        // 
        groupBoxBarcodeScanMode.Controls.Add(radioBtnBarcodeEvent);
        groupBoxBarcodeScanMode.Controls.Add(radioBtnKeyboard);
        resources.ApplyResources(groupBoxBarcodeScanMode, "groupBoxBarcodeScanMode");
        groupBoxBarcodeScanMode.Name = "groupBoxBarcodeScanMode";
        groupBoxBarcodeScanMode.StyleLibraryName = "NEWSTYLESET";
        groupBoxBarcodeScanMode.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnBarcodeEvent
        // 
        radioBtnBarcodeEvent.BackColor = System.Drawing.Color.Transparent;
        radioBtnBarcodeEvent.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnBarcodeEvent, "radioBtnBarcodeEvent");
        radioBtnBarcodeEvent.Name = "radioBtnBarcodeEvent";
        radioBtnBarcodeEvent.TabStop = true;
        radioBtnBarcodeEvent.UseVisualStyleBackColor = false;
        // 
        // radioBtnKeyboard
        // 
        radioBtnKeyboard.BackColor = System.Drawing.Color.Transparent;
        radioBtnKeyboard.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnKeyboard, "radioBtnKeyboard");
        radioBtnKeyboard.Name = "radioBtnKeyboard";
        radioBtnKeyboard.TabStop = true;
        radioBtnKeyboard.UseVisualStyleBackColor = false;
        // 
        // tpGeneral
        // 
        tpGeneral.Controls.Add(panDummy01);
        resources.ApplyResources(tpGeneral, "tpGeneral");
        tpGeneral.Name = "tpGeneral";
        // 
        // panDummy01
        // 
        panDummy01.ClientArea.Controls.Add(groupBoxDSSMode);
        panDummy01.ClientArea.Controls.Add(checkBoxGenRecNotify);
        panDummy01.ClientArea.Controls.Add(checkBoxGenVARecording);
        panDummy01.ClientArea.Controls.Add(checkBoxGenDeviceBeep);
        panDummy01.ClientArea.Controls.Add(checkBoxGenSpecialInstruction);
        panDummy01.ClientArea.Controls.Add(groupBoxFileName);
        panDummy01.ClientArea.Controls.Add(groupBoxMicrophoneSensitivity);
        panDummy01.ClientArea.Controls.Add(groupBoxDictNumber);
        panDummy01.ClientArea.Controls.Add(groupBoxRecordingFormat);
        panDummy01.ClientArea.Controls.Add(checkBoxEnableNoiseReduction);
        resources.ApplyResources(panDummy01, "panDummy01");
        panDummy01.Name = "panDummy01";
        // 
        // groupBoxDSSMode
        // 
        resources.ApplyResources(groupBoxDSSMode, "groupBoxDSSMode");
        groupBoxDSSMode.Controls.Add(radioBtnDSSProMode);
        groupBoxDSSMode.Controls.Add(radioBtnDSSMode);
        groupBoxDSSMode.Name = "groupBoxDSSMode";
        groupBoxDSSMode.StyleLibraryName = "NEWSTYLESET";
        groupBoxDSSMode.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnDSSProMode
        // 
        radioBtnDSSProMode.BackColor = System.Drawing.Color.Transparent;
        radioBtnDSSProMode.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnDSSProMode, "radioBtnDSSProMode");
        radioBtnDSSProMode.Name = "radioBtnDSSProMode";
        radioBtnDSSProMode.UseVisualStyleBackColor = false;
        // 
        // radioBtnDSSMode
        // 
        radioBtnDSSMode.BackColor = System.Drawing.Color.Transparent;
        radioBtnDSSMode.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnDSSMode, "radioBtnDSSMode");
        radioBtnDSSMode.Name = "radioBtnDSSMode";
        radioBtnDSSMode.UseVisualStyleBackColor = false;
        // 
        // checkBoxGenRecNotify
        // 
        resources.ApplyResources(checkBoxGenRecNotify, "checkBoxGenRecNotify");
        checkBoxGenRecNotify.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxGenRecNotify.Name = "checkBoxGenRecNotify";
        // 
        // checkBoxGenVARecording
        // 
        checkBoxGenVARecording.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxGenVARecording, "checkBoxGenVARecording");
        checkBoxGenVARecording.Name = "checkBoxGenVARecording";
        // 
        // checkBoxGenDeviceBeep
        // 
        checkBoxGenDeviceBeep.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxGenDeviceBeep, "checkBoxGenDeviceBeep");
        checkBoxGenDeviceBeep.Name = "checkBoxGenDeviceBeep";
        // 
        // checkBoxGenSpecialInstruction
        // 
        checkBoxGenSpecialInstruction.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxGenSpecialInstruction, "checkBoxGenSpecialInstruction");
        checkBoxGenSpecialInstruction.Name = "checkBoxGenSpecialInstruction";
        // 
        // groupBoxFileName
        // 
        groupBoxFileName.Controls.Add(radioBtnFileNameKeyword1);
        groupBoxFileName.Controls.Add(radioBtnFileNamePrefix);
        groupBoxFileName.Controls.Add(textBoxFileNamePrefixString);
        resources.ApplyResources(groupBoxFileName, "groupBoxFileName");
        groupBoxFileName.Name = "groupBoxFileName";
        groupBoxFileName.StyleLibraryName = "NEWSTYLESET";
        groupBoxFileName.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnFileNameKeyword1
        // 
        radioBtnFileNameKeyword1.BackColor = System.Drawing.Color.Transparent;
        radioBtnFileNameKeyword1.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnFileNameKeyword1, "radioBtnFileNameKeyword1");
        radioBtnFileNameKeyword1.Name = "radioBtnFileNameKeyword1";
        radioBtnFileNameKeyword1.UseVisualStyleBackColor = false;
        // 
        // radioBtnFileNamePrefix
        // 
        radioBtnFileNamePrefix.BackColor = System.Drawing.Color.Transparent;
        radioBtnFileNamePrefix.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnFileNamePrefix, "radioBtnFileNamePrefix");
        radioBtnFileNamePrefix.Name = "radioBtnFileNamePrefix";
        radioBtnFileNamePrefix.UseVisualStyleBackColor = false;
        // 
        // textBoxFileNamePrefixString
        // 
        resources.ApplyResources(textBoxFileNamePrefixString, "textBoxFileNamePrefixString");
        textBoxFileNamePrefixString.MaxLength = 4;
        textBoxFileNamePrefixString.Name = "textBoxFileNamePrefixString";
        textBoxFileNamePrefixString.StyleLibraryName = "NEWSTYLESET";
        textBoxFileNamePrefixString.StyleSetName = "ULTRATEXTEDITOR";
        // 
        // groupBoxMicrophoneSensitivity
        // 
        groupBoxMicrophoneSensitivity.Controls.Add(radioBtnMicrophoneSensitivityHigh);
        groupBoxMicrophoneSensitivity.Controls.Add(radioBtnMicrophoneSensitivityMedium);
        groupBoxMicrophoneSensitivity.Controls.Add(radioBtnMicrophoneSensitivityLow);
        resources.ApplyResources(groupBoxMicrophoneSensitivity, "groupBoxMicrophoneSensitivity");
        groupBoxMicrophoneSensitivity.Name = "groupBoxMicrophoneSensitivity";
        groupBoxMicrophoneSensitivity.StyleLibraryName = "NEWSTYLESET";
        groupBoxMicrophoneSensitivity.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnMicrophoneSensitivityHigh
        // 
        resources.ApplyResources(radioBtnMicrophoneSensitivityHigh, "radioBtnMicrophoneSensitivityHigh");
        radioBtnMicrophoneSensitivityHigh.BackColor = System.Drawing.Color.Transparent;
        radioBtnMicrophoneSensitivityHigh.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnMicrophoneSensitivityHigh.Name = "radioBtnMicrophoneSensitivityHigh";
        radioBtnMicrophoneSensitivityHigh.UseVisualStyleBackColor = false;
        // 
        // radioBtnMicrophoneSensitivityMedium
        // 
        resources.ApplyResources(radioBtnMicrophoneSensitivityMedium, "radioBtnMicrophoneSensitivityMedium");
        radioBtnMicrophoneSensitivityMedium.BackColor = System.Drawing.Color.Transparent;
        radioBtnMicrophoneSensitivityMedium.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnMicrophoneSensitivityMedium.Name = "radioBtnMicrophoneSensitivityMedium";
        radioBtnMicrophoneSensitivityMedium.UseVisualStyleBackColor = false;
        // 
        // radioBtnMicrophoneSensitivityLow
        // 
        resources.ApplyResources(radioBtnMicrophoneSensitivityLow, "radioBtnMicrophoneSensitivityLow");
        radioBtnMicrophoneSensitivityLow.BackColor = System.Drawing.Color.Transparent;
        radioBtnMicrophoneSensitivityLow.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnMicrophoneSensitivityLow.Name = "radioBtnMicrophoneSensitivityLow";
        radioBtnMicrophoneSensitivityLow.UseVisualStyleBackColor = false;
        // 
        // groupBoxDictNumber
        // 
        resources.ApplyResources(groupBoxDictNumber, "groupBoxDictNumber");
        groupBoxDictNumber.Controls.Add(numericUpDownDictationNumberNewSequenceValue);
        groupBoxDictNumber.Controls.Add(radioBtnDictationNumberContinueExisitng);
        groupBoxDictNumber.Controls.Add(radioBtnDictationNumberStartNew);
        groupBoxDictNumber.Name = "groupBoxDictNumber";
        groupBoxDictNumber.StyleLibraryName = "NEWSTYLESET";
        groupBoxDictNumber.StyleSetName = "ULTRAGRPBOX";
        // 
        // numericUpDownDictationNumberNewSequenceValue
        // 
        appearance1.BackColor = System.Drawing.Color.White;
        numericUpDownDictationNumberNewSequenceValue.Appearance = appearance1;
        numericUpDownDictationNumberNewSequenceValue.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(numericUpDownDictationNumberNewSequenceValue, "numericUpDownDictationNumberNewSequenceValue");
        numericUpDownDictationNumberNewSequenceValue.MaxValue = 99999999;
        numericUpDownDictationNumberNewSequenceValue.MinValue = 0;
        numericUpDownDictationNumberNewSequenceValue.Name = "numericUpDownDictationNumberNewSequenceValue";
        numericUpDownDictationNumberNewSequenceValue.PromptChar = ' ';
        numericUpDownDictationNumberNewSequenceValue.SpinButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
        numericUpDownDictationNumberNewSequenceValue.StyleLibraryName = "NEWSTYLESET";
        numericUpDownDictationNumberNewSequenceValue.StyleSetName = "ULTRANUMEDITOR";
        // 
        // radioBtnDictationNumberContinueExisitng
        // 
        radioBtnDictationNumberContinueExisitng.BackColor = System.Drawing.Color.Transparent;
        radioBtnDictationNumberContinueExisitng.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnDictationNumberContinueExisitng, "radioBtnDictationNumberContinueExisitng");
        radioBtnDictationNumberContinueExisitng.Name = "radioBtnDictationNumberContinueExisitng";
        radioBtnDictationNumberContinueExisitng.UseVisualStyleBackColor = false;
        // 
        // radioBtnDictationNumberStartNew
        // 
        radioBtnDictationNumberStartNew.BackColor = System.Drawing.Color.Transparent;
        radioBtnDictationNumberStartNew.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnDictationNumberStartNew, "radioBtnDictationNumberStartNew");
        radioBtnDictationNumberStartNew.Name = "radioBtnDictationNumberStartNew";
        radioBtnDictationNumberStartNew.UseVisualStyleBackColor = false;
        // 
        // groupBoxRecordingFormat
        // 
        groupBoxRecordingFormat.Controls.Add(picDPM3PlusQPFormatWarning);
        groupBoxRecordingFormat.Controls.Add(checkBoxEnablePCM);
        groupBoxRecordingFormat.Controls.Add(comboBoxRecordingFormat);
        resources.ApplyResources(groupBoxRecordingFormat, "groupBoxRecordingFormat");
        groupBoxRecordingFormat.Name = "groupBoxRecordingFormat";
        groupBoxRecordingFormat.StyleLibraryName = "NEWSTYLESET";
        groupBoxRecordingFormat.StyleSetName = "ULTRAGRPBOX";
        // 
        // picDPM3PlusQPFormatWarning
        // 
        picDPM3PlusQPFormatWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
        resources.ApplyResources(picDPM3PlusQPFormatWarning, "picDPM3PlusQPFormatWarning");
        picDPM3PlusQPFormatWarning.Name = "picDPM3PlusQPFormatWarning";
        picDPM3PlusQPFormatWarning.TabStop = false;
        // 
        // checkBoxEnablePCM
        // 
        checkBoxEnablePCM.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxEnablePCM, "checkBoxEnablePCM");
        checkBoxEnablePCM.Name = "checkBoxEnablePCM";
        checkBoxEnablePCM.UseVisualStyleBackColor = true;
        // 
        // comboBoxRecordingFormat
        // 
        comboBoxRecordingFormat.BackColor = System.Drawing.Color.White;
        comboBoxRecordingFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxRecordingFormat.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        comboBoxRecordingFormat.FormattingEnabled = true;
        resources.ApplyResources(comboBoxRecordingFormat, "comboBoxRecordingFormat");
        comboBoxRecordingFormat.Name = "comboBoxRecordingFormat";
        // 
        // checkBoxEnableNoiseReduction
        // 
        checkBoxEnableNoiseReduction.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxEnableNoiseReduction, "checkBoxEnableNoiseReduction");
        checkBoxEnableNoiseReduction.Name = "checkBoxEnableNoiseReduction";
        // 
        // tpDisplay
        // 
        tpDisplay.Controls.Add(panDummy09);
        resources.ApplyResources(tpDisplay, "tpDisplay");
        tpDisplay.Name = "tpDisplay";
        // 
        // panDummy09
        // 
        panDummy09.ClientArea.Controls.Add(picDPM3PlusLowerAreaWarning);
        panDummy09.ClientArea.Controls.Add(checkBoxGenUsDateTimeFormat);
        panDummy09.ClientArea.Controls.Add(panDisplayOptions);
        panDummy09.ClientArea.Controls.Add(groupBoxAppearance);
        resources.ApplyResources(panDummy09, "panDummy09");
        panDummy09.Name = "panDummy09";
        // 
        // picDPM3PlusLowerAreaWarning
        // 
        picDPM3PlusLowerAreaWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
        resources.ApplyResources(picDPM3PlusLowerAreaWarning, "picDPM3PlusLowerAreaWarning");
        picDPM3PlusLowerAreaWarning.Name = "picDPM3PlusLowerAreaWarning";
        picDPM3PlusLowerAreaWarning.TabStop = false;
        // 
        // checkBoxGenUsDateTimeFormat
        // 
        checkBoxGenUsDateTimeFormat.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxGenUsDateTimeFormat, "checkBoxGenUsDateTimeFormat");
        checkBoxGenUsDateTimeFormat.Name = "checkBoxGenUsDateTimeFormat";
        // 
        // panDisplayOptions
        // 
        panDisplayOptions.ClientArea.Controls.Add(groupBoxLowerArea);
        panDisplayOptions.ClientArea.Controls.Add(groupBoxRecordingTime);
        resources.ApplyResources(panDisplayOptions, "panDisplayOptions");
        panDisplayOptions.Name = "panDisplayOptions";
        // 
        // groupBoxLowerArea
        // 
        groupBoxLowerArea.Controls.Add(radioBtnFileName);
        groupBoxLowerArea.Controls.Add(radioBtnAuthorName);
        resources.ApplyResources(groupBoxLowerArea, "groupBoxLowerArea");
        groupBoxLowerArea.Name = "groupBoxLowerArea";
        groupBoxLowerArea.StyleLibraryName = "NEWSTYLESET";
        groupBoxLowerArea.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnFileName
        // 
        radioBtnFileName.BackColor = System.Drawing.Color.Transparent;
        radioBtnFileName.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnFileName, "radioBtnFileName");
        radioBtnFileName.Name = "radioBtnFileName";
        radioBtnFileName.UseVisualStyleBackColor = false;
        // 
        // radioBtnAuthorName
        // 
        radioBtnAuthorName.BackColor = System.Drawing.Color.Transparent;
        radioBtnAuthorName.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnAuthorName, "radioBtnAuthorName");
        radioBtnAuthorName.Name = "radioBtnAuthorName";
        radioBtnAuthorName.UseVisualStyleBackColor = false;
        // 
        // groupBoxRecordingTime
        // 
        groupBoxRecordingTime.Controls.Add(radioBtnRemainingTime);
        groupBoxRecordingTime.Controls.Add(radioBtnUsedTime);
        resources.ApplyResources(groupBoxRecordingTime, "groupBoxRecordingTime");
        groupBoxRecordingTime.Name = "groupBoxRecordingTime";
        groupBoxRecordingTime.StyleLibraryName = "NEWSTYLESET";
        groupBoxRecordingTime.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnRemainingTime
        // 
        radioBtnRemainingTime.BackColor = System.Drawing.Color.Transparent;
        radioBtnRemainingTime.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnRemainingTime, "radioBtnRemainingTime");
        radioBtnRemainingTime.Name = "radioBtnRemainingTime";
        radioBtnRemainingTime.UseVisualStyleBackColor = false;
        // 
        // radioBtnUsedTime
        // 
        radioBtnUsedTime.BackColor = System.Drawing.Color.Transparent;
        radioBtnUsedTime.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnUsedTime, "radioBtnUsedTime");
        radioBtnUsedTime.Name = "radioBtnUsedTime";
        radioBtnUsedTime.UseVisualStyleBackColor = false;
        // 
        // groupBoxAppearance
        // 
        groupBoxAppearance.Controls.Add(radioBtnAppearanceAdvancedDisplay);
        groupBoxAppearance.Controls.Add(radioBtnAppearanceStandardDisplay);
        resources.ApplyResources(groupBoxAppearance, "groupBoxAppearance");
        groupBoxAppearance.Name = "groupBoxAppearance";
        groupBoxAppearance.StyleLibraryName = "NEWSTYLESET";
        groupBoxAppearance.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnAppearanceAdvancedDisplay
        // 
        radioBtnAppearanceAdvancedDisplay.BackColor = System.Drawing.Color.Transparent;
        radioBtnAppearanceAdvancedDisplay.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnAppearanceAdvancedDisplay, "radioBtnAppearanceAdvancedDisplay");
        radioBtnAppearanceAdvancedDisplay.Name = "radioBtnAppearanceAdvancedDisplay";
        radioBtnAppearanceAdvancedDisplay.UseVisualStyleBackColor = false;
        // 
        // radioBtnAppearanceStandardDisplay
        // 
        radioBtnAppearanceStandardDisplay.BackColor = System.Drawing.Color.Transparent;
        radioBtnAppearanceStandardDisplay.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(radioBtnAppearanceStandardDisplay, "radioBtnAppearanceStandardDisplay");
        radioBtnAppearanceStandardDisplay.Name = "radioBtnAppearanceStandardDisplay";
        radioBtnAppearanceStandardDisplay.UseVisualStyleBackColor = false;
        // 
        // tpButtonConfiguration
        // 
        tpButtonConfiguration.Controls.Add(panDummy10);
        resources.ApplyResources(tpButtonConfiguration, "tpButtonConfiguration");
        tpButtonConfiguration.Name = "tpButtonConfiguration";
        // 
        // panDummy10
        // 
        panDummy10.ClientArea.Controls.Add(tabControlFunctionKeys);
        panDummy10.ClientArea.Controls.Add(groupBoxDPMButtons);
        resources.ApplyResources(panDummy10, "panDummy10");
        panDummy10.Name = "panDummy10";
        // 
        // tabControlFunctionKeys
        // 
        resources.ApplyResources(tabControlFunctionKeys, "tabControlFunctionKeys");
        tabControlFunctionKeys.Controls.Add(tabControlFunctionKeysSharedPage);
        tabControlFunctionKeys.Controls.Add(tpAdditionalFunctionKeys);
        tabControlFunctionKeys.Controls.Add(tp4PositionStyle);
        tabControlFunctionKeys.Controls.Add(tpBarcodeSettings);
        tabControlFunctionKeys.InterTabSpacing = new Infragistics.Win.DefaultableInteger(5);
        tabControlFunctionKeys.Name = "tabControlFunctionKeys";
        tabControlFunctionKeys.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            panTabControlFunctionKeysSharedFrame});
        tabControlFunctionKeys.SharedControlsPage = tabControlFunctionKeysSharedPage;
        tabControlFunctionKeys.SpaceBeforeTabs = new Infragistics.Win.DefaultableInteger(1);
        tabControlFunctionKeys.Style = UltraTabControlStyle.Flat;
        tabControlFunctionKeys.StyleLibraryName = "NEWSTYLESET";
        tabControlFunctionKeys.StyleSetName = "ULTRATABCONTROL";
        tabControlFunctionKeys.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
        ultraTab12.TabPage = tpAdditionalFunctionKeys;
        resources.ApplyResources(ultraTab12, "ultraTab12");
        ultraTab12.ForceApplyResources = "";
        ultraTab13.TabPage = tp4PositionStyle;
        resources.ApplyResources(ultraTab13, "ultraTab13");
        ultraTab13.ForceApplyResources = "";
        ultraTab14.TabPage = tpBarcodeSettings;
        resources.ApplyResources(ultraTab14, "ultraTab14");
        ultraTab14.ForceApplyResources = "";
        tabControlFunctionKeys.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab12,
            ultraTab13,
            ultraTab14});
        tabControlFunctionKeys.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
        tabControlFunctionKeys.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
        // 
        // tabControlFunctionKeysSharedPage
        // 
        tabControlFunctionKeysSharedPage.Controls.Add(panTabControlFunctionKeysSharedFrame);
        resources.ApplyResources(tabControlFunctionKeysSharedPage, "tabControlFunctionKeysSharedPage");
        tabControlFunctionKeysSharedPage.Name = "tabControlFunctionKeysSharedPage";
        // 
        // panTabControlFunctionKeysSharedFrame
        // 
        panTabControlFunctionKeysSharedFrame.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        resources.ApplyResources(panTabControlFunctionKeysSharedFrame, "panTabControlFunctionKeysSharedFrame");
        panTabControlFunctionKeysSharedFrame.Name = "panTabControlFunctionKeysSharedFrame";
        panTabControlFunctionKeysSharedFrame.StyleLibraryName = "NEWSTYLESET";
        panTabControlFunctionKeysSharedFrame.StyleSetName = "ULTRAPANEL_FRAME";
        // 
        // groupBoxDPMButtons
        // 
        resources.ApplyResources(groupBoxDPMButtons, "groupBoxDPMButtons");
        groupBoxDPMButtons.Controls.Add(labelCheckMarkIndicates);
        groupBoxDPMButtons.Controls.Add(checkBoxDELButton);
        groupBoxDPMButtons.Controls.Add(checkBoxINSOVRButton);
        groupBoxDPMButtons.Controls.Add(checkBoxLPButton);
        groupBoxDPMButtons.Name = "groupBoxDPMButtons";
        groupBoxDPMButtons.StyleLibraryName = "NEWSTYLESET";
        groupBoxDPMButtons.StyleSetName = "ULTRAGRPBOX";
        // 
        // labelCheckMarkIndicates
        // 
        resources.ApplyResources(labelCheckMarkIndicates, "labelCheckMarkIndicates");
        labelCheckMarkIndicates.Name = "labelCheckMarkIndicates";
        labelCheckMarkIndicates.StyleLibraryName = "NEWSTYLESET";
        labelCheckMarkIndicates.StyleSetName = "ULTRALABEL";
        // 
        // checkBoxDELButton
        // 
        checkBoxDELButton.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxDELButton, "checkBoxDELButton");
        checkBoxDELButton.Name = "checkBoxDELButton";
        // 
        // checkBoxINSOVRButton
        // 
        checkBoxINSOVRButton.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxINSOVRButton, "checkBoxINSOVRButton");
        checkBoxINSOVRButton.Name = "checkBoxINSOVRButton";
        // 
        // checkBoxLPButton
        // 
        resources.ApplyResources(checkBoxLPButton, "checkBoxLPButton");
        checkBoxLPButton.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxLPButton.Name = "checkBoxLPButton";
        // 
        // tpKwDefinition
        // 
        tpKwDefinition.Controls.Add(panDummy03);
        resources.ApplyResources(tpKwDefinition, "tpKwDefinition");
        tpKwDefinition.Name = "tpKwDefinition";
        // 
        // panDummy03
        // 
        panDummy03.ClientArea.Controls.Add(btnImportValues);
        panDummy03.ClientArea.Controls.Add(btnPasteValues);
        panDummy03.ClientArea.Controls.Add(btnTransferKeywords);
        panDummy03.ClientArea.Controls.Add(panGridKwStrings);
        panDummy03.ClientArea.Controls.Add(labelContent);
        panDummy03.ClientArea.Controls.Add(labelUsage);
        resources.ApplyResources(panDummy03, "panDummy03");
        panDummy03.Name = "panDummy03";
        // 
        // btnImportValues
        // 
        resources.ApplyResources(btnImportValues, "btnImportValues");
        btnImportValues.Name = "btnImportValues";
        btnImportValues.SizeChanged += new System.EventHandler(btnImportValues_SizeChanged);
        btnImportValues.Click += new System.EventHandler(btnImportValues_Click);
        // 
        // btnPasteValues
        // 
        resources.ApplyResources(btnPasteValues, "btnPasteValues");
        btnPasteValues.Name = "btnPasteValues";
        btnPasteValues.Click += new System.EventHandler(btnPasteValues_Click);
        // 
        // btnTransferKeywords
        // 
        resources.ApplyResources(btnTransferKeywords, "btnTransferKeywords");
        btnTransferKeywords.Name = "btnTransferKeywords";
        // 
        // panGridKwStrings
        // 
        resources.ApplyResources(panGridKwStrings, "panGridKwStrings");
        panGridKwStrings.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        panGridKwStrings.ClientArea.Controls.Add(dataGridKwStrings);
        panGridKwStrings.Name = "panGridKwStrings";
        panGridKwStrings.StyleLibraryName = "NEWSTYLESET";
        panGridKwStrings.StyleSetName = "ULTRAPANEL_FRAME";
        // 
        // dataGridKwStrings
        // 
        resources.ApplyResources(dataGridKwStrings, "dataGridKwStrings");
        dataGridKwStrings.Cursor = System.Windows.Forms.Cursors.Hand;
        dataGridKwStrings.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        dataGridKwStrings.Name = "dataGridKwStrings";
        dataGridKwStrings.StyleLibraryName = "NEWSTYLESET";
        dataGridKwStrings.StyleSetName = "ULTRAGRID";
        dataGridKwStrings.AfterCellActivate += new System.EventHandler(dataGridKwStrings_AfterCellActivate);
        dataGridKwStrings.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(dataGridKwStrings_AfterSelectChange);
        dataGridKwStrings.Leave += new System.EventHandler(dataGridKwStrings_Leave);
        // 
        // labelContent
        // 
        resources.ApplyResources(labelContent, "labelContent");
        labelContent.Name = "labelContent";
        labelContent.StyleLibraryName = "NEWSTYLESET";
        labelContent.StyleSetName = "ULTRALABEL";
        // 
        // labelUsage
        // 
        resources.ApplyResources(labelUsage, "labelUsage");
        labelUsage.Name = "labelUsage";
        labelUsage.StyleLibraryName = "NEWSTYLESET";
        labelUsage.StyleSetName = "ULTRALABEL";
        // 
        // tpKwOptions
        // 
        tpKwOptions.Controls.Add(panDummy04);
        resources.ApplyResources(tpKwOptions, "tpKwOptions");
        tpKwOptions.Name = "tpKwOptions";
        // 
        // panDummy04
        // 
        panDummy04.ClientArea.Controls.Add(checkBoxLinkedKw);
        panDummy04.ClientArea.Controls.Add(labelSelectOption);
        panDummy04.ClientArea.Controls.Add(checkBoxBcIntoKw);
        resources.ApplyResources(panDummy04, "panDummy04");
        panDummy04.Name = "panDummy04";
        // 
        // checkBoxLinkedKw
        // 
        resources.ApplyResources(checkBoxLinkedKw, "checkBoxLinkedKw");
        checkBoxLinkedKw.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxLinkedKw.Name = "checkBoxLinkedKw";
        // 
        // labelSelectOption
        // 
        resources.ApplyResources(labelSelectOption, "labelSelectOption");
        labelSelectOption.Name = "labelSelectOption";
        labelSelectOption.StyleLibraryName = "NEWSTYLESET";
        labelSelectOption.StyleSetName = "ULTRALABEL";
        // 
        // checkBoxBcIntoKw
        // 
        resources.ApplyResources(checkBoxBcIntoKw, "checkBoxBcIntoKw");
        checkBoxBcIntoKw.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxBcIntoKw.Name = "checkBoxBcIntoKw";
        // 
        // tpKwOptions9450
        // 
        tpKwOptions9450.Controls.Add(panDummy05);
        resources.ApplyResources(tpKwOptions9450, "tpKwOptions9450");
        tpKwOptions9450.Name = "tpKwOptions9450";
        // 
        // panDummy05
        // 
        panDummy05.ClientArea.Controls.Add(panGridKbOptions);
        panDummy05.ClientArea.Controls.Add(checkLinkedKw9450);
        panDummy05.ClientArea.Controls.Add(labelVcType);
        panDummy05.ClientArea.Controls.Add(comboBoxVcType);
        panDummy05.ClientArea.Controls.Add(labelSelectKws);
        resources.ApplyResources(panDummy05, "panDummy05");
        panDummy05.Name = "panDummy05";
        // 
        // panGridKbOptions
        // 
        resources.ApplyResources(panGridKbOptions, "panGridKbOptions");
        panGridKbOptions.ClientArea.Controls.Add(dataGridKbOptions);
        panGridKbOptions.Name = "panGridKbOptions";
        panGridKbOptions.StyleLibraryName = "NEWSTYLESET";
        panGridKbOptions.StyleSetName = "ULTRAPANEL_FRAME";
        // 
        // dataGridKbOptions
        // 
        resources.ApplyResources(dataGridKbOptions, "dataGridKbOptions");
        dataGridKbOptions.Cursor = System.Windows.Forms.Cursors.Default;
        dataGridKbOptions.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        dataGridKbOptions.Name = "dataGridKbOptions";
        dataGridKbOptions.StyleLibraryName = "NEWSTYLESET";
        dataGridKbOptions.StyleSetName = "ULTRAGRID";
        // 
        // checkLinkedKw9450
        // 
        resources.ApplyResources(checkLinkedKw9450, "checkLinkedKw9450");
        checkLinkedKw9450.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkLinkedKw9450.Name = "checkLinkedKw9450";
        // 
        // labelVcType
        // 
        resources.ApplyResources(labelVcType, "labelVcType");
        labelVcType.Name = "labelVcType";
        labelVcType.StyleLibraryName = "NEWSTYLESET";
        labelVcType.StyleSetName = "ULTRALABEL";
        // 
        // comboBoxVcType
        // 
        resources.ApplyResources(comboBoxVcType, "comboBoxVcType");
        comboBoxVcType.BackColor = System.Drawing.Color.White;
        comboBoxVcType.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        comboBoxVcType.Name = "comboBoxVcType";
        // 
        // labelSelectKws
        // 
        resources.ApplyResources(labelSelectKws, "labelSelectKws");
        labelSelectKws.Name = "labelSelectKws";
        labelSelectKws.StyleLibraryName = "NEWSTYLESET";
        labelSelectKws.StyleSetName = "ULTRALABEL";
        // 
        // tpDSSProEncryption
        // 
        tpDSSProEncryption.Controls.Add(panDummy08);
        resources.ApplyResources(tpDSSProEncryption, "tpDSSProEncryption");
        tpDSSProEncryption.Name = "tpDSSProEncryption";
        // 
        // panDummy08
        // 
        panDummy08.ClientArea.Controls.Add(groupBoxEncryptionSettings);
        resources.ApplyResources(panDummy08, "panDummy08");
        panDummy08.Name = "panDummy08";
        // 
        // groupBoxEncryptionSettings
        // 
        resources.ApplyResources(groupBoxEncryptionSettings, "groupBoxEncryptionSettings");
        groupBoxEncryptionSettings.Controls.Add(btnTransferEncryptionKeyToDevice);
        groupBoxEncryptionSettings.Controls.Add(labelWarningForEmptyMasterPassword);
        groupBoxEncryptionSettings.Controls.Add(radioBtnNoEncryption);
        groupBoxEncryptionSettings.Controls.Add(radioBtnUseMasterPwdForEncryption);
        groupBoxEncryptionSettings.Controls.Add(radioBtnUseEncryptionForSelectedAuthorProfile);
        groupBoxEncryptionSettings.Controls.Add(comboBoxSelectAuthorProfile);
        groupBoxEncryptionSettings.Name = "groupBoxEncryptionSettings";
        groupBoxEncryptionSettings.StyleLibraryName = "NEWSTYLESET";
        groupBoxEncryptionSettings.StyleSetName = "ULTRAGRPBOX";
        // 
        // btnTransferEncryptionKeyToDevice
        // 
        resources.ApplyResources(btnTransferEncryptionKeyToDevice, "btnTransferEncryptionKeyToDevice");
        btnTransferEncryptionKeyToDevice.Name = "btnTransferEncryptionKeyToDevice";
        // 
        // labelWarningForEmptyMasterPassword
        // 
        resources.ApplyResources(labelWarningForEmptyMasterPassword, "labelWarningForEmptyMasterPassword");
        labelWarningForEmptyMasterPassword.Name = "labelWarningForEmptyMasterPassword";
        labelWarningForEmptyMasterPassword.StyleLibraryName = "NEWSTYLESET";
        labelWarningForEmptyMasterPassword.StyleSetName = "ULTRALABEL";
        // 
        // radioBtnNoEncryption
        // 
        resources.ApplyResources(radioBtnNoEncryption, "radioBtnNoEncryption");
        radioBtnNoEncryption.BackColor = System.Drawing.Color.Transparent;
        radioBtnNoEncryption.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnNoEncryption.Name = "radioBtnNoEncryption";
        radioBtnNoEncryption.TabStop = true;
        radioBtnNoEncryption.UseVisualStyleBackColor = false;
        // 
        // radioBtnUseMasterPwdForEncryption
        // 
        resources.ApplyResources(radioBtnUseMasterPwdForEncryption, "radioBtnUseMasterPwdForEncryption");
        radioBtnUseMasterPwdForEncryption.BackColor = System.Drawing.Color.Transparent;
        radioBtnUseMasterPwdForEncryption.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnUseMasterPwdForEncryption.Name = "radioBtnUseMasterPwdForEncryption";
        radioBtnUseMasterPwdForEncryption.TabStop = true;
        radioBtnUseMasterPwdForEncryption.UseVisualStyleBackColor = false;
        // 
        // radioBtnUseEncryptionForSelectedAuthorProfile
        // 
        resources.ApplyResources(radioBtnUseEncryptionForSelectedAuthorProfile, "radioBtnUseEncryptionForSelectedAuthorProfile");
        radioBtnUseEncryptionForSelectedAuthorProfile.BackColor = System.Drawing.Color.Transparent;
        radioBtnUseEncryptionForSelectedAuthorProfile.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnUseEncryptionForSelectedAuthorProfile.Name = "radioBtnUseEncryptionForSelectedAuthorProfile";
        radioBtnUseEncryptionForSelectedAuthorProfile.TabStop = true;
        radioBtnUseEncryptionForSelectedAuthorProfile.UseVisualStyleBackColor = false;
        // 
        // comboBoxSelectAuthorProfile
        // 
        comboBoxSelectAuthorProfile.BackColor = System.Drawing.Color.White;
        comboBoxSelectAuthorProfile.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(comboBoxSelectAuthorProfile, "comboBoxSelectAuthorProfile");
        comboBoxSelectAuthorProfile.Name = "comboBoxSelectAuthorProfile";
        // 
        // tpDlSettings
        // 
        tpDlSettings.Controls.Add(panDummy06);
        resources.ApplyResources(tpDlSettings, "tpDlSettings");
        tpDlSettings.Name = "tpDlSettings";
        // 
        // panDummy06
        // 
        panDummy06.ClientArea.Controls.Add(panDownloadSettings);
        panDummy06.ClientArea.Controls.Add(panDownloadMode);
        resources.ApplyResources(panDummy06, "panDummy06");
        panDummy06.Name = "panDummy06";
        // 
        // panDownloadSettings
        // 
        panDownloadSettings.ClientArea.Controls.Add(groupBoxDlFileType);
        panDownloadSettings.ClientArea.Controls.Add(checkBoxDelFilesAfterDl);
        resources.ApplyResources(panDownloadSettings, "panDownloadSettings");
        panDownloadSettings.Name = "panDownloadSettings";
        // 
        // groupBoxDlFileType
        // 
        resources.ApplyResources(groupBoxDlFileType, "groupBoxDlFileType");
        groupBoxDlFileType.Controls.Add(textBoxFilesKw1);
        groupBoxDlFileType.Controls.Add(radioBtnFilesKw1);
        groupBoxDlFileType.Controls.Add(radioBtnFileSelection);
        groupBoxDlFileType.Controls.Add(radioBtnEOLFiles);
        groupBoxDlFileType.Controls.Add(radioBtnAllFiles);
        groupBoxDlFileType.Name = "groupBoxDlFileType";
        groupBoxDlFileType.StyleLibraryName = "NEWSTYLESET";
        groupBoxDlFileType.StyleSetName = "ULTRAGRPBOX";
        // 
        // textBoxFilesKw1
        // 
        resources.ApplyResources(textBoxFilesKw1, "textBoxFilesKw1");
        textBoxFilesKw1.MaxLength = MAX_KEYWORD_VALUE_CHARS;
        textBoxFilesKw1.Name = "textBoxFilesKw1";
        textBoxFilesKw1.StyleLibraryName = "NEWSTYLESET";
        textBoxFilesKw1.StyleSetName = "ULTRATEXTEDITOR";
        // 
        // radioBtnFilesKw1
        // 
        resources.ApplyResources(radioBtnFilesKw1, "radioBtnFilesKw1");
        radioBtnFilesKw1.BackColor = System.Drawing.Color.Transparent;
        radioBtnFilesKw1.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnFilesKw1.Name = "radioBtnFilesKw1";
        radioBtnFilesKw1.UseVisualStyleBackColor = false;
        // 
        // radioBtnFileSelection
        // 
        resources.ApplyResources(radioBtnFileSelection, "radioBtnFileSelection");
        radioBtnFileSelection.BackColor = System.Drawing.Color.Transparent;
        radioBtnFileSelection.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnFileSelection.Name = "radioBtnFileSelection";
        radioBtnFileSelection.UseVisualStyleBackColor = false;
        // 
        // radioBtnEOLFiles
        // 
        resources.ApplyResources(radioBtnEOLFiles, "radioBtnEOLFiles");
        radioBtnEOLFiles.BackColor = System.Drawing.Color.Transparent;
        radioBtnEOLFiles.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnEOLFiles.Name = "radioBtnEOLFiles";
        radioBtnEOLFiles.UseVisualStyleBackColor = false;
        // 
        // radioBtnAllFiles
        // 
        resources.ApplyResources(radioBtnAllFiles, "radioBtnAllFiles");
        radioBtnAllFiles.BackColor = System.Drawing.Color.Transparent;
        radioBtnAllFiles.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnAllFiles.Name = "radioBtnAllFiles";
        radioBtnAllFiles.UseVisualStyleBackColor = false;
        // 
        // checkBoxDelFilesAfterDl
        // 
        resources.ApplyResources(checkBoxDelFilesAfterDl, "checkBoxDelFilesAfterDl");
        checkBoxDelFilesAfterDl.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxDelFilesAfterDl.Name = "checkBoxDelFilesAfterDl";
        // 
        // panDownloadMode
        // 
        panDownloadMode.ClientArea.Controls.Add(groupBoxDlMode);
        resources.ApplyResources(panDownloadMode, "panDownloadMode");
        panDownloadMode.Name = "panDownloadMode";
        // 
        // groupBoxDlMode
        // 
        resources.ApplyResources(groupBoxDlMode, "groupBoxDlMode");
        groupBoxDlMode.Controls.Add(radioAfterDLVC);
        groupBoxDlMode.Controls.Add(radioBtnAfterConnecting);
        groupBoxDlMode.Name = "groupBoxDlMode";
        groupBoxDlMode.StyleLibraryName = "NEWSTYLESET";
        groupBoxDlMode.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioAfterDLVC
        // 
        resources.ApplyResources(radioAfterDLVC, "radioAfterDLVC");
        radioAfterDLVC.BackColor = System.Drawing.Color.Transparent;
        radioAfterDLVC.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioAfterDLVC.Name = "radioAfterDLVC";
        radioAfterDLVC.UseVisualStyleBackColor = false;
        // 
        // radioBtnAfterConnecting
        // 
        resources.ApplyResources(radioBtnAfterConnecting, "radioBtnAfterConnecting");
        radioBtnAfterConnecting.BackColor = System.Drawing.Color.Transparent;
        radioBtnAfterConnecting.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnAfterConnecting.Name = "radioBtnAfterConnecting";
        radioBtnAfterConnecting.UseVisualStyleBackColor = false;
        // 
        // tpProtection
        // 
        tpProtection.Controls.Add(panDummy07);
        resources.ApplyResources(tpProtection, "tpProtection");
        tpProtection.Name = "tpProtection";
        // 
        // panDummy07
        // 
        panDummy07.ClientArea.Controls.Add(labelProtection);
        panDummy07.ClientArea.Controls.Add(checkBoxProtectDevice);
        resources.ApplyResources(panDummy07, "panDummy07");
        panDummy07.Name = "panDummy07";
        // 
        // labelProtection
        // 
        resources.ApplyResources(labelProtection, "labelProtection");
        labelProtection.Name = "labelProtection";
        labelProtection.StyleLibraryName = "NEWSTYLESET";
        labelProtection.StyleSetName = "ULTRALABEL";
        // 
        // checkBoxProtectDevice
        // 
        resources.ApplyResources(checkBoxProtectDevice, "checkBoxProtectDevice");
        checkBoxProtectDevice.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxProtectDevice.Name = "checkBoxProtectDevice";
        // 
        // tpAdvanced
        // 
        tpAdvanced.Controls.Add(panDummy02);
        resources.ApplyResources(tpAdvanced, "tpAdvanced");
        tpAdvanced.Name = "tpAdvanced";
        // 
        // panDummy02
        // 
        panDummy02.ClientArea.Controls.Add(panAdvBackspace);
        panDummy02.ClientArea.Controls.Add(panAdvAcousticFeedBack);
        panDummy02.ClientArea.Controls.Add(panAdvMandatoryUserInputOptions);
        panDummy02.ClientArea.Controls.Add(panAdvAdditinalUserDefLabels);
        resources.ApplyResources(panDummy02, "panDummy02");
        panDummy02.Name = "panDummy02";
        // 
        // panAdvBackspace
        // 
        panAdvBackspace.ClientArea.Controls.Add(grpAdvBackspace);
        resources.ApplyResources(panAdvBackspace, "panAdvBackspace");
        panAdvBackspace.Name = "panAdvBackspace";
        // 
        // grpAdvBackspace
        // 
        resources.ApplyResources(grpAdvBackspace, "grpAdvBackspace");
        grpAdvBackspace.Controls.Add(cmbAdvBackspace);
        grpAdvBackspace.Controls.Add(labelAdvBackspaceDescription);
        grpAdvBackspace.Controls.Add(picDPM3PlusAdvBackspaceWarning);
        grpAdvBackspace.Name = "grpAdvBackspace";
        grpAdvBackspace.StyleLibraryName = "NEWSTYLESET";
        grpAdvBackspace.StyleSetName = "ULTRAGRPBOX";
        // 
        // cmbAdvBackspace
        // 
        cmbAdvBackspace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbAdvBackspace.FormattingEnabled = true;
        resources.ApplyResources(cmbAdvBackspace, "cmbAdvBackspace");
        cmbAdvBackspace.Name = "cmbAdvBackspace";
        // 
        // labelAdvBackspaceDescription
        // 
        resources.ApplyResources(labelAdvBackspaceDescription, "labelAdvBackspaceDescription");
        labelAdvBackspaceDescription.Name = "labelAdvBackspaceDescription";
        labelAdvBackspaceDescription.StyleLibraryName = "NEWSTYLESET";
        labelAdvBackspaceDescription.StyleSetName = "ULTRALABEL";
        // 
        // picDPM3PlusAdvBackspaceWarning
        // 
        picDPM3PlusAdvBackspaceWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
        resources.ApplyResources(picDPM3PlusAdvBackspaceWarning, "picDPM3PlusAdvBackspaceWarning");
        picDPM3PlusAdvBackspaceWarning.Name = "picDPM3PlusAdvBackspaceWarning";
        picDPM3PlusAdvBackspaceWarning.TabStop = false;
        // 
        // panAdvAcousticFeedBack
        // 
        panAdvAcousticFeedBack.ClientArea.Controls.Add(grpAcousticFeedback);
        resources.ApplyResources(panAdvAcousticFeedBack, "panAdvAcousticFeedBack");
        panAdvAcousticFeedBack.Name = "panAdvAcousticFeedBack";
        // 
        // grpAcousticFeedback
        // 
        resources.ApplyResources(grpAcousticFeedback, "grpAcousticFeedback");
        grpAcousticFeedback.Controls.Add(picDPM3PlusAcousticFeedbackWarning);
        grpAcousticFeedback.Controls.Add(lblAcousticFeedback);
        grpAcousticFeedback.Controls.Add(chkAcousticFeedback);
        grpAcousticFeedback.Name = "grpAcousticFeedback";
        grpAcousticFeedback.StyleLibraryName = "NEWSTYLESET";
        grpAcousticFeedback.StyleSetName = "ULTRAGRPBOX";
        // 
        // picDPM3PlusAcousticFeedbackWarning
        // 
        picDPM3PlusAcousticFeedbackWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
        resources.ApplyResources(picDPM3PlusAcousticFeedbackWarning, "picDPM3PlusAcousticFeedbackWarning");
        picDPM3PlusAcousticFeedbackWarning.Name = "picDPM3PlusAcousticFeedbackWarning";
        picDPM3PlusAcousticFeedbackWarning.TabStop = false;
        // 
        // lblAcousticFeedback
        // 
        resources.ApplyResources(lblAcousticFeedback, "lblAcousticFeedback");
        lblAcousticFeedback.Name = "lblAcousticFeedback";
        lblAcousticFeedback.StyleLibraryName = "NEWSTYLESET";
        lblAcousticFeedback.StyleSetName = "ULTRALABEL";
        // 
        // chkAcousticFeedback
        // 
        chkAcousticFeedback.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(chkAcousticFeedback, "chkAcousticFeedback");
        chkAcousticFeedback.Name = "chkAcousticFeedback";
        chkAcousticFeedback.UseVisualStyleBackColor = true;
        // 
        // panAdvMandatoryUserInputOptions
        // 
        panAdvMandatoryUserInputOptions.ClientArea.Controls.Add(groupBoxMandatoryUserInputOptions);
        resources.ApplyResources(panAdvMandatoryUserInputOptions, "panAdvMandatoryUserInputOptions");
        panAdvMandatoryUserInputOptions.Name = "panAdvMandatoryUserInputOptions";
        // 
        // groupBoxMandatoryUserInputOptions
        // 
        resources.ApplyResources(groupBoxMandatoryUserInputOptions, "groupBoxMandatoryUserInputOptions");
        groupBoxMandatoryUserInputOptions.Controls.Add(radioBtnKeyword);
        groupBoxMandatoryUserInputOptions.Controls.Add(radioBtnNone);
        groupBoxMandatoryUserInputOptions.Controls.Add(radioBtnSpecialInstruction);
        groupBoxMandatoryUserInputOptions.Controls.Add(radioBtnUserDefinedLabel);
        groupBoxMandatoryUserInputOptions.Name = "groupBoxMandatoryUserInputOptions";
        groupBoxMandatoryUserInputOptions.StyleLibraryName = "NEWSTYLESET";
        groupBoxMandatoryUserInputOptions.StyleSetName = "ULTRAGRPBOX";
        // 
        // radioBtnKeyword
        // 
        resources.ApplyResources(radioBtnKeyword, "radioBtnKeyword");
        radioBtnKeyword.BackColor = System.Drawing.Color.Transparent;
        radioBtnKeyword.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnKeyword.Name = "radioBtnKeyword";
        radioBtnKeyword.UseVisualStyleBackColor = false;
        // 
        // radioBtnNone
        // 
        resources.ApplyResources(radioBtnNone, "radioBtnNone");
        radioBtnNone.BackColor = System.Drawing.Color.Transparent;
        radioBtnNone.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnNone.Name = "radioBtnNone";
        radioBtnNone.UseVisualStyleBackColor = false;
        // 
        // radioBtnSpecialInstruction
        // 
        resources.ApplyResources(radioBtnSpecialInstruction, "radioBtnSpecialInstruction");
        radioBtnSpecialInstruction.BackColor = System.Drawing.Color.Transparent;
        radioBtnSpecialInstruction.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnSpecialInstruction.Name = "radioBtnSpecialInstruction";
        radioBtnSpecialInstruction.UseVisualStyleBackColor = false;
        // 
        // radioBtnUserDefinedLabel
        // 
        resources.ApplyResources(radioBtnUserDefinedLabel, "radioBtnUserDefinedLabel");
        radioBtnUserDefinedLabel.BackColor = System.Drawing.Color.Transparent;
        radioBtnUserDefinedLabel.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnUserDefinedLabel.Name = "radioBtnUserDefinedLabel";
        radioBtnUserDefinedLabel.UseVisualStyleBackColor = false;
        // 
        // panAdvAdditinalUserDefLabels
        // 
        panAdvAdditinalUserDefLabels.ClientArea.Controls.Add(labelUserDefinedLabels);
        panAdvAdditinalUserDefLabels.ClientArea.Controls.Add(numericUpDownUserDefinedLabels);
        resources.ApplyResources(panAdvAdditinalUserDefLabels, "panAdvAdditinalUserDefLabels");
        panAdvAdditinalUserDefLabels.Name = "panAdvAdditinalUserDefLabels";
        // 
        // labelUserDefinedLabels
        // 
        resources.ApplyResources(labelUserDefinedLabels, "labelUserDefinedLabels");
        labelUserDefinedLabels.Name = "labelUserDefinedLabels";
        labelUserDefinedLabels.StyleLibraryName = "NEWSTYLESET";
        labelUserDefinedLabels.StyleSetName = "ULTRALABEL";
        // 
        // numericUpDownUserDefinedLabels
        // 
        appearance4.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(appearance4, "appearance4");
        appearance4.ForceApplyResources = "";
        numericUpDownUserDefinedLabels.Appearance = appearance4;
        numericUpDownUserDefinedLabels.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(numericUpDownUserDefinedLabels, "numericUpDownUserDefinedLabels");
        numericUpDownUserDefinedLabels.MaxValue = 100;
        numericUpDownUserDefinedLabels.MinValue = 0;
        numericUpDownUserDefinedLabels.Name = "numericUpDownUserDefinedLabels";
        numericUpDownUserDefinedLabels.PromptChar = ' ';
        numericUpDownUserDefinedLabels.SpinButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
        numericUpDownUserDefinedLabels.StyleLibraryName = "NEWSTYLESET";
        numericUpDownUserDefinedLabels.StyleSetName = "ULTRANUMEDITOR";
        // 
        // tpDeviceSecurity
        // 
        tpDeviceSecurity.Controls.Add(groupBoxSecuritySettings);
        resources.ApplyResources(tpDeviceSecurity, "tpDeviceSecurity");
        tpDeviceSecurity.Name = "tpDeviceSecurity";
        // 
        // groupBoxSecuritySettings
        // 
        resources.ApplyResources(groupBoxSecuritySettings, "groupBoxSecuritySettings");
        groupBoxSecuritySettings.Controls.Add(panSecurity2);
        groupBoxSecuritySettings.Controls.Add(panSecurity);
        groupBoxSecuritySettings.Name = "groupBoxSecuritySettings";
        groupBoxSecuritySettings.StyleLibraryName = "NEWSTYLESET";
        groupBoxSecuritySettings.StyleSetName = "ULTRAGRPBOX";
        // 
        // panSecurity2
        // 
        resources.ApplyResources(panSecurity2, "panSecurity2");
        panSecurity2.ClientArea.Controls.Add(checkBoxGenOneFile);
        panSecurity2.ClientArea.Controls.Add(picDPM3PlusAppendModeWarning);
        panSecurity2.ClientArea.Controls.Add(checkBoxUseAppendMode);
        panSecurity2.ClientArea.Controls.Add(checkBoxProhibitFileAlteration);
        panSecurity2.Name = "panSecurity2";
        // 
        // picDPM3PlusAppendModeWarning
        // 
        picDPM3PlusAppendModeWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
        resources.ApplyResources(picDPM3PlusAppendModeWarning, "picDPM3PlusAppendModeWarning");
        picDPM3PlusAppendModeWarning.Name = "picDPM3PlusAppendModeWarning";
        picDPM3PlusAppendModeWarning.TabStop = false;
        // 
        // checkBoxUseAppendMode
        // 
        resources.ApplyResources(checkBoxUseAppendMode, "checkBoxUseAppendMode");
        checkBoxUseAppendMode.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxUseAppendMode.Name = "checkBoxUseAppendMode";
        // 
        // checkBoxProhibitFileAlteration
        // 
        resources.ApplyResources(checkBoxProhibitFileAlteration, "checkBoxProhibitFileAlteration");
        checkBoxProhibitFileAlteration.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        checkBoxProhibitFileAlteration.Name = "checkBoxProhibitFileAlteration";
        // 
        // panSecurity
        // 
        resources.ApplyResources(panSecurity, "panSecurity");
        panSecurity.ClientArea.Controls.Add(panInactivityPeriod);
        panSecurity.ClientArea.Controls.Add(labelRequiredPINCodeInput);
        panSecurity.ClientArea.Controls.Add(picDPM3PlusInactivityPeriodWarning);
        panSecurity.ClientArea.Controls.Add(labelEncryption);
        panSecurity.ClientArea.Controls.Add(buttonConfigurePINCode);
        panSecurity.ClientArea.Controls.Add(buttonConfigurePUKCode);
        panSecurity.Name = "panSecurity";
        // 
        // panInactivityPeriod
        // 
        resources.ApplyResources(panInactivityPeriod, "panInactivityPeriod");
        panInactivityPeriod.ClientArea.Controls.Add(numericUpDownLockingTimeAfterNoUsage);
        panInactivityPeriod.ClientArea.Controls.Add(radioBtnAtPowerOnOnly);
        panInactivityPeriod.ClientArea.Controls.Add(labelInactivityPeriod);
        panInactivityPeriod.ClientArea.Controls.Add(radioBtnAtPowerOnAndAfterInactivityPeriod);
        panInactivityPeriod.ClientArea.Controls.Add(labelMinutes);
        panInactivityPeriod.Name = "panInactivityPeriod";
        // 
        // numericUpDownLockingTimeAfterNoUsage
        // 
        appearance7.BackColor = System.Drawing.Color.White;
        numericUpDownLockingTimeAfterNoUsage.Appearance = appearance7;
        numericUpDownLockingTimeAfterNoUsage.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(numericUpDownLockingTimeAfterNoUsage, "numericUpDownLockingTimeAfterNoUsage");
        numericUpDownLockingTimeAfterNoUsage.MaxValue = 99;
        numericUpDownLockingTimeAfterNoUsage.MinValue = 1;
        numericUpDownLockingTimeAfterNoUsage.Name = "numericUpDownLockingTimeAfterNoUsage";
        numericUpDownLockingTimeAfterNoUsage.PromptChar = ' ';
        numericUpDownLockingTimeAfterNoUsage.SpinButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
        numericUpDownLockingTimeAfterNoUsage.StyleLibraryName = "NEWSTYLESET";
        numericUpDownLockingTimeAfterNoUsage.StyleSetName = "ULTRANUMEDITOR";
        numericUpDownLockingTimeAfterNoUsage.Value = MAX_KEYWORD_VALUE_CHARS;
        // 
        // radioBtnAtPowerOnOnly
        // 
        resources.ApplyResources(radioBtnAtPowerOnOnly, "radioBtnAtPowerOnOnly");
        radioBtnAtPowerOnOnly.BackColor = System.Drawing.Color.Transparent;
        radioBtnAtPowerOnOnly.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnAtPowerOnOnly.Name = "radioBtnAtPowerOnOnly";
        radioBtnAtPowerOnOnly.TabStop = true;
        radioBtnAtPowerOnOnly.UseVisualStyleBackColor = true;
        // 
        // labelInactivityPeriod
        // 
        resources.ApplyResources(labelInactivityPeriod, "labelInactivityPeriod");
        labelInactivityPeriod.Name = "labelInactivityPeriod";
        labelInactivityPeriod.StyleLibraryName = "NEWSTYLESET";
        labelInactivityPeriod.StyleSetName = "ULTRALABEL";
        // 
        // radioBtnAtPowerOnAndAfterInactivityPeriod
        // 
        resources.ApplyResources(radioBtnAtPowerOnAndAfterInactivityPeriod, "radioBtnAtPowerOnAndAfterInactivityPeriod");
        radioBtnAtPowerOnAndAfterInactivityPeriod.BackColor = System.Drawing.Color.Transparent;
        radioBtnAtPowerOnAndAfterInactivityPeriod.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        radioBtnAtPowerOnAndAfterInactivityPeriod.Name = "radioBtnAtPowerOnAndAfterInactivityPeriod";
        radioBtnAtPowerOnAndAfterInactivityPeriod.TabStop = true;
        radioBtnAtPowerOnAndAfterInactivityPeriod.UseVisualStyleBackColor = true;
        // 
        // labelMinutes
        // 
        resources.ApplyResources(labelMinutes, "labelMinutes");
        labelMinutes.Name = "labelMinutes";
        labelMinutes.StyleLibraryName = "NEWSTYLESET";
        labelMinutes.StyleSetName = "ULTRALABEL";
        // 
        // labelRequiredPINCodeInput
        // 
        resources.ApplyResources(labelRequiredPINCodeInput, "labelRequiredPINCodeInput");
        labelRequiredPINCodeInput.Name = "labelRequiredPINCodeInput";
        labelRequiredPINCodeInput.StyleLibraryName = "NEWSTYLESET";
        labelRequiredPINCodeInput.StyleSetName = "ULTRALABEL";
        // 
        // picDPM3PlusInactivityPeriodWarning
        // 
        picDPM3PlusInactivityPeriodWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
        resources.ApplyResources(picDPM3PlusInactivityPeriodWarning, "picDPM3PlusInactivityPeriodWarning");
        picDPM3PlusInactivityPeriodWarning.Name = "picDPM3PlusInactivityPeriodWarning";
        picDPM3PlusInactivityPeriodWarning.TabStop = false;
        // 
        // labelEncryption
        // 
        resources.ApplyResources(labelEncryption, "labelEncryption");
        labelEncryption.Name = "labelEncryption";
        labelEncryption.StyleLibraryName = "NEWSTYLESET";
        labelEncryption.StyleSetName = "ULTRALABEL";
        // 
        // buttonConfigurePINCode
        // 
        resources.ApplyResources(buttonConfigurePINCode, "buttonConfigurePINCode");
        buttonConfigurePINCode.Name = "buttonConfigurePINCode";
        // 
        // buttonConfigurePUKCode
        // 
        resources.ApplyResources(buttonConfigurePUKCode, "buttonConfigurePUKCode");
        buttonConfigurePUKCode.Name = "buttonConfigurePUKCode";
        // 
        // ultraTabControl
        // 
        ultraTabControl.Controls.Add(ultraTabSharedControlsPage1);
        ultraTabControl.Controls.Add(tpGeneral);
        ultraTabControl.Controls.Add(tpDisplay);
        ultraTabControl.Controls.Add(tpButtonConfiguration);
        ultraTabControl.Controls.Add(tpKwDefinition);
        ultraTabControl.Controls.Add(tpKwOptions);
        ultraTabControl.Controls.Add(tpKwOptions9450);
        ultraTabControl.Controls.Add(tpDSSProEncryption);
        ultraTabControl.Controls.Add(tpDlSettings);
        ultraTabControl.Controls.Add(tpProtection);
        ultraTabControl.Controls.Add(tpAdvanced);
        ultraTabControl.Controls.Add(tpDeviceSecurity);
        resources.ApplyResources(ultraTabControl, "ultraTabControl");
        ultraTabControl.Name = "ultraTabControl";
        ultraTabControl.SharedControlsPage = ultraTabSharedControlsPage1;
        ultraTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
        ultraTab1.Key = "tpGeneral";
        ultraTab1.TabPage = tpGeneral;
        resources.ApplyResources(ultraTab1, "ultraTab1");
        ultraTab1.ForceApplyResources = "";
        ultraTab2.Key = "tpDisplay";
        ultraTab2.TabPage = tpDisplay;
        resources.ApplyResources(ultraTab2, "ultraTab2");
        ultraTab2.ForceApplyResources = "";
        ultraTab3.Key = "tpButtonConfiguration";
        ultraTab3.TabPage = tpButtonConfiguration;
        resources.ApplyResources(ultraTab3, "ultraTab3");
        ultraTab3.ForceApplyResources = "";
        ultraTab4.Key = "tpKwDefinition";
        ultraTab4.TabPage = tpKwDefinition;
        resources.ApplyResources(ultraTab4, "ultraTab4");
        ultraTab4.ForceApplyResources = "";
        ultraTab5.Key = "tpKwOptions";
        ultraTab5.TabPage = tpKwOptions;
        resources.ApplyResources(ultraTab5, "ultraTab5");
        ultraTab5.ForceApplyResources = "";
        ultraTab6.Key = "tpKwOptions9450";
        ultraTab6.TabPage = tpKwOptions9450;
        resources.ApplyResources(ultraTab6, "ultraTab6");
        ultraTab6.ForceApplyResources = "";
        ultraTab7.Key = "tpDSSProEncryption";
        ultraTab7.TabPage = tpDSSProEncryption;
        resources.ApplyResources(ultraTab7, "ultraTab7");
        ultraTab7.ForceApplyResources = "";
        ultraTab8.Key = "tpDlSettings";
        ultraTab8.TabPage = tpDlSettings;
        resources.ApplyResources(ultraTab8, "ultraTab8");
        ultraTab8.ForceApplyResources = "";
        ultraTab9.Key = "tpProtection";
        ultraTab9.TabPage = tpProtection;
        resources.ApplyResources(ultraTab9, "ultraTab9");
        ultraTab9.ForceApplyResources = "";
        ultraTab10.Key = "tpAdvanced";
        ultraTab10.TabPage = tpAdvanced;
        resources.ApplyResources(ultraTab10, "ultraTab10");
        ultraTab10.ForceApplyResources = "";
        ultraTab11.Key = "tpDeviceSecurity";
        ultraTab11.TabPage = tpDeviceSecurity;
        resources.ApplyResources(ultraTab11, "ultraTab11");
        ultraTab11.ForceApplyResources = "";
        ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11});
        ultraTabControl.TabStop = false;
        // 
        // ultraTabSharedControlsPage1
        // 
        resources.ApplyResources(ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
        ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
        // 
        // toolTipManager
        // 
        toolTipManager.AutoPopDelay = 15000;
        toolTipManager.ContainingControl = this;
        toolTipManager.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
        // 
        // checkBoxGenOneFile
        // 
        checkBoxGenOneFile.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        resources.ApplyResources(checkBoxGenOneFile, "checkBoxGenOneFile");
        checkBoxGenOneFile.Name = "checkBoxGenOneFile";
        checkBoxGenOneFile.CheckedChanged += checkBoxGenOneFile_Click;
        // 
        // $this
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Name = "DPMAdvSett";
        panTree.ClientArea.ResumeLayout(false);
        panTree.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(tree)).EndInit();
        panRight.ClientArea.ResumeLayout(false);
        panRight.ResumeLayout(false);
        panAll.ClientArea.ResumeLayout(false);
        panAll.ResumeLayout(false);
        tpAdditionalFunctionKeys.ResumeLayout(false);
        tp4PositionStyle.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(pictureBoxZentevikClassic)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(pictureBoxGrundig)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(pictureBoxZentevik)).EndInit();
        tpBarcodeSettings.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxBarcodeScanButton)).EndInit();
        groupBoxBarcodeScanButton.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxBarcodeScanMode)).EndInit();
        groupBoxBarcodeScanMode.ResumeLayout(false);
        tpGeneral.ResumeLayout(false);
        panDummy01.ClientArea.ResumeLayout(false);
        panDummy01.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxDSSMode)).EndInit();
        groupBoxDSSMode.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxFileName)).EndInit();
        groupBoxFileName.ResumeLayout(false);
        groupBoxFileName.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(textBoxFileNamePrefixString)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(groupBoxMicrophoneSensitivity)).EndInit();
        groupBoxMicrophoneSensitivity.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxDictNumber)).EndInit();
        groupBoxDictNumber.ResumeLayout(false);
        groupBoxDictNumber.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(numericUpDownDictationNumberNewSequenceValue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(groupBoxRecordingFormat)).EndInit();
        groupBoxRecordingFormat.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusQPFormatWarning)).EndInit();
        tpDisplay.ResumeLayout(false);
        panDummy09.ClientArea.ResumeLayout(false);
        panDummy09.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusLowerAreaWarning)).EndInit();
        panDisplayOptions.ClientArea.ResumeLayout(false);
        panDisplayOptions.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxLowerArea)).EndInit();
        groupBoxLowerArea.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxRecordingTime)).EndInit();
        groupBoxRecordingTime.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxAppearance)).EndInit();
        groupBoxAppearance.ResumeLayout(false);
        tpButtonConfiguration.ResumeLayout(false);
        panDummy10.ClientArea.ResumeLayout(false);
        panDummy10.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(tabControlFunctionKeys)).EndInit();
        tabControlFunctionKeys.ResumeLayout(false);
        tabControlFunctionKeysSharedPage.ResumeLayout(false);
        panTabControlFunctionKeysSharedFrame.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxDPMButtons)).EndInit();
        groupBoxDPMButtons.ResumeLayout(false);
        tpKwDefinition.ResumeLayout(false);
        panDummy03.ClientArea.ResumeLayout(false);
        panDummy03.ClientArea.PerformLayout();
        panDummy03.ResumeLayout(false);
        panGridKwStrings.ClientArea.ResumeLayout(false);
        panGridKwStrings.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(dataGridKwStrings)).EndInit();
        tpKwOptions.ResumeLayout(false);
        panDummy04.ClientArea.ResumeLayout(false);
        panDummy04.ResumeLayout(false);
        tpKwOptions9450.ResumeLayout(false);
        panDummy05.ClientArea.ResumeLayout(false);
        panDummy05.ResumeLayout(false);
        panGridKbOptions.ClientArea.ResumeLayout(false);
        panGridKbOptions.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(dataGridKbOptions)).EndInit();
        tpDSSProEncryption.ResumeLayout(false);
        panDummy08.ClientArea.ResumeLayout(false);
        panDummy08.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxEncryptionSettings)).EndInit();
        groupBoxEncryptionSettings.ResumeLayout(false);
        groupBoxEncryptionSettings.PerformLayout();
        tpDlSettings.ResumeLayout(false);
        panDummy06.ClientArea.ResumeLayout(false);
        panDummy06.ResumeLayout(false);
        panDownloadSettings.ClientArea.ResumeLayout(false);
        panDownloadSettings.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxDlFileType)).EndInit();
        groupBoxDlFileType.ResumeLayout(false);
        groupBoxDlFileType.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(textBoxFilesKw1)).EndInit();
        panDownloadMode.ClientArea.ResumeLayout(false);
        panDownloadMode.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxDlMode)).EndInit();
        groupBoxDlMode.ResumeLayout(false);
        tpProtection.ResumeLayout(false);
        panDummy07.ClientArea.ResumeLayout(false);
        panDummy07.ResumeLayout(false);
        tpAdvanced.ResumeLayout(false);
        panDummy02.ClientArea.ResumeLayout(false);
        panDummy02.ResumeLayout(false);
        panAdvBackspace.ClientArea.ResumeLayout(false);
        panAdvBackspace.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(grpAdvBackspace)).EndInit();
        grpAdvBackspace.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusAdvBackspaceWarning)).EndInit();
        panAdvAcousticFeedBack.ClientArea.ResumeLayout(false);
        panAdvAcousticFeedBack.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(grpAcousticFeedback)).EndInit();
        grpAcousticFeedback.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusAcousticFeedbackWarning)).EndInit();
        panAdvMandatoryUserInputOptions.ClientArea.ResumeLayout(false);
        panAdvMandatoryUserInputOptions.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxMandatoryUserInputOptions)).EndInit();
        groupBoxMandatoryUserInputOptions.ResumeLayout(false);
        panAdvAdditinalUserDefLabels.ClientArea.ResumeLayout(false);
        panAdvAdditinalUserDefLabels.ClientArea.PerformLayout();
        panAdvAdditinalUserDefLabels.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(numericUpDownUserDefinedLabels)).EndInit();
        tpDeviceSecurity.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupBoxSecuritySettings)).EndInit();
        groupBoxSecuritySettings.ResumeLayout(false);
        panSecurity2.ClientArea.ResumeLayout(false);
        panSecurity2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusAppendModeWarning)).EndInit();
        panSecurity.ClientArea.ResumeLayout(false);
        panSecurity.ResumeLayout(false);
        panInactivityPeriod.ClientArea.ResumeLayout(false);
        panInactivityPeriod.ClientArea.PerformLayout();
        panInactivityPeriod.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(numericUpDownLockingTimeAfterNoUsage)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picDPM3PlusInactivityPeriodWarning)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(ultraTabControl)).EndInit();
        ultraTabControl.ResumeLayout(false);
        ResumeLayout(false);

	}
}
