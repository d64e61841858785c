/*
 * Edits the list of mobile device IDs assigned to one account and returns the result as an XML
 * string. The constructor fills the read-only account fields and loads the IDs into a one-column
 * grid bound to a DataTable. When the form is first shown, OnShown looks up the account's first
 * and last name, and its e-mail if that box is blank, through ADFunctionality, and gives up after
 * 30 seconds. The _isQueryingAD flag links the two phases: until the lookup ends, Save stays off,
 * and afterwards it is enabled only for an e-mail shaped like name@domain. Save collects the
 * grid's IDs, builds the XML in CreateUserXmlContent, stores it in UserXmlContent and closes the
 * dialog with OK.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpExec.Enterprise.ADSync.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using UIAppearanceBase = Infragistics.Win.AppearanceBase;
using UIGridBand = Infragistics.Win.UltraWinGrid.UltraGridBand;
using UIGridColumn = Infragistics.Win.UltraWinGrid.UltraGridColumn;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// Callers create it with the account's data, show it modally and read UserXmlContent only
    /// after a DialogResult of OK; Discard closes with Cancel and leaves that property null.
    /// </summary>
    public class FrmEditMobileDeviceAssignments : FrmBase
    {
        /// <summary>
        /// Login name passed to the directory lookup and written as the LoginName attribute of the
        /// XML.
        /// </summary>
        private String _userName = null;
        /// <summary>
        /// True from construction until the finally block of OnShown clears it.
        /// </summary>
        private bool _isQueryingAD = true;

        /// <summary>
        /// Null until Save is clicked; then holds the XML built by CreateUserXmlContent.
        /// </summary>
        public String UserXmlContent { get; private set; }

        public FrmEditMobileDeviceAssignments(string userName, string displayName, string emailAddess, 
            string[] assignedMobileDeviceIDs)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(FrmEditMobileDeviceAssignments));

            InitializeComponent();

            RestoreSizeInFirstPaint = false;

            btnDelete.Enabled = false;

            txtLoginName.Text = userName;
            txtDisplayName.Text = displayName;
            // Italic marks the name fields as placeholders; OnShown switches both back to regular
            // once the lookup has an outcome.
            txtFirstName.Font = new Font(txtFirstName.Font, FontStyle.Italic);
            txtLastName.Font = new Font(txtLastName.Font, FontStyle.Italic);
            txtFirstName.Text = txtLastName.Text = EMStrings.TEXT_QUERYING_INFO_FROM_AD;
            txtEmail.Text = emailAddess;

            // Save has to stay off while the names still show the querying text; TextChanged of
            // the e-mail field leaves it so until the lookup in OnShown has ended.
            btnSave.Enabled = false;

            _userName = userName;

            Initialize(assignedMobileDeviceIDs);
        }

        private void Initialize(string[] assignedMobileDeviceIDs)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(Initialize));

            griMobileDeviceIDs.CellDataError += 
                new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(griMobileDeviceIDs_CellDataError);
            griMobileDeviceIDs.BeforeRowsDeleted +=
                new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(griMobileDeviceIDs_BeforeRowsDeleted);

            // Table and column names match the band and column keys laid out in
            // InitializeComponent, so the designed layout applies to the bound data. An empty
            // array gives an empty grid, and the array must not be null.
            DataTable mobileDevicesTable = new DataTable("UserMobileDevices");
            mobileDevicesTable.Columns.Add("MOBILE_DEVICE_ID", typeof(string));
            foreach (string mobileDeviceID in assignedMobileDeviceIDs)
            {
                mobileDevicesTable.Rows.Add(mobileDeviceID);
            }
            griMobileDeviceIDs.DataSource = mobileDevicesTable;

            // FormatGrid runs after InitializeComponent, so its settings take precedence over the
            // designer's. For example, it turns row selectors on where the designer set them off.
            FormatGrid();
        }

        private void griMobileDeviceIDs_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(griMobileDeviceIDs_CellDataError));

            // Suppressing all the possible data error messages which might arise while using the grid control.
            e.RaiseErrorEvent = false;
            e.RestoreOriginalValue = false;
            e.StayInEditMode = false;
        }

        private void griMobileDeviceIDs_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(griMobileDeviceIDs_BeforeRowsDeleted));

            // Together with the false arguments in btnDelete_Click, this removes rows without a
            // confirmation prompt.
            e.DisplayPromptMsg = false;
        }

        private void FormatGrid()
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(FormatGrid));

            griMobileDeviceIDs.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            griMobileDeviceIDs.DisplayLayout.GroupByBox.Hidden = true;
            griMobileDeviceIDs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            griMobileDeviceIDs.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            griMobileDeviceIDs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            griMobileDeviceIDs.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;

            if (griMobileDeviceIDs.DisplayLayout.Bands != null)
            {
                foreach (UIGridBand band in griMobileDeviceIDs.DisplayLayout.Bands)
                {
                    if (band != null)
                    {
                        if (null != band.ParentBand)
                        {
                            // Only child bands lose their headers; the root band keeps its header
                            // so the ID column stays labeled.
                            band.ColHeadersVisible = false;
                        }

                        if (null != band.Columns)
                        {
                            foreach (UIGridColumn column in band.Columns)
                            {
                                if (column != null)
                                {
                                    // Every column gets the same caption; the bound table has just
                                    // the one ID column.
                                    column.Header.Caption = EMStrings.TEXT_MOBILE_DEVICE_ID;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(btnDelete_Click));

            // If three rows are selected, all three are deleted together. A single selected row,
            // or none, falls through to the active-row branch.
            if ((griMobileDeviceIDs.Selected != null) && (griMobileDeviceIDs.Selected.Rows != null) &&
                (griMobileDeviceIDs.Selected.Rows.Count > 1))
            {
                griMobileDeviceIDs.DeleteSelectedRows(false);
                return;
            }

            if (griMobileDeviceIDs.ActiveRow != null)
            {
                griMobileDeviceIDs.ActiveRow.Delete(false);
            }
        }

        /// <summary>
        /// This method overrides the inherited behavior of OnShown. The behavior modified in this method 
        /// is nothing but getting the active directory information of the user.
        /// </summary>
        /// <param name="e">arguments of the event</param>
        protected override async void OnShown(EventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(OnShown));

            try
            {
                base.OnShown(e);

                // The lookup runs on a pool thread so the form stays responsive. The await below
                // resumes on the UI thread, which is why the text boxes can be set directly
                // afterwards.
                Task<UserPrincipal> queryADTask = new Task<UserPrincipal>(delegate
                {
                    return ObjectFactory.GetInstance<ADFunctionality>(false).GetUser(_userName);
                });

                queryADTask.Start();

                // WhenAny ends with whichever task finishes first. A lookup that completes or
                // faults within 30 seconds wins. Otherwise the delay wins, and the lookup is left
                // running with its result ignored.
                bool isTimedOut = await Task.WhenAny(queryADTask, Task.Delay(30000)) !=
                    queryADTask;

                if (isTimedOut == false)
                {
                    UserPrincipal user = null;

                    try
                    {
                        // Result rethrows a faulted lookup as an AggregateException. Handle logs
                        // each inner fault and returns true so none is rethrown, which leaves user
                        // null.
                        user = queryADTask.Result;
                    }
                    catch (AggregateException aggregateException)
                    {
                        aggregateException.Handle(fault =>
                        {
                            Trace.LogError(fault);

                            return true;
                        });
                    }

                    // No account found, a failed lookup and a timeout (below) all blank the name
                    // fields rather than keep the querying text.
                    if (user == null)
                    {
                        txtFirstName.Text = string.Empty;
                        txtLastName.Text = string.Empty;
                    }
                    else
                    {
                        txtFirstName.Text = user.GivenName;
                        txtLastName.Text = user.Surname;

                        // An e-mail supplied by the caller wins; the directory address only fills
                        // an empty box. That change does not enable Save yet, because the flag is
                        // still set.
                        if (string.IsNullOrEmpty(txtEmail.Text))
                        {
                            txtEmail.Text = user.EmailAddress;
                        }
                    }
                }
                else
                {
                    txtFirstName.Text = string.Empty;
                    txtLastName.Text = string.Empty;
                }

                // Fonts return to regular in every outcome that reaches this point.
                txtFirstName.Font = new Font(txtFirstName.Font, FontStyle.Regular);
                txtLastName.Font = new Font(txtLastName.Font, FontStyle.Regular);
            }
            finally
            {
                // This runs even if the code above throws, so Save is evaluated once the lookup
                // has ended either way.
                _isQueryingAD = false;
                SetSaveButtonEnabledState();
            }
        }

        private void griMobileDeviceIDs_AfterRowActivate(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(griMobileDeviceIDs_AfterRowActivate));

            // A row with an empty or DBNull ID, such as a freshly added blank row, disables
            // Delete.
            SetDeleteButtonEnabled(griMobileDeviceIDs.ActiveRow.Cells[0].Value as string);
        }

        private void griMobileDeviceIDs_AfterRowsDeleted(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(griMobileDeviceIDs_AfterRowsDeleted));

            // Delete stays enabled if another row became active after the removal.
            if (griMobileDeviceIDs.ActiveRow == null)
            {
                btnDelete.Enabled = false;
            }
        }

        private void griMobileDeviceIDs_CellChange(object sender, CellEventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(griMobileDeviceIDs_CellChange));

            // Uses the cell's Text rather than its Value, so Delete follows what the cell
            // currently shows.
            SetDeleteButtonEnabled(e.Cell.Text);
        }

        private void SetDeleteButtonEnabled(string value)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(SetDeleteButtonEnabled));

            btnDelete.Enabled = (String.IsNullOrEmpty(value) == false);
        }

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(txtEmail_TextChanged));

            if (_isQueryingAD == false)
            {
                SetSaveButtonEnabledState();
            }
        }

        private void SetSaveButtonEnabledState()
        {
            // A part passes when it contains at least one non-whitespace character.
            Func<string, bool> isValid = part => (part.Length >= 1) && (string.IsNullOrWhiteSpace(part) == false);
            var emailParts = txtEmail.Text.Split('@');

            // "a@b" splits into two non-blank parts and enables Save. "a@b@c" gives three parts,
            // and "@b" or " @b" fail on the first part, so each of those disables it. Nothing
            // beyond this shape is checked.
            btnSave.Enabled = string.IsNullOrWhiteSpace(txtEmail.Text) == false &&
                emailParts.Length == 2 &&
                isValid(emailParts[0]) && isValid(emailParts[1]);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(btnSave_Click));

            List<string> mobileDeviceIDs = new List<string>();

            foreach (var row in griMobileDeviceIDs.Rows)
            {
                // Empty rows give null or empty IDs here; CreateUserXmlContent drops them.
                mobileDeviceIDs.Add(row.Cells[0].Value as string);
            }

            // Set before DialogResult, because assigning DialogResult on a modal form closes it
            // and the caller then reads this property.
            UserXmlContent = CreateUserXmlContent(mobileDeviceIDs);

            DialogResult = DialogResult.OK;
        }

        private string CreateUserXmlContent(List<string> mobileDeviceIDs)
        {
            Trace.LogEnter(nameof(FrmEditMobileDeviceAssignments), nameof(CreateUserXmlContent));

            XmlDocument xmlDocument = new XmlDocument();

            XmlElement userElement = xmlDocument.CreateElement("", "User", "");

            userElement.SetAttribute("LoginName", _userName);
            // UTC time in 24-hour form with milliseconds. For example, 14:05:09.042 ends as
            // 140509.042 after the year, month and day digits.
            userElement.SetAttribute("LastModifiedAtUtcTime", DateTime.UtcNow.ToString("yyyyMMddHHmmss.fff"));

            XmlElement userDetailsElement = xmlDocument.CreateElement("", "UserDetails", "");

            // Element order inside UserDetails is EmailAddress, FirstName, LastName. The names may
            // be empty strings after a failed or timed-out lookup.
            XmlElement emailElement = xmlDocument.CreateElement("", "EmailAddress", "");
            emailElement.InnerText = txtEmail.Text;
            userDetailsElement.AppendChild(emailElement);

            XmlElement firstNameElement = xmlDocument.CreateElement("", "FirstName", "");
            firstNameElement.InnerText = txtFirstName.Text;

            XmlElement lastNameElement = xmlDocument.CreateElement("", "LastName", "");
            lastNameElement.InnerText = txtLastName.Text;

            userDetailsElement.AppendChild(firstNameElement);
            userDetailsElement.AppendChild(lastNameElement);

            userElement.AppendChild(userDetailsElement);

            // One Device element per non-blank ID, in grid order. Duplicate IDs are not merged;
            // each gets its own element.
            foreach (string mobileDeviceID in mobileDeviceIDs)
            {
                if (string.IsNullOrWhiteSpace(mobileDeviceID) == false)
                {
                    XmlElement deviceElement = xmlDocument.CreateElement("", "Device", "");
                    deviceElement.SetAttribute("ID", mobileDeviceID);
                    userElement.AppendChild(deviceElement);
                }
            }

            xmlDocument.AppendChild(userElement);

            // No XML declaration is added, so the string starts directly with the User element.
            return xmlDocument.OuterXml;
        }

        #region Dispose

        /// <summary>
        /// Releases the designer's component container before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel FrmBase_Fill_Panel;
        private UltraGroupBox gbMain;
        private UltraGrid griMobileDeviceIDs;
        private UltraLabel lblMobileDeviceIDs;
        private Button btnSave;
        private Button btnDiscard;
        private Button btnDelete;
        private UltraLabel lblDisplayName;
        private TextBox txtDisplayName;
        private TextBox txtFirstName;
        private UltraLabel lblFirstName;
        private TextBox txtLoginName;
        private UltraLabel lblLoginName;
        private TextBox txtEmail;
        private UltraLabel lblEmail;
        private TextBox txtLastName;
        private UltraLabel lblLastName;

        /// <summary>
        /// Designer layout: the name, login and display fields are read-only, and the grid offers
        /// an add-row template at the top for typing new IDs. Save is the accept button and Discard
        /// closes with Cancel. FormatGrid overrides some of these grid settings afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmEditMobileDeviceAssignments));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("UserMobileDevices", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MOBILE_DEVICE_ID", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Disabled, false);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.FrmBase_Fill_Panel = new System.Windows.Forms.Panel();
            this.gbMain = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new Infragistics.Win.Misc.UltraLabel();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblLastName = new Infragistics.Win.Misc.UltraLabel();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new Infragistics.Win.Misc.UltraLabel();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.lblLoginName = new Infragistics.Win.Misc.UltraLabel();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new Infragistics.Win.Misc.UltraLabel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.griMobileDeviceIDs = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblMobileDeviceIDs = new Infragistics.Win.Misc.UltraLabel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDiscard = new System.Windows.Forms.Button();
            this.FrmBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbMain)).BeginInit();
            this.gbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griMobileDeviceIDs)).BeginInit();
            this.SuspendLayout();
            // 
            // FrmBase_Fill_Panel
            // 
            this.FrmBase_Fill_Panel.BackColor = System.Drawing.Color.White;
            this.FrmBase_Fill_Panel.Controls.Add(this.gbMain);
            this.FrmBase_Fill_Panel.Controls.Add(this.btnSave);
            this.FrmBase_Fill_Panel.Controls.Add(this.btnDiscard);
            resources.ApplyResources(this.FrmBase_Fill_Panel, "FrmBase_Fill_Panel");
            this.FrmBase_Fill_Panel.Name = "FrmBase_Fill_Panel";
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Controls.Add(this.txtEmail);
            this.gbMain.Controls.Add(this.lblEmail);
            this.gbMain.Controls.Add(this.txtLastName);
            this.gbMain.Controls.Add(this.lblLastName);
            this.gbMain.Controls.Add(this.txtFirstName);
            this.gbMain.Controls.Add(this.lblFirstName);
            this.gbMain.Controls.Add(this.txtLoginName);
            this.gbMain.Controls.Add(this.lblLoginName);
            this.gbMain.Controls.Add(this.txtDisplayName);
            this.gbMain.Controls.Add(this.lblDisplayName);
            this.gbMain.Controls.Add(this.btnDelete);
            this.gbMain.Controls.Add(this.griMobileDeviceIDs);
            this.gbMain.Controls.Add(this.lblMobileDeviceIDs);
            this.gbMain.Name = "gbMain";
            this.gbMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            // 
            // lblEmail
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.lblEmail.Appearance = appearance3;
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.ReadOnly = true;
            // 
            // lblLastName
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.lblLastName.Appearance = appearance9;
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.Name = "lblLastName";
            // 
            // txtFirstName
            // 
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.ReadOnly = true;
            // 
            // lblFirstName
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.lblFirstName.Appearance = appearance10;
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.Name = "lblFirstName";
            // 
            // txtLoginName
            // 
            resources.ApplyResources(this.txtLoginName, "txtLoginName");
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.ReadOnly = true;
            // 
            // lblLoginName
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.lblLoginName.Appearance = appearance7;
            resources.ApplyResources(this.lblLoginName, "lblLoginName");
            this.lblLoginName.Name = "lblLoginName";
            // 
            // txtDisplayName
            // 
            resources.ApplyResources(this.txtDisplayName, "txtDisplayName");
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.ReadOnly = true;
            // 
            // lblDisplayName
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.lblDisplayName.Appearance = appearance6;
            resources.ApplyResources(this.lblDisplayName, "lblDisplayName");
            this.lblDisplayName.Name = "lblDisplayName";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // griMobileDeviceIDs
            // 
            resources.ApplyResources(this.griMobileDeviceIDs, "griMobileDeviceIDs");
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Appearance = appearance2;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1});
            this.griMobileDeviceIDs.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.griMobileDeviceIDs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griMobileDeviceIDs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.griMobileDeviceIDs.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.griMobileDeviceIDs.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.HideRowSelector;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
            this.griMobileDeviceIDs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.griMobileDeviceIDs.DisplayLayout.MaxColScrollRegions = 1;
            this.griMobileDeviceIDs.DisplayLayout.MaxRowScrollRegions = 1;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.ActiveCellAppearance = appearance19;
            appearance20.BackColor = System.Drawing.SystemColors.Highlight;
            appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.ActiveRowAppearance = appearance20;
            this.griMobileDeviceIDs.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop;
            this.griMobileDeviceIDs.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.griMobileDeviceIDs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.griMobileDeviceIDs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            appearance22.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.CellAppearance = appearance22;
            this.griMobileDeviceIDs.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.griMobileDeviceIDs.DisplayLayout.Override.CellPadding = 0;
            appearance23.BackColor = System.Drawing.SystemColors.Control;
            appearance23.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance23.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance23.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.GroupByRowAppearance = appearance23;
            resources.ApplyResources(appearance24, "appearance24");
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            appearance24.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.HeaderAppearance = appearance24;
            this.griMobileDeviceIDs.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.griMobileDeviceIDs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.RowAppearance = appearance25;
            this.griMobileDeviceIDs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.griMobileDeviceIDs.DisplayLayout.Override.TemplateAddRowAppearance = appearance26;
            this.griMobileDeviceIDs.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griMobileDeviceIDs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griMobileDeviceIDs.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.griMobileDeviceIDs.Name = "griMobileDeviceIDs";
            this.griMobileDeviceIDs.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.griMobileDeviceIDs.AfterRowActivate += new System.EventHandler(this.griMobileDeviceIDs_AfterRowActivate);
            this.griMobileDeviceIDs.AfterRowsDeleted += new System.EventHandler(this.griMobileDeviceIDs_AfterRowsDeleted);
            this.griMobileDeviceIDs.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.griMobileDeviceIDs_CellChange);
            // 
            // lblMobileDeviceIDs
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.lblMobileDeviceIDs.Appearance = appearance1;
            resources.ApplyResources(this.lblMobileDeviceIDs, "lblMobileDeviceIDs");
            this.lblMobileDeviceIDs.Name = "lblMobileDeviceIDs";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDiscard
            // 
            resources.ApplyResources(this.btnDiscard, "btnDiscard");
            this.btnDiscard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.UseVisualStyleBackColor = true;
            // 
            // FrmEditMobileDeviceAssignments
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnDiscard;
            this.Controls.Add(this.FrmBase_Fill_Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmEditMobileDeviceAssignments";
            this.FrmBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbMain)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griMobileDeviceIDs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
