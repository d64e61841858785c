namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using SpExec.Enterprise.ConfigurationRoot.Storage;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using SpExec.Enterprise.ADSync;
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing;
    using ValdeZa.SpeechExec.Enterprise.LicenseClient;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
    using ValdeZa.SpeechExec.Internal;
    using ValdeZa.SpeechExec.UICommon.Controls;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
    using ValdeZa.SpeechExec.UICommon.UserSettings;
    using global::SpeechExec.Core.UI.WinForms.Forms;
    using global::SpeechExec.Core.UI.WinForms.Styling;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinDataSource;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Resources;
    using ValdeZa.SpeechExec.Common.Resources;
    using UICommonResources = ValdeZa.SpeechExec.UICommon.Properties.Resources;
    using UserRow = SpExec.Enterprise.ADSync.DSADChanges.UserRow;
    using GroupRow = SpExec.Enterprise.ADSync.DSADChanges.GroupRow;

    public class FrmADSyncWizard : FrmCoreBase
    {
        private int newFailedLabelHeight = 0;

        private bool _useEMS = false;
        private const string LegendColumnState = "State";
        private const string LegendColumnShowState = "Show";
        private ADSynchronizationWizardVM _adSyncWizardVM = null;
        private MobileServiceLicenseManager _emsLicenseManager = null;
        private bool _saveSize = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel panMainFrame;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tpShared;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpWelcome;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPreviewChanges;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpResult;
        private UltraGroupBox grpWelcome;
        private UltraGroupBox grpChanges;
        private UltraGrid gridChanges;
        private UltraGroupBox grpUsersWithoutGroup;
        private UltraGrid gridUsersWithoutGroup;
        private System.Windows.Forms.Panel panSpacer;
        private UltraGroupBox grpResult;
        private System.Windows.Forms.Panel panProcessing;
        private System.Windows.Forms.PictureBox picProcessing;
        private UltraGroupBox grpLegend;
        private UltraDataSource dataSourceLegend;
        private UltraGrid gridLegend;
        private ExecUltraLabelCommonStyle lblLegend;
        private ExecUltraLabelCommonStyle lblADPreviewChanges;
        private ExecUltraLabelCommonStyle lblUsersWithoutGroupDescriptionText;
        private ExecUltraLabelCommonStyle lblProcessing;
        private ExecUltraLabelCommonStyle lblMainDescriptionText;
        private ExecUltraLabelCommonStyle lblADSyncIsDisabled;
        private ExecUltraLabelCommonStyle lblSEEADRootIsInvalid;
        private ExecUltraLabelCommonStyle lblSuccess;
        private ExecUltraLabelCommonStyle lblFailed;
        private System.Windows.Forms.Panel panSavingChanges;
        private ExecUltraLabelCommonStyle lblSavingChanges;
        private System.Windows.Forms.PictureBox picSavingChanges;
        private ExecUltraLabelCommonStyle lblNoADChanges;
        private ExecUltraLabelCommonStyle lblWarningRepositoryWillBeLocked;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpEMSSync;
        private UltraGroupBox grpEMSSync;
        private UltraPanel panEMSInvalidUsers;
        private ExecUltraLabelCommonStyle lblEMSSyncInvalidUsers;
        private UltraPanel panEMSValidUsers;
        private ExecUltraLabelCommonStyle lblEMSSyncValidUsers;
        private UltraGrid griEMSValidUsers;
        private ExecLinkLabel lblEMSSyncInvalidUsersHelp;
        private ExecUltraLabel lblEMSSyncFailed;
        private UltraPanel panEMSSyncErrors;
        private ExecUltraLabelCommonStyle lblEMSSyncTitle;
        private UltraGrid griEMSInvalidUsers;
        private UltraPanel panEMSSyncZeroUsersWarning;
        private ExecUltraLabel lblEMSSyncZeroUsersWarning;
        private ExecUltraTextEditorCommonStyle txtSEEADRootInvalidDetailedMessage;
        private ExecUltraPanel panADSyncFailedErrorMessage;

        public FrmADSyncWizard(string seeRootPath, bool turnOnADSyncAfterSync, bool useEMS, MobileServiceLicenseManager emsLicenseManager)
        {
            Trace.LogEnter("FrmADSyncWizard", "FrmADSyncWizard");

            this.InitializeComponent();
            this.txtSEEADRootInvalidDetailedMessage.Text = "";
            this.HelpID = (int)HelpTopics.Tpc_ADSynchronize;
            this._useEMS = useEMS;
            this._emsLicenseManager = emsLicenseManager;

            this._adSyncWizardVM = new ADSynchronizationWizardVM(seeRootPath, turnOnADSyncAfterSync, this._useEMS);
            this._adSyncWizardVM.PingEMS += OnPingEMS;
            this._adSyncWizardVM.SaveUsers += OnSaveUsers;
            this._adSyncWizardVM.EMSPrerequisitesFailed += OnEMSPrerequisitesFailed;
            this._adSyncWizardVM.CloseWizard += OnCloseWizard;

            this.picProcessing.Image = UICommonResources.LoadingSmall;
            this.picSavingChanges.Image = UICommonResources.LoadingSmall;

            float scaleFactor = DpiHelper.GetScaleFactor(true);
            Size smallImageSize = new Size((int)(16 * scaleFactor), (int)(16 * scaleFactor));
            Size bigImageSize = new Size((int)(36 * scaleFactor), (int)(36 * scaleFactor));

            this.lblNoADChanges.Appearance.Image = UICommonResources.GreenTick;
            this.lblNoADChanges.ImageSize = smallImageSize;
            this.lblSuccess.Appearance.Image = UICommonResources.GreenTick;
            this.lblSuccess.ImageSize = smallImageSize;
            this.lblFailed.Appearance.Image = UICommonResources.ErrorCross16x16;
            this.lblFailed.ImageSize = smallImageSize;
            this.lblADSyncIsDisabled.Appearance.Image = UICommonResources.ErrorCross16x16;
            this.lblADSyncIsDisabled.ImageSize = smallImageSize;
            this.lblSEEADRootIsInvalid.Appearance.Image = UICommonResources.ErrorCross16x16;
            this.lblSEEADRootIsInvalid.ImageSize = smallImageSize;
            this.lblUsersWithoutGroupDescriptionText.Appearance.Image = UICommonResources.warning_16x16;
            this.lblUsersWithoutGroupDescriptionText.ImageSize = smallImageSize;
            this.lblUsersWithoutGroupDescriptionText.Appearance.ImageVAlign = VAlign.Middle;
            this.lblWarningRepositoryWillBeLocked.Appearance.Image = UICommonResources.warning_36x36;
            this.lblWarningRepositoryWillBeLocked.ImageSize = bigImageSize;
            this.lblWarningRepositoryWillBeLocked.Appearance.ImageVAlign = VAlign.Middle;

            this.InitializeLegendGrid();
            this.BindControlsToViewModel();
        }

        public ADSynchronizationWizardPages SelectedPage
        {
            get
            {
                return (ADSynchronizationWizardPages)Enum.Parse(typeof(ADSynchronizationWizardPages), tabControl.SelectedTab.Key);
            }
            set
            {
                this.tabControl.SelectedTab = this.tabControl.Tabs[value.ToString()];

                if (ADSynchronizationWizardPages.PreviewChanges == value)
                {
                    this.gridChanges.DataSource = this._adSyncWizardVM.ADChangesDataSet.Group;
                    this.gridUsersWithoutGroup.DataSource = this._adSyncWizardVM.ADChangesDataSet.UserWithoutGroup;

                    this.FormatGrid(this.gridChanges);
                    this.FormatGrid(this.gridUsersWithoutGroup);
                }
                else if (ADSynchronizationWizardPages.Result == value)
                {
                    float scaleFactor = DpiHelper.GetScaleFactor(true);

                    if (LocalPreferencesManager.I != null && this.Height > 300 * scaleFactor)
                    {
                        this._saveSize = false;
                        LocalPreferencesManager.I.storeFormSettings(this);
                    }

                    int windowHeight;
                    if (this._adSyncWizardVM.ExceptionDuringSynchronization != null)
                    {
                        windowHeight = (int)(300 * scaleFactor);
                    }
                    else
                    {
                        windowHeight = (int)(200 * scaleFactor);
                    }
                    if (this.newFailedLabelHeight > 0)
                    {
                        windowHeight = (this.Height + this.newFailedLabelHeight) - this.lblFailed.Height;
                        this.lblFailed.Height = this.newFailedLabelHeight;
                    }
                    windowHeight = Math.Max((int)(250 * scaleFactor), windowHeight);
                    this.MinimumSize = new Size(this.MinimumSize.Width, windowHeight);
                    this.Size = this.MinimumSize;
                }
                else if (ADSynchronizationWizardPages.EMSSyncResult == value && this._useEMS)
                {
                    this.griEMSValidUsers.DataSource = this._adSyncWizardVM.EMSValidUsersDataSet.UserWithoutGroup;
                    this.griEMSInvalidUsers.DataSource = this._adSyncWizardVM.EMSInvalidUsersDataSet.UserWithoutGroup;
                    this.FormatGrid(this.griEMSValidUsers);
                    this.FormatGrid(this.griEMSInvalidUsers);
                }
            }
        }

        public bool IsADHasChanged
        {
            get { return !this._adSyncWizardVM.IsADNotChanged; }
        }

        public bool IsADSyncSettingValueChanged
        {
            get { return this._adSyncWizardVM.IsADSynchronizationDisabled; }
        }

        public Exception ExceptionDuringSynchronization
        {
            get { return this._adSyncWizardVM.ExceptionDuringSynchronization; }
        }

        protected override void OnFirstPaint(PaintEventArgs e)
        {
            if (LocalPreferencesManager.I != null)
            {
                //load last size/position
                LocalPreferencesManager.I.loadFormAttributes(this);
            }

            base.OnFirstPaint(e);
        }

        private void BindControlsToViewModel()
        {
            Trace.LogEnter("FrmADSyncWizard", "BindControlsToViewModel");

            this.btnBack.DataBindings.Add("Enabled", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsBackEnabled));
            this.btnBack.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsBackVisible));

            this.btnNext.DataBindings.Add("Enabled", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsNextEnabled));
            this.btnNext.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsNextVisible));
            this.btnNext.DataBindings.Add("Text", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.NextButtonText));

            this.btnCancel.DataBindings.Add("Enabled", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsCancelEnabled));
            this.btnCancel.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsCancelVisible));
            this.btnCancel.DataBindings.Add("Text", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.CancelButtonText));

            this.DataBindings.Add("SelectedPage", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.CurrentPage));
            this.panProcessing.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsGatheringInformation));

            //Show "An Error Occurred" when SEE_AD_ROOT
            //Show Error Message When SEE ADSync is failed
            //lblSuccess
            this.lblSuccess.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsOperationFinishedSuccessfully));

            //lblSEEADRootIsInvalid
            this.lblSEEADRootIsInvalid.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsSEEADRootInvalid));

            //panADSyncFailedErrorMessage
            this.panADSyncFailedErrorMessage.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsSEEADRootInvalid));

            //txtSEEADRootInvalidDetailedMessage
            this.txtSEEADRootInvalidDetailedMessage.DataBindings.Add("Text", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.SEEADRootInvalidDetailedInfoString));

            //lblADSyncIsDisabled
            this.lblADSyncIsDisabled.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsADSynchronizationDisabled));

            //Show "An Error Occurred" when General Exception
            //lblFailed
            this.lblFailed.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsOperationFailed));

            //Preview Changes
            //lblADPreviewChanges
            this.lblADPreviewChanges.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsCancelVisible));

            // Saving Changes
            this.panSavingChanges.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsSavingChanges));

            //Show "No Changes"
            //lblNoADChanges
            this.lblNoADChanges.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsADNotChanged));

            // EMS Sync Result
            // EMS Users list
            this.panEMSValidUsers.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsEMSValidUserFound));
            this.panEMSInvalidUsers.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsEMSInvalidUsersFound));
            // EMS errors
            this.panEMSSyncErrors.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.IsEMSSyncFailed));
            this.lblEMSSyncFailed.DataBindings.Add("Text", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.EMSSyncFailureText));
            // EMS warnings
            this.panEMSSyncZeroUsersWarning.DataBindings.Add("Visible", this._adSyncWizardVM, this._adSyncWizardVM.GetPropertyName(x => x.EMSSyncZeroUsersWarningVisible));
        }

        private void InitializeLegendGrid()
        {
            Trace.LogEnter("FrmCreateADMemberships", "InitializeLegendGrid");

            TemplateFormWrapper.I.CopyGridTemplate(this.gridLegend);
            this.gridLegend.StyleLibraryName = StyleConstants.NEWSTYLESET;
            this.gridLegend.StyleSetName = StyleConstants.ULTRAGRID;
            this.gridLegend.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            this.gridLegend.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.gridLegend.DisplayLayout.GroupByBox.Hidden = true;

            this.gridLegend.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            this.gridLegend.DisplayLayout.Override.CellMultiLine = DefaultableBoolean.True;

            this.gridLegend.DisplayLayout.Bands[0].Override.SelectTypeRow = SelectType.None;
            this.gridLegend.DisplayLayout.Bands[0].Override.SelectTypeCol = SelectType.None;
            this.gridLegend.DisplayLayout.Bands[0].Override.SelectTypeCell = SelectType.None;
            this.gridLegend.DisplayLayout.Bands[0].Override.RowSizing = RowSizing.AutoFree;

            this.dataSourceLegend.Rows.Add(new object[] { true, (int)ADChangeState.Intact });
            this.dataSourceLegend.Rows.Add(new object[] { true, (int)ADChangeState.Added });
            this.dataSourceLegend.Rows.Add(new object[] { true, (int)ADChangeState.Deleted });
            this.dataSourceLegend.Rows.Add(new object[] { true, (int)ADChangeState.Changed });
            this.dataSourceLegend.Rows.Add(new object[] { true, (int)ADChangeState.UsersChanged });

            ValueList lstStatus = new ValueList();
            lstStatus.ValueListItems.Add((int)ADChangeState.Intact, EMStrings.ADChangeState_Intact);
            lstStatus.ValueListItems.Add((int)ADChangeState.Added, EMStrings.ADChangeState_Added).Appearance.Image = Properties.Resources.ADItemAdded;
            lstStatus.ValueListItems.Add((int)ADChangeState.Deleted, EMStrings.ADChangeState_Deleted).Appearance.Image = Properties.Resources.ADItemDeleted;
            lstStatus.ValueListItems.Add((int)ADChangeState.Changed, EMStrings.ADChangeState_Changed).Appearance.Image = Properties.Resources.ADItemModified;
            lstStatus.ValueListItems.Add((int)ADChangeState.UsersChanged, EMStrings.ADChangeState_UsersChanged).Appearance.Image = Properties.Resources.ADItemModified;
            lstStatus.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnState].Header.Caption = EMStrings.Legend;
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnState].CellActivation = Activation.NoEdit;
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnState].ValueList = lstStatus;
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnState].SortIndicator = SortIndicator.Disabled;

            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnShowState].Header.Caption = "";
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnShowState].CellActivation = Activation.AllowEdit;
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnShowState].CellClickAction = CellClickAction.Edit;
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnShowState].MinWidth = 25;
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnShowState].MaxWidth = 25;
            this.gridLegend.DisplayLayout.Bands[0].Columns[LegendColumnShowState].SortIndicator = SortIndicator.Disabled;
        }

        private void FormatGrid(UltraGrid grid)
        {
            Trace.LogEnter("FrmCreateADMemberships", "FormatGrid");

            TemplateFormWrapper.I.CopyGridTemplate(grid);
            grid.StyleLibraryName = StyleConstants.NEWSTYLESET;
            grid.StyleSetName = StyleConstants.ULTRAGRID;
            grid.DisplayLayout.ViewStyle = grid == this.gridChanges ? ViewStyle.MultiBand : ViewStyle.SingleBand;
            grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            grid.DisplayLayout.GroupByBox.Hidden = true;

            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                band.Override.SelectTypeRow = SelectType.None;
                band.Override.SelectTypeCol = SelectType.None;
                band.Override.SelectTypeCell = SelectType.None;

                if (band.ParentBand != null)
                {
                    band.ColHeadersVisible = false;
                    band.SortedColumns.Add(this._adSyncWizardVM.ADChangesDataSet.User.UserNameColumn.ColumnName, false);
                }

                foreach (UltraGridColumn col in band.Columns)
                {
                    if (col.Key == this._adSyncWizardVM.ADChangesDataSet.Group.NameColumn.ColumnName)
                    {
                        col.Header.Caption = EMStrings.GROUP_NAME;
                        col.Header.VisiblePosition = 0;
                        col.CellClickAction = CellClickAction.RowSelect;
                        col.CellActivation = Activation.NoEdit;
                        col.MinWidth = 80;
                    }
                    else if (col.Key == this._adSyncWizardVM.ADChangesDataSet.Group.RoleColumn.ColumnName)
                    {
                        col.Header.Caption = EMStrings.GROUP_ROLE;
                        col.Header.VisiblePosition = 1;
                        col.CellClickAction = CellClickAction.RowSelect;
                        col.CellActivation = Activation.NoEdit;
                        col.MinWidth = 150;
                        col.MaxWidth = 150;

                        ValueList lstRole= new ValueList();
                        lstRole.ValueListItems.Add((int)GroupRole.Author, EMStrings.ROLE_AUTHOR);
                        lstRole.ValueListItems.Add((int)GroupRole.Transcriptionist, EMStrings.ROLE_TRANS);
                        lstRole.ValueListItems.Add((int)GroupRole.None, EMStrings.ROLE_NONE);
                        lstRole.DisplayStyle = ValueListDisplayStyle.DisplayText;

                        col.ValueList = lstRole;
                    }
                    else if (col.Key == this._adSyncWizardVM.ADChangesDataSet.User.UserNameColumn.ColumnName ||
                       col.Key == this._adSyncWizardVM.ADChangesDataSet.User.UserNameColumn.ColumnName)
                    {
                        col.Header.Caption = EMStrings.USER_NAME;
                        col.CellClickAction = CellClickAction.RowSelect;
                        col.CellActivation = Activation.NoEdit;
                    }
                    else if (col.Key == this._adSyncWizardVM.ADChangesDataSet.User.DisplayNameColumn.ColumnName ||
                        col.Key == this._adSyncWizardVM.ADChangesDataSet.UserWithoutGroup.DisplayNameColumn.ColumnName)
                    {
                        col.Header.Caption = EMStrings.DISPLAY_NAME;
                        col.CellClickAction = CellClickAction.RowSelect;
                        col.CellActivation = Activation.NoEdit;
                    }
                    else if (col.Key == this._adSyncWizardVM.ADChangesDataSet.UserWithoutGroup.OldGroupNameColumn.ColumnName)
                    {
                        if (grid == griEMSValidUsers || grid == griEMSInvalidUsers)
                        {
                            col.Hidden = true;
                        }
                        else
                        {
                            col.Header.Caption = EMStrings.OriginalGroupName;
                            col.CellClickAction = CellClickAction.RowSelect;
                            col.CellActivation = Activation.NoEdit;
                        }
                    }
                    else if (col.Key == this._adSyncWizardVM.ADChangesDataSet.User.StateColumn.ColumnName ||
                        col.Key == this._adSyncWizardVM.ADChangesDataSet.User.StateColumn.ColumnName ||
                        col.Key == this._adSyncWizardVM.ADChangesDataSet.User.GroupNameColumn.ColumnName ||
                        col.Key == this._adSyncWizardVM.ADChangesDataSet.User.OriginalGroupNameColumn.ColumnName ||
                        col.Key == this._adSyncWizardVM.ADChangesDataSet.Group.OriginalRoleColumn.ColumnName)
                    {
                        col.Hidden = true;
                    }
                }
            }
        }

        private void UpdateGridChangesRowAppearance(UltraGridRow row)
        {
            Trace.LogEnter("FrmADSyncWizard", "UpdateRowAppearance");

            row.Appearance.Reset();

            DataRowView drv = row.ListObject as DataRowView;

            if (drv == null)
            {
                return;
            }

            UserRow userRow = drv.Row as UserRow;

            if (userRow != null)
            {
                // It is needed since if State == UsersChanged then other row color won't be set correctly
                row.Cells[this._adSyncWizardVM.ADChangesDataSet.User.UserNameColumn.ColumnName].Appearance.Reset();

                switch ((ADChangeState)userRow.State)
                {
                    case ADChangeState.Intact:
                        break;
                    case ADChangeState.Added:
                        row.Appearance.BackColor = Color.LightGreen;
                        row.Cells[this._adSyncWizardVM.ADChangesDataSet.User.UserNameColumn.ColumnName].Appearance.Image = Properties.Resources.ADItemAdded;
                        break;
                    case ADChangeState.Deleted:
                        row.Appearance.BackColor = Color.LightPink;
                        row.Cells[this._adSyncWizardVM.ADChangesDataSet.User.UserNameColumn.ColumnName].Appearance.Image = Properties.Resources.ADItemDeleted;
                        break;
                    case ADChangeState.Changed:
                        row.Appearance.BackColor = Color.Yellow;
                        if (userRow.OriginalGroupName != null)
                        {
                            row.ToolTipText = string.Format(EMStrings.UserMovedFromOtherGroup, userRow.OriginalGroupName);
                            row.Cells[this._adSyncWizardVM.ADChangesDataSet.User.UserNameColumn.ColumnName].Appearance.Image = Properties.Resources.ADItemModified;
                        }
                        break;
                    default:
                        break;
                }

            }
            else
            {
                GroupRow groupRow = drv.Row as GroupRow;

                if (groupRow != null)
                {
                    // It is needed since if State == UsersChanged then other row color won't be set correctly
                    row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.NameColumn.ColumnName].Appearance.Reset();

                    switch ((ADChangeState)groupRow.State)
                    {
                        case ADChangeState.Intact:
                            break;
                        case ADChangeState.Added:
                            row.Appearance.BackColor = Color.LightGreen;
                            row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.NameColumn.ColumnName].Appearance.Image = Properties.Resources.ADItemAdded;
                            break;
                        case ADChangeState.Deleted:
                            row.Appearance.BackColor = Color.LightPink;
                            row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.NameColumn.ColumnName].Appearance.Image = Properties.Resources.ADItemDeleted;
                            break;
                        case ADChangeState.Changed:
                            bool usersChanged = false;

                            UserRow[] users = groupRow.GetUserRows();

                            foreach (UserRow user in users)
                            {
                                if (user.ChangeState != ADChangeState.Intact)
                                {
                                    usersChanged = true;
                                    break;
                                }
                            }

                            if (usersChanged)
                            {
                                row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.NameColumn.ColumnName].Appearance.BackColor = Color.Orange;
                                row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.RoleColumn.ColumnName].Appearance.BackColor = Color.Yellow;
                            }
                            else
                            {
                                row.Appearance.BackColor = Color.Yellow;
                            }

                            string groupRoleString;
                            switch (groupRow.OriginalGroupRole)
                            {
                                case GroupRole.Author:
                                    groupRoleString = EMStrings.ROLE_AUTHOR;
                                    break;
                                case GroupRole.Transcriptionist:
                                    groupRoleString = EMStrings.ROLE_TRANS;
                                    break;
                                default:
                                    groupRoleString = EMStrings.ROLE_NONE;
                                    break;
                            }

                            row.ToolTipText = String.Format(EMStrings.GroupRoleChanged, groupRoleString);
                            row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.NameColumn.ColumnName].Appearance.Image = Properties.Resources.ADItemModified;
                            break;
                        case ADChangeState.UsersChanged:
                            row.Appearance.BackColor = Color.Orange;
                            row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.NameColumn.ColumnName].Appearance.Image = Properties.Resources.ADItemModified;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void UpdateVisibleADChanges()
        {
            Trace.LogEnter("FrmADSyncWizard", "UpdateVisibleADChanges");

            List<ADChangeState> visibleStates = new List<ADChangeState>();

            this.gridLegend.UpdateData();

            foreach (UltraDataRow row in this.dataSourceLegend.Rows)
            {
                if ((bool)row[LegendColumnShowState])
                {
                    visibleStates.Add((ADChangeState)(int)row[LegendColumnState]);
                }
            }

            foreach (UltraGridRow row in this.gridChanges.Rows)
            {
                row.Hidden = !visibleStates.Contains((ADChangeState)(int)row.Cells[this._adSyncWizardVM.ADChangesDataSet.Group.StateColumn.ColumnName].Value);

                for (UltraGridRow childRow = row.GetChild(ChildRow.First); childRow != null; childRow = childRow.GetSibling(SiblingRow.Next))
                {
                    childRow.Hidden = !visibleStates.Contains((ADChangeState)(int)childRow.Cells[this._adSyncWizardVM.ADChangesDataSet.User.StateColumn.ColumnName].Value);

                    if (!childRow.Hidden)
                    {
                        childRow.ParentRow.Hidden = false;
                    }
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "btnNext_Click");

            this._adSyncWizardVM.Next();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "btnBack_Click");

            this._adSyncWizardVM.Back();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "btnCancel_Click");

            this.Close();
        }

        private void gridLegend_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "gridLegend_InitializeRow");

            switch ((ADChangeState)(int)e.Row.Cells[LegendColumnState].Value)
            {
                case ADChangeState.Added:
                    e.Row.Appearance.BackColor = Color.LightGreen;
                    break;
                case ADChangeState.Deleted:
                    e.Row.Appearance.BackColor = Color.LightPink;
                    break;
                case ADChangeState.Changed:
                    e.Row.Appearance.BackColor = Color.Yellow;
                    break;
                case ADChangeState.UsersChanged:
                    e.Row.Appearance.BackColor = Color.Orange;
                    break;
                case ADChangeState.Intact:
                default:
                    break;
            }
        }

        private void gridLegend_CellChange(object sender, CellEventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "gridLegend_CellChange");

            if(e.Cell.Column.Key == LegendColumnShowState)
            {
                this.UpdateVisibleADChanges();
            }
        }

        private void gridChanges_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "gridChanges_InitializeRow");

            this.UpdateGridChangesRowAppearance(e.Row);
        }

        private void FrmADSyncWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "FrmADSyncWizard_FormClosing");

            this.DialogResult = (this._adSyncWizardVM.IsOperationFinishedSuccessfully || this._adSyncWizardVM.IsADNotChanged)&&
                this._adSyncWizardVM.CurrentPage == ADSynchronizationWizardPages.Result || (this._adSyncWizardVM.IsOperationFinishedSuccessfully &&
                this._adSyncWizardVM.CurrentPage == ADSynchronizationWizardPages.EMSSyncResult) ? DialogResult.OK : DialogResult.Cancel;

            if (this._adSyncWizardVM != null)
            {
                try
                {
                    this._adSyncWizardVM.PingEMS -= this.OnPingEMS;
                }
                catch { }
                try
                {
                    this._adSyncWizardVM.SaveUsers -= this.OnSaveUsers;
                }
                catch { }
                try
                {
                    this._adSyncWizardVM.EMSPrerequisitesFailed -= this.OnEMSPrerequisitesFailed;
                }
                catch { }
                try
                {
                    this._adSyncWizardVM.CloseWizard -= this.OnCloseWizard;
                }
                catch { }

                this._adSyncWizardVM.Dispose();
            }

            if (this._saveSize && LocalPreferencesManager.I != null)
            {
                this._saveSize = false;
                LocalPreferencesManager.I.storeFormSettings(this);
            }
        }

        private void lblFailed_VisibleChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "FrmADSyncWizard_FormClosing");

            if (this.lblFailed.Visible && this._adSyncWizardVM.ExceptionDuringSynchronization != null)
            {
                Trace.LogError(this._adSyncWizardVM.ExceptionDuringSynchronization);
                string exceptionMessage = new ComponentResourceManager(typeof(FrmADSyncWizard)).GetString(this.lblFailed.Name + ".Text") + Environment.NewLine + Environment.NewLine + ErrorHelper.GetErrorMessage(this._adSyncWizardVM.ExceptionDuringSynchronization);

                using (var g = this.CreateGraphics())
                {
                    SizeF size = g.MeasureString(exceptionMessage, this.lblFailed.Font, 495);
                    int messageHeight = (int)Math.Ceiling(size.Height);
                    if (messageHeight > this.lblFailed.Height)
                    {
                        newFailedLabelHeight = messageHeight;
                    }
                    //else use default height
                }

                this.lblFailed.Text = exceptionMessage;
            }
        }

        private void griEMSInvalidUsers_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "griEMSInvalidUsers_InitializeRow");

            UltraGridRow row = e.Row;
            row.Appearance.Reset();
            row.Appearance.BackColor = Color.LightPink;
        }

        private void lblEMSSyncInvalidUsersHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmADSyncWizard", "lblEMSSyncInvalidUsersHelp_LinkClicked");

            HelpWrapperObject.Help((int)HelpTopics.Tpc_EMSSynchronize);
        }

        private bool OnPingEMS()
        {
            Trace.LogEnter("FrmADSyncWizard", "OnPingEMS");

            try
            {
                this._emsLicenseManager.GetEMSLicenseInfo(true);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                // Pinging failed - server doesn't respond or isn't present at a given IP/URL
                return false;
            }
            return true;
        }

        private bool OnSaveUsers(string[] users)
        {
            Trace.LogEnter("FrmADSyncWizard", "OnSaveUsers");

            // invoke is needed if there is second modal dialog in ADSync
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new System.Func<string[], bool>(this.OnSaveUsers), new object[] { users });
            }

            try
            {
                this._emsLicenseManager.RemoveUsers(this._emsLicenseManager.CurrentUserList.ToArray());
                this._emsLicenseManager.AddUsers(users);

                EMSLicenseResult result = this._emsLicenseManager.SetEMSLicenseInfo();
                if (result != null && result.StatusCode == EMSLicenseStatusCode.Failure)
                {
                    this._adSyncWizardVM.SetEMSSyncFailureText(EMStrings.ERROR_NO_EMS_LICENSE_FOUND);
                    return false;
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                // if license activation failed
                this._adSyncWizardVM.SetEMSSyncFailureText(e.Message);
                return false;
            }

            return true;
        }

        private bool OnEMSPrerequisitesFailed(bool pingSucceeded, bool isEMSGroupValid)
        {
            Trace.LogEnter("FrmADSyncWizard", "OnEMSPrerequisitesFailed");

            // invoke is needed if there is second modal dialog in ADSync
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new System.Func<bool, bool, bool>(this.OnEMSPrerequisitesFailed), new object[] { pingSucceeded, isEMSGroupValid });
            }

            string messageText = "";

            if (!pingSucceeded)
            {
                messageText += "\n- " + CommonErrorStrings.ERROR_EMS_LICENSE_SERVER_CONNECTION_FAILED;
            }

            if (!isEMSGroupValid)
            {
                messageText += "\n- " + String.Format(CommonErrorStrings.ERROR_SEEALLOWEDAUTHMOBILE_GROUP_BAD_SETUP, SpExec.Enterprise.ADSync.Common.ADFunctionality.AuthorsAllowedToUseMobile);
            }

            string messageToDisplay = string.Format(CommonErrorStrings.WARNING_EMS_PROBLEMS_FOUND, messageText);

            if (MessageBox.Show(this, messageToDisplay, EMCommonStrings.MESSAGE_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return false;
            }

            return true;
        }

        public void OnCloseWizard()
        {
            Trace.LogEnter("FrmADSyncWizard", "OnCloseWizard");
            
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmADSyncWizard));
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand("Legend", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn(LegendColumnShowState);
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn(LegendColumnState, -1, null, 0, SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            UltraDataColumn ultraDataColumn1 = new UltraDataColumn(LegendColumnShowState);
            UltraDataColumn ultraDataColumn2 = new UltraDataColumn(LegendColumnState);
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpWelcome = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpWelcome = new UltraGroupBox();
            this.lblWarningRepositoryWillBeLocked = new ExecUltraLabelCommonStyle();
            this.panProcessing = new System.Windows.Forms.Panel();
            this.lblProcessing = new ExecUltraLabelCommonStyle();
            this.picProcessing = new System.Windows.Forms.PictureBox();
            this.lblMainDescriptionText = new ExecUltraLabelCommonStyle();
            this.tpPreviewChanges = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpChanges = new UltraGroupBox();
            this.grpLegend = new UltraGroupBox();
            this.gridLegend = new UltraGrid();
            this.dataSourceLegend = new UltraDataSource(this.components);
            this.lblLegend = new ExecUltraLabelCommonStyle();
            this.gridChanges = new UltraGrid();
            this.lblADPreviewChanges = new ExecUltraLabelCommonStyle();
            this.panSavingChanges = new System.Windows.Forms.Panel();
            this.lblSavingChanges = new ExecUltraLabelCommonStyle();
            this.picSavingChanges = new System.Windows.Forms.PictureBox();
            this.panSpacer = new System.Windows.Forms.Panel();
            this.grpUsersWithoutGroup = new UltraGroupBox();
            this.gridUsersWithoutGroup = new UltraGrid();
            this.lblUsersWithoutGroupDescriptionText = new ExecUltraLabelCommonStyle();
            this.tpEMSSync = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpEMSSync = new UltraGroupBox();
            this.panEMSInvalidUsers = new UltraPanel();
            this.griEMSInvalidUsers = new UltraGrid();
            this.lblEMSSyncInvalidUsersHelp = new ExecLinkLabel();
            this.lblEMSSyncInvalidUsers = new ExecUltraLabelCommonStyle();
            this.panEMSSyncErrors = new UltraPanel();
            this.lblEMSSyncFailed = new ExecUltraLabel();
            this.panEMSSyncZeroUsersWarning = new UltraPanel();
            this.lblEMSSyncZeroUsersWarning = new ExecUltraLabel();
            this.panEMSValidUsers = new UltraPanel();
            this.lblEMSSyncValidUsers = new ExecUltraLabelCommonStyle();
            this.griEMSValidUsers = new UltraGrid();
            this.lblEMSSyncTitle = new ExecUltraLabelCommonStyle();
            this.tpResult = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpResult = new UltraGroupBox();
            this.lblFailed = new ExecUltraLabelCommonStyle();
            this.lblNoADChanges = new ExecUltraLabelCommonStyle();
            this.lblADSyncIsDisabled = new ExecUltraLabelCommonStyle();
            this.panADSyncFailedErrorMessage = new ExecUltraPanel();
            this.txtSEEADRootInvalidDetailedMessage = new ExecUltraTextEditorCommonStyle();
            this.lblSEEADRootIsInvalid = new ExecUltraLabelCommonStyle();
            this.lblSuccess = new ExecUltraLabelCommonStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panMainFrame = new System.Windows.Forms.Panel();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpShared = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.tpWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpWelcome)).BeginInit();
            this.grpWelcome.SuspendLayout();
            this.panProcessing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProcessing)).BeginInit();
            this.tpPreviewChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpChanges)).BeginInit();
            this.grpChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLegend)).BeginInit();
            this.grpLegend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLegend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceLegend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridChanges)).BeginInit();
            this.panSavingChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSavingChanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUsersWithoutGroup)).BeginInit();
            this.grpUsersWithoutGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsersWithoutGroup)).BeginInit();
            this.tpEMSSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpEMSSync)).BeginInit();
            this.grpEMSSync.SuspendLayout();
            this.panEMSInvalidUsers.ClientArea.SuspendLayout();
            this.panEMSInvalidUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griEMSInvalidUsers)).BeginInit();
            this.panEMSSyncErrors.ClientArea.SuspendLayout();
            this.panEMSSyncErrors.SuspendLayout();
            this.panEMSSyncZeroUsersWarning.ClientArea.SuspendLayout();
            this.panEMSSyncZeroUsersWarning.SuspendLayout();
            this.panEMSValidUsers.ClientArea.SuspendLayout();
            this.panEMSValidUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griEMSValidUsers)).BeginInit();
            this.tpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpResult)).BeginInit();
            this.grpResult.SuspendLayout();
            this.panADSyncFailedErrorMessage.ClientArea.SuspendLayout();
            this.panADSyncFailedErrorMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSEEADRootInvalidDetailedMessage)).BeginInit();
            this.panMainFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpWelcome
            // 
            this.tpWelcome.Controls.Add(this.grpWelcome);
            resources.ApplyResources(this.tpWelcome, "tpWelcome");
            this.tpWelcome.Name = "tpWelcome";
            // 
            // grpWelcome
            // 
            this.grpWelcome.ContentPadding.Top = 100;
            this.grpWelcome.Controls.Add(this.lblWarningRepositoryWillBeLocked);
            this.grpWelcome.Controls.Add(this.panProcessing);
            this.grpWelcome.Controls.Add(this.lblMainDescriptionText);
            resources.ApplyResources(this.grpWelcome, "grpWelcome");
            this.grpWelcome.Name = "grpWelcome";
            this.grpWelcome.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // lblWarningRepositoryWillBeLocked
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
            resources.ApplyResources(appearance40, "appearance40");
            appearance40.ForceApplyResources = "FontData|";
            this.lblWarningRepositoryWillBeLocked.Appearance = appearance40;
            resources.ApplyResources(this.lblWarningRepositoryWillBeLocked, "lblWarningRepositoryWillBeLocked");
            this.lblWarningRepositoryWillBeLocked.Name = "lblWarningRepositoryWillBeLocked";
            this.lblWarningRepositoryWillBeLocked.Padding = new System.Drawing.Size(6, 6);
            this.lblWarningRepositoryWillBeLocked.StyleLibraryName = "NEWSTYLESET";
            this.lblWarningRepositoryWillBeLocked.StyleSetName = "ULTRALABEL";
            // 
            // panProcessing
            // 
            this.panProcessing.BackColor = System.Drawing.Color.Transparent;
            this.panProcessing.Controls.Add(this.lblProcessing);
            this.panProcessing.Controls.Add(this.picProcessing);
            resources.ApplyResources(this.panProcessing, "panProcessing");
            this.panProcessing.Name = "panProcessing";
            // 
            // lblProcessing
            // 
            appearance44.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance44.FontData, "appearance44.FontData");
            resources.ApplyResources(appearance44, "appearance44");
            appearance44.ForceApplyResources = "FontData|";
            this.lblProcessing.Appearance = appearance44;
            resources.ApplyResources(this.lblProcessing, "lblProcessing");
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.StyleLibraryName = "NEWSTYLESET";
            this.lblProcessing.StyleSetName = "ULTRALABEL";
            // 
            // picProcessing
            // 
            resources.ApplyResources(this.picProcessing, "picProcessing");
            this.picProcessing.Name = "picProcessing";
            this.picProcessing.TabStop = false;
            // 
            // lblMainDescriptionText
            // 
            appearance46.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "FontData|";
            this.lblMainDescriptionText.Appearance = appearance46;
            resources.ApplyResources(this.lblMainDescriptionText, "lblMainDescriptionText");
            this.lblMainDescriptionText.Name = "lblMainDescriptionText";
            this.lblMainDescriptionText.Padding = new System.Drawing.Size(6, 6);
            this.lblMainDescriptionText.StyleLibraryName = "NEWSTYLESET";
            this.lblMainDescriptionText.StyleSetName = "ULTRALABEL";
            // 
            // tpPreviewChanges
            // 
            this.tpPreviewChanges.Controls.Add(this.grpChanges);
            this.tpPreviewChanges.Controls.Add(this.panSpacer);
            this.tpPreviewChanges.Controls.Add(this.grpUsersWithoutGroup);
            resources.ApplyResources(this.tpPreviewChanges, "tpPreviewChanges");
            this.tpPreviewChanges.Name = "tpPreviewChanges";
            // 
            // grpChanges
            // 
            this.grpChanges.Controls.Add(this.grpLegend);
            this.grpChanges.Controls.Add(this.gridChanges);
            this.grpChanges.Controls.Add(this.lblADPreviewChanges);
            this.grpChanges.Controls.Add(this.panSavingChanges);
            resources.ApplyResources(this.grpChanges, "grpChanges");
            this.grpChanges.Name = "grpChanges";
            this.grpChanges.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // grpLegend
            // 
            resources.ApplyResources(this.grpLegend, "grpLegend");
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BorderAlpha = Alpha.Transparent;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(75, 150, 204);
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.grpLegend.Appearance = appearance13;
            this.grpLegend.BorderStyle = GroupBoxBorderStyle.RectangularSolid;
            appearance38.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.grpLegend.ContentAreaAppearance = appearance38;
            this.grpLegend.ContentPadding.Top = 5;
            this.grpLegend.Controls.Add(this.gridLegend);
            this.grpLegend.Controls.Add(this.lblLegend);
            this.grpLegend.Name = "grpLegend";
            this.grpLegend.ViewStyle = GroupBoxViewStyle.VisualStudio2005;
            // 
            // gridLegend
            // 
            resources.ApplyResources(this.gridLegend, "gridLegend");
            this.gridLegend.DataSource = this.dataSourceLegend;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.CellActivation = Activation.NoEdit;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            ultraGridBand1.Override.AllowColMoving = AllowColMoving.NotAllowed;
            ultraGridBand1.Override.AllowColSizing = AllowColSizing.None;
            ultraGridBand1.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            ultraGridBand1.Override.SelectTypeCell = SelectType.None;
            ultraGridBand1.Override.SelectTypeCol = SelectType.None;
            ultraGridBand1.Override.SelectTypeRow = SelectType.None;
            this.gridLegend.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridLegend.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.gridLegend.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.gridLegend.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = GradientStyle.Elliptical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.gridLegend.DisplayLayout.MaxColScrollRegions = 1;
            this.gridLegend.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.gridLegend.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.gridLegend.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Override.CellAppearance = appearance8;
            this.gridLegend.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.gridLegend.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = GradientAlignment.Element;
            appearance9.BackGradientStyle = GradientStyle.Elliptical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            this.gridLegend.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.gridLegend.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Override.RowAppearance = appearance11;
            this.gridLegend.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.gridLegend.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.gridLegend.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.gridLegend.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.gridLegend.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this.gridLegend.Name = "gridLegend";
            this.gridLegend.InitializeRow += new InitializeRowEventHandler(this.gridLegend_InitializeRow);
            this.gridLegend.CellChange += new CellEventHandler(this.gridLegend_CellChange);
            // 
            // dataSourceLegend
            // 
            this.dataSourceLegend.Band.AllowAdd = DefaultableBoolean.False;
            this.dataSourceLegend.Band.AllowDelete = DefaultableBoolean.False;
            ultraDataColumn1.AllowDBNull = DefaultableBoolean.False;
            ultraDataColumn1.DataType = typeof(bool);
            ultraDataColumn1.ReadOnly = DefaultableBoolean.False;
            ultraDataColumn2.AllowDBNull = DefaultableBoolean.False;
            ultraDataColumn2.DataType = typeof(int);
            ultraDataColumn2.ReadOnly = DefaultableBoolean.True;
            this.dataSourceLegend.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            this.dataSourceLegend.Band.Key = "Legend";
            this.dataSourceLegend.Band.ReadOnly = DefaultableBoolean.False;
            // 
            // lblLegend
            // 
            resources.ApplyResources(this.lblLegend, "lblLegend");
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.StyleLibraryName = "NEWSTYLESET";
            this.lblLegend.StyleSetName = "ULTRALABEL";
            // 
            // gridChanges
            // 
            resources.ApplyResources(this.gridChanges, "gridChanges");
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Appearance = appearance14;
            this.gridChanges.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.gridChanges.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientStyle = GradientStyle.Horizontal;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.GroupByBox.Appearance = appearance15;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.GroupByBox.BandLabelAppearance = appearance16;
            this.gridChanges.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance17.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance17.BackColor2 = System.Drawing.SystemColors.Control;
            appearance17.BackGradientStyle = GradientStyle.Elliptical;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.GroupByBox.PromptAppearance = appearance17;
            this.gridChanges.DisplayLayout.MaxColScrollRegions = 1;
            this.gridChanges.DisplayLayout.MaxRowScrollRegions = 1;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Override.ActiveCellAppearance = appearance18;
            appearance19.BackColor = System.Drawing.SystemColors.Highlight;
            appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Override.ActiveRowAppearance = appearance19;
            this.gridChanges.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.gridChanges.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Override.CardAreaAppearance = appearance20;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            appearance21.TextTrimming = TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Override.CellAppearance = appearance21;
            this.gridChanges.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.gridChanges.DisplayLayout.Override.CellPadding = 0;
            appearance22.BackColor = System.Drawing.SystemColors.Control;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientAlignment = GradientAlignment.Element;
            appearance22.BackGradientStyle = GradientStyle.Elliptical;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Override.GroupByRowAppearance = appearance22;
            this.gridChanges.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.gridChanges.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Override.RowAppearance = appearance24;
            this.gridChanges.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            this.gridChanges.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
            this.gridChanges.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.gridChanges.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.gridChanges.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this.gridChanges.Name = "gridChanges";
            this.gridChanges.InitializeRow += new InitializeRowEventHandler(this.gridChanges_InitializeRow);
            // 
            // lblADPreviewChanges
            // 
            resources.ApplyResources(this.lblADPreviewChanges, "lblADPreviewChanges");
            appearance60.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance60.FontData, "appearance60.FontData");
            resources.ApplyResources(appearance60, "appearance60");
            appearance60.ForceApplyResources = "FontData|";
            this.lblADPreviewChanges.Appearance = appearance60;
            this.lblADPreviewChanges.Name = "lblADPreviewChanges";
            this.lblADPreviewChanges.StyleLibraryName = "NEWSTYLESET";
            this.lblADPreviewChanges.StyleSetName = "ULTRALABEL";
            // 
            // panSavingChanges
            // 
            this.panSavingChanges.BackColor = System.Drawing.Color.Transparent;
            this.panSavingChanges.Controls.Add(this.lblSavingChanges);
            this.panSavingChanges.Controls.Add(this.picSavingChanges);
            resources.ApplyResources(this.panSavingChanges, "panSavingChanges");
            this.panSavingChanges.Name = "panSavingChanges";
            // 
            // lblSavingChanges
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.lblSavingChanges.Appearance = appearance23;
            resources.ApplyResources(this.lblSavingChanges, "lblSavingChanges");
            this.lblSavingChanges.Name = "lblSavingChanges";
            this.lblSavingChanges.StyleLibraryName = "NEWSTYLESET";
            this.lblSavingChanges.StyleSetName = "ULTRALABEL";
            // 
            // picSavingChanges
            // 
            resources.ApplyResources(this.picSavingChanges, "picSavingChanges");
            this.picSavingChanges.Name = "picSavingChanges";
            this.picSavingChanges.TabStop = false;
            // 
            // panSpacer
            // 
            resources.ApplyResources(this.panSpacer, "panSpacer");
            this.panSpacer.Name = "panSpacer";
            // 
            // grpUsersWithoutGroup
            // 
            this.grpUsersWithoutGroup.Controls.Add(this.gridUsersWithoutGroup);
            this.grpUsersWithoutGroup.Controls.Add(this.lblUsersWithoutGroupDescriptionText);
            resources.ApplyResources(this.grpUsersWithoutGroup, "grpUsersWithoutGroup");
            this.grpUsersWithoutGroup.Name = "grpUsersWithoutGroup";
            this.grpUsersWithoutGroup.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // gridUsersWithoutGroup
            // 
            resources.ApplyResources(this.gridUsersWithoutGroup, "gridUsersWithoutGroup");
            appearance61.BackColor = System.Drawing.SystemColors.Window;
            appearance61.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance61, "appearance61");
            appearance61.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Appearance = appearance61;
            this.gridUsersWithoutGroup.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.gridUsersWithoutGroup.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance62.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance62.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance62.BackGradientStyle = GradientStyle.Horizontal;
            appearance62.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance62, "appearance62");
            appearance62.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.GroupByBox.Appearance = appearance62;
            appearance63.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance63, "appearance63");
            appearance63.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.GroupByBox.BandLabelAppearance = appearance63;
            this.gridUsersWithoutGroup.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance64.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance64.BackColor2 = System.Drawing.SystemColors.Control;
            appearance64.BackGradientStyle = GradientStyle.Elliptical;
            appearance64.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance64, "appearance64");
            appearance64.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.GroupByBox.PromptAppearance = appearance64;
            this.gridUsersWithoutGroup.DisplayLayout.MaxColScrollRegions = 1;
            this.gridUsersWithoutGroup.DisplayLayout.MaxRowScrollRegions = 1;
            appearance65.BackColor = System.Drawing.SystemColors.Window;
            appearance65.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance65, "appearance65");
            appearance65.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Override.ActiveCellAppearance = appearance65;
            appearance66.BackColor = System.Drawing.SystemColors.Highlight;
            appearance66.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance66, "appearance66");
            appearance66.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Override.ActiveRowAppearance = appearance66;
            this.gridUsersWithoutGroup.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.gridUsersWithoutGroup.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance67.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance67, "appearance67");
            appearance67.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Override.CardAreaAppearance = appearance67;
            appearance68.BorderColor = System.Drawing.Color.Silver;
            appearance68.TextTrimming = TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance68, "appearance68");
            appearance68.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Override.CellAppearance = appearance68;
            this.gridUsersWithoutGroup.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.gridUsersWithoutGroup.DisplayLayout.Override.CellPadding = 0;
            appearance69.BackColor = System.Drawing.SystemColors.Control;
            appearance69.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance69.BackGradientAlignment = GradientAlignment.Element;
            appearance69.BackGradientStyle = GradientStyle.Elliptical;
            appearance69.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance69, "appearance69");
            appearance69.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Override.GroupByRowAppearance = appearance69;
            this.gridUsersWithoutGroup.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.gridUsersWithoutGroup.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance70.BackColor = System.Drawing.SystemColors.Window;
            appearance70.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance70, "appearance70");
            appearance70.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Override.RowAppearance = appearance70;
            this.gridUsersWithoutGroup.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance71.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance71, "appearance71");
            appearance71.ForceApplyResources = "";
            this.gridUsersWithoutGroup.DisplayLayout.Override.TemplateAddRowAppearance = appearance71;
            this.gridUsersWithoutGroup.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.gridUsersWithoutGroup.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.gridUsersWithoutGroup.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this.gridUsersWithoutGroup.Name = "gridUsersWithoutGroup";
            // 
            // lblUsersWithoutGroupDescriptionText
            // 
            resources.ApplyResources(this.lblUsersWithoutGroupDescriptionText, "lblUsersWithoutGroupDescriptionText");
            appearance72.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance72.FontData, "appearance72.FontData");
            resources.ApplyResources(appearance72, "appearance72");
            appearance72.ForceApplyResources = "FontData|";
            this.lblUsersWithoutGroupDescriptionText.Appearance = appearance72;
            this.lblUsersWithoutGroupDescriptionText.Name = "lblUsersWithoutGroupDescriptionText";
            this.lblUsersWithoutGroupDescriptionText.StyleLibraryName = "NEWSTYLESET";
            this.lblUsersWithoutGroupDescriptionText.StyleSetName = "ULTRALABEL";
            // 
            // tpEMSSync
            // 
            this.tpEMSSync.Controls.Add(this.grpEMSSync);
            resources.ApplyResources(this.tpEMSSync, "tpEMSSync");
            this.tpEMSSync.Name = "tpEMSSync";
            // 
            // grpEMSSync
            // 
            this.grpEMSSync.ContentPadding.Top = 10;
            this.grpEMSSync.Controls.Add(this.panEMSInvalidUsers);
            this.grpEMSSync.Controls.Add(this.panEMSSyncErrors);
            this.grpEMSSync.Controls.Add(this.panEMSSyncZeroUsersWarning);
            this.grpEMSSync.Controls.Add(this.panEMSValidUsers);
            this.grpEMSSync.Controls.Add(this.lblEMSSyncTitle);
            resources.ApplyResources(this.grpEMSSync, "grpEMSSync");
            this.grpEMSSync.Name = "grpEMSSync";
            this.grpEMSSync.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // panEMSInvalidUsers
            // 
            appearance59.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance59.FontData, "appearance59.FontData");
            resources.ApplyResources(appearance59, "appearance59");
            appearance59.ForceApplyResources = "FontData|";
            this.panEMSInvalidUsers.Appearance = appearance59;
            this.panEMSInvalidUsers.ClientArea.Controls.Add(this.griEMSInvalidUsers);
            this.panEMSInvalidUsers.ClientArea.Controls.Add(this.lblEMSSyncInvalidUsersHelp);
            this.panEMSInvalidUsers.ClientArea.Controls.Add(this.lblEMSSyncInvalidUsers);
            resources.ApplyResources(this.panEMSInvalidUsers, "panEMSInvalidUsers");
            this.panEMSInvalidUsers.Name = "panEMSInvalidUsers";
            // 
            // griEMSInvalidUsers
            // 
            resources.ApplyResources(this.griEMSInvalidUsers, "griEMSInvalidUsers");
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance26, "appearance26");
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            appearance26.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Appearance = appearance26;
            this.griEMSInvalidUsers.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.griEMSInvalidUsers.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientStyle = GradientStyle.Horizontal;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance27, "appearance27");
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            appearance27.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.GroupByBox.Appearance = appearance27;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance28, "appearance28");
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            appearance28.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance28;
            this.griEMSInvalidUsers.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance29.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance29.BackColor2 = System.Drawing.SystemColors.Control;
            appearance29.BackGradientStyle = GradientStyle.Elliptical;
            appearance29.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance29, "appearance29");
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            appearance29.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.GroupByBox.PromptAppearance = appearance29;
            this.griEMSInvalidUsers.DisplayLayout.MaxColScrollRegions = 1;
            this.griEMSInvalidUsers.DisplayLayout.MaxRowScrollRegions = 1;
            appearance30.BackColor = System.Drawing.SystemColors.Window;
            appearance30.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance30, "appearance30");
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            appearance30.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Override.ActiveCellAppearance = appearance30;
            appearance31.BackColor = System.Drawing.SystemColors.Highlight;
            appearance31.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance31, "appearance31");
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            appearance31.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Override.ActiveRowAppearance = appearance31;
            this.griEMSInvalidUsers.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.griEMSInvalidUsers.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance32, "appearance32");
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            appearance32.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Override.CardAreaAppearance = appearance32;
            appearance33.BorderColor = System.Drawing.Color.Silver;
            appearance33.TextTrimming = TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance33, "appearance33");
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            appearance33.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Override.CellAppearance = appearance33;
            this.griEMSInvalidUsers.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.griEMSInvalidUsers.DisplayLayout.Override.CellPadding = 0;
            appearance34.BackColor = System.Drawing.SystemColors.Control;
            appearance34.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance34.BackGradientAlignment = GradientAlignment.Element;
            appearance34.BackGradientStyle = GradientStyle.Elliptical;
            appearance34.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance34, "appearance34");
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            appearance34.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Override.GroupByRowAppearance = appearance34;
            this.griEMSInvalidUsers.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.griEMSInvalidUsers.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            appearance36.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance36, "appearance36");
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            appearance36.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Override.RowAppearance = appearance36;
            this.griEMSInvalidUsers.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance37.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance37, "appearance37");
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            appearance37.ForceApplyResources = "|FontData";
            this.griEMSInvalidUsers.DisplayLayout.Override.TemplateAddRowAppearance = appearance37;
            this.griEMSInvalidUsers.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.griEMSInvalidUsers.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.griEMSInvalidUsers.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this.griEMSInvalidUsers.Name = "griEMSInvalidUsers";
            this.griEMSInvalidUsers.InitializeRow += new InitializeRowEventHandler(this.griEMSInvalidUsers_InitializeRow);
            // 
            // lblEMSSyncInvalidUsersHelp
            // 
            resources.ApplyResources(this.lblEMSSyncInvalidUsersHelp, "lblEMSSyncInvalidUsersHelp");
            this.lblEMSSyncInvalidUsersHelp.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.lblEMSSyncInvalidUsersHelp.Name = "lblEMSSyncInvalidUsersHelp";
            this.lblEMSSyncInvalidUsersHelp.TabStop = true;
            this.lblEMSSyncInvalidUsersHelp.UseCompatibleTextRendering = true;
            this.lblEMSSyncInvalidUsersHelp.UseLinkAreaTags = true;
            this.lblEMSSyncInvalidUsersHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEMSSyncInvalidUsersHelp_LinkClicked);
            // 
            // lblEMSSyncInvalidUsers
            // 
            resources.ApplyResources(this.lblEMSSyncInvalidUsers, "lblEMSSyncInvalidUsers");
            appearance73.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance73.FontData, "appearance73.FontData");
            resources.ApplyResources(appearance73, "appearance73");
            appearance73.ForceApplyResources = "FontData|";
            this.lblEMSSyncInvalidUsers.Appearance = appearance73;
            this.lblEMSSyncInvalidUsers.Name = "lblEMSSyncInvalidUsers";
            this.lblEMSSyncInvalidUsers.StyleLibraryName = "NEWSTYLESET";
            this.lblEMSSyncInvalidUsers.StyleSetName = "ULTRALABEL";
            // 
            // panEMSSyncErrors
            // 
            appearance75.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance75.FontData, "appearance75.FontData");
            resources.ApplyResources(appearance75, "appearance75");
            appearance75.ForceApplyResources = "FontData|";
            this.panEMSSyncErrors.Appearance = appearance75;
            resources.ApplyResources(this.panEMSSyncErrors, "panEMSSyncErrors");
            this.panEMSSyncErrors.ClientArea.Controls.Add(this.lblEMSSyncFailed);
            this.panEMSSyncErrors.Name = "panEMSSyncErrors";
            // 
            // lblEMSSyncFailed
            // 
            appearance39.BackColor = System.Drawing.Color.Transparent;
            appearance39.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
            resources.ApplyResources(appearance39, "appearance39");
            appearance39.ForceApplyResources = "FontData|";
            this.lblEMSSyncFailed.Appearance = appearance39;
            resources.ApplyResources(this.lblEMSSyncFailed, "lblEMSSyncFailed");
            this.lblEMSSyncFailed.Name = "lblEMSSyncFailed";
            // 
            // panEMSSyncZeroUsersWarning
            // 
            appearance41.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance41.FontData, "appearance41.FontData");
            resources.ApplyResources(appearance41, "appearance41");
            appearance41.ForceApplyResources = "FontData|";
            this.panEMSSyncZeroUsersWarning.Appearance = appearance41;
            this.panEMSSyncZeroUsersWarning.ClientArea.Controls.Add(this.lblEMSSyncZeroUsersWarning);
            resources.ApplyResources(this.panEMSSyncZeroUsersWarning, "panEMSSyncZeroUsersWarning");
            this.panEMSSyncZeroUsersWarning.Name = "panEMSSyncZeroUsersWarning";
            // 
            // lblEMSSyncZeroUsersWarning
            // 
            resources.ApplyResources(this.lblEMSSyncZeroUsersWarning, "lblEMSSyncZeroUsersWarning");
            appearance74.BackColor = System.Drawing.Color.Transparent;
            appearance74.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(appearance74.FontData, "appearance74.FontData");
            resources.ApplyResources(appearance74, "appearance74");
            appearance74.ForceApplyResources = "FontData|";
            this.lblEMSSyncZeroUsersWarning.Appearance = appearance74;
            this.lblEMSSyncZeroUsersWarning.Name = "lblEMSSyncZeroUsersWarning";
            // 
            // panEMSValidUsers
            // 
            appearance35.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "FontData|";
            this.panEMSValidUsers.Appearance = appearance35;
            this.panEMSValidUsers.ClientArea.Controls.Add(this.lblEMSSyncValidUsers);
            this.panEMSValidUsers.ClientArea.Controls.Add(this.griEMSValidUsers);
            resources.ApplyResources(this.panEMSValidUsers, "panEMSValidUsers");
            this.panEMSValidUsers.Name = "panEMSValidUsers";
            // 
            // lblEMSSyncValidUsers
            // 
            resources.ApplyResources(this.lblEMSSyncValidUsers, "lblEMSSyncValidUsers");
            appearance42.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            resources.ApplyResources(appearance42, "appearance42");
            appearance42.ForceApplyResources = "FontData|";
            this.lblEMSSyncValidUsers.Appearance = appearance42;
            this.lblEMSSyncValidUsers.Name = "lblEMSSyncValidUsers";
            this.lblEMSSyncValidUsers.StyleLibraryName = "NEWSTYLESET";
            this.lblEMSSyncValidUsers.StyleSetName = "ULTRALABEL";
            // 
            // griEMSValidUsers
            // 
            resources.ApplyResources(this.griEMSValidUsers, "griEMSValidUsers");
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            appearance47.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance47, "appearance47");
            resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
            appearance47.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Appearance = appearance47;
            this.griEMSValidUsers.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.griEMSValidUsers.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance53.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance53.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance53.BackGradientStyle = GradientStyle.Horizontal;
            appearance53.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance53, "appearance53");
            resources.ApplyResources(appearance53.FontData, "appearance53.FontData");
            appearance53.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.GroupByBox.Appearance = appearance53;
            appearance54.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance54, "appearance54");
            resources.ApplyResources(appearance54.FontData, "appearance54.FontData");
            appearance54.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance54;
            this.griEMSValidUsers.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance55.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance55.BackColor2 = System.Drawing.SystemColors.Control;
            appearance55.BackGradientStyle = GradientStyle.Elliptical;
            appearance55.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance55, "appearance55");
            resources.ApplyResources(appearance55.FontData, "appearance55.FontData");
            appearance55.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.GroupByBox.PromptAppearance = appearance55;
            this.griEMSValidUsers.DisplayLayout.MaxColScrollRegions = 1;
            this.griEMSValidUsers.DisplayLayout.MaxRowScrollRegions = 1;
            appearance56.BackColor = System.Drawing.SystemColors.Window;
            appearance56.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance56, "appearance56");
            resources.ApplyResources(appearance56.FontData, "appearance56.FontData");
            appearance56.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Override.ActiveCellAppearance = appearance56;
            appearance57.BackColor = System.Drawing.SystemColors.Highlight;
            appearance57.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance57, "appearance57");
            resources.ApplyResources(appearance57.FontData, "appearance57.FontData");
            appearance57.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Override.ActiveRowAppearance = appearance57;
            this.griEMSValidUsers.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.griEMSValidUsers.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance58.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance58, "appearance58");
            resources.ApplyResources(appearance58.FontData, "appearance58.FontData");
            appearance58.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Override.CardAreaAppearance = appearance58;
            appearance77.BorderColor = System.Drawing.Color.Silver;
            appearance77.TextTrimming = TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance77, "appearance77");
            resources.ApplyResources(appearance77.FontData, "appearance77.FontData");
            appearance77.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Override.CellAppearance = appearance77;
            this.griEMSValidUsers.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.griEMSValidUsers.DisplayLayout.Override.CellPadding = 0;
            appearance78.BackColor = System.Drawing.SystemColors.Control;
            appearance78.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance78.BackGradientAlignment = GradientAlignment.Element;
            appearance78.BackGradientStyle = GradientStyle.Elliptical;
            appearance78.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance78, "appearance78");
            resources.ApplyResources(appearance78.FontData, "appearance78.FontData");
            appearance78.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Override.GroupByRowAppearance = appearance78;
            this.griEMSValidUsers.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.griEMSValidUsers.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance79.BackColor = System.Drawing.SystemColors.Window;
            appearance79.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance79, "appearance79");
            resources.ApplyResources(appearance79.FontData, "appearance79.FontData");
            appearance79.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Override.RowAppearance = appearance79;
            this.griEMSValidUsers.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance80.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance80, "appearance80");
            resources.ApplyResources(appearance80.FontData, "appearance80.FontData");
            appearance80.ForceApplyResources = "|FontData";
            this.griEMSValidUsers.DisplayLayout.Override.TemplateAddRowAppearance = appearance80;
            this.griEMSValidUsers.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.griEMSValidUsers.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.griEMSValidUsers.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this.griEMSValidUsers.Name = "griEMSValidUsers";
            // 
            // lblEMSSyncTitle
            // 
            appearance51.BackColor = System.Drawing.Color.Transparent;
            appearance51.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance51.FontData, "appearance51.FontData");
            resources.ApplyResources(appearance51, "appearance51");
            appearance51.ForceApplyResources = "FontData|";
            this.lblEMSSyncTitle.Appearance = appearance51;
            resources.ApplyResources(this.lblEMSSyncTitle, "lblEMSSyncTitle");
            this.lblEMSSyncTitle.Name = "lblEMSSyncTitle";
            this.lblEMSSyncTitle.Padding = new System.Drawing.Size(6, 6);
            this.lblEMSSyncTitle.StyleLibraryName = "NEWSTYLESET";
            this.lblEMSSyncTitle.StyleSetName = "ULTRALABEL";
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.grpResult);
            resources.ApplyResources(this.tpResult, "tpResult");
            this.tpResult.Name = "tpResult";
            // 
            // grpResult
            // 
            this.grpResult.ContentPadding.Top = 10;
            this.grpResult.Controls.Add(this.lblFailed);
            this.grpResult.Controls.Add(this.lblNoADChanges);
            this.grpResult.Controls.Add(this.lblADSyncIsDisabled);
            this.grpResult.Controls.Add(this.panADSyncFailedErrorMessage);
            this.grpResult.Controls.Add(this.lblSEEADRootIsInvalid);
            this.grpResult.Controls.Add(this.lblSuccess);
            resources.ApplyResources(this.grpResult, "grpResult");
            this.grpResult.Name = "grpResult";
            this.grpResult.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // lblFailed
            // 
            appearance48.BackColor = System.Drawing.Color.Transparent;
            appearance48.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            resources.ApplyResources(appearance48, "appearance48");
            appearance48.ForceApplyResources = "FontData|";
            this.lblFailed.Appearance = appearance48;
            resources.ApplyResources(this.lblFailed, "lblFailed");
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Padding = new System.Drawing.Size(6, 6);
            this.lblFailed.StyleLibraryName = "NEWSTYLESET";
            this.lblFailed.StyleSetName = "ULTRALABEL";
            this.lblFailed.VisibleChanged += new System.EventHandler(this.lblFailed_VisibleChanged);
            // 
            // lblNoADChanges
            // 
            appearance49.BackColor = System.Drawing.Color.Transparent;
            appearance49.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            resources.ApplyResources(appearance49, "appearance49");
            appearance49.ForceApplyResources = "FontData|";
            this.lblNoADChanges.Appearance = appearance49;
            resources.ApplyResources(this.lblNoADChanges, "lblNoADChanges");
            this.lblNoADChanges.Name = "lblNoADChanges";
            this.lblNoADChanges.Padding = new System.Drawing.Size(6, 6);
            this.lblNoADChanges.StyleLibraryName = "NEWSTYLESET";
            this.lblNoADChanges.StyleSetName = "ULTRALABEL";
            // 
            // lblADSyncIsDisabled
            // 
            appearance50.BackColor = System.Drawing.Color.Transparent;
            appearance50.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance50.FontData, "appearance50.FontData");
            resources.ApplyResources(appearance50, "appearance50");
            appearance50.ForceApplyResources = "FontData|";
            this.lblADSyncIsDisabled.Appearance = appearance50;
            resources.ApplyResources(this.lblADSyncIsDisabled, "lblADSyncIsDisabled");
            this.lblADSyncIsDisabled.Name = "lblADSyncIsDisabled";
            this.lblADSyncIsDisabled.Padding = new System.Drawing.Size(6, 6);
            this.lblADSyncIsDisabled.StyleLibraryName = "NEWSTYLESET";
            this.lblADSyncIsDisabled.StyleSetName = "ULTRALABEL";
            // 
            // panADSyncFailedErrorMessage
            // 
            appearance43.BackColorAlpha = Alpha.UseAlphaLevel;
            resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
            resources.ApplyResources(appearance43, "appearance43");
            appearance43.ForceApplyResources = "FontData|";
            this.panADSyncFailedErrorMessage.Appearance = appearance43;
            this.panADSyncFailedErrorMessage.ClientArea.Controls.Add(this.txtSEEADRootInvalidDetailedMessage);
            resources.ApplyResources(this.panADSyncFailedErrorMessage, "panADSyncFailedErrorMessage");
            this.panADSyncFailedErrorMessage.Name = "panADSyncFailedErrorMessage";
            // 
            // txtSEEADRootInvalidDetailedMessage
            // 
            resources.ApplyResources(this.txtSEEADRootInvalidDetailedMessage, "txtSEEADRootInvalidDetailedMessage");
            this.txtSEEADRootInvalidDetailedMessage.Name = "txtSEEADRootInvalidDetailedMessage";
            this.txtSEEADRootInvalidDetailedMessage.ReadOnly = true;
            this.txtSEEADRootInvalidDetailedMessage.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSEEADRootInvalidDetailedMessage.StyleLibraryName = "NEWSTYLESET";
            this.txtSEEADRootInvalidDetailedMessage.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblSEEADRootIsInvalid
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.lblSEEADRootIsInvalid.Appearance = appearance10;
            resources.ApplyResources(this.lblSEEADRootIsInvalid, "lblSEEADRootIsInvalid");
            this.lblSEEADRootIsInvalid.Name = "lblSEEADRootIsInvalid";
            this.lblSEEADRootIsInvalid.Padding = new System.Drawing.Size(6, 6);
            this.lblSEEADRootIsInvalid.StyleLibraryName = "NEWSTYLESET";
            this.lblSEEADRootIsInvalid.StyleSetName = "ULTRALABEL";
            // 
            // lblSuccess
            // 
            appearance52.BackColor = System.Drawing.Color.Transparent;
            appearance52.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance52.FontData, "appearance52.FontData");
            resources.ApplyResources(appearance52, "appearance52");
            appearance52.ForceApplyResources = "FontData|";
            this.lblSuccess.Appearance = appearance52;
            resources.ApplyResources(this.lblSuccess, "lblSuccess");
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Padding = new System.Drawing.Size(6, 6);
            this.lblSuccess.StyleLibraryName = "NEWSTYLESET";
            this.lblSuccess.StyleSetName = "ULTRALABEL";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panMainFrame
            // 
            resources.ApplyResources(this.panMainFrame, "panMainFrame");
            this.panMainFrame.Controls.Add(this.tabControl);
            this.panMainFrame.Name = "panMainFrame";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpShared);
            this.tabControl.Controls.Add(this.tpWelcome);
            this.tabControl.Controls.Add(this.tpPreviewChanges);
            this.tabControl.Controls.Add(this.tpResult);
            this.tabControl.Controls.Add(this.tpEMSSync);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.tpShared;
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.Key = "Welcome";
            ultraTab1.TabPage = this.tpWelcome;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "PreviewChanges";
            ultraTab2.TabPage = this.tpPreviewChanges;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab4.Key = "EMSSyncResult";
            ultraTab4.TabPage = this.tpEMSSync;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab3.Key = "Result";
            ultraTab3.TabPage = this.tpResult;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab4,
            ultraTab3});
            // 
            // tpShared
            // 
            resources.ApplyResources(this.tpShared, "tpShared");
            this.tpShared.Name = "tpShared";
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // FrmADSyncWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panMainFrame);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.MaximizeBox = true;
            this.Name = "FrmADSyncWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmADSyncWizard_FormClosing);
            this.tpWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWelcome)).EndInit();
            this.grpWelcome.ResumeLayout(false);
            this.panProcessing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picProcessing)).EndInit();
            this.tpPreviewChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpChanges)).EndInit();
            this.grpChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLegend)).EndInit();
            this.grpLegend.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLegend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceLegend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridChanges)).EndInit();
            this.panSavingChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSavingChanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUsersWithoutGroup)).EndInit();
            this.grpUsersWithoutGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUsersWithoutGroup)).EndInit();
            this.tpEMSSync.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpEMSSync)).EndInit();
            this.grpEMSSync.ResumeLayout(false);
            this.grpEMSSync.PerformLayout();
            this.panEMSInvalidUsers.ClientArea.ResumeLayout(false);
            this.panEMSInvalidUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griEMSInvalidUsers)).EndInit();
            this.panEMSSyncErrors.ClientArea.ResumeLayout(false);
            this.panEMSSyncErrors.ClientArea.PerformLayout();
            this.panEMSSyncErrors.ResumeLayout(false);
            this.panEMSSyncErrors.PerformLayout();
            this.panEMSSyncZeroUsersWarning.ClientArea.ResumeLayout(false);
            this.panEMSSyncZeroUsersWarning.ResumeLayout(false);
            this.panEMSValidUsers.ClientArea.ResumeLayout(false);
            this.panEMSValidUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griEMSValidUsers)).EndInit();
            this.tpResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpResult)).EndInit();
            this.grpResult.ResumeLayout(false);
            this.panADSyncFailedErrorMessage.ClientArea.ResumeLayout(false);
            this.panADSyncFailedErrorMessage.ClientArea.PerformLayout();
            this.panADSyncFailedErrorMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSEEADRootInvalidDetailedMessage)).EndInit();
            this.panMainFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
