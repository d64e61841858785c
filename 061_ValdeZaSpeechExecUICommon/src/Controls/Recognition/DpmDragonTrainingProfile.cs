/*
 * Provides a three-tab wizard control for picking a dictation from a connected DPM device, showing
 * the progress of training a profile from it, and choosing what to do with the original dictation.
 * The constructor builds the designer controls and then sets up the file grid against an empty
 * table so the grid's columns can be laid out before any data arrives. BindToViewModel must be
 * called before play or page switching, because _vm stays null until then and both the play
 * handler and the SelectedPage setter use it. After binding, grid selection pushes the file path
 * and encryption flag into the view model, and the checkboxes write back to it.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.Recognition
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using ValdeZa.SpeechExec.Core.UI;
	using ValdeZa.SpeechExec.Core.UI.ViewModel;
	using static ValdeZa.SpeechExec.Common.Data.DictationFileInfo;
	using ValdeZa.SpeechExec.Recognition.Training;
	using ValdeZa.SpeechExec.UICommon.Controls.Playback;
	using ValdeZa.SpeechExec.UICommon.Enums;
	using ValdeZa.SpeechExec.UICommon.UIHelper;
	using ValdeZa.SpeechExec.UICommon.ViewModel;
	using ValdeZa.SpeechExec.UICommon.Resources;

    /// <summary>
    /// Control for page TrainProfileFromDMP wizard window
    /// </summary>
    public class DpmDragonTrainingProfile : BindableUserControl
    {
        // viewModel needed for Play/Stop
        private DpmDragonTrainingProfileWizardVM _vm;

        /// <summary>
        /// constructor
        /// </summary>
        public DpmDragonTrainingProfile()
        {
            Trace.LogEnter("DpmDragonTrainingProfile", "DpmDragonTrainingProfile");

            // InitializeComponent creates griFiles and playbackPanel, so it has to run before
            // InitializeGrid and before the event subscription below.
            InitializeComponent();
            InitializeGrid();
            playbackPanel.CommonPlayButtonClick += playbackPanel_CommonPlayButtonClick;
            playbackPanel.PlayInstructionVisible = false;
        }

        #region events

        /// <summary>
        /// The bool argument is only traced; play and stop both go through PlayStop, so the view
        /// model decides which action applies.
        /// </summary>
        private void playbackPanel_CommonPlayButtonClick(bool arg)
        {
            Trace.LogEnter("DpmDragonTrainingProfile", "playbackPanel_CommonPlayButtonClick", "{0}", arg);
            _vm.PlayStop();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Binds the grid to an empty DPMFILESDataTable so its band has the columns that the
        /// appearance settings below look up by name; the real rows come later through the
        /// DataSource binding in BindToViewModel.
        /// </summary>
        private void InitializeGrid()
        {
            Trace.LogEnter("DpmDragonTrainingProfile", "InitializeGrid");

            DPMFILESDataTable dtDPM = new DPMFILESDataTable();
            this.griFiles.DataSource = dtDPM;

            // Section : Appearance

            GridHelper.setGridDBColumnCaptions(this.griFiles, UICommonStrings.ResourceManager);
            UltraGridColumn ugc;
            Infragistics.Win.UltraWinGrid.UltraGridLayout ugl = griFiles.DisplayLayout;
            Infragistics.Win.UltraWinGrid.UltraGridOverride ugo = ugl.Override;
            // This runs after InitializeComponent, so SelectTypeRow Single here replaces the
            // Extended setting made by the designer, and only one file can be selected at a time.
            ugo.AllowColSizing = AllowColSizing.Free;
            ugo.AllowColMoving = AllowColMoving.NotAllowed;
            ugo.AllowColSwapping = AllowColSwapping.NotAllowed;
            ugo.AllowDelete = DefaultableBoolean.False;
            ugo.CellClickAction = CellClickAction.RowSelect;
            ugo.SelectTypeRow = SelectType.Single;
            ugo.TipStyleCell = TipStyle.Show;

            //  Encryption
            ugc = ugl.Bands[0].Columns[dtDPM.DPMDL_ISENCRYPTEDColumn.ColumnName];
            ugc.Hidden = false;
            ugc.Header.Appearance.Image = Properties.Resources.SettingsTreeEncryption;
            ugc.Header.Appearance.ImageHAlign = HAlign.Center;
            // A transparent caption colour hides the header text and leaves only the image
            // visible.
            ugc.Header.Appearance.ForeColor = Color.Transparent;

            try
            {
                // Fixes the column width from the header image: for a 16 pixel wide image, 16 *
                // 2.3 = 36.8 truncates to 36, plus 10 gives 46, and min, max and width are all set
                // to that value. If the image is missing, the cast yields null and the exception
                // is swallowed, so the column keeps its default width.
                var width = 10 + (int)(((Image)ugc.Header.Appearance.Image).Width * 2.3f);
                ugc.Width = ugc.MinWidth = ugc.MaxWidth = width;
            }
            catch {}

            // Maps cell values to pictures: false shows no image and true shows the encryption
            // image, and DataValueAndPicture displays both the value and the picture.
            var valueList = new ValueList();
            var valueListItem = valueList.ValueListItems.Add(false);
            valueListItem.Appearance.Image = null;
            valueListItem = valueList.ValueListItems.Add(true);
            // If the resource image cannot be loaded, the true item is left without a picture and
            // no error reaches the caller.
            try
            {
                valueListItem.Appearance.Image = Properties.Resources.SettingsTreeEncryption;
                valueListItem.Appearance.ImageHAlign = HAlign.Center;
            }
            catch{}
            valueList.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;
            ugc.ValueList = valueList;

            //  DictLength
            ugl.Bands[0].Columns[dtDPM.DPMDL_DICTLENGTHColumn.ColumnName].Width = 150;
            // The length column can be resized between 70 and 150 pixels.
            ugl.Bands[0].Columns[dtDPM.DPMDL_DICTLENGTHColumn.ColumnName].MaxWidth = 150;
            ugl.Bands[0].Columns[dtDPM.DPMDL_DICTLENGTHColumn.ColumnName].MinWidth = 70;

            //  CreationTime
            ugl.Bands[0].Columns[dtDPM.DPMDL_CREATIONDATETIMEColumn.ColumnName].Width = 200;
            ugl.Bands[0].Columns[dtDPM.DPMDL_CREATIONDATETIMEColumn.ColumnName].MaxWidth = 200;
            ugl.Bands[0].Columns[dtDPM.DPMDL_CREATIONDATETIMEColumn.ColumnName].MinWidth = 100;
            // "g" is the general short date and time pattern of the current culture.
            ugl.Bands[0].Columns[dtDPM.DPMDL_CREATIONDATETIMEColumn.ColumnName].Format = "g";

            // The grid still holds the empty placeholder table at this point, so the resize has no
            // data rows to measure.
            ugl.Bands[0].Columns[dtDPM.DPMDL_DICTLENGTHColumn.ColumnName].PerformAutoResize(PerformAutoSizeType.AllRowsInBand, true);
            ugl.Bands[0].Columns[dtDPM.DPMDL_CREATIONDATETIMEColumn.ColumnName].PerformAutoResize(PerformAutoSizeType.AllRowsInBand, true);

            // The file path column is hidden but stays in the row, where the selection handler
            // reads it.
            ugl.Bands[0].Columns[dtDPM.DPMDL_FILESPECColumn.ColumnName].Hidden = true;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets and sets the selected page of the wizard. 
        /// </summary>
        public DpmDragonTrainingProfileWizardPages SelectedPage
        {
            get
            {
                // Parses the selected tab's Key into the enum, so the tab keys
                // "ChooseRecordedSpeech", "TrainProfile" and "Finish" must match the enum names;
                // any other key makes Enum.Parse throw.
                return (DpmDragonTrainingProfileWizardPages)Enum.Parse(typeof(DpmDragonTrainingProfileWizardPages), this.tabControl.SelectedTab.Key);
            }
            set
            {
                // Playback is stopped and the dictation file is closed before the tab changes, so
                // switching pages never leaves audio running or a file open.
                _vm.StopPlaying();
                _vm.CloseDictationFile();
                this.tabControl.SelectedTab = this.tabControl.Tabs[value.ToString()];
            }
        }

        /// <summary>
        /// Create the data bindings between the controls on this control and the underlying view model.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void BindToViewModel(ViewModelBase viewModel)
        {
            Trace.LogEnter("DpmDragonTrainingProfile", "BindToViewModel");
            // The two type checks are independent: depending on its type, a view model can get the
            // label binding, the full wizard bindings, both, or neither.
            var vmGeneral = viewModel as SrInternalSourceTrainingVM;
            if (vmGeneral != null)
            {
                // DataSourceUpdateMode.Never makes this a one-way display of the device type.
                lblConnectedDpm.DataBindings.Add("Text", viewModel, "DpmDeviceType", false, DataSourceUpdateMode.Never);
            }

            var vmScan = viewModel as DpmDragonTrainingProfileWizardVM;
            if (vmScan != null)
            {
                 // create strongly typed reference to VM
                _vm = viewModel as DpmDragonTrainingProfileWizardVM;

                // The DataSource binding replaces the placeholder table with the view model's
                // dictation list. Each call adds these bindings and handlers again, so the method
                // is meant to be called once per control instance.
                this.griFiles.DataBindings.Add("DataSource", viewModel, "DpmDictations", false, DataSourceUpdateMode.Never);
                this.griFiles.AfterSelectChange += (a, b) =>
                {
                    // The cast gives null when no row is selected, and the else branch then clears
                    // all three view model values so nothing stale remains.
                    var sel = griFiles.SelectedDataRow as DPMFILESRow;
                    if (sel != null)
                    {
                        _vm.IsDictationSelected = true;
                        _vm.SelectedDictationFilePath = sel.DPMDL_FILESPEC;
                        _vm.IsSelectedDictationEncrypted = sel.DPMDL_ISENCRYPTED;
                    }
                    else
                    {
                        _vm.IsDictationSelected = false;
                        _vm.SelectedDictationFilePath = null;
                        _vm.IsSelectedDictationEncrypted = false;
                    }
                };
                // The playback panel is enabled only while a dictation is selected, which the
                // selection handler above keeps up to date.
                playbackPanel.DataBindings.Add("Enabled", viewModel, "IsDictationSelected", false, DataSourceUpdateMode.OnValidation);
                lblErrorDuringTraining.DataBindings.Add("Text", viewModel, "ErrorDuringTraining", false, DataSourceUpdateMode.Never);

                // OnPropertyChanged writes the checkbox state into the view model as soon as it is
                // toggled, without waiting for validation.
                chkDeleteDictationFromDpm.DataBindings.Add("Checked", viewModel, "IsDeletingOriginalDictation", false, DataSourceUpdateMode.OnPropertyChanged);
                chkSaveDictation.DataBindings.Add("Checked", viewModel, "IsSavingOriginalDictation", false, DataSourceUpdateMode.OnPropertyChanged);
                // The warning label is visible only while the view model reports a long-running
                // step.
                lblAcousticAdaptationWarning.DataBindings.Add("Visible", viewModel, "IsLongTakingStepInProgress", false, DataSourceUpdateMode.Never);
                
                // Each step control gets the view model stored under its TrainingStepID, so
                // TrainingStepVMs must contain all six keys or the indexer fails.
                trainingStepDpmDownload.BindToViewModel(_vm.TrainingStepVMs[TrainingStepID.DpmDownload]);
                trainingStepConvert.BindToViewModel(_vm.TrainingStepVMs[TrainingStepID.Convert]);
                trainingStepPrepareProfile.BindToViewModel(_vm.TrainingStepVMs[TrainingStepID.PrepareProfile]);
                trainingStepVocabularyExtension.BindToViewModel(_vm.TrainingStepVMs[TrainingStepID.VocabularyExtension]);
                trainingStepAcousticAdaptation.BindToViewModel(_vm.TrainingStepVMs[TrainingStepID.AcousticAdaptation]);
                trainingStepFinish.BindToViewModel(_vm.TrainingStepVMs[TrainingStepID.Finish]);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the child controls are
            // released by the base class.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DpmDragonTrainingProfile));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpChooseRecordedSpeech = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblChooseRecordedSpeechWarning = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblChooseRecordedSpeechNextDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.pnlConnectedDevice = new Infragistics.Win.Misc.UltraPanel();
            this.lblConnectedDpm = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblConnectedDpmText = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.grpFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.griFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.playbackPanel = new ValdeZa.SpeechExec.UICommon.Controls.Playback.PlaybackPanel();
            this.lblAvailableFilesDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpTrainProfile = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panMessages = new Infragistics.Win.Misc.UltraPanel();
            this.lblErrorDuringTraining = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblAcousticAdaptationWarning = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.trainingStepFinish = new ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep();
            this.trainingStepAcousticAdaptation = new ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep();
            this.trainingStepVocabularyExtension = new ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep();
            this.trainingStepPrepareProfile = new ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep();
            this.trainingStepConvert = new ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep();
            this.trainingStepDpmDownload = new ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep();
            this.trainingStep1 = new ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblFinishClose = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.chkSaveDictation = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chkDeleteDictationFromDpm = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.lblFinishDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpSharedControls = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tpChooseRecordedSpeech.SuspendLayout();
            this.pnlConnectedDevice.ClientArea.SuspendLayout();
            this.pnlConnectedDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiles)).BeginInit();
            this.grpFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griFiles)).BeginInit();
            this.tpTrainProfile.SuspendLayout();
            this.panMessages.ClientArea.SuspendLayout();
            this.panMessages.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpChooseRecordedSpeech
            // 
            this.tpChooseRecordedSpeech.Controls.Add(this.lblChooseRecordedSpeechWarning);
            this.tpChooseRecordedSpeech.Controls.Add(this.lblChooseRecordedSpeechNextDescription);
            this.tpChooseRecordedSpeech.Controls.Add(this.pnlConnectedDevice);
            this.tpChooseRecordedSpeech.Controls.Add(this.grpFiles);
            this.tpChooseRecordedSpeech.Controls.Add(this.lblAvailableFilesDescription);
            resources.ApplyResources(this.tpChooseRecordedSpeech, "tpChooseRecordedSpeech");
            this.tpChooseRecordedSpeech.Name = "tpChooseRecordedSpeech";
            // 
            // lblChooseRecordedSpeechWarning
            // 
            resources.ApplyResources(this.lblChooseRecordedSpeechWarning, "lblChooseRecordedSpeechWarning");
            this.lblChooseRecordedSpeechWarning.ForeColor = System.Drawing.Color.Red;
            this.lblChooseRecordedSpeechWarning.Name = "lblChooseRecordedSpeechWarning";
            this.lblChooseRecordedSpeechWarning.StyleLibraryName = "NEWSTYLESET";
            this.lblChooseRecordedSpeechWarning.StyleSetName = "ULTRALABEL";
            // 
            // lblChooseRecordedSpeechNextDescription
            // 
            resources.ApplyResources(this.lblChooseRecordedSpeechNextDescription, "lblChooseRecordedSpeechNextDescription");
            this.lblChooseRecordedSpeechNextDescription.Name = "lblChooseRecordedSpeechNextDescription";
            this.lblChooseRecordedSpeechNextDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblChooseRecordedSpeechNextDescription.StyleSetName = "ULTRALABEL";
            // 
            // pnlConnectedDevice
            // 
            // 
            // pnlConnectedDevice.ClientArea
            // 
            this.pnlConnectedDevice.ClientArea.Controls.Add(this.lblConnectedDpm);
            this.pnlConnectedDevice.ClientArea.Controls.Add(this.lblConnectedDpmText);
            resources.ApplyResources(this.pnlConnectedDevice, "pnlConnectedDevice");
            this.pnlConnectedDevice.Name = "pnlConnectedDevice";
            // 
            // lblConnectedDpm
            // 
            resources.ApplyResources(this.lblConnectedDpm, "lblConnectedDpm");
            this.lblConnectedDpm.Name = "lblConnectedDpm";
            this.lblConnectedDpm.StyleLibraryName = "NEWSTYLESET";
            this.lblConnectedDpm.StyleSetName = "ULTRALABEL";
            // 
            // lblConnectedDpmText
            // 
            resources.ApplyResources(this.lblConnectedDpmText, "lblConnectedDpmText");
            this.lblConnectedDpmText.Name = "lblConnectedDpmText";
            this.lblConnectedDpmText.StyleLibraryName = "NEWSTYLESET";
            this.lblConnectedDpmText.StyleSetName = "ULTRALABEL";
            // 
            // grpFiles
            // 
            resources.ApplyResources(this.grpFiles, "grpFiles");
            this.grpFiles.Controls.Add(this.griFiles);
            this.grpFiles.Controls.Add(this.playbackPanel);
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.StyleLibraryName = "NEWSTYLESET";
            this.grpFiles.StyleSetName = "ULTRAGRPBOX";
            // 
            // griFiles
            // 
            resources.ApplyResources(this.griFiles, "griFiles");
            this.griFiles.AutoApplySorting = true;
            this.griFiles.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.griFiles.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.griFiles.DisplayLayout.Override.CellAppearance = appearance2;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.griFiles.DisplayLayout.Override.RowAppearance = appearance1;
            this.griFiles.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.griFiles.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.griFiles.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Show;
            this.griFiles.GridLinesVisible = false;
            this.griFiles.Name = "griFiles";
            this.griFiles.StyleLibraryName = "NEWSTYLESET";
            this.griFiles.StyleSetName = "ULTRAGRID";
            // 
            // playbackPanel
            // 
            resources.ApplyResources(this.playbackPanel, "playbackPanel");
            this.playbackPanel.Name = "playbackPanel";
            // 
            // lblAvailableFilesDescription
            // 
            resources.ApplyResources(this.lblAvailableFilesDescription, "lblAvailableFilesDescription");
            this.lblAvailableFilesDescription.Name = "lblAvailableFilesDescription";
            this.lblAvailableFilesDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblAvailableFilesDescription.StyleSetName = "ULTRALABEL";
            // 
            // tpTrainProfile
            // 
            this.tpTrainProfile.Controls.Add(this.panMessages);
            this.tpTrainProfile.Controls.Add(this.trainingStepFinish);
            this.tpTrainProfile.Controls.Add(this.trainingStepAcousticAdaptation);
            this.tpTrainProfile.Controls.Add(this.trainingStepVocabularyExtension);
            this.tpTrainProfile.Controls.Add(this.trainingStepPrepareProfile);
            this.tpTrainProfile.Controls.Add(this.trainingStepConvert);
            this.tpTrainProfile.Controls.Add(this.trainingStepDpmDownload);
            this.tpTrainProfile.Controls.Add(this.trainingStep1);
            resources.ApplyResources(this.tpTrainProfile, "tpTrainProfile");
            this.tpTrainProfile.Name = "tpTrainProfile";
            // 
            // panMessages
            // 
            // 
            // panMessages.ClientArea
            // 
            this.panMessages.ClientArea.Controls.Add(this.lblErrorDuringTraining);
            this.panMessages.ClientArea.Controls.Add(this.lblAcousticAdaptationWarning);
            resources.ApplyResources(this.panMessages, "panMessages");
            this.panMessages.Name = "panMessages";
            // 
            // lblErrorDuringTraining
            // 
            resources.ApplyResources(this.lblErrorDuringTraining, "lblErrorDuringTraining");
            this.lblErrorDuringTraining.ForeColor = System.Drawing.Color.Red;
            this.lblErrorDuringTraining.Name = "lblErrorDuringTraining";
            this.lblErrorDuringTraining.StyleLibraryName = "NEWSTYLESET";
            this.lblErrorDuringTraining.StyleSetName = "ULTRALABEL";
            // 
            // lblAcousticAdaptationWarning
            // 
            resources.ApplyResources(this.lblAcousticAdaptationWarning, "lblAcousticAdaptationWarning");
            this.lblAcousticAdaptationWarning.ForeColor = System.Drawing.Color.Black;
            this.lblAcousticAdaptationWarning.Name = "lblAcousticAdaptationWarning";
            this.lblAcousticAdaptationWarning.StyleLibraryName = "NEWSTYLESET";
            this.lblAcousticAdaptationWarning.StyleSetName = "ULTRALABEL";
            // 
            // trainingStepFinish
            // 
            resources.ApplyResources(this.trainingStepFinish, "trainingStepFinish");
            this.trainingStepFinish.Name = "trainingStepFinish";
            // 
            // trainingStepAcousticAdaptation
            // 
            resources.ApplyResources(this.trainingStepAcousticAdaptation, "trainingStepAcousticAdaptation");
            this.trainingStepAcousticAdaptation.Name = "trainingStepAcousticAdaptation";
            // 
            // trainingStepVocabularyExtension
            // 
            resources.ApplyResources(this.trainingStepVocabularyExtension, "trainingStepVocabularyExtension");
            this.trainingStepVocabularyExtension.Name = "trainingStepVocabularyExtension";
            // 
            // trainingStepPrepareProfile
            // 
            resources.ApplyResources(this.trainingStepPrepareProfile, "trainingStepPrepareProfile");
            this.trainingStepPrepareProfile.Name = "trainingStepPrepareProfile";
            // 
            // trainingStepConvert
            // 
            resources.ApplyResources(this.trainingStepConvert, "trainingStepConvert");
            this.trainingStepConvert.Name = "trainingStepConvert";
            // 
            // trainingStepDpmDownload
            // 
            resources.ApplyResources(this.trainingStepDpmDownload, "trainingStepDpmDownload");
            this.trainingStepDpmDownload.Name = "trainingStepDpmDownload";
            // 
            // trainingStep1
            // 
            resources.ApplyResources(this.trainingStep1, "trainingStep1");
            this.trainingStep1.Name = "trainingStep1";
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.lblFinishClose);
            this.ultraTabPageControl1.Controls.Add(this.chkSaveDictation);
            this.ultraTabPageControl1.Controls.Add(this.chkDeleteDictationFromDpm);
            this.ultraTabPageControl1.Controls.Add(this.lblFinishDescription);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // lblFinishClose
            // 
            resources.ApplyResources(this.lblFinishClose, "lblFinishClose");
            this.lblFinishClose.Name = "lblFinishClose";
            this.lblFinishClose.StyleLibraryName = "NEWSTYLESET";
            this.lblFinishClose.StyleSetName = "ULTRALABEL";
            // 
            // chkSaveDictation
            // 
            resources.ApplyResources(this.chkSaveDictation, "chkSaveDictation");
            this.chkSaveDictation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSaveDictation.Name = "chkSaveDictation";
            this.chkSaveDictation.UseVisualStyleBackColor = true;
            // 
            // chkDeleteDictationFromDpm
            // 
            resources.ApplyResources(this.chkDeleteDictationFromDpm, "chkDeleteDictationFromDpm");
            this.chkDeleteDictationFromDpm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDeleteDictationFromDpm.Name = "chkDeleteDictationFromDpm";
            this.chkDeleteDictationFromDpm.UseVisualStyleBackColor = true;
            // 
            // lblFinishDescription
            // 
            resources.ApplyResources(this.lblFinishDescription, "lblFinishDescription");
            this.lblFinishDescription.Name = "lblFinishDescription";
            this.lblFinishDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblFinishDescription.StyleSetName = "ULTRALABEL";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpSharedControls);
            this.tabControl.Controls.Add(this.tpChooseRecordedSpeech);
            this.tabControl.Controls.Add(this.tpTrainProfile);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.tpSharedControls;
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2010;
            ultraTab1.Key = "ChooseRecordedSpeech";
            ultraTab1.TabPage = this.tpChooseRecordedSpeech;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "TrainProfile";
            ultraTab2.TabPage = this.tpTrainProfile;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "Finish";
            ultraTab3.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // tpSharedControls
            // 
            resources.ApplyResources(this.tpSharedControls, "tpSharedControls");
            this.tpSharedControls.Name = "tpSharedControls";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "DpmDragonTrainingProfile";
            this.tpChooseRecordedSpeech.ResumeLayout(false);
            this.pnlConnectedDevice.ClientArea.ResumeLayout(false);
            this.pnlConnectedDevice.ClientArea.PerformLayout();
            this.pnlConnectedDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFiles)).EndInit();
            this.grpFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griFiles)).EndInit();
            this.tpTrainProfile.ResumeLayout(false);
            this.panMessages.ClientArea.ResumeLayout(false);
            this.panMessages.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region controls and variables

        /// <summary>
        /// Tab keys on this control are the names that SelectedPage converts to and from the page
        /// enum.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tpSharedControls;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpChooseRecordedSpeech;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpTrainProfile;
        private ExecUltraLabelCommonStyle lblAvailableFilesDescription;
        private ExecUltraGroupBoxCommonStyle grpFiles;
        private ExecUltraGrid griFiles;
        private PlaybackPanel playbackPanel;
        private Infragistics.Win.Misc.UltraPanel pnlConnectedDevice;
        private ExecUltraLabelCommonStyle lblConnectedDpm;
        private ExecUltraLabelCommonStyle lblConnectedDpmText;
        private ExecUltraLabelCommonStyle lblChooseRecordedSpeechWarning;
        private ExecUltraLabelCommonStyle lblChooseRecordedSpeechNextDescription;
        private ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep trainingStep1;
        private ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep trainingStepFinish;
        private ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep trainingStepAcousticAdaptation;
        private ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep trainingStepVocabularyExtension;
        private ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep trainingStepPrepareProfile;
        private ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep trainingStepConvert;
        private ValdeZa.SpeechExec.UICommon.Controls.Recognition.TrainingStep trainingStepDpmDownload;
        private ExecUltraLabelCommonStyle lblErrorDuringTraining;
        /// <summary>
        /// Page behind the tab keyed "Finish", which holds the save and delete checkboxes.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private ExecUltraLabelCommonStyle lblFinishDescription;
        private ExecCheckBoxCommonStyle chkDeleteDictationFromDpm;
        private ExecCheckBoxCommonStyle chkSaveDictation;
        private ExecUltraLabelCommonStyle lblFinishClose;
        private Infragistics.Win.Misc.UltraPanel panMessages;
        private ExecUltraLabelCommonStyle lblAcousticAdaptationWarning;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
