/*
 * A user control that shows a three-page wizard for setting up a DPM device for Dragon training.
 * Each page is a tab whose Key is an enum member name, so SelectedPage can convert between the
 * selected tab and a DpmDragonTrainingSetupWizardPages value. BindToViewModel attaches one-way
 * bindings that show or hide labels and icons from view-model flags. It also keeps a wizard view
 * model so that the View Document button can forward its click. Bind before the button can be
 * clicked, because the click handler uses the stored view model.
 */
using Infragistics.Win;
using ValdeZa.SpeechExec.Core.UI;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.Recognition
{
    using Enums;

    /// <summary>
    /// Implements the user control for guiding the user through the setup of the DPM device for Dragon training.
    /// </summary>
    public class DpmDragonTrainingSetup : BindableUserControl
    {
        #region Class Variables

        /// <summary>
        /// Set only when BindToViewModel receives a DpmDragonTrainingSetupWizardVM;
        /// btnViewDocument_Click depends on it.
        /// </summary>
        private DpmDragonTrainingSetupWizardVM _vm;

        /// <summary>
        /// Owns components created with it, such as toolTipManager, so that Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Wizard-style tab control whose tab Keys are the text form of the page enum.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcWizardPages;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private ExecUltraLabelCommonStyle lblInstructionRecordingFormat;
        private ExecUltraLabelCommonStyle lblNotSuitableRecordingFormat;
        private Infragistics.Win.Misc.UltraPanel pnlConnectedDevice;
        private ExecUltraLabelCommonStyle lblConnectedDpm;
        private ExecUltraLabelCommonStyle lblConnectedDpmText;
        private ExecUltraLabelCommonStyle lblViewDocumentDescription;
        private ExecUltraLabelCommonStyle lblWarningEnoughSpace;
        private ExecUltraLabelCommonStyle lblWarningDisconnectDevice;
        private Infragistics.Win.Misc.UltraPanel panDPMConnected2;
        private ExecUltraLabelCommonStyle lblConnectedDpm2;
        private ExecUltraLabelCommonStyle lblConnectedDpmText2;
        private Infragistics.Win.Misc.UltraPanel panDisconnectDPM;
        private System.Windows.Forms.PictureBox picDpmNotConnected;
        private System.Windows.Forms.PictureBox picDpmConnected;
        private Infragistics.Win.Misc.UltraButton btnViewDocument;
        private System.Windows.Forms.PictureBox picReadingInstructions;
        private Infragistics.Win.Misc.UltraPanel panViewDocument;
        private Infragistics.Win.Misc.UltraPanel panSpacer;
        private ExecToolTipManager toolTipManager;
        private System.Windows.Forms.PictureBox picDpmConnectedWarning;
        private ExecUltraLabelCommonStyle lblDpmConnectedWarning;
        private ExecUltraLabelCommonStyle lblFinishWizardDescription;
        private ExecUltraLabelCommonStyle lblDeviceDoesNotSupportQP;
        private ExecUltraLabelCommonStyle execUltraLabelCommonStyle2;
        private ExecUltraLabelCommonStyle execUltraLabelCommonStyle1;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DpmDragonTrainingSetup"/> class.
        /// </summary>
        public DpmDragonTrainingSetup()
        {
            Trace.LogEnter(nameof(DpmDragonTrainingSetup), "DpmDragonTrainingSetup");
            InitializeComponent();
            // Must run after InitializeComponent, because toolTipManager and
            // picReadingInstructions are created there.
            this.toolTipManager.SetUltraToolTip(this.picReadingInstructions,
                new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = Resources.UICommonStrings.INFO_DPM_TRAINING_TEXT_READING_INSTRUCTIONS });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected page.
        /// </summary>
        public DpmDragonTrainingSetupWizardPages SelectedPage
        {
            // Parses the selected tab's Key, so every tab Key must be an enum member name or
            // Enum.Parse throws.
            get => (DpmDragonTrainingSetupWizardPages)Enum.Parse(typeof(DpmDragonTrainingSetupWizardPages), this.tcWizardPages.SelectedTab.Key);
            // Finds the tab by key. For example, DpmPrerequisites selects ultraTab2, which shows
            // ultraTabPageControl3.
            set => this.tcWizardPages.SelectedTab = this.tcWizardPages.Tabs[value.ToString()];
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds this instance to view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void BindToViewModel(Core.UI.ViewModel.ViewModelBase viewModel)
        {
            Trace.LogEnter(nameof(DpmDragonTrainingSetup), "BindToViewModel");
            // A view model can match both type checks, and then it receives both sets of bindings.
            // The checks are separate if statements, not an else-if.
            if (viewModel is SrInternalSourceTrainingVM)
            {
                // DataSourceUpdateMode.Never keeps every binding one-way, so changes to a control
                // never write back to the view model.
                this.lblConnectedDpm.DataBindings.Add("Text", viewModel, nameof(SrInternalSourceTrainingVM.DpmDeviceType),
                    false, DataSourceUpdateMode.Never);

                this.lblConnectedDpm2.DataBindings.Add("Text", viewModel, nameof(SrInternalSourceTrainingVM.DpmDeviceType),
                    false, DataSourceUpdateMode.Never);

                this.lblInstructionRecordingFormat.DataBindings.Add("Visible", viewModel, nameof(SrInternalSourceTrainingVM.IsQPCapableDevice),
                    false, DataSourceUpdateMode.Never);

                // The red "not suitable" text and the green tick share the IsDpmNotConnected flag,
                // so they appear together.
                this.lblNotSuitableRecordingFormat.DataBindings.Add("Visible", viewModel, nameof(SrInternalSourceTrainingVM.IsDpmNotConnected),
                    false, DataSourceUpdateMode.Never);

                this.lblDeviceDoesNotSupportQP.DataBindings.Add("Visible", viewModel, nameof(SrInternalSourceTrainingVM.IsDpmConnectedAndNotQpCapable),
                    false, DataSourceUpdateMode.Never);

                // On the disconnect page, the green-tick image shows when no DPM is connected. The
                // error image below shows when one is still connected.
                this.picDpmNotConnected.DataBindings.Add("Visible", viewModel, nameof(SrInternalSourceTrainingVM.IsDpmNotConnected),
                    false, DataSourceUpdateMode.Never);

                this.picDpmConnected.DataBindings.Add("Visible", viewModel, nameof(SrInternalSourceTrainingVM.IsDpmConnected),
                    false, DataSourceUpdateMode.Never);
            }
            if (viewModel is DpmDragonTrainingSetupWizardVM)
            {
                // Stored for the click handler; the cast cannot give null here because the type
                // check just passed.
                _vm = viewModel as DpmDragonTrainingSetupWizardVM;

                // The button and its help icon follow IsViewDocumentEnabled. The red cross and
                // warning label follow IsViewDocumentNotEnabled, so one of the two groups shows.
                this.btnViewDocument.DataBindings.Add("Enabled", viewModel, nameof(DpmDragonTrainingSetupWizardVM.IsViewDocumentEnabled), false,
                    DataSourceUpdateMode.Never);

                this.picReadingInstructions.DataBindings.Add("Visible", viewModel, nameof(DpmDragonTrainingSetupWizardVM.IsViewDocumentEnabled), false,
                    DataSourceUpdateMode.Never);

                this.picDpmConnectedWarning.DataBindings.Add("Visible", viewModel, nameof(DpmDragonTrainingSetupWizardVM.IsViewDocumentNotEnabled),
                    false, DataSourceUpdateMode.Never);

                this.lblDpmConnectedWarning.DataBindings.Add("Visible", viewModel, nameof(DpmDragonTrainingSetupWizardVM.IsViewDocumentNotEnabled),
                    false, DataSourceUpdateMode.Never);
            }
        }

        private void btnViewDocument_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(DpmDragonTrainingSetup), "btnViewDocument_Click");
            // Forwards the click to the view model that BindToViewModel stored.
            _vm.ViewDocument();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees owned components only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the three wizard tabs: SetupRecordingFormatToQP, DpmPrerequisites and
        /// ViewDocument, in that order. It loads layout and text from the control's resources,
        /// wires the View Document click and sets the tooltip display options.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DpmDragonTrainingSetup));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblDeviceDoesNotSupportQP = new ExecUltraLabelCommonStyle();
            this.lblNotSuitableRecordingFormat = new ExecUltraLabelCommonStyle();
            this.lblInstructionRecordingFormat = new ExecUltraLabelCommonStyle();
            this.pnlConnectedDevice = new Infragistics.Win.Misc.UltraPanel();
            this.lblConnectedDpm = new ExecUltraLabelCommonStyle();
            this.lblConnectedDpmText = new ExecUltraLabelCommonStyle();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panDisconnectDPM = new Infragistics.Win.Misc.UltraPanel();
            this.picDpmConnected = new System.Windows.Forms.PictureBox();
            this.picDpmNotConnected = new System.Windows.Forms.PictureBox();
            this.lblWarningDisconnectDevice = new ExecUltraLabelCommonStyle();
            this.panDPMConnected2 = new Infragistics.Win.Misc.UltraPanel();
            this.lblConnectedDpm2 = new ExecUltraLabelCommonStyle();
            this.lblConnectedDpmText2 = new ExecUltraLabelCommonStyle();
            this.lblWarningEnoughSpace = new ExecUltraLabelCommonStyle();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.execUltraLabelCommonStyle2 = new ExecUltraLabelCommonStyle();
            this.execUltraLabelCommonStyle1 = new ExecUltraLabelCommonStyle();
            this.lblFinishWizardDescription = new ExecUltraLabelCommonStyle();
            this.panViewDocument = new Infragistics.Win.Misc.UltraPanel();
            this.lblDpmConnectedWarning = new ExecUltraLabelCommonStyle();
            this.picReadingInstructions = new System.Windows.Forms.PictureBox();
            this.picDpmConnectedWarning = new System.Windows.Forms.PictureBox();
            this.panSpacer = new Infragistics.Win.Misc.UltraPanel();
            this.btnViewDocument = new Infragistics.Win.Misc.UltraButton();
            this.lblViewDocumentDescription = new ExecUltraLabelCommonStyle();
            this.tcWizardPages = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.toolTipManager = new ExecToolTipManager(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            this.pnlConnectedDevice.ClientArea.SuspendLayout();
            this.pnlConnectedDevice.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.panDisconnectDPM.ClientArea.SuspendLayout();
            this.panDisconnectDPM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDpmConnected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDpmNotConnected)).BeginInit();
            this.panDPMConnected2.ClientArea.SuspendLayout();
            this.panDPMConnected2.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.panViewDocument.ClientArea.SuspendLayout();
            this.panViewDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReadingInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDpmConnectedWarning)).BeginInit();
            this.panSpacer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcWizardPages)).BeginInit();
            this.tcWizardPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.lblDeviceDoesNotSupportQP);
            this.ultraTabPageControl1.Controls.Add(this.lblNotSuitableRecordingFormat);
            this.ultraTabPageControl1.Controls.Add(this.lblInstructionRecordingFormat);
            this.ultraTabPageControl1.Controls.Add(this.pnlConnectedDevice);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // lblDeviceDoesNotSupportQP
            // 
            resources.ApplyResources(this.lblDeviceDoesNotSupportQP, "lblDeviceDoesNotSupportQP");
            this.lblDeviceDoesNotSupportQP.Name = "lblDeviceDoesNotSupportQP";
            this.lblDeviceDoesNotSupportQP.StyleLibraryName = "NEWSTYLESET";
            this.lblDeviceDoesNotSupportQP.StyleSetName = "ULTRALABEL";
            // 
            // lblNotSuitableRecordingFormat
            // 
            resources.ApplyResources(this.lblNotSuitableRecordingFormat, "lblNotSuitableRecordingFormat");
            this.lblNotSuitableRecordingFormat.ForeColor = System.Drawing.Color.Red;
            this.lblNotSuitableRecordingFormat.Name = "lblNotSuitableRecordingFormat";
            this.lblNotSuitableRecordingFormat.StyleLibraryName = "NEWSTYLESET";
            this.lblNotSuitableRecordingFormat.StyleSetName = "ULTRALABEL";
            // 
            // lblInstructionRecordingFormat
            // 
            resources.ApplyResources(this.lblInstructionRecordingFormat, "lblInstructionRecordingFormat");
            this.lblInstructionRecordingFormat.Name = "lblInstructionRecordingFormat";
            this.lblInstructionRecordingFormat.StyleLibraryName = "NEWSTYLESET";
            this.lblInstructionRecordingFormat.StyleSetName = "ULTRALABEL";
            // 
            // pnlConnectedDevice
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
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.panDisconnectDPM);
            this.ultraTabPageControl3.Controls.Add(this.panDPMConnected2);
            this.ultraTabPageControl3.Controls.Add(this.lblWarningEnoughSpace);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // panDisconnectDPM
            // 
            this.panDisconnectDPM.ClientArea.Controls.Add(this.picDpmConnected);
            this.panDisconnectDPM.ClientArea.Controls.Add(this.picDpmNotConnected);
            this.panDisconnectDPM.ClientArea.Controls.Add(this.lblWarningDisconnectDevice);
            resources.ApplyResources(this.panDisconnectDPM, "panDisconnectDPM");
            this.panDisconnectDPM.Name = "panDisconnectDPM";
            // 
            // picDpmConnected
            // 
            resources.ApplyResources(this.picDpmConnected, "picDpmConnected");
            this.picDpmConnected.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Error_16x16;
            this.picDpmConnected.Name = "picDpmConnected";
            this.picDpmConnected.TabStop = false;
            // 
            // picDpmNotConnected
            // 
            resources.ApplyResources(this.picDpmNotConnected, "picDpmNotConnected");
            this.picDpmNotConnected.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.GreenTick;
            this.picDpmNotConnected.Name = "picDpmNotConnected";
            this.picDpmNotConnected.TabStop = false;
            // 
            // lblWarningDisconnectDevice
            // 
            resources.ApplyResources(this.lblWarningDisconnectDevice, "lblWarningDisconnectDevice");
            this.lblWarningDisconnectDevice.Name = "lblWarningDisconnectDevice";
            this.lblWarningDisconnectDevice.StyleLibraryName = "NEWSTYLESET";
            this.lblWarningDisconnectDevice.StyleSetName = "ULTRALABEL";
            // 
            // panDPMConnected2
            // 
            this.panDPMConnected2.ClientArea.Controls.Add(this.lblConnectedDpm2);
            this.panDPMConnected2.ClientArea.Controls.Add(this.lblConnectedDpmText2);
            resources.ApplyResources(this.panDPMConnected2, "panDPMConnected2");
            this.panDPMConnected2.Name = "panDPMConnected2";
            // 
            // lblConnectedDpm2
            // 
            resources.ApplyResources(this.lblConnectedDpm2, "lblConnectedDpm2");
            this.lblConnectedDpm2.Name = "lblConnectedDpm2";
            this.lblConnectedDpm2.StyleLibraryName = "NEWSTYLESET";
            this.lblConnectedDpm2.StyleSetName = "ULTRALABEL";
            // 
            // lblConnectedDpmText2
            // 
            resources.ApplyResources(this.lblConnectedDpmText2, "lblConnectedDpmText2");
            this.lblConnectedDpmText2.Name = "lblConnectedDpmText2";
            this.lblConnectedDpmText2.StyleLibraryName = "NEWSTYLESET";
            this.lblConnectedDpmText2.StyleSetName = "ULTRALABEL";
            // 
            // lblWarningEnoughSpace
            // 
            resources.ApplyResources(this.lblWarningEnoughSpace, "lblWarningEnoughSpace");
            this.lblWarningEnoughSpace.Name = "lblWarningEnoughSpace";
            this.lblWarningEnoughSpace.StyleLibraryName = "NEWSTYLESET";
            this.lblWarningEnoughSpace.StyleSetName = "ULTRALABEL";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.execUltraLabelCommonStyle2);
            this.ultraTabPageControl4.Controls.Add(this.execUltraLabelCommonStyle1);
            this.ultraTabPageControl4.Controls.Add(this.lblFinishWizardDescription);
            this.ultraTabPageControl4.Controls.Add(this.panViewDocument);
            this.ultraTabPageControl4.Controls.Add(this.lblViewDocumentDescription);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // execUltraLabelCommonStyle2
            // 
            resources.ApplyResources(this.execUltraLabelCommonStyle2, "execUltraLabelCommonStyle2");
            this.execUltraLabelCommonStyle2.Name = "execUltraLabelCommonStyle2";
            this.execUltraLabelCommonStyle2.StyleLibraryName = "NEWSTYLESET";
            this.execUltraLabelCommonStyle2.StyleSetName = "ULTRALABEL";
            // 
            // execUltraLabelCommonStyle1
            // 
            resources.ApplyResources(this.execUltraLabelCommonStyle1, "execUltraLabelCommonStyle1");
            this.execUltraLabelCommonStyle1.Name = "execUltraLabelCommonStyle1";
            this.execUltraLabelCommonStyle1.StyleLibraryName = "NEWSTYLESET";
            this.execUltraLabelCommonStyle1.StyleSetName = "ULTRALABEL";
            // 
            // lblFinishWizardDescription
            // 
            resources.ApplyResources(this.lblFinishWizardDescription, "lblFinishWizardDescription");
            this.lblFinishWizardDescription.Name = "lblFinishWizardDescription";
            this.lblFinishWizardDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblFinishWizardDescription.StyleSetName = "ULTRALABEL";
            // 
            // panViewDocument
            // 
            resources.ApplyResources(this.panViewDocument, "panViewDocument");
            this.panViewDocument.ClientArea.Controls.Add(this.lblDpmConnectedWarning);
            this.panViewDocument.ClientArea.Controls.Add(this.picReadingInstructions);
            this.panViewDocument.ClientArea.Controls.Add(this.picDpmConnectedWarning);
            this.panViewDocument.ClientArea.Controls.Add(this.panSpacer);
            this.panViewDocument.ClientArea.Controls.Add(this.btnViewDocument);
            this.panViewDocument.Name = "panViewDocument";
            // 
            // lblDpmConnectedWarning
            // 
            appearance1.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.lblDpmConnectedWarning.Appearance = appearance1;
            resources.ApplyResources(this.lblDpmConnectedWarning, "lblDpmConnectedWarning");
            this.lblDpmConnectedWarning.Name = "lblDpmConnectedWarning";
            // 
            // picReadingInstructions
            // 
            resources.ApplyResources(this.picReadingInstructions, "picReadingInstructions");
            this.picReadingInstructions.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.helpicon_14x14;
            this.picReadingInstructions.Name = "picReadingInstructions";
            this.picReadingInstructions.TabStop = false;
            // 
            // picDpmConnectedWarning
            // 
            resources.ApplyResources(this.picDpmConnectedWarning, "picDpmConnectedWarning");
            this.picDpmConnectedWarning.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.ErrorCross16x16;
            this.picDpmConnectedWarning.Name = "picDpmConnectedWarning";
            this.picDpmConnectedWarning.TabStop = false;
            // 
            // panSpacer
            // 
            resources.ApplyResources(this.panSpacer, "panSpacer");
            this.panSpacer.Name = "panSpacer";
            // 
            // btnViewDocument
            // 
            resources.ApplyResources(this.btnViewDocument, "btnViewDocument");
            this.btnViewDocument.Name = "btnViewDocument";
            this.btnViewDocument.Click += new System.EventHandler(this.btnViewDocument_Click);
            // 
            // lblViewDocumentDescription
            // 
            resources.ApplyResources(this.lblViewDocumentDescription, "lblViewDocumentDescription");
            this.lblViewDocumentDescription.Name = "lblViewDocumentDescription";
            this.lblViewDocumentDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblViewDocumentDescription.StyleSetName = "ULTRALABEL";
            // 
            // tcWizardPages
            // 
            this.tcWizardPages.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcWizardPages.Controls.Add(this.ultraTabPageControl1);
            this.tcWizardPages.Controls.Add(this.ultraTabPageControl3);
            this.tcWizardPages.Controls.Add(this.ultraTabPageControl4);
            resources.ApplyResources(this.tcWizardPages, "tcWizardPages");
            this.tcWizardPages.Name = "tcWizardPages";
            this.tcWizardPages.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcWizardPages.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.Key = "SetupRecordingFormatToQP";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "DpmPrerequisites";
            ultraTab2.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "ViewDocument";
            ultraTab3.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.tcWizardPages.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ultraTabPageControl2
            // 
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTipManager.MaxLength = 100;
            // 
            // DpmDragonTrainingSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcWizardPages);
            this.Name = "DpmDragonTrainingSetup";
            this.ultraTabPageControl1.ResumeLayout(false);
            this.pnlConnectedDevice.ClientArea.ResumeLayout(false);
            this.pnlConnectedDevice.ClientArea.PerformLayout();
            this.pnlConnectedDevice.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.panDisconnectDPM.ClientArea.ResumeLayout(false);
            this.panDisconnectDPM.ClientArea.PerformLayout();
            this.panDisconnectDPM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDpmConnected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDpmNotConnected)).EndInit();
            this.panDPMConnected2.ClientArea.ResumeLayout(false);
            this.panDPMConnected2.ClientArea.PerformLayout();
            this.panDPMConnected2.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.panViewDocument.ClientArea.ResumeLayout(false);
            this.panViewDocument.ClientArea.PerformLayout();
            this.panViewDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picReadingInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDpmConnectedWarning)).EndInit();
            this.panSpacer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcWizardPages)).EndInit();
            this.tcWizardPages.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
