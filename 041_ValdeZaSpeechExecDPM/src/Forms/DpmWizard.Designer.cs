namespace ValdeZa.SpeechExec.DPM.Forms
{
    partial class DpmWizard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter( "DpmWizard", "Dispose", "{0}", new object[] { disposing });

            if (disposing)
            {
                if (_controlAccessHelper != null)
                {
                    _controlAccessHelper.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValdeZa.SpeechExec.DPM.Forms.DpmWizard));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.labelWelcome = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpDPMSettings = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.checkBoxGenRecNotify = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.checkBoxGenOneFile = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.checkBoxGenVARecording = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.checkBoxGenDeviceBeep = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.checkBoxGenUsDateTimeFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.labelDPMSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpAppearance = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.picDPM3PlusLowerAreaWarning = new System.Windows.Forms.PictureBox();
            this.groupBoxLowerArea = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioBtnFileName = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnAuthorName = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.labelAppearance = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.grpDisplayMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioBtnAppearanceStandardDisplay = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnAppearanceAdvancedDisplay = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.pictureBoxAdvancedDisplay = new System.Windows.Forms.PictureBox();
            this.pictureBoxStandardDisplay = new System.Windows.Forms.PictureBox();
            this.tpRecFormatAndMicSens = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.picDPM3PlusAppendModeWarning = new System.Windows.Forms.PictureBox();
            this.checkBoxAppendMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.groupBoxDSSMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioBtnDSSProMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnDSSMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.checkBoxEnableNoiseReduction = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.groupBoxMicrophoneSensitivity = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioBtnMicrophoneSensitivityHigh = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnMicrophoneSensitivityMedium = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnMicrophoneSensitivityLow = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.groupBoxRecordingFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.picDPM3PlusQPFormatWarning = new System.Windows.Forms.PictureBox();
            this.checkBoxEnablePCM = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.comboBoxRecordingFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.labelRecFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpDPMFileNames = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.groupBoxFileName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioBtnFileNameKeyword1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnFileNamePrefix = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.textBoxFileNamePrefixString = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.groupBoxDictationNumber = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.numericUpDownDictationNumberNewSequenceValue = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.radioBtnDictationNumberContinueExisitng = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnDictationNumberStartNew = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.labelFilenames = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpKwDefinition = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.panKeywordsGrid = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.labelKwdefinition9220 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.labelKwDefinition = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpDlModeAndFileType = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.pnlDownloadSettings = new Infragistics.Win.Misc.UltraPanel();
            this.groupBoxDlFileType = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.textBoxFilesKw1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.radioBtnFilesKw1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnAllFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnEOLFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnFileSelection = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.pnlDownloadMode = new Infragistics.Win.Misc.UltraPanel();
            this.groupBoxDlMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioAfterDLVC = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnAfterConnecting = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.checkBoxDelFilesAfterDl = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.labelDownloadmode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpRecTime = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.groupBoxRecordingTime = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioBtnRemainingTime = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnUsedTime = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.labelRecTime = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpDPMButtons = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.checkBoxDELButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.checkBoxINSOVRButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.checkBoxLPButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.labelDpmButtons = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpProtection = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.checkBoxProtectDevice = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.labelProtection = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpCompleted = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.labelCompleted = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpBarcodeSettings = new ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage();
            this.labelBarcodeSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.groupBoxBarcodeScanButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.labelBCScanButtonNote = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.comboBoxSelectBarcodeScanButton = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.groupBoxBarcodeScanMode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radioBtnKeyboard = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radioBtnBarcodeEvent = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.labelWelcomeTitle = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tabPage1.SuspendLayout();
            this.WizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpWizardFrame)).BeginInit();
            this.grpWizardFrame.SuspendLayout();
            this.tpDPMSettings.SuspendLayout();
            this.tpAppearance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDPM3PlusLowerAreaWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxLowerArea)).BeginInit();
            this.groupBoxLowerArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDisplayMode)).BeginInit();
            this.grpDisplayMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvancedDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStandardDisplay)).BeginInit();
            this.tpRecFormatAndMicSens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDPM3PlusAppendModeWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDSSMode)).BeginInit();
            this.groupBoxDSSMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxMicrophoneSensitivity)).BeginInit();
            this.groupBoxMicrophoneSensitivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRecordingFormat)).BeginInit();
            this.groupBoxRecordingFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDPM3PlusQPFormatWarning)).BeginInit();
            this.tpDPMFileNames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFileName)).BeginInit();
            this.groupBoxFileName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFileNamePrefixString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDictationNumber)).BeginInit();
            this.groupBoxDictationNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDictationNumberNewSequenceValue)).BeginInit();
            this.tpKwDefinition.SuspendLayout();
            this.panKeywordsGrid.ClientArea.SuspendLayout();
            this.panKeywordsGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.tpDlModeAndFileType.SuspendLayout();
            this.pnlDownloadSettings.ClientArea.SuspendLayout();
            this.pnlDownloadSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDlFileType)).BeginInit();
            this.groupBoxDlFileType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFilesKw1)).BeginInit();
            this.pnlDownloadMode.ClientArea.SuspendLayout();
            this.pnlDownloadMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDlMode)).BeginInit();
            this.groupBoxDlMode.SuspendLayout();
            this.tpRecTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRecordingTime)).BeginInit();
            this.groupBoxRecordingTime.SuspendLayout();
            this.tpDPMButtons.SuspendLayout();
            this.tpProtection.SuspendLayout();
            this.tpCompleted.SuspendLayout();
            this.tpBarcodeSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBarcodeScanButton)).BeginInit();
            this.groupBoxBarcodeScanButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBarcodeScanMode)).BeginInit();
            this.groupBoxBarcodeScanMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // WizardTitle
            // 
            this.WizardTitle.BackColor = System.Drawing.SystemColors.Window;
            this.WizardTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.WizardTitle, "WizardTitle");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelWelcome);
            this.tabPage1.Controls.Add(this.labelWelcomeTitle);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // btnFinish
            // 
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            // 
            // WizardControl1
            // 
            this.WizardControl1.Controls.Add(this.tpBarcodeSettings);
            this.WizardControl1.Controls.Add(this.tpDPMSettings);
            this.WizardControl1.Controls.Add(this.tpDPMButtons);
            this.WizardControl1.Controls.Add(this.tpRecFormatAndMicSens);
            this.WizardControl1.Controls.Add(this.tpAppearance);
            this.WizardControl1.Controls.Add(this.tpDPMFileNames);
            this.WizardControl1.Controls.Add(this.tpKwDefinition);
            this.WizardControl1.Controls.Add(this.tpDlModeAndFileType);
            this.WizardControl1.Controls.Add(this.tpRecTime);
            this.WizardControl1.Controls.Add(this.tpProtection);
            this.WizardControl1.Controls.Add(this.tpCompleted);
            this.WizardControl1.Controls.SetChildIndex(this.tpCompleted, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpProtection, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpRecTime, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpDlModeAndFileType, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpKwDefinition, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpDPMFileNames, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpAppearance, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpRecFormatAndMicSens, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpDPMButtons, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpDPMSettings, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tpBarcodeSettings, 0);
            this.WizardControl1.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // labelWelcome
            // 
            resources.ApplyResources(this.labelWelcome, "labelWelcome");
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.StyleLibraryName = "NEWSTYLESET";
            this.labelWelcome.StyleSetName = "ULTRALABEL";
            // 
            // tpDPMSettings
            // 
            this.tpDPMSettings.BackColor = System.Drawing.Color.White;
            this.tpDPMSettings.Controls.Add(this.checkBoxGenRecNotify);
            this.tpDPMSettings.Controls.Add(this.checkBoxGenOneFile);
            this.tpDPMSettings.Controls.Add(this.checkBoxGenVARecording);
            this.tpDPMSettings.Controls.Add(this.checkBoxGenDeviceBeep);
            this.tpDPMSettings.Controls.Add(this.checkBoxGenUsDateTimeFormat);
            this.tpDPMSettings.Controls.Add(this.labelDPMSettings);
            resources.ApplyResources(this.tpDPMSettings, "tpDPMSettings");
            this.tpDPMSettings.Name = "tpDPMSettings";
            // 
            // checkBoxGenRecNotify
            // 
            resources.ApplyResources(this.checkBoxGenRecNotify, "checkBoxGenRecNotify");
            this.checkBoxGenRecNotify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.checkBoxGenRecNotify.Name = "checkBoxGenRecNotify";
            // 
            // checkBoxGenOneFile
            // 
            resources.ApplyResources(this.checkBoxGenOneFile, "checkBoxGenOneFile");
            this.checkBoxGenOneFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.checkBoxGenOneFile.Name = "checkBoxGenOneFile";
            // 
            // checkBoxGenVARecording
            // 
            resources.ApplyResources(this.checkBoxGenVARecording, "checkBoxGenVARecording");
            this.checkBoxGenVARecording.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.checkBoxGenVARecording.Name = "checkBoxGenVARecording";
            // 
            // checkBoxGenDeviceBeep
            // 
            resources.ApplyResources(this.checkBoxGenDeviceBeep, "checkBoxGenDeviceBeep");
            this.checkBoxGenDeviceBeep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.checkBoxGenDeviceBeep.Name = "checkBoxGenDeviceBeep";
            // 
            // checkBoxGenUsDateTimeFormat
            // 
            resources.ApplyResources(this.checkBoxGenUsDateTimeFormat, "checkBoxGenUsDateTimeFormat");
            this.checkBoxGenUsDateTimeFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.checkBoxGenUsDateTimeFormat.Name = "checkBoxGenUsDateTimeFormat";
            // 
            // labelDPMSettings
            // 
            resources.ApplyResources(this.labelDPMSettings, "labelDPMSettings");
            this.labelDPMSettings.Name = "labelDPMSettings";
            this.labelDPMSettings.StyleLibraryName = "NEWSTYLESET";
            this.labelDPMSettings.StyleSetName = "ULTRALABEL";
            // 
            // tpAppearance
            // 
            this.tpAppearance.BackColor = System.Drawing.Color.White;
            this.tpAppearance.Controls.Add(this.picDPM3PlusLowerAreaWarning);
            this.tpAppearance.Controls.Add(this.groupBoxLowerArea);
            this.tpAppearance.Controls.Add(this.labelAppearance);
            this.tpAppearance.Controls.Add(this.grpDisplayMode);
            resources.ApplyResources(this.tpAppearance, "tpAppearance");
            this.tpAppearance.Name = "tpAppearance";
            // 
            // picDPM3PlusLowerAreaWarning
            // 
            this.picDPM3PlusLowerAreaWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
            resources.ApplyResources(this.picDPM3PlusLowerAreaWarning, "picDPM3PlusLowerAreaWarning");
            this.picDPM3PlusLowerAreaWarning.Name = "picDPM3PlusLowerAreaWarning";
            this.picDPM3PlusLowerAreaWarning.TabStop = false;
            // 
            // groupBoxLowerArea
            // 
            this.groupBoxLowerArea.Controls.Add(this.radioBtnFileName);
            this.groupBoxLowerArea.Controls.Add(this.radioBtnAuthorName);
            resources.ApplyResources(this.groupBoxLowerArea, "groupBoxLowerArea");
            this.groupBoxLowerArea.Name = "groupBoxLowerArea";
            this.groupBoxLowerArea.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxLowerArea.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioBtnFileName
            // 
            this.radioBtnFileName.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnFileName, "radioBtnFileName");
            this.radioBtnFileName.Name = "radioBtnFileName";
            this.radioBtnFileName.UseVisualStyleBackColor = false;
            // 
            // radioBtnAuthorName
            // 
            this.radioBtnAuthorName.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnAuthorName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnAuthorName, "radioBtnAuthorName");
            this.radioBtnAuthorName.Name = "radioBtnAuthorName";
            this.radioBtnAuthorName.UseVisualStyleBackColor = false;
            // 
            // labelAppearance
            // 
            resources.ApplyResources(this.labelAppearance, "labelAppearance");
            this.labelAppearance.Name = "labelAppearance";
            this.labelAppearance.StyleLibraryName = "NEWSTYLESET";
            this.labelAppearance.StyleSetName = "ULTRALABEL";
            // 
            // grpDisplayMode
            // 
            this.grpDisplayMode.Controls.Add(this.radioBtnAppearanceStandardDisplay);
            this.grpDisplayMode.Controls.Add(this.radioBtnAppearanceAdvancedDisplay);
            this.grpDisplayMode.Controls.Add(this.pictureBoxAdvancedDisplay);
            this.grpDisplayMode.Controls.Add(this.pictureBoxStandardDisplay);
            resources.ApplyResources(this.grpDisplayMode, "grpDisplayMode");
            this.grpDisplayMode.Name = "grpDisplayMode";
            this.grpDisplayMode.StyleLibraryName = "NEWSTYLESET";
            this.grpDisplayMode.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioBtnAppearanceStandardDisplay
            // 
            this.radioBtnAppearanceStandardDisplay.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnAppearanceStandardDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnAppearanceStandardDisplay, "radioBtnAppearanceStandardDisplay");
            this.radioBtnAppearanceStandardDisplay.Name = "radioBtnAppearanceStandardDisplay";
            this.radioBtnAppearanceStandardDisplay.UseVisualStyleBackColor = false;
            // 
            // radioBtnAppearanceAdvancedDisplay
            // 
            this.radioBtnAppearanceAdvancedDisplay.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnAppearanceAdvancedDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnAppearanceAdvancedDisplay, "radioBtnAppearanceAdvancedDisplay");
            this.radioBtnAppearanceAdvancedDisplay.Name = "radioBtnAppearanceAdvancedDisplay";
            this.radioBtnAppearanceAdvancedDisplay.UseVisualStyleBackColor = false;
            // 
            // pictureBoxAdvancedDisplay
            // 
            resources.ApplyResources(this.pictureBoxAdvancedDisplay, "pictureBoxAdvancedDisplay");
            this.pictureBoxAdvancedDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAdvancedDisplay.Name = "pictureBoxAdvancedDisplay";
            this.pictureBoxAdvancedDisplay.TabStop = false;
            // 
            // pictureBoxStandardDisplay
            // 
            this.pictureBoxStandardDisplay.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureBoxStandardDisplay, "pictureBoxStandardDisplay");
            this.pictureBoxStandardDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxStandardDisplay.Name = "pictureBoxStandardDisplay";
            this.pictureBoxStandardDisplay.TabStop = false;
            // 
            // tpRecFormatAndMicSens
            // 
            this.tpRecFormatAndMicSens.BackColor = System.Drawing.Color.White;
            this.tpRecFormatAndMicSens.Controls.Add(this.picDPM3PlusAppendModeWarning);
            this.tpRecFormatAndMicSens.Controls.Add(this.checkBoxAppendMode);
            this.tpRecFormatAndMicSens.Controls.Add(this.groupBoxDSSMode);
            this.tpRecFormatAndMicSens.Controls.Add(this.checkBoxEnableNoiseReduction);
            this.tpRecFormatAndMicSens.Controls.Add(this.groupBoxMicrophoneSensitivity);
            this.tpRecFormatAndMicSens.Controls.Add(this.groupBoxRecordingFormat);
            this.tpRecFormatAndMicSens.Controls.Add(this.labelRecFormat);
            resources.ApplyResources(this.tpRecFormatAndMicSens, "tpRecFormatAndMicSens");
            this.tpRecFormatAndMicSens.Name = "tpRecFormatAndMicSens";
            // 
            // picDPM3PlusAppendModeWarning
            // 
            this.picDPM3PlusAppendModeWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
            resources.ApplyResources(this.picDPM3PlusAppendModeWarning, "picDPM3PlusAppendModeWarning");
            this.picDPM3PlusAppendModeWarning.Name = "picDPM3PlusAppendModeWarning";
            this.picDPM3PlusAppendModeWarning.TabStop = false;
            // 
            // checkBoxAppendMode
            // 
            resources.ApplyResources(this.checkBoxAppendMode, "checkBoxAppendMode");
            this.checkBoxAppendMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.checkBoxAppendMode.Name = "checkBoxAppendMode";
            // 
            // groupBoxDSSMode
            // 
            resources.ApplyResources(this.groupBoxDSSMode, "groupBoxDSSMode");
            this.groupBoxDSSMode.Controls.Add(this.radioBtnDSSProMode);
            this.groupBoxDSSMode.Controls.Add(this.radioBtnDSSMode);
            this.groupBoxDSSMode.Name = "groupBoxDSSMode";
            this.groupBoxDSSMode.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxDSSMode.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioBtnDSSProMode
            // 
            resources.ApplyResources(this.radioBtnDSSProMode, "radioBtnDSSProMode");
            this.radioBtnDSSProMode.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnDSSProMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radioBtnDSSProMode.Name = "radioBtnDSSProMode";
            this.radioBtnDSSProMode.UseVisualStyleBackColor = false;
            // 
            // radioBtnDSSMode
            // 
            resources.ApplyResources(this.radioBtnDSSMode, "radioBtnDSSMode");
            this.radioBtnDSSMode.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnDSSMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radioBtnDSSMode.Name = "radioBtnDSSMode";
            this.radioBtnDSSMode.UseVisualStyleBackColor = false;
            // 
            // checkBoxEnableNoiseReduction
            // 
            resources.ApplyResources(this.checkBoxEnableNoiseReduction, "checkBoxEnableNoiseReduction");
            this.checkBoxEnableNoiseReduction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.checkBoxEnableNoiseReduction.Name = "checkBoxEnableNoiseReduction";
            // 
            // groupBoxMicrophoneSensitivity
            // 
            this.groupBoxMicrophoneSensitivity.Controls.Add(this.radioBtnMicrophoneSensitivityHigh);
            this.groupBoxMicrophoneSensitivity.Controls.Add(this.radioBtnMicrophoneSensitivityMedium);
            this.groupBoxMicrophoneSensitivity.Controls.Add(this.radioBtnMicrophoneSensitivityLow);
            resources.ApplyResources(this.groupBoxMicrophoneSensitivity, "groupBoxMicrophoneSensitivity");
            this.groupBoxMicrophoneSensitivity.Name = "groupBoxMicrophoneSensitivity";
            this.groupBoxMicrophoneSensitivity.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxMicrophoneSensitivity.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioBtnMicrophoneSensitivityHigh
            // 
            this.radioBtnMicrophoneSensitivityHigh.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnMicrophoneSensitivityHigh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnMicrophoneSensitivityHigh, "radioBtnMicrophoneSensitivityHigh");
            this.radioBtnMicrophoneSensitivityHigh.Name = "radioBtnMicrophoneSensitivityHigh";
            this.radioBtnMicrophoneSensitivityHigh.UseVisualStyleBackColor = false;
            // 
            // radioBtnMicrophoneSensitivityMedium
            // 
            this.radioBtnMicrophoneSensitivityMedium.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnMicrophoneSensitivityMedium.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnMicrophoneSensitivityMedium, "radioBtnMicrophoneSensitivityMedium");
            this.radioBtnMicrophoneSensitivityMedium.Name = "radioBtnMicrophoneSensitivityMedium";
            this.radioBtnMicrophoneSensitivityMedium.UseVisualStyleBackColor = false;
            // 
            // radioBtnMicrophoneSensitivityLow
            // 
            this.radioBtnMicrophoneSensitivityLow.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnMicrophoneSensitivityLow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnMicrophoneSensitivityLow, "radioBtnMicrophoneSensitivityLow");
            this.radioBtnMicrophoneSensitivityLow.Name = "radioBtnMicrophoneSensitivityLow";
            this.radioBtnMicrophoneSensitivityLow.UseVisualStyleBackColor = false;
            // 
            // groupBoxRecordingFormat
            // 
            this.groupBoxRecordingFormat.Controls.Add(this.picDPM3PlusQPFormatWarning);
            this.groupBoxRecordingFormat.Controls.Add(this.checkBoxEnablePCM);
            this.groupBoxRecordingFormat.Controls.Add(this.comboBoxRecordingFormat);
            resources.ApplyResources(this.groupBoxRecordingFormat, "groupBoxRecordingFormat");
            this.groupBoxRecordingFormat.Name = "groupBoxRecordingFormat";
            this.groupBoxRecordingFormat.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxRecordingFormat.StyleSetName = "ULTRAGRPBOX";
            // 
            // picDPM3PlusQPFormatWarning
            // 
            this.picDPM3PlusQPFormatWarning.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.Warning16x16;
            resources.ApplyResources(this.picDPM3PlusQPFormatWarning, "picDPM3PlusQPFormatWarning");
            this.picDPM3PlusQPFormatWarning.Name = "picDPM3PlusQPFormatWarning";
            this.picDPM3PlusQPFormatWarning.TabStop = false;
            // 
            // checkBoxEnablePCM
            // 
            this.checkBoxEnablePCM.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.checkBoxEnablePCM, "checkBoxEnablePCM");
            this.checkBoxEnablePCM.Name = "checkBoxEnablePCM";
            this.checkBoxEnablePCM.UseVisualStyleBackColor = true;
            // 
            // comboBoxRecordingFormat
            // 
            this.comboBoxRecordingFormat.BackColor = System.Drawing.Color.White;
            this.comboBoxRecordingFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecordingFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.comboBoxRecordingFormat.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxRecordingFormat, "comboBoxRecordingFormat");
            this.comboBoxRecordingFormat.Name = "comboBoxRecordingFormat";
            // 
            // labelRecFormat
            // 
            resources.ApplyResources(this.labelRecFormat, "labelRecFormat");
            this.labelRecFormat.Name = "labelRecFormat";
            this.labelRecFormat.StyleLibraryName = "NEWSTYLESET";
            this.labelRecFormat.StyleSetName = "ULTRALABEL";
            // 
            // tpDPMFileNames
            // 
            this.tpDPMFileNames.BackColor = System.Drawing.Color.White;
            this.tpDPMFileNames.Controls.Add(this.groupBoxFileName);
            this.tpDPMFileNames.Controls.Add(this.groupBoxDictationNumber);
            this.tpDPMFileNames.Controls.Add(this.labelFilenames);
            resources.ApplyResources(this.tpDPMFileNames, "tpDPMFileNames");
            this.tpDPMFileNames.Name = "tpDPMFileNames";
            // 
            // groupBoxFileName
            // 
            this.groupBoxFileName.Controls.Add(this.radioBtnFileNameKeyword1);
            this.groupBoxFileName.Controls.Add(this.radioBtnFileNamePrefix);
            this.groupBoxFileName.Controls.Add(this.textBoxFileNamePrefixString);
            resources.ApplyResources(this.groupBoxFileName, "groupBoxFileName");
            this.groupBoxFileName.Name = "groupBoxFileName";
            this.groupBoxFileName.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxFileName.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioBtnFileNameKeyword1
            // 
            this.radioBtnFileNameKeyword1.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnFileNameKeyword1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnFileNameKeyword1, "radioBtnFileNameKeyword1");
            this.radioBtnFileNameKeyword1.Name = "radioBtnFileNameKeyword1";
            this.radioBtnFileNameKeyword1.UseVisualStyleBackColor = false;
            // 
            // radioBtnFileNamePrefix
            // 
            this.radioBtnFileNamePrefix.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnFileNamePrefix.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnFileNamePrefix, "radioBtnFileNamePrefix");
            this.radioBtnFileNamePrefix.Name = "radioBtnFileNamePrefix";
            this.radioBtnFileNamePrefix.UseVisualStyleBackColor = false;
            // 
            // textBoxFileNamePrefixString
            // 
            resources.ApplyResources(this.textBoxFileNamePrefixString, "textBoxFileNamePrefixString");
            this.textBoxFileNamePrefixString.MaxLength = 4;
            this.textBoxFileNamePrefixString.Name = "textBoxFileNamePrefixString";
            this.textBoxFileNamePrefixString.StyleLibraryName = "NEWSTYLESET";
            this.textBoxFileNamePrefixString.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // groupBoxDictationNumber
            // 
            resources.ApplyResources(this.groupBoxDictationNumber, "groupBoxDictationNumber");
            this.groupBoxDictationNumber.Controls.Add(this.numericUpDownDictationNumberNewSequenceValue);
            this.groupBoxDictationNumber.Controls.Add(this.radioBtnDictationNumberContinueExisitng);
            this.groupBoxDictationNumber.Controls.Add(this.radioBtnDictationNumberStartNew);
            this.groupBoxDictationNumber.Name = "groupBoxDictationNumber";
            this.groupBoxDictationNumber.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxDictationNumber.StyleSetName = "ULTRAGRPBOX";
            // 
            // numericUpDownDictationNumberNewSequenceValue
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.numericUpDownDictationNumberNewSequenceValue.Appearance = appearance1;
            this.numericUpDownDictationNumberNewSequenceValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.numericUpDownDictationNumberNewSequenceValue, "numericUpDownDictationNumberNewSequenceValue");
            this.numericUpDownDictationNumberNewSequenceValue.MaxValue = 99999999;
            this.numericUpDownDictationNumberNewSequenceValue.MinValue = 0;
            this.numericUpDownDictationNumberNewSequenceValue.Name = "numericUpDownDictationNumberNewSequenceValue";
            this.numericUpDownDictationNumberNewSequenceValue.PromptChar = ' ';
            this.numericUpDownDictationNumberNewSequenceValue.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.numericUpDownDictationNumberNewSequenceValue.StyleLibraryName = "NEWSTYLESET";
            this.numericUpDownDictationNumberNewSequenceValue.StyleSetName = "ULTRANUMEDITOR";
            // 
            // radioBtnDictationNumberContinueExisitng
            // 
            this.radioBtnDictationNumberContinueExisitng.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnDictationNumberContinueExisitng.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnDictationNumberContinueExisitng, "radioBtnDictationNumberContinueExisitng");
            this.radioBtnDictationNumberContinueExisitng.Name = "radioBtnDictationNumberContinueExisitng";
            this.radioBtnDictationNumberContinueExisitng.UseVisualStyleBackColor = false;
            // 
            // radioBtnDictationNumberStartNew
            // 
            this.radioBtnDictationNumberStartNew.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnDictationNumberStartNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnDictationNumberStartNew, "radioBtnDictationNumberStartNew");
            this.radioBtnDictationNumberStartNew.Name = "radioBtnDictationNumberStartNew";
            this.radioBtnDictationNumberStartNew.UseVisualStyleBackColor = false;
            // 
            // labelFilenames
            // 
            resources.ApplyResources(this.labelFilenames, "labelFilenames");
            this.labelFilenames.Name = "labelFilenames";
            this.labelFilenames.StyleLibraryName = "NEWSTYLESET";
            this.labelFilenames.StyleSetName = "ULTRALABEL";
            // 
            // tpKwDefinition
            // 
            this.tpKwDefinition.BackColor = System.Drawing.Color.White;
            this.tpKwDefinition.Controls.Add(this.panKeywordsGrid);
            this.tpKwDefinition.Controls.Add(this.labelKwdefinition9220);
            this.tpKwDefinition.Controls.Add(this.labelKwDefinition);
            resources.ApplyResources(this.tpKwDefinition, "tpKwDefinition");
            this.tpKwDefinition.Name = "tpKwDefinition";
            // 
            // panKeywordsGrid
            // 
            resources.ApplyResources(this.panKeywordsGrid, "panKeywordsGrid");
            // 
            // panKeywordsGrid.ClientArea
            // 
            this.panKeywordsGrid.ClientArea.Controls.Add(this.ultraGrid1);
            this.panKeywordsGrid.Name = "panKeywordsGrid";
            this.panKeywordsGrid.StyleLibraryName = "NEWSTYLESET";
            this.panKeywordsGrid.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // ultraGrid1
            // 
            resources.ApplyResources(this.ultraGrid1, "ultraGrid1");
            this.ultraGrid1.Cursor = System.Windows.Forms.Cursors.Default;
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.StyleLibraryName = "NEWSTYLESET";
            this.ultraGrid1.StyleSetName = "ULTRAGRID";
            this.ultraGrid1.BeforeSortChange += new Infragistics.Win.UltraWinGrid.BeforeSortChangeEventHandler(this.ultraGrid1_BeforeSortChange);
            // 
            // labelKwdefinition9220
            // 
            resources.ApplyResources(this.labelKwdefinition9220, "labelKwdefinition9220");
            this.labelKwdefinition9220.Name = "labelKwdefinition9220";
            this.labelKwdefinition9220.StyleLibraryName = "NEWSTYLESET";
            this.labelKwdefinition9220.StyleSetName = "ULTRALABEL";
            // 
            // labelKwDefinition
            // 
            resources.ApplyResources(this.labelKwDefinition, "labelKwDefinition");
            this.labelKwDefinition.Name = "labelKwDefinition";
            this.labelKwDefinition.StyleLibraryName = "NEWSTYLESET";
            this.labelKwDefinition.StyleSetName = "ULTRALABEL";
            // 
            // tpDlModeAndFileType
            // 
            this.tpDlModeAndFileType.BackColor = System.Drawing.Color.White;
            this.tpDlModeAndFileType.Controls.Add(this.pnlDownloadSettings);
            this.tpDlModeAndFileType.Controls.Add(this.checkBoxDelFilesAfterDl);
            this.tpDlModeAndFileType.Controls.Add(this.labelDownloadmode);
            resources.ApplyResources(this.tpDlModeAndFileType, "tpDlModeAndFileType");
            this.tpDlModeAndFileType.Name = "tpDlModeAndFileType";
            // 
            // pnlDownloadSettings
            // 
            // 
            // pnlDownloadSettings.ClientArea
            // 
            this.pnlDownloadSettings.ClientArea.Controls.Add(this.groupBoxDlFileType);
            this.pnlDownloadSettings.ClientArea.Controls.Add(this.pnlDownloadMode);
            resources.ApplyResources(this.pnlDownloadSettings, "pnlDownloadSettings");
            this.pnlDownloadSettings.Name = "pnlDownloadSettings";
            // 
            // groupBoxDlFileType
            // 
            this.groupBoxDlFileType.Controls.Add(this.textBoxFilesKw1);
            this.groupBoxDlFileType.Controls.Add(this.radioBtnFilesKw1);
            this.groupBoxDlFileType.Controls.Add(this.radioBtnAllFiles);
            this.groupBoxDlFileType.Controls.Add(this.radioBtnEOLFiles);
            this.groupBoxDlFileType.Controls.Add(this.radioBtnFileSelection);
            resources.ApplyResources(this.groupBoxDlFileType, "groupBoxDlFileType");
            this.groupBoxDlFileType.Name = "groupBoxDlFileType";
            this.groupBoxDlFileType.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxDlFileType.StyleSetName = "ULTRAGRPBOX";
            // 
            // textBoxFilesKw1
            // 
            resources.ApplyResources(this.textBoxFilesKw1, "textBoxFilesKw1");
            this.textBoxFilesKw1.MaxLength = 15;
            this.textBoxFilesKw1.Name = "textBoxFilesKw1";
            this.textBoxFilesKw1.StyleLibraryName = "NEWSTYLESET";
            this.textBoxFilesKw1.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // radioBtnFilesKw1
            // 
            this.radioBtnFilesKw1.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnFilesKw1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnFilesKw1, "radioBtnFilesKw1");
            this.radioBtnFilesKw1.Name = "radioBtnFilesKw1";
            this.radioBtnFilesKw1.UseVisualStyleBackColor = false;
            // 
            // radioBtnAllFiles
            // 
            this.radioBtnAllFiles.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnAllFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnAllFiles, "radioBtnAllFiles");
            this.radioBtnAllFiles.Name = "radioBtnAllFiles";
            this.radioBtnAllFiles.UseVisualStyleBackColor = false;
            // 
            // radioBtnEOLFiles
            // 
            this.radioBtnEOLFiles.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnEOLFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnEOLFiles, "radioBtnEOLFiles");
            this.radioBtnEOLFiles.Name = "radioBtnEOLFiles";
            this.radioBtnEOLFiles.UseVisualStyleBackColor = false;
            // 
            // radioBtnFileSelection
            // 
            this.radioBtnFileSelection.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnFileSelection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnFileSelection, "radioBtnFileSelection");
            this.radioBtnFileSelection.Name = "radioBtnFileSelection";
            this.radioBtnFileSelection.UseVisualStyleBackColor = false;
            // 
            // pnlDownloadMode
            // 
            // 
            // pnlDownloadMode.ClientArea
            // 
            this.pnlDownloadMode.ClientArea.Controls.Add(this.groupBoxDlMode);
            resources.ApplyResources(this.pnlDownloadMode, "pnlDownloadMode");
            this.pnlDownloadMode.Name = "pnlDownloadMode";
            // 
            // groupBoxDlMode
            // 
            this.groupBoxDlMode.Controls.Add(this.radioAfterDLVC);
            this.groupBoxDlMode.Controls.Add(this.radioBtnAfterConnecting);
            resources.ApplyResources(this.groupBoxDlMode, "groupBoxDlMode");
            this.groupBoxDlMode.Name = "groupBoxDlMode";
            this.groupBoxDlMode.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxDlMode.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioAfterDLVC
            // 
            this.radioAfterDLVC.BackColor = System.Drawing.Color.Transparent;
            this.radioAfterDLVC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioAfterDLVC, "radioAfterDLVC");
            this.radioAfterDLVC.Name = "radioAfterDLVC";
            this.radioAfterDLVC.UseVisualStyleBackColor = false;
            // 
            // radioBtnAfterConnecting
            // 
            this.radioBtnAfterConnecting.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnAfterConnecting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnAfterConnecting, "radioBtnAfterConnecting");
            this.radioBtnAfterConnecting.Name = "radioBtnAfterConnecting";
            this.radioBtnAfterConnecting.UseVisualStyleBackColor = false;
            // 
            // checkBoxDelFilesAfterDl
            // 
            this.checkBoxDelFilesAfterDl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.checkBoxDelFilesAfterDl, "checkBoxDelFilesAfterDl");
            this.checkBoxDelFilesAfterDl.Name = "checkBoxDelFilesAfterDl";
            // 
            // labelDownloadmode
            // 
            resources.ApplyResources(this.labelDownloadmode, "labelDownloadmode");
            this.labelDownloadmode.Name = "labelDownloadmode";
            this.labelDownloadmode.StyleLibraryName = "NEWSTYLESET";
            this.labelDownloadmode.StyleSetName = "ULTRALABEL";
            // 
            // tpRecTime
            // 
            this.tpRecTime.BackColor = System.Drawing.Color.White;
            this.tpRecTime.Controls.Add(this.groupBoxRecordingTime);
            this.tpRecTime.Controls.Add(this.labelRecTime);
            resources.ApplyResources(this.tpRecTime, "tpRecTime");
            this.tpRecTime.Name = "tpRecTime";
            // 
            // groupBoxRecordingTime
            // 
            resources.ApplyResources(this.groupBoxRecordingTime, "groupBoxRecordingTime");
            this.groupBoxRecordingTime.Controls.Add(this.radioBtnRemainingTime);
            this.groupBoxRecordingTime.Controls.Add(this.radioBtnUsedTime);
            this.groupBoxRecordingTime.Name = "groupBoxRecordingTime";
            this.groupBoxRecordingTime.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxRecordingTime.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioBtnRemainingTime
            // 
            this.radioBtnRemainingTime.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnRemainingTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnRemainingTime, "radioBtnRemainingTime");
            this.radioBtnRemainingTime.Name = "radioBtnRemainingTime";
            this.radioBtnRemainingTime.UseVisualStyleBackColor = false;
            // 
            // radioBtnUsedTime
            // 
            this.radioBtnUsedTime.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnUsedTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnUsedTime, "radioBtnUsedTime");
            this.radioBtnUsedTime.Name = "radioBtnUsedTime";
            this.radioBtnUsedTime.UseVisualStyleBackColor = false;
            // 
            // labelRecTime
            // 
            resources.ApplyResources(this.labelRecTime, "labelRecTime");
            this.labelRecTime.Name = "labelRecTime";
            this.labelRecTime.StyleLibraryName = "NEWSTYLESET";
            this.labelRecTime.StyleSetName = "ULTRALABEL";
            // 
            // tpDPMButtons
            // 
            this.tpDPMButtons.BackColor = System.Drawing.Color.White;
            this.tpDPMButtons.Controls.Add(this.checkBoxDELButton);
            this.tpDPMButtons.Controls.Add(this.checkBoxINSOVRButton);
            this.tpDPMButtons.Controls.Add(this.checkBoxLPButton);
            this.tpDPMButtons.Controls.Add(this.labelDpmButtons);
            resources.ApplyResources(this.tpDPMButtons, "tpDPMButtons");
            this.tpDPMButtons.Name = "tpDPMButtons";
            // 
            // checkBoxDELButton
            // 
            this.checkBoxDELButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.checkBoxDELButton, "checkBoxDELButton");
            this.checkBoxDELButton.Name = "checkBoxDELButton";
            // 
            // checkBoxINSOVRButton
            // 
            this.checkBoxINSOVRButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.checkBoxINSOVRButton, "checkBoxINSOVRButton");
            this.checkBoxINSOVRButton.Name = "checkBoxINSOVRButton";
            // 
            // checkBoxLPButton
            // 
            this.checkBoxLPButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.checkBoxLPButton, "checkBoxLPButton");
            this.checkBoxLPButton.Name = "checkBoxLPButton";
            // 
            // labelDpmButtons
            // 
            resources.ApplyResources(this.labelDpmButtons, "labelDpmButtons");
            this.labelDpmButtons.Name = "labelDpmButtons";
            this.labelDpmButtons.StyleLibraryName = "NEWSTYLESET";
            this.labelDpmButtons.StyleSetName = "ULTRALABEL";
            // 
            // tpProtection
            // 
            this.tpProtection.BackColor = System.Drawing.Color.White;
            this.tpProtection.Controls.Add(this.checkBoxProtectDevice);
            this.tpProtection.Controls.Add(this.labelProtection);
            resources.ApplyResources(this.tpProtection, "tpProtection");
            this.tpProtection.Name = "tpProtection";
            // 
            // checkBoxProtectDevice
            // 
            this.checkBoxProtectDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.checkBoxProtectDevice, "checkBoxProtectDevice");
            this.checkBoxProtectDevice.Name = "checkBoxProtectDevice";
            // 
            // labelProtection
            // 
            resources.ApplyResources(this.labelProtection, "labelProtection");
            this.labelProtection.Name = "labelProtection";
            this.labelProtection.StyleLibraryName = "NEWSTYLESET";
            this.labelProtection.StyleSetName = "ULTRALABEL";
            // 
            // tpCompleted
            // 
            this.tpCompleted.BackColor = System.Drawing.Color.White;
            this.tpCompleted.Controls.Add(this.labelCompleted);
            resources.ApplyResources(this.tpCompleted, "tpCompleted");
            this.tpCompleted.Name = "tpCompleted";
            // 
            // labelCompleted
            // 
            resources.ApplyResources(this.labelCompleted, "labelCompleted");
            this.labelCompleted.Name = "labelCompleted";
            this.labelCompleted.StyleLibraryName = "NEWSTYLESET";
            this.labelCompleted.StyleSetName = "ULTRALABEL";
            // 
            // tpBarcodeSettings
            // 
            this.tpBarcodeSettings.BackColor = System.Drawing.Color.White;
            this.tpBarcodeSettings.Controls.Add(this.labelBarcodeSettings);
            this.tpBarcodeSettings.Controls.Add(this.groupBoxBarcodeScanButton);
            this.tpBarcodeSettings.Controls.Add(this.groupBoxBarcodeScanMode);
            resources.ApplyResources(this.tpBarcodeSettings, "tpBarcodeSettings");
            this.tpBarcodeSettings.Name = "tpBarcodeSettings";
            // 
            // labelBarcodeSettings
            // 
            resources.ApplyResources(this.labelBarcodeSettings, "labelBarcodeSettings");
            this.labelBarcodeSettings.Name = "labelBarcodeSettings";
            this.labelBarcodeSettings.StyleLibraryName = "NEWSTYLESET";
            this.labelBarcodeSettings.StyleSetName = "ULTRALABEL";
            // 
            // groupBoxBarcodeScanButton
            // 
            resources.ApplyResources(this.groupBoxBarcodeScanButton, "groupBoxBarcodeScanButton");
            this.groupBoxBarcodeScanButton.Controls.Add(this.labelBCScanButtonNote);
            this.groupBoxBarcodeScanButton.Controls.Add(this.comboBoxSelectBarcodeScanButton);
            this.groupBoxBarcodeScanButton.Name = "groupBoxBarcodeScanButton";
            this.groupBoxBarcodeScanButton.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxBarcodeScanButton.StyleSetName = "ULTRAGRPBOX";
            // 
            // labelBCScanButtonNote
            // 
            resources.ApplyResources(this.labelBCScanButtonNote, "labelBCScanButtonNote");
            this.labelBCScanButtonNote.Name = "labelBCScanButtonNote";
            this.labelBCScanButtonNote.StyleLibraryName = "NEWSTYLESET";
            this.labelBCScanButtonNote.StyleSetName = "ULTRALABEL";
            // 
            // comboBoxSelectBarcodeScanButton
            // 
            this.comboBoxSelectBarcodeScanButton.BackColor = System.Drawing.Color.White;
            this.comboBoxSelectBarcodeScanButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectBarcodeScanButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.comboBoxSelectBarcodeScanButton, "comboBoxSelectBarcodeScanButton");
            this.comboBoxSelectBarcodeScanButton.Name = "comboBoxSelectBarcodeScanButton";
            // 
            // groupBoxBarcodeScanMode
            // 
            this.groupBoxBarcodeScanMode.Controls.Add(this.radioBtnKeyboard);
            this.groupBoxBarcodeScanMode.Controls.Add(this.radioBtnBarcodeEvent);
            resources.ApplyResources(this.groupBoxBarcodeScanMode, "groupBoxBarcodeScanMode");
            this.groupBoxBarcodeScanMode.Name = "groupBoxBarcodeScanMode";
            this.groupBoxBarcodeScanMode.StyleLibraryName = "NEWSTYLESET";
            this.groupBoxBarcodeScanMode.StyleSetName = "ULTRAGRPBOX";
            // 
            // radioBtnKeyboard
            // 
            this.radioBtnKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnKeyboard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnKeyboard, "radioBtnKeyboard");
            this.radioBtnKeyboard.Name = "radioBtnKeyboard";
            this.radioBtnKeyboard.UseVisualStyleBackColor = false;
            // 
            // radioBtnBarcodeEvent
            // 
            this.radioBtnBarcodeEvent.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnBarcodeEvent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radioBtnBarcodeEvent, "radioBtnBarcodeEvent");
            this.radioBtnBarcodeEvent.Name = "radioBtnBarcodeEvent";
            this.radioBtnBarcodeEvent.UseVisualStyleBackColor = false;
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            // 
            // labelWelcomeTitle
            // 
            resources.ApplyResources(this.labelWelcomeTitle, "labelWelcomeTitle");
            this.labelWelcomeTitle.Name = "labelWelcomeTitle";
            this.labelWelcomeTitle.StyleLibraryName = "NEWSTYLESET";
            this.labelWelcomeTitle.StyleSetName = "ULTRALABEL";
            // 
            // DpmWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DpmWizard";
            this.tabPage1.ResumeLayout(false);
            this.WizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWizardFrame)).EndInit();
            this.grpWizardFrame.ResumeLayout(false);
            this.tpDPMSettings.ResumeLayout(false);
            this.tpAppearance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDPM3PlusLowerAreaWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxLowerArea)).EndInit();
            this.groupBoxLowerArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDisplayMode)).EndInit();
            this.grpDisplayMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvancedDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStandardDisplay)).EndInit();
            this.tpRecFormatAndMicSens.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDPM3PlusAppendModeWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDSSMode)).EndInit();
            this.groupBoxDSSMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxMicrophoneSensitivity)).EndInit();
            this.groupBoxMicrophoneSensitivity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRecordingFormat)).EndInit();
            this.groupBoxRecordingFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDPM3PlusQPFormatWarning)).EndInit();
            this.tpDPMFileNames.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFileName)).EndInit();
            this.groupBoxFileName.ResumeLayout(false);
            this.groupBoxFileName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFileNamePrefixString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDictationNumber)).EndInit();
            this.groupBoxDictationNumber.ResumeLayout(false);
            this.groupBoxDictationNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDictationNumberNewSequenceValue)).EndInit();
            this.tpKwDefinition.ResumeLayout(false);
            this.panKeywordsGrid.ClientArea.ResumeLayout(false);
            this.panKeywordsGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.tpDlModeAndFileType.ResumeLayout(false);
            this.pnlDownloadSettings.ClientArea.ResumeLayout(false);
            this.pnlDownloadSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDlFileType)).EndInit();
            this.groupBoxDlFileType.ResumeLayout(false);
            this.groupBoxDlFileType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFilesKw1)).EndInit();
            this.pnlDownloadMode.ClientArea.ResumeLayout(false);
            this.pnlDownloadMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDlMode)).EndInit();
            this.groupBoxDlMode.ResumeLayout(false);
            this.tpRecTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRecordingTime)).EndInit();
            this.groupBoxRecordingTime.ResumeLayout(false);
            this.tpDPMButtons.ResumeLayout(false);
            this.tpProtection.ResumeLayout(false);
            this.tpCompleted.ResumeLayout(false);
            this.tpBarcodeSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBarcodeScanButton)).EndInit();
            this.groupBoxBarcodeScanButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBarcodeScanMode)).EndInit();
            this.groupBoxBarcodeScanMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelWelcome;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxGenUsDateTimeFormat;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxGenRecNotify;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxGenOneFile;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxGenVARecording;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxGenDeviceBeep;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnAppearanceAdvancedDisplay;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnAppearanceStandardDisplay;
        private System.Windows.Forms.PictureBox pictureBoxStandardDisplay;
        private System.Windows.Forms.PictureBox pictureBoxAdvancedDisplay;

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelRecFormat;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxRecordingFormat;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxMicrophoneSensitivity;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnMicrophoneSensitivityHigh;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnMicrophoneSensitivityMedium;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnMicrophoneSensitivityLow;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelFilenames;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxFileName;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnFileNameKeyword1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnFileNamePrefix;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle textBoxFileNamePrefixString;

        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnDictationNumberContinueExisitng;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnDictationNumberStartNew;

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelKwDefinition;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelDownloadmode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxDelFilesAfterDl;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnFilesKw1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnFileSelection;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnEOLFiles;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnAllFiles;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxDlMode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioAfterDLVC;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnAfterConnecting;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxDlFileType;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle textBoxFilesKw1;

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelRecTime;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxRecordingTime;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnRemainingTime;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnUsedTime;

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelDpmButtons;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxDELButton;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxINSOVRButton;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxLPButton;

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelProtection;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxProtectDevice;

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelCompleted;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelAppearance;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelKwdefinition9220;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxEnableNoiseReduction;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxDictationNumber;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelDPMSettings;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpDPMSettings;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpAppearance;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpRecFormatAndMicSens;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpDPMFileNames;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpKwDefinition;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpDlModeAndFileType;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpRecTime;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpDPMButtons;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpProtection;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpCompleted;
        private ValdeZa.SpeechExec.DPM.Wizard.WizardTabPage tpBarcodeSettings;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxBarcodeScanMode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnKeyboard;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxBarcodeScanButton;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelBarcodeSettings;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnBarcodeEvent;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle comboBoxSelectBarcodeScanButton;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxDSSMode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnDSSProMode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radioBtnDSSMode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle labelBCScanButtonNote;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle comboBoxRecordingFormat;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxEnablePCM;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle checkBoxAppendMode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle numericUpDownDictationNumberNewSequenceValue;
        private System.Windows.Forms.PictureBox picDPM3PlusAppendModeWarning;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
        private System.Windows.Forms.PictureBox picDPM3PlusQPFormatWarning;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle groupBoxLowerArea;
        private UICommon.Controls.ExecRadioButtonCommonStyle radioBtnFileName;
        private UICommon.Controls.ExecRadioButtonCommonStyle radioBtnAuthorName;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle grpDisplayMode;
        private Infragistics.Win.Misc.UltraPanel pnlDownloadSettings;
        private Infragistics.Win.Misc.UltraPanel pnlDownloadMode;
        private System.Windows.Forms.PictureBox picDPM3PlusLowerAreaWarning;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame panKeywordsGrid;
        private UICommon.Controls.ExecUltraLabelCommonStyle labelWelcomeTitle;
    }
}
