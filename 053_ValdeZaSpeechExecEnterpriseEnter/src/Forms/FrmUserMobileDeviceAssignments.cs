/*
 * Shows users and their mobile device assignments in a read-only grid, lets the operator change
 * one user's assignments in a child dialog, and on OK passes the data holder to
 * UserMobileDeviceDataHandler.SaveWithProgress. After constructing the form, callers must call
 * Initialize with the data holder before it is shown, because binding, grid formatting, editing
 * and saving all read _userMobileDeviceXmlData. A row selection or double-click leads to
 * ShowEditMobileDeviceAssignmentsDialog. That method parses the row's XML content into device IDs
 * and an email address, passes them to FrmEditMobileDeviceAssignments, and writes the dialog's
 * result back into the same row. Grid column settings are loaded on first paint and stored on
 * closing, but only when the local preferences manager instance exists.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

using SpeechExec.Core.UI.WinForms.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserMobileDeviceManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;


namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    public partial class FrmUserMobileDeviceAssignments : FrmBase
    {
        // member variables
        private UserMobileDeviceXmlData _userMobileDeviceXmlData;

        // constructor
        public FrmUserMobileDeviceAssignments()
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "FrmUserMobileDeviceAssignments");
            InitializeComponent();
            // The edit button starts disabled because no row is selected yet;
            // griAuthors_AfterSelectChange enables it once a row is chosen.
            btnEditMobileDeviceAssignments.Enabled = false;
        }

        // initialization methods
        public void Initialize(UserMobileDeviceXmlData userMobileDeviceXmlData)
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "Initialize");

            // Must be stored before BindDataSet and FormatGrid, since both dereference it.
            _userMobileDeviceXmlData = userMobileDeviceXmlData;

            BindDataSet();
            FormatGrid();
        }

        private void BindDataSet()
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "BindDataSet");

            // Replaces the designer-time binding source with the caller's data set, so the grid
            // shows and edits that data set's rows directly.
            griAuthors.DataSource = _userMobileDeviceXmlData.DataSet;
        }

        private void FormatGrid()
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "FormatGrid");

            // The shared template is copied first so that the settings below override it.
            TemplateFormWrapper.I.CopyGridTemplate(griAuthors);
            griAuthors.DisplayLayout.GroupByBox.Hidden = true;
            griAuthors.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            griAuthors.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            griAuthors.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            griAuthors.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;


            if (griAuthors.DisplayLayout.Bands != null)
            {
                foreach (UltraGridBand band in griAuthors.DisplayLayout.Bands)
                {
                    if (band != null)
                    {
                        // Only the root band keeps its column headers; child bands hide theirs.
                        if (band.ParentBand != null)
                        {
                            band.ColHeadersVisible = false;
                        }

                        if (band.Columns != null)
                        {
                            foreach (UltraGridColumn col in band.Columns)
                            {
                                if (col != null)
                                {
                                    // Every cell is read-only, so assignments change only through
                                    // the edit dialog.
                                    col.CellActivation = Activation.NoEdit;

                                    // Column keys are compared trimmed and lower-cased against the
                                    // typed data set's column names. For example, a key of
                                    // "mobile_device_id " still matches MOBILE_DEVICE_ID.
                                    if (col.Key.Trim().ToLower() == _userMobileDeviceXmlData.DataSet.UserMobileDevices.USER_LOGIN_NAMEColumn.ColumnName.Trim().ToLower())
                                    {
                                        col.Header.Caption = EMStrings.TEXT_USER_LOGIN_NAME;
                                        col.Header.VisiblePosition = 0;
                                        col.MinWidth = 100;
                                    }
                                    else if (col.Key.Trim().ToLower() == _userMobileDeviceXmlData.DataSet.UserMobileDevices.USER_DISPLAYED_NAMEColumn.ColumnName.Trim().ToLower())
                                    {
                                        col.Header.Caption = EMStrings.TEXT_USER_DISPLAYED_NAME;
                                        col.Header.VisiblePosition = 1;
                                        col.MinWidth = 100;
                                    }
                                    else if (col.Key.Trim().ToLower() == _userMobileDeviceXmlData.DataSet.UserMobileDevices.MOBILE_DEVICE_IDColumn.ColumnName.Trim().ToLower())
                                    {
                                        col.Header.Caption = EMStrings.TEXT_MOBILE_DEVICE_IDS;
                                        col.Header.VisiblePosition = 2;
                                        col.CellAppearance.ForeColor = System.Drawing.Color.Green; 

                                        // The list maps the empty-GUID string to the localized
                                        // unassigned text in black italics.
                                        // ShowEditMobileDeviceAssignmentsDialog writes that string
                                        // when a user ends up with no devices. Other values are
                                        // not in the list and keep the column's green text.
                                        ValueList comboValueList = new ValueList();
                                        ValueListItem unassignedItem = comboValueList.ValueListItems.Add(Guid.Empty.ToString(), EMStrings.TEXT_UNASSIGNED_MOBILE_DEVICE_ID);
                                        unassignedItem.Appearance.ForeColor = System.Drawing.Color.Black;
                                        unassignedItem.Appearance.FontData.Italic = DefaultableBoolean.True;
                                        comboValueList.DisplayStyle = ValueListDisplayStyle.DisplayText;
                                        col.ValueList = comboValueList;
                                    }
                                    else if (col.Key.Trim().ToLower() == _userMobileDeviceXmlData.DataSet.UserMobileDevices.USER_XML_CONTENTColumn.ColumnName.Trim().ToLower() ||
                                            (col.Key.Trim().ToLower() == _userMobileDeviceXmlData.DataSet.UserMobileDevices.GROUP_IDColumn.ColumnName.Trim().ToLower()))
                                    {
                                        // These columns stay in the data set but are hidden; the
                                        // XML content is still read when the edit dialog opens.
                                        col.Hidden = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        // event handlers

        private void griAuthors_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "griAuthors_AfterSelectChange");

            // The button is enabled only while a row is selected; SelectTypeRow is Single, so at
            // most one row can be.
            btnEditMobileDeviceAssignments.Enabled  = griAuthors.SelectedRow!=null ;
        }

        private void btnEditMobileDeviceAssignments_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "btnEditMobileDeviceAssignments_Click");
            ShowEditMobileDeviceAssignmentsDialog();
        }

        private void griAuthors_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "griAuthors_DoubleClickRow");
            ShowEditMobileDeviceAssignmentsDialog();
        }

        private void ShowEditMobileDeviceAssignmentsDialog()
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "ShowEditMobileDeviceAssignmentsDialog");


            // If there is no selected data row, or it is not a UserMobileDevicesRow, the method
            // returns without opening the dialog.
            DSUserMobileDeviceAssignment.UserMobileDevicesRow currentRow = griAuthors.SelectedDataRow as DSUserMobileDeviceAssignment.UserMobileDevicesRow;
            if (currentRow == null)
            {
                return;
            }

            UserMobileDeviceHelper mobileDeviceHelper = new UserMobileDeviceHelper();
            UserMobileDeviceMapping mobileDeviceMapping;

            // These defaults are used when the row has no XML or the XML yields no mapping; the
            // dialog then opens with no devices and an empty email address.
            string[] assignedMobileDeviceIDs = new string[0];
            string emailAddress = "";

            if (!string.IsNullOrEmpty(currentRow.USER_XML_CONTENT))
            {
                mobileDeviceMapping = mobileDeviceHelper.ReadMobileDeviceMappingFromUserXmlContent(currentRow.USER_XML_CONTENT);

                if (mobileDeviceMapping != null)
                {
                    assignedMobileDeviceIDs = mobileDeviceMapping.MobileDeviceIDs;
                    emailAddress = mobileDeviceMapping.EmailAddress;
                }
            }

            using (FrmEditMobileDeviceAssignments frmEditMobileDeviceAssignments =
                new FrmEditMobileDeviceAssignments(currentRow.USER_LOGIN_NAME, currentRow.USER_DISPLAYED_NAME, emailAddress, assignedMobileDeviceIDs))
            {
                // Any result other than OK leaves the row untouched.
                frmEditMobileDeviceAssignments.ShowDialog(this);

                if (frmEditMobileDeviceAssignments.DialogResult == DialogResult.OK)
                {
                    // copy info from dialog form to data set ...

                    mobileDeviceMapping = mobileDeviceHelper.ReadMobileDeviceMappingFromUserXmlContent(frmEditMobileDeviceAssignments.UserXmlContent);

                    // When the dialog's XML yields at least one device ID, the IDs are joined for
                    // display and the XML is kept. For example, IDs "A" and "B" become "A ; B".
                    // Otherwise the row gets the empty GUID, which the value list shows as
                    // unassigned, and its XML is cleared.
                    if (mobileDeviceMapping != null && mobileDeviceMapping.MobileDeviceIDs.Length > 0)
                    {
                        currentRow.MOBILE_DEVICE_ID = string.Join(" ; ", mobileDeviceMapping.MobileDeviceIDs);
                        currentRow.USER_XML_CONTENT = frmEditMobileDeviceAssignments.UserXmlContent;
                    }
                    else
                    {
                        currentRow.MOBILE_DEVICE_ID = Guid.Empty.ToString();
                        currentRow.USER_XML_CONTENT = "";
                    }

                    // Accepts the row edits right after each dialog, so the rows return to the
                    // unchanged state while keeping the new values that btnOK_Click later hands to
                    // the save handler.
                    _userMobileDeviceXmlData.DataSet.AcceptChanges();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "btnOK_Click");

            // The save runs first. Setting DialogResult afterwards closes the form when it is
            // shown as a dialog, which in turn runs OnClosing.
            UserMobileDeviceDataHandler handler = new UserMobileDeviceDataHandler();
            handler.SaveWithProgress(this, _userMobileDeviceXmlData);

            this.DialogResult = DialogResult.OK;
        }

        // override methods

        protected override void OnFirstPaint(PaintEventArgs e)
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "OnFirstPaint");

            base.OnFirstPaint(e);

            // When the preferences singleton is null, the grid keeps its template and FormatGrid
            // layout.
            if (UICommon.UserSettings.LocalPreferencesManager.I != null)
            {
                UICommon.UserSettings.LocalPreferencesManager.I.loadGridColumnSettings(griAuthors);
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmUserMobileDeviceAssignments", "OnClosing");

            // Column settings are stored after the base call and regardless of whether e.Cancel
            // was set.
            base.OnClosing(e);

            if (UICommon.UserSettings.LocalPreferencesManager.I != null)
            {
                UICommon.UserSettings.LocalPreferencesManager.I.storeGridColumnSettings(griAuthors);
            }
        }
    }
}
