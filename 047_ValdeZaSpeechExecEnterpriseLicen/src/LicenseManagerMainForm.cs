/*
 * Main window of an administration tool for a license server. It connects through a dialog, or
 * reuses a session id already held in LicensingGlobals, and then pulls ServerInfoDS snapshots from
 * LicensingGlobals.LicenseServer into InfoDS, which feeds both the license grid and the session
 * grid. Startup is staged: Load disables the form, the first Paint starts timerStart, and that
 * tick re-enables the form and either refreshes or asks for a connection. RefreshServerInfo is the
 * central update path, reached from menu actions, the refresh button, the one-minute timer and
 * session freeing. While connected, a background thread validates the session every two minutes,
 * and closing the form stops that thread and frees the session this window opened.
 */
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common.Forms;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseManager.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using Infragistics.Shared;
using ValdeZa.SpeechExec.Enterprise.LicenseManager;
using System.Globalization;
using SpeechExec.Analytics;



#pragma warning disable 0618

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
	/// <summary>
	/// Summary description for LicenseManagerMainForm.
	/// </summary>
    public class LicenseManagerMainForm : FormBase
    {

        /// <summary>
        /// Caption of groupLicenses as the designer resources set it, saved at the end of Init.
        /// AddInstalledLicensesExpirationDateToGroupboxTitle restores it before adding the
        /// expiration suffix, so the suffix is replaced on each refresh rather than appended again.
        /// </summary>
        private string _GroupLicensesText = null;
        /// <summary>
        /// Text colour InitGrid gives both grids and their even and odd rows. Inside this class the
        /// name resolves to this field, not to the inherited Control.DefaultForeColor.
        /// </summary>
        public static readonly Color DefaultForeColor = Color.FromArgb(42, 90, 125);
        /// <summary>
        /// Session table columns that InitSessionGrid formats with "G", the current culture's short
        /// date plus long time pattern.
        /// </summary>
        private const string DBCOL_CreationTime = "CreationTime";
        private const string DBCOL_LastAccessTime = "LastAccessTime";

        /// <summary>
        /// Prepended to a data column name to form the resource key for its header caption; for
        /// example, column "Quantity" looks up "DBCOL_NAME_Quantity" through
        /// LicensingGlobals.GetString.
        /// </summary>
        private const string DBCOL_NAME_PREFIX = "DBCOL_NAME_";
        private const string TOOL_NAME_PREFIX = "TOOL_NAME_";

        /// <summary>
        /// Session grid columns that hold ids, shown as names through _LicenseVL.
        /// </summary>
        private const string SESS_COL_PRODUCT_NAME = "ProductName";
        private const string SESS_COL_LICENSE_NAME = "LicenseName";

        /// <summary>
        /// Lookup list from numeric id to display name: 0 for the admin application, then every
        /// license id and every substitution id. RefreshServerInfo clears and refills it and
        /// attaches it to both id columns of the session grid.
        /// </summary>
        private ValueList _LicenseVL;

        /// <summary>
        /// License client given to the second constructor, or null. It is used only when the admin
        /// frees their own session on a connection this form did not open, to make the client
        /// refresh before the window closes.
        /// </summary>
        private LicenseClient.LicenseClient _LicenseClient;
        /// <summary>
        /// True once a session exists: set in Init from a nonzero LicensingGlobals.SessionId, or
        /// after the connect dialog returns OK. It is cleared only when the admin frees their own
        /// locally opened session.
        /// </summary>
        private bool Connected;
        /// <summary>
        /// True only when ConnectServer on this form opened the session. It decides whether
        /// FreeLicense releases the session on close, and whether freeing one's own session
        /// reconnects or closes the window.
        /// </summary>
        private bool locallyConnected;
        /// <summary>
        /// Background loop that calls ValidateLicense; started by ConnectServer and aborted by
        /// AdminFreeSession or FreeLicense.
        /// </summary>
        private Thread sessionValidateThread;
        /// <summary>
        /// Set in Init and cleared by the first Paint, so timerStart is started once only.
        /// </summary>
        private bool _firstPaint;

        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager toolbarManager;
        private UltraToolbarsDockArea _FormBase_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _FormBase_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Dataset bound to gridLicense (DataMember "LicenseList") and gridSession (DataMember
        /// "Session"). RefreshServerInfo clears it and merges each server snapshot into it.
        /// </summary>
        private ServerInfoDS InfoDS;
        /// <summary>
        /// No interval is set in InitializeComponent, so the Timer default of 100 ms applies. Its
        /// handler disables it on the first tick, so it fires once.
        /// </summary>
        private System.Windows.Forms.Timer timerStart;
        /// <summary>
        /// Ticks every 60000 ms and calls RefreshServerInfo; enabled only while chkRefresh is
        /// checked and a connection exists.
        /// </summary>
        private System.Windows.Forms.Timer timerRefresh;
        private Panel panelMain;
        private SplitContainer splitContainer;
        private UltraGrid gridLicense;
        private Panel panelCenter;
        private UltraGrid gridSession;
        private UltraButton btnDeleteClient;
        private UltraButton btnDeactivateSession;
        private Panel panelSouth;
        private UltraButton btnRefresh;
        private UltraStatusBar MainStatusBar;
        private UltraCheckEditor chkRefresh;
        private UltraGroupBox groupLicenses;
        private UltraGroupBox groupSessions;
        private Panel panelTop;

        /// <summary>
        /// Standalone constructor: loads the embedded style library and has no license client.
        /// </summary>
        public LicenseManagerMainForm()
        {
            Trace.LogEnter("LicenseManagerMainForm", "LicenseManagerMainForm");
            // Registers the "SEE_EM" style library before InitializeComponent builds the controls.
            LoadInfraStyles();
            InitializeComponent();
            Init(null);
            // The window exists before Application.Run shows it: under Mono, a window created while Load disables
            // the form stays disabled after Enabled is set back, and the window would take no click.
            CreateHandle();
        }
        /// <summary>
        /// Constructor for use alongside an existing license client. It does not load the embedded
        /// library, but it names "SEE_EM" and the "SEE_MAIN_MENU" style set for the toolbar.
        /// </summary>
        public LicenseManagerMainForm(LicenseClient.LicenseClient licenseClient)
        {
            Trace.LogEnter("LicenseManagerMainForm", "LicenseManagerMainForm");
            InitializeComponent();
            toolbarManager.StyleLibraryName = "SEE_EM";
            toolbarManager.StyleSetName = "SEE_MAIN_MENU";
            Init(licenseClient);
        }
        /// <summary>
        /// Gives outside code the session grid.
        /// </summary>
        public UltraGrid SessionGrid
        {
            get { return gridSession; }
        }
        /// <summary>
        /// Loads every manifest resource whose name contains "SEE_Infrag_StyleLib.isl" into
        /// StyleManager under the library name "SEE_EM". If no resource matches, no library is
        /// loaded.
        /// </summary>
        private void LoadInfraStyles()
        {
            Trace.LogEnter("LicenseManagerMainForm", "LoadInfraStyles");
            Assembly assembly = Assembly.GetExecutingAssembly();
            string[] rNames = assembly.GetManifestResourceNames();
            foreach (string r in rNames)
            {
                if (r.Contains("SEE_Infrag_StyleLib.isl"))
                {
                    Stream s = assembly.GetManifestResourceStream(r);
                    if (s != null)
                    {
                        StyleManager.Load(s, true, "SEE_EM");
                    }
                }
            }
        }
        /// <summary>
        /// Builds the main menu at runtime: four popup menus holding ten button tools. Each tool is
        /// first registered in toolbarManager.Tools, and then its instances are placed in the bar
        /// and the menus. Clicks reach OnMainMenuItem_Click, which tells them apart by the keys
        /// given here.
        /// </summary>
        private void InitMenu()
        {
            Trace.LogEnter("LicenseManagerMainForm", "InitMenu");
            toolbarManager.ToolbarSettings.AllowFloating = DefaultableBoolean.False;
            toolbarManager.LockToolbars = true;
            toolbarManager.ShowQuickCustomizeButton = false;
            toolbarManager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
            // Together with locked, non-hiding and non-floating toolbars, this prevents the user
            // from changing the menu layout.
            toolbarManager.BeforeToolbarListDropdown += TM_BeforeToolbarListDropdown;
            // Grid styling is applied here, after InitializeComponent, so it replaces the
            // designer's Window background appearance on both grids.
            InitGrid(gridLicense);
            InitGrid(gridSession);
            UltraToolbar MainMenu = toolbarManager.Toolbars.AddToolbar("MainMenuToolBar");
            MainMenu.DockedColumn = 0;
            MainMenu.DockedRow = 0;
            MainMenu.IsMainMenuBar = true;
            PopupMenuTool MenuServer = new PopupMenuTool("MNU_SERVER");
            PopupMenuTool MenuLicense = new PopupMenuTool("MNU_LICENSE");
            PopupMenuTool MenuEmailNotification = new PopupMenuTool("MNU_EMAILNOTIF_TOP");
            PopupMenuTool MenuHelp = new PopupMenuTool("MNU_ABOUT_TOP");
            ButtonTool ServerConnect = new ButtonTool("MNU_SERVER_CONNECT");
            ButtonTool ServerChangePassword = new ButtonTool("MNU_SERVER_CHANGEPASSWORD");
            ButtonTool ServerEnableAutoPurge = new ButtonTool("MNU_SERVER_ENABLEAUTOPURGE");
            ButtonTool ServerExit = new ButtonTool("MNU_SERVER_EXIT");
            ButtonTool LicenseViewInfo = new ButtonTool("MNU_LICENSE_VIEWINFO");
            ButtonTool LicenseChangeNotification = new ButtonTool("MNU_CHANGE_LICENSE_NOTIFICATION");
            ButtonTool HelpAbout = new ButtonTool("MNU_ABOUT");
            ButtonTool LicenseExport = new ButtonTool("MNU_LICENSE_EXPORT");
            ButtonTool LicenseImport = new ButtonTool("MNU_LICENSE_IMPORT");
            ButtonTool Licensegenerate = new ButtonTool("MNU_LICENSE_GENERATE");
            toolbarManager.Tools.AddRange(new ToolBase[] { MenuServer, ServerChangePassword, ServerConnect,
                ServerEnableAutoPurge, ServerExit, LicenseExport, Licensegenerate, LicenseImport, LicenseViewInfo, MenuLicense, MenuEmailNotification,LicenseChangeNotification, MenuHelp, HelpAbout });
            MainMenu.Tools.AddRange(new ToolBase[] { MenuServer, MenuLicense, MenuEmailNotification, MenuHelp });
            MenuServer.Tools.AddRange(new ToolBase[] { ServerConnect, ServerChangePassword, ServerEnableAutoPurge, ServerExit });
            MenuLicense.Tools.AddRange(new ToolBase[] { LicenseViewInfo, LicenseExport, LicenseImport, Licensegenerate });
            MenuEmailNotification.Tools.AddRange(new ToolBase[] { LicenseChangeNotification });
            MenuHelp.Tools.AddRange(new ToolBase[] { HelpAbout });
            MenuServer.SharedProps.Caption = Strings.MNU_SERVER;
            ServerChangePassword.SharedProps.Caption = Strings.MNU_SERVER_CHANGEPASSWORD;
            ServerEnableAutoPurge.SharedProps.Caption = Strings.MNU_SERVER_ENABLEAUTOPURGE;
            ServerExit.SharedProps.Caption = Strings.MNU_SERVER_EXIT;
            MenuLicense.SharedProps.Caption = Strings.MNU_LICENSE;
            LicenseExport.SharedProps.Caption = Strings.MNU_LICENSE_EXPORT;
            LicenseImport.SharedProps.Caption = Strings.MNU_LICENSE_IMPORT;
            LicenseViewInfo.SharedProps.Caption = Strings.MNU_LICENSE_VIEWINFO;
            Licensegenerate.SharedProps.Caption = Strings.MNU_LICENSE_GENERATE;
            MenuEmailNotification.SharedProps.Caption = Strings.MNU_EMAIL_NOTIFICATIONS;
            LicenseChangeNotification.SharedProps.Caption = Strings.MNU_CHANGE_EMAIL_NOTIFICATIONS;
            MenuHelp.SharedProps.Caption = Strings.MNU_ABOUT_TOP;
            HelpAbout.SharedProps.Caption = Strings.MNU_ABOUT;
            ((PopupMenuTool)toolbarManager.Toolbars["MainMenuToolBar"].Tools["MNU_SERVER"]).Tools["MNU_SERVER_EXIT"].InstanceProps.IsFirstInGroup = true;
            ((PopupMenuTool)toolbarManager.Toolbars["MainMenuToolBar"].Tools["MNU_LICENSE"]).Tools["MNU_LICENSE_EXPORT"].InstanceProps.IsFirstInGroup = true;
            ((PopupMenuTool)toolbarManager.Toolbars["MainMenuToolBar"].Tools["MNU_LICENSE"]).Tools["MNU_LICENSE_GENERATE"].InstanceProps.IsFirstInGroup = true;
        }
        /// <summary>
        /// Gives a grid the shared look: white background, alternate rows in AliceBlue, and dotted
        /// cell borders. A cell click selects the whole row, and header clicks sort on several
        /// columns.
        /// </summary>
        private void InitGrid(UltraGrid grid)
        {
            Trace.LogEnter("LicenseManagerMainForm", "InitGrid");
            Infragistics.Win.Appearance gridAppearance = new Infragistics.Win.Appearance();
            gridAppearance.BackColor = Color.White;
            gridAppearance.ForeColor = DefaultForeColor;
            gridAppearance.BorderColor = SystemColors.InactiveCaption;
            grid.DisplayLayout.Appearance = gridAppearance;
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            grid.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            grid.DisplayLayout.MaxColScrollRegions = 1;
            grid.DisplayLayout.MaxRowScrollRegions = 1;
            grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            grid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            grid.DisplayLayout.Override.HeaderStyle = HeaderStyle.XPThemed;
            grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            grid.DisplayLayout.TabNavigation = TabNavigation.NextControl;
            grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            Infragistics.Win.AppearanceBase even = grid.DisplayLayout.Override.RowAppearance;
            even.BackColor = gridAppearance.BackColor;
            even.ForeColor = gridAppearance.ForeColor;
            Infragistics.Win.AppearanceBase odd = grid.DisplayLayout.Override.RowAlternateAppearance;
            odd.BackColor = Color.AliceBlue;
            odd.ForeColor = even.ForeColor;
        }

        /// <summary>
        /// Cancels the toolbar list drop-down, so that list never opens.
        /// </summary>
        private void TM_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Order matters here: the menu and grid styling come first, then the captions (the grids
        /// are already bound to InfoDS by InitializeComponent), then the connection state.
        /// Connected comes from an existing session id, so the timerStart tick skips the connect
        /// dialog when a session already exists.
        /// </summary>
        private void Init(LicenseClient.LicenseClient licenseClient)
        {
            Trace.LogEnter("LicenseManagerMainForm", "Init");

            InitMenu();

            // Both grids have InfoDS as their DataSource, so the DataSet branch resolves the table
            // through each grid's DataMember.
            SetGridDBColumnCaptions(gridLicense);
            SetGridDBColumnCaptions(gridSession);

            _firstPaint = true;

            // A nonzero global session id means a session opened elsewhere; locallyConnected stays
            // false for it.
            Connected = LicensingGlobals.SessionId != 0;
            locallyConnected = false;

            _LicenseClient = licenseClient;

            // hide connect to server button
            toolbarManager.Tools["MNU_SERVER_CONNECT"].SharedProps.Visible = false;

            // hide option to Auto Purge
            toolbarManager.Tools["MNU_SERVER_ENABLEAUTOPURGE"].SharedProps.Visible = false;

            // Created once here and filled on each refresh.
            _LicenseVL = new ValueList();
            _LicenseVL.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

            // Set up grid band layout

            this.gridLicense.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridLicense.DisplayLayout.MaxColScrollRegions = 1;

            // The date columns exist from the designer band layout, so they can be formatted
            // before any data arrives.
            InitSessionGrid();

            // EnableControls may change Enabled later, but this keeps the button invisible.
            btnDeactivateSession.Enabled = false;
            btnDeactivateSession.Visible = false;
            // Saved here, after InitializeComponent has applied the resource caption, as the base
            // title for later refreshes.
            _GroupLicensesText = groupLicenses.Text;
        }

        private void InitSessionGrid()
        {
            Trace.LogEnter("LicenseManagerMainForm", "InitSessionGrid");
            UltraGridLayout layout = gridSession.DisplayLayout;
            layout.MaxRowScrollRegions = 1;
            layout.MaxColScrollRegions = 1;
            ColumnsCollection columns = layout.Bands[0].Columns;
            columns[DBCOL_CreationTime].Format = "G";
            columns[DBCOL_LastAccessTime].Format = "G";
        }

        /// <summary>
        /// Uses the default "DBCOL_NAME_" prefix.
        /// </summary>
        public void SetGridDBColumnCaptions(UltraGrid g)
        {
            Trace.LogEnter("LicenseManagerMainForm", "SetGridDBColumnCaptions");
            SetGridDBColumnCaptions(g, DBCOL_NAME_PREFIX);
        }
        /// <summary>
        /// Finds the DataTable behind the grid: a DataTable directly, a DataView's Table, or the
        /// table of a DataSet named by DataMember. A null DataSource, or any other source type,
        /// leaves the captions unchanged.
        /// </summary>
        public void SetGridDBColumnCaptions(UltraGrid g, string sColPrefix)
        {
            Trace.LogEnter("LicenseManagerMainForm", "SetGridDBColumnCaptions", "{0}", sColPrefix);
            if (g.DataSource == null)
            {
                return;
            }

            // Check if data source is DataTable
            DataTable dt = g.DataSource as DataTable;
            if (dt != null)
            {
                SetGridDBColumnCaptions(g, dt, sColPrefix);
                return;
            }

            // Check if data source is DataView
            DataView dv = g.DataSource as DataView;
            if (dv != null)
            {
                SetGridDBColumnCaptions(g, dv.Table, sColPrefix);
                return;
            }

            // Check if data source is DataSet
            DataSet ds = g.DataSource as DataSet;
            if (ds != null)
            {
                SetGridDBColumnCaptions(g, ds.Tables[g.DataMember], sColPrefix);
                return;
            }

            string.Concat("setGridDBColumnCaptions: Unsupported datasource type: ", g.DataSource.GetType().ToString());
        }

        /// <summary>
        /// Band 0 is used because both grids are single-band. Only columns present in both the
        /// table and the band get a caption; a column in only one of them is skipped.
        /// </summary>
        private void SetGridDBColumnCaptions(UltraGrid g, DataTable dt, string sColPrefix)
        {
            Trace.LogEnter("LicenseManagerMainForm", "SetGridDBColumnCaptions", "{0}", sColPrefix);
            UltraGridColumn ugColumn;
            UltraGridBand band = g.DisplayLayout.Bands[0];

            // Set column captions
            foreach (DataColumn column in dt.Columns)
            {
                if (band.Columns.Exists(column.ColumnName))
                {
                    ugColumn = band.Columns[column.ColumnName];
                    ugColumn.Header.Caption = LicensingGlobals.GetString(sColPrefix + column.ColumnName);
                }
            }
        }

        /// <summary>
        /// Dispatches on the key of the clicked button tool. Import and Generate re-read
        /// ManagerGlobals.ClientInfo before RefreshServerInfo, so the expiration shown in the
        /// license group title follows the new license.
        /// </summary>
        private void OnMainMenuItem_Click(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnMainMenuItem_Click");
            switch ((e.Tool as ButtonTool).Key)
            {
                case "MNU_SERVER_CONNECT":
                    ConnectServer();
                    break;

                case "MNU_SERVER_CHANGEPASSWORD":
                    ChangePasswordForm passwordForm = new ChangePasswordForm();

                    if (passwordForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Both the old and the new password are passed through EncodePassword and
                        // sent with the admin session id.
                        LicensingGlobals.LicenseServer.AdminChangePassword(LicensingGlobals.SessionId, LicensingGlobals.EncodePassword(passwordForm.OldPasswordTxt.Text), LicensingGlobals.EncodePassword(passwordForm.NewPasswordTxt.Text));
                    }
                    break;

                case "MNU_SERVER_ENABLEAUTOPURGE":
                    break;

                case "MNU_LICENSE_VIEWINFO":
                    ViewLicenseInfoForm viewInfoForm = new ViewLicenseInfoForm();
                    viewInfoForm.ShowDialog(this);
                    break;

                case "MNU_CHANGE_LICENSE_NOTIFICATION":
                    // Settings are fetched from the server before the form is shown. If the fetch
                    // fails, an error message is shown and the settings form is not opened.
                    var lowLicenseNotificationSettingsFormManager = new LowLicenseNotificationFormManager(this);
                    try
                    {
                        lowLicenseNotificationSettingsFormManager.GetSettingsFromServer();
                    }
                    catch (Exception err)
                    {
                        Trace.LogError(err);
                        lowLicenseNotificationSettingsFormManager.ShowErrorMessage(err,Strings.LOWLICENSENOTIFICATIONSETTINGS_GETSETTINGS_FAILED);
                        // This break leaves the switch from inside the catch, so Show is skipped.
                        break;
                    }
                    lowLicenseNotificationSettingsFormManager.Show();
                    break;

                case "MNU_ABOUT":
                    using (FrmAboutBoxBase dlg = new FrmAboutBoxBase())
                    {
                        dlg.Icon = this.Icon;
                        // The chained assignment gives both the dialog caption and
                        // GALNENIAProdName this window's title.
                        dlg.Text = dlg.GALNENIAProdName = this.Text;

                        dlg.SupportedOperatingSystems = Common.Resources.CommonStrings.SUPPORTED_OPERATING_SYSTEMS_ENTERPRISE;
                        dlg.ShowDialog(this);
                    }
                    break;

                case "MNU_LICENSE_EXPORT":

                    // The EULA must be accepted first. Any other result returns from the handler
                    // without asking for a file.
                    using (EULAForm form = new EULAForm())
                    {
                        if (form.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                    }

                    SaveFileDialog saveRequestDialog = new SaveFileDialog();
                    saveRequestDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveRequestDialog.Filter = LicensingGlobals.GetString("DLG_REQUEST_FILTER");
                    if (saveRequestDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The export request is fetched from the server only after a file name is
                        // chosen. Path.ChangeExtension forces the extension, so "request.txt"
                        // becomes "request.seereq" and "request" becomes "request.seereq".
                        byte[] request = LicensingGlobals.LicenseServer.ExportLicense(LicensingGlobals.SessionId);
                        FileStream fileStream = File.Create(Path.ChangeExtension(saveRequestDialog.FileName, "seereq"));
                        fileStream.Write(request, 0, request.Length);
                        fileStream.Close();
                    }
                    break;

                case "MNU_LICENSE_IMPORT":
                    OpenFileDialog openLicenseDialog = new OpenFileDialog();
                    openLicenseDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    openLicenseDialog.Filter = LicensingGlobals.GetString("DLG_LICENSE_FILTER");
                    if (openLicenseDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen file is read into memory and sent as a byte array. Client
                        // info and the grids are then reloaded.
                        MemoryStream licenseData = LicensingGlobals.LoadFile(openLicenseDialog.FileName);
                        LicensingGlobals.LicenseServer.InstallLicense(LicensingGlobals.SessionId, licenseData.ToArray());
                        ManagerGlobals.ClientInfo = LicensingGlobals.LicenseServer.GetClientInfo(LicensingGlobals.SessionId);
                        RefreshServerInfo();
                    }
                    break;

                case "MNU_LICENSE_GENERATE":

                    // Demo license generation needs a password from this form; cancelling returns
                    // from the handler.
                    DemoLicensePasswordForm pwdForm = new DemoLicensePasswordForm();
                    if (pwdForm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // A failure is logged and rethrown, so RefreshServerInfo does not run after a
                    // failed install.
                    try
                    {
                        LicensingGlobals.LicenseServer.InstallDemoLicense(LicensingGlobals.SessionId, pwdForm.txtNewPwd1.Text);
                        ManagerGlobals.ClientInfo = LicensingGlobals.LicenseServer.GetClientInfo(LicensingGlobals.SessionId);
                    }
                    catch (Exception ex)
                    {
                        Trace.Log(ex.Message);
                        throw;
                    }
                    RefreshServerInfo();

                    break;

                case "MNU_SERVER_EXIT":
                    // Closing raises FormClosing, which frees the session through FreeLicense.
                    Close();
                    break;

            }
        }

        /// <summary>
        /// Remembers the index of the selected session row, replaces InfoDS with a fresh snapshot,
        /// and then reselects the same index, capped at the last row. For example, if row 5 was
        /// selected and only 3 rows remain, row 2 is selected. It then updates the status bar, the
        /// id lookup list, the button states and the license group title, in that order.
        /// </summary>
        private void RefreshServerInfo()
        {
            Trace.LogEnter("LicenseManagerMainForm", "RefreshServerInfo");
            int sessionIndex = -1;

            if (gridSession.Selected.Rows.Count > 0)
                sessionIndex = gridSession.Selected.Rows[0].Index;

            ServerInfoDS info = LicensingGlobals.LicenseServer.GetServerInfo(LicensingGlobals.SessionId);

            // Clear followed by Merge replaces the old rows instead of adding to them.
            InfoDS.Clear();
            InfoDS.Merge(info.LicenseList);
            InfoDS.Merge(info.Substitution);
            InfoDS.Merge(info.ServerInfo);

            // A failure merging the Session table is ignored, so the license data still shows.
            try
            {
                InfoDS.Merge(info.Session);
            }
            catch
            {
            }

            if (sessionIndex >= 0)
            {
                if (sessionIndex >= gridSession.Rows.Count)
                    sessionIndex = gridSession.Rows.Count - 1;

                gridSession.Rows[sessionIndex].Selected = true;
            }

            //set connected server details
            LicensingGlobals.SetConfigValue("ServerNameWithoutPort", LicensingGlobals.ServerName);
            LicensingGlobals.SetConfigValue("ServerPort", LicensingGlobals.ServerPort.ToString());

            // The panels are found by the keys "ServerName" and "ServerVersion" set in
            // InitializeComponent. Both this line and the next read the first ServerInfo row.
            MainStatusBar.Panels["ServerName"].Text = LicensingGlobals.ServerName + " ";
            MainStatusBar.Panels["ServerVersion"].Text = InfoDS.ServerInfo[0].ServerVersion;
            // Under LicenseSchema 1 the client count column is hidden, and EnableControls keeps
            // the deactivate button disabled.
            gridSession.DisplayLayout.Bands[0].Columns["ClientCount"].Hidden = (InfoDS.ServerInfo[0].LicenseSchema == 1) ? true : false;

            // Id 0 maps to the admin application name, then come license ids and substitution ids.
            // Because both id columns share this list, a cell holding an id is displayed as the
            // matching name.
            _LicenseVL.ValueListItems.Clear();
            _LicenseVL.ValueListItems.Add(0, LicensingGlobals.GetString("ADMIN_APP_NAME"));
            foreach (ServerInfoDS.LicenseListRow l in InfoDS.LicenseList.Rows)
            {
                _LicenseVL.ValueListItems.Add(l.LicenseId, l.LicenseName);
            }
            foreach (ServerInfoDS.SubstitutionRow s in InfoDS.Substitution.Rows)
            {
                _LicenseVL.ValueListItems.Add(s.SubstitutionId, s.SubstitutionName);
            }

            gridSession.DisplayLayout.Bands[0].Columns[SESS_COL_LICENSE_NAME].ValueList = _LicenseVL;
            gridSession.DisplayLayout.Bands[0].Columns[SESS_COL_PRODUCT_NAME].ValueList = _LicenseVL;
            // Sizes the columns to fit only the rows currently visible.
            gridSession.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);

            // Runs after the selection is restored, so the buttons match the reselected row.
            EnableControls();

            AddInstalledLicensesExpirationDateToGroupboxTitle();
        }

        /// <summary>
        /// Resets the title to its saved text, then appends " (&lt;valid until&gt;: &lt;date&gt;)"
        /// using the current culture's short date pattern, or the permanent license text when the
        /// expiration is null. It stops after the reset if there are no license rows or no client
        /// info rows.
        /// </summary>
        private void AddInstalledLicensesExpirationDateToGroupboxTitle()
        {
            groupLicenses.Text = _GroupLicensesText;
            if (gridLicense.Rows.Count == 0) { return; }
            if (ManagerGlobals.ClientInfo == null) { return; }
            if (ManagerGlobals.ClientInfo.ClientInfo.Count == 0) { return; }
            var info = ManagerGlobals.ClientInfo.ClientInfo[0];
            if (!info.IsLicenseExpirationNull())
            {
                groupLicenses.Text += " (" + Strings.LICENSE_VALID_UNTIL + ": " + info.LicenseExpiration.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern) + ")";
            }
            else
            {
                groupLicenses.Text += " (" + Strings.LICENSE_VALID_UNTIL + ": " + Strings.LICENSE_TYPE_PERMANENT + ")";
            }
        }

        /// <summary>
        /// With no selected session, both buttons are disabled. Outside schema 1, deleting is
        /// allowed and deactivating is allowed only when the selected row has no license.
        /// </summary>
        private void EnableControls()
        {
            Trace.LogEnter("LicenseManagerMainForm", "EnableControls");
            if (gridSession.Selected.Rows.Count == 0)
            {
                btnDeactivateSession.Enabled = false;
                btnDeleteClient.Enabled = false;
            }
            else
            {
                if (InfoDS.ServerInfo[0].LicenseSchema != 1)
                {
                    bool hasLicense = true;
                    try
                    {
                        // Null, empty or whitespace means no license. A non-string value makes
                        // "as" yield null and therefore also counts as no license.
                        string licenseName = gridSession.Selected.Rows[0].Cells[SESS_COL_LICENSE_NAME].Value as string;
                        hasLicense = licenseName != null && licenseName.Trim() != "";
                    }
                    catch
                    {
                        // Reached only if reading the cell throws. The value is then compared as a
                        // uint, and if that also throws, hasLicense stays true and deactivation
                        // stays disabled.
                        try
                        {
                            hasLicense = (uint)gridSession.Selected.Rows[0].Cells[SESS_COL_LICENSE_NAME].Value != 0u;
                        }
                        catch
                        {
                        }
                    }
                    btnDeactivateSession.Enabled = !hasLicense;
                    btnDeleteClient.Enabled = true;
                }
                else
                {
                    btnDeactivateSession.Enabled = false;
                    btnDeleteClient.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Does nothing if already connected. On OK it starts the validation thread, loads the
        /// server data and lets the checkbox decide the refresh timer. Cancel while unconnected
        /// closes the window.
        /// </summary>
        private void ConnectServer()
        {
            Trace.LogEnter("LicenseManagerMainForm", "ConnectServer");
            if (Connected)
            {
                return;
            }

            var dlgResult = new ConnectServerForm().ShowDialog(this);

            // Connected is checked again after the modal dialog returns.
            if ((dlgResult == DialogResult.OK) && !Connected)
            {
                Connected = true;
                locallyConnected = true;

                // IsBackground means this thread does not keep the process alive after the forms
                // end.
                sessionValidateThread = new Thread(new ThreadStart(this.SessionValidateThread));
                sessionValidateThread.Name = "SessionValidateThread";
                sessionValidateThread.Priority = ThreadPriority.BelowNormal;
                sessionValidateThread.IsBackground = true;
                sessionValidateThread.Start();

                RefreshServerInfo();
                timerRefresh.Enabled = chkRefresh.Checked;

                try
                {
                    // The value is discarded; only whether reading Version throws matters. If it
                    // throws, the notification settings menu item is disabled.
                    var i = LicensingGlobals.LicenseServer.Version;
                }
                catch (Exception)
                {
                    toolbarManager.Tools["MNU_CHANGE_LICENSE_NOTIFICATION"].SharedProps.Enabled = false;
                }
            }
            else if ((dlgResult != DialogResult.OK) && (Connected == false))
            {
                //Close this Manager screen only if server connection is not left behind
                Close();
            }
        }

        /// <summary>
        /// Sleeps 120000 ms, that is two minutes, before each ValidateLicense call, so the first
        /// validation comes two minutes after connecting. Other exceptions are logged and the loop
        /// goes on. An abort is caught and reset with ResetAbort, and the break ends the thread
        /// quietly.
        /// </summary>
        private void SessionValidateThread()
        {
            Trace.LogEnter("LicenseManagerMainForm", "SessionValidateThread");
            while (true)
            {
                try
                {
                    Thread.Sleep(120000);
                    LicensingGlobals.LicenseServer.ValidateLicense(LicensingGlobals.SessionId);
                    Trace.Log("LicenseManagerMainForm.SessionValidateThread / ManagerGlobals.LicenseServer.ValidateLicense");
                }
                catch (ThreadAbortException)
                {
                    Trace.LogError("aborting validate thread", null);
                    Thread.ResetAbort();
                    break;
                }
                catch (Exception ex)
                {
                    Trace.LogError("Session validating failed!", null);
                    Trace.LogError(ex);
                    continue;
                }
            }
        }



        /// <summary>
        /// Deactivate frees the selected session without deleting it.
        /// </summary>
        private void OnBtnDeactivateSession_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnBtnDeactivateSession_Click");
            AdminFreeSession(false);
        }

        /// <summary>
        /// Delete passes true, so the server deletes the session rather than only freeing it.
        /// </summary>
        private void OnBtnDeleteClient_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnBtnDeleteClient_Click");
            AdminFreeSession(true);
        }

        private void OnBtnRefresh_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnBtnRefresh_Click");
            RefreshServerInfo();
        }

        /// <summary>
        /// Saves "True" or "False", which the Load handler reads back with bool.Parse.
        /// </summary>
        private void OnChkRefresh_CheckedChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnChkRefresh_CheckedChanged");
            timerRefresh.Enabled = chkRefresh.Checked;
            LicensingGlobals.SetConfigValue("RefreshTimer", chkRefresh.Checked.ToString());
        }

        /// <summary>
        /// Acts only when exactly one session row is selected. The SessionId cell value is unboxed
        /// as a ulong. If the row is the admin's own session, the admin must confirm (the default
        /// answer is No) and the validation thread is stopped before the server frees the session.
        /// </summary>
        private void AdminFreeSession(bool deleteSession)
        {
            Trace.LogEnter("LicenseManagerMainForm", "AdminFreeSession", "{0}", deleteSession);
            if (gridSession.Selected.Rows.Count == 1)
            {
                ulong sessionId = (ulong)gridSession.Selected.Rows[0].Cells["SessionId"].Value;
                bool freeSelf = false;


                if (sessionId == LicensingGlobals.SessionId)
                {
                    if (MessageBox.Show(this, LicensingGlobals.GetString("WARNING_DELETE_OWN_SESSION"), LicensingGlobals.GetString("MANAGER_MSGBOX_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }

                    freeSelf = true;

                    if (sessionValidateThread != null)
                    {
                        sessionValidateThread.Abort();
                        sessionValidateThread = null;
                    }
                }

                Trace.Log(string.Format("Deleting session: {0}", sessionId));

                // The caller's own session id authorises the operation on the target session id.
                LicensingGlobals.LicenseServer.AdminFreeSession(LicensingGlobals.SessionId, sessionId, deleteSession);

                if (freeSelf)
                {
                    // A local session is reset and the connect dialog is shown again; cancelling
                    // it closes the window because Connected is now false.
                    if (locallyConnected)
                    {
                        Connected = false;
                        InfoDS.Clear();
                        ConnectServer();
                    }
                    else
                    {
                        // For a session not opened here, the license client is told to refresh
                        // before the window closes.
                        if (_LicenseClient != null) _LicenseClient.ForceRefresh();
                        Close();
                    }
                }
                else
                {
                    // When freeing another session, the grids reload and the selection index is
                    // kept where possible.
                    RefreshServerInfo();
                }
            }
        }

        /// <summary>
        /// Stops the refresh timer, ignoring any error, then frees the session and flushes
        /// telemetry.
        /// </summary>
        private void OnNewLicenseManagerMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnNewLicenseManagerMainForm_FormClosing");
            try
            {
                timerRefresh.Stop();
            }
            catch
            {
            }

            FreeLicense();
            SEETelemetry.FlushTelemetryInTaskSafe();
        }

        /// <summary>
        /// Public, so the owner can release the session too. It stops the validation thread and
        /// frees the server session only if this form opened it. Errors are ignored, and nothing
        /// happens when LicenseServer is null.
        /// </summary>
        public void FreeLicense()
        {
            Trace.LogEnter("LicenseManagerMainForm", "FreeLicense");
            if (LicensingGlobals.LicenseServer != null)
            {
                try
                {
                    // An abort ends the validation loop; a suspended thread would keep the process from ending.
                    if (sessionValidateThread != null)
                        sessionValidateThread.Abort();
                    if (Connected && locallyConnected)
                    {
                        LicensingGlobals.LicenseServer.FreeSession(LicensingGlobals.SessionId);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged when the value changes, which would start
        /// timerRefresh. The next line turns the timer off again until a connection exists.
        /// </summary>
        private void OnNewLicenseManagerMainForm_Load(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnNewLicenseManagerMainForm_Load");
            string refreshTimer = LicensingGlobals.GetConfigValue("RefreshTimer");

            if (refreshTimer != null)
            {
                chkRefresh.Checked = bool.Parse(refreshTimer);
                timerRefresh.Enabled = false;
            }

            // Input stays blocked until the timerStart tick re-enables the form.
            Enabled = false;

            try
            {
                Trace.Log("Initializing application analytics");
                // A telemetry setup failure is only logged and does not stop the form from
                // loading.
                SEETelemetry.Initialize(TelemetryClientApp.SpeechExecEnterpriseLicenseManager, 1);
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
            }
        }

        /// <summary>
        /// Starts timerStart on the first paint only, so the connection or refresh step runs after
        /// the window has been drawn once.
        /// </summary>
        private void OnNewLicenseManagerMainForm_Paint(object sender, PaintEventArgs e)
        {
            if (_firstPaint)
            {
                _firstPaint = false;
                timerStart.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the deactivate and delete buttons in step with the selected session row.
        /// </summary>
        private void OnGridSession_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnGridSession_AfterSelectChange");
            EnableControls();
        }

        /// <summary>
        /// A one-shot tick. With an existing session it loads client info and server data.
        /// Otherwise it shows the connect dialog, and records the started event only if a
        /// connection resulted.
        /// </summary>
        private void OnTimerStart_Tick(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnTimerStart_Tick");
            timerStart.Enabled = false;

            Enabled = true;

            if (Connected)
            {
                ManagerGlobals.ClientInfo = LicensingGlobals.LicenseServer.GetClientInfo(LicensingGlobals.SessionId);
                RefreshServerInfo();
                timerRefresh.Enabled = chkRefresh.Checked;
            }
            else
            {
                ConnectServer();
                if (this.Connected)
                    TrackTelemetryEventIfActive(); //Track telemetry event only if connected
            }
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        private void OnNewLicenseManagerMainForm_Resize(object sender, EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnNewLicenseManagerMainForm_Resize");
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        private void OnSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnSplitContainer_SplitterMoved");
        }

        /// <summary>
        /// Fires every 60 seconds while enabled.
        /// </summary>
        private void OnTimerRefresh_Tick(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LicenseManagerMainForm", "OnTimerRefresh_Tick");
            RefreshServerInfo();
        }

        #region Analytics
        /// <summary>
        /// Sends the started event only when telemetry is active; any exception is logged and
        /// swallowed.
        /// </summary>
        private static void TrackTelemetryEventIfActive()
        {
            Trace.LogEnterC("", "", "TrackTelemetryEventIfActive");
            try
            {
                if (SEETelemetry.IsActive)
                {
                    SEETelemetry.TrackEvent(SEETelemetryConstants.SEETelemetryEvent_LicenseManagerStarted);
                }
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
            }
        }
        #endregion

        /// <summary>
        /// The components container owns toolbarManager and both timers, so disposing it stops and
        /// releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: it builds the controls, binds both grids to InfoDS with fixed column
        /// bands whose names match the ServerInfoDS tables, and connects the toolbar, timer,
        /// button, grid-selection, Load, Paint and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            UltraStatusPanel ultraStatusPanel1 = new UltraStatusPanel();
            UltraStatusPanel ultraStatusPanel2 = new UltraStatusPanel();
            UltraStatusPanel ultraStatusPanel3 = new UltraStatusPanel();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand("LicenseList", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("LicenseId");
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn("LicenseName");
            UltraGridColumn ultraGridColumn3 = new UltraGridColumn("Quantity");
            UltraGridColumn ultraGridColumn4 = new UltraGridColumn("Used");
            UltraGridColumn ultraGridColumn5 = new UltraGridColumn("Free");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            UltraGridBand ultraGridBand2 = new UltraGridBand("Session", -1);
            UltraGridColumn ultraGridColumn6 = new UltraGridColumn("SessionId");
            UltraGridColumn ultraGridColumn7 = new UltraGridColumn("CreationTime");
            UltraGridColumn ultraGridColumn8 = new UltraGridColumn("LastAccessTime");
            UltraGridColumn ultraGridColumn9 = new UltraGridColumn("WorkstationName");
            UltraGridColumn ultraGridColumn10 = new UltraGridColumn("WindowsUserName");
            UltraGridColumn ultraGridColumn11 = new UltraGridColumn("Admin");
            UltraGridColumn ultraGridColumn12 = new UltraGridColumn("Released");
            UltraGridColumn ultraGridColumn13 = new UltraGridColumn("LicenseName");
            UltraGridColumn ultraGridColumn14 = new UltraGridColumn("ProductName");
            UltraGridColumn ultraGridColumn15 = new UltraGridColumn("ClientCount");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseManagerMainForm));
            this.toolbarManager = new UltraToolbarsManager(this.components);
            this.InfoDS = new ServerInfoDS();
            this._FormBase_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._FormBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.timerStart = new System.Windows.Forms.Timer(this.components);
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.panelSouth = new Panel();
            this.chkRefresh = new UltraCheckEditor();
            this.btnRefresh = new UltraButton();
            this.btnDeactivateSession = new UltraButton();
            this.btnDeleteClient = new UltraButton();
            this.MainStatusBar = new UltraStatusBar();
            this.splitContainer = new SplitContainer();
            this.groupLicenses = new UltraGroupBox();
            this.gridLicense = new UltraGrid();
            this.panelCenter = new Panel();
            this.groupSessions = new UltraGroupBox();
            this.gridSession = new UltraGrid();
            this.panelMain = new Panel();
            this.panelTop = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoDS)).BeginInit();
            this.panelSouth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainStatusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupLicenses)).BeginInit();
            this.groupLicenses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLicense)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupSessions)).BeginInit();
            this.groupSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSession)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarManager
            // 
            this.toolbarManager.DesignerFlags = 1;
            this.toolbarManager.DockWithinContainer = this;
            this.toolbarManager.DockWithinContainerBaseType = typeof(FormBase);
            this.toolbarManager.SettingsKey = "LicenseManagerMainForm.toolbarManager";
            this.toolbarManager.ShowFullMenusDelay = 500;
            this.toolbarManager.ShowQuickCustomizeButton = false;
            this.toolbarManager.Style = ToolbarStyle.Office2007;
            this.toolbarManager.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
            this.toolbarManager.ToolbarSettings.AllowFloating = DefaultableBoolean.False;
            this.toolbarManager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
            this.toolbarManager.ToolbarSettings.GrabHandleStyle = GrabHandleStyle.None;
            this.toolbarManager.ToolClick += new ToolClickEventHandler(this.OnMainMenuItem_Click);
            // 
            // InfoDS
            // 
            this.InfoDS.DataSetName = "ServerInfoDS";
            this.InfoDS.Locale = new System.Globalization.CultureInfo("en-US");
            this.InfoDS.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // _FormBase_Toolbars_Dock_Area_Top
            // 
            this._FormBase_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            this._FormBase_Toolbars_Dock_Area_Top.BackColor = Color.FromArgb(191, 219, 255);
            this._FormBase_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._FormBase_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this._FormBase_Toolbars_Dock_Area_Top, "_FormBase_Toolbars_Dock_Area_Top");
            this._FormBase_Toolbars_Dock_Area_Top.Name = "_FormBase_Toolbars_Dock_Area_Top";
            this._FormBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarManager;
            // 
            // _FormBase_Toolbars_Dock_Area_Bottom
            // 
            this._FormBase_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._FormBase_Toolbars_Dock_Area_Bottom.BackColor = Color.FromArgb(191, 219, 255);
            this._FormBase_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._FormBase_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this._FormBase_Toolbars_Dock_Area_Bottom, "_FormBase_Toolbars_Dock_Area_Bottom");
            this._FormBase_Toolbars_Dock_Area_Bottom.Name = "_FormBase_Toolbars_Dock_Area_Bottom";
            this._FormBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarManager;
            // 
            // timerStart
            // 
            this.timerStart.Tick += new EventHandler(this.OnTimerStart_Tick);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 60000;
            this.timerRefresh.Tick += new EventHandler(this.OnTimerRefresh_Tick);
            // 
            // panelSouth
            // 
            this.panelSouth.Controls.Add(this.chkRefresh);
            resources.ApplyResources(this.panelSouth, "panelSouth");
            this.panelSouth.Name = "panelSouth";
            // 
            // chkRefresh
            // 
            resources.ApplyResources(this.chkRefresh, "chkRefresh");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "";
            this.chkRefresh.Appearance = appearance6;
            this.chkRefresh.CheckAlign = ContentAlignment.MiddleRight;
            this.chkRefresh.Name = "chkRefresh";
            this.chkRefresh.UseMnemonics = true;
            this.chkRefresh.CheckedChanged += new EventHandler(this.OnChkRefresh_CheckedChanged);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            appearance1.BackColor = Color.Transparent;
            this.btnRefresh.Appearance = appearance1;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new EventHandler(this.OnBtnRefresh_Click);
            // 
            // btnDeactivateSession
            // 
            resources.ApplyResources(this.btnDeactivateSession, "btnDeactivateSession");
            appearance2.BackColor = Color.Transparent;
            this.btnDeactivateSession.Appearance = appearance2;
            this.btnDeactivateSession.Name = "btnDeactivateSession";
            this.btnDeactivateSession.Click += new EventHandler(this.OnBtnDeactivateSession_Click);
            // 
            // btnDeleteClient
            // 
            resources.ApplyResources(this.btnDeleteClient, "btnDeleteClient");
            appearance3.BackColor = Color.Transparent;
            this.btnDeleteClient.Appearance = appearance3;
            this.btnDeleteClient.Name = "btnDeleteClient";
            this.btnDeleteClient.Click += new EventHandler(this.OnBtnDeleteClient_Click);
            // 
            // MainStatusBar
            // 
            this.MainStatusBar.BorderStyle = UIElementBorderStyle.None;
            resources.ApplyResources(this.MainStatusBar, "MainStatusBar");
            this.MainStatusBar.Name = "MainStatusBar";
            this.MainStatusBar.Padding = new UIElementMargins(2, 2, 0, 2);
            ultraStatusPanel1.BorderStyle = UIElementBorderStyle.Solid;
            ultraStatusPanel1.SizingMode = PanelSizingMode.Spring;
            ultraStatusPanel2.BorderStyle = UIElementBorderStyle.Solid;
            ultraStatusPanel2.Key = "ServerName";
            ultraStatusPanel2.SizingMode = PanelSizingMode.Automatic;
            ultraStatusPanel3.BorderStyle = UIElementBorderStyle.Solid;
            ultraStatusPanel3.Key = "ServerVersion";
            ultraStatusPanel3.SizingMode = PanelSizingMode.Automatic;
            this.MainStatusBar.Panels.AddRange(new UltraStatusPanel[] { ultraStatusPanel1, ultraStatusPanel2, ultraStatusPanel3 });
            this.MainStatusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.panelTop);
            this.splitContainer.Panel2.Controls.Add(this.panelCenter);
            this.splitContainer.SplitterMoved += new SplitterEventHandler(this.OnSplitContainer_SplitterMoved);
            // 
            // groupLicenses
            // 
            resources.ApplyResources(this.groupLicenses, "groupLicenses");
            this.groupLicenses.Controls.Add(this.gridLicense);
            this.groupLicenses.Name = "groupLicenses";
            this.groupLicenses.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // gridLicense
            // 
            resources.ApplyResources(this.gridLicense, "gridLicense");
            this.gridLicense.DataMember = "LicenseList";
            this.gridLicense.DataSource = this.InfoDS;
            appearance4.BackColor = SystemColors.Window;
            this.gridLicense.DisplayLayout.Appearance = appearance4;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridBand1.Columns.AddRange(new object[] { ultraGridColumn1, ultraGridColumn2, ultraGridColumn3, ultraGridColumn4, ultraGridColumn5 });
            this.gridLicense.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridLicense.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            this.gridLicense.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.gridLicense.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.gridLicense.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            this.gridLicense.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            this.gridLicense.DisplayLayout.Override.RowSizing = RowSizing.AutoFixed;
            this.gridLicense.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            this.gridLicense.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.gridLicense.DisplayLayout.Override.SelectTypeGroupByRow = SelectType.None;
            this.gridLicense.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            this.gridLicense.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.gridLicense.DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
            this.gridLicense.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridLicense.Name = "gridLicense";
            this.gridLicense.UseFlatMode = DefaultableBoolean.True;
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.groupSessions);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // groupSessions
            // 
            resources.ApplyResources(this.groupSessions, "groupSessions");
            this.groupSessions.Controls.Add(this.btnRefresh);
            this.groupSessions.Controls.Add(this.gridSession);
            this.groupSessions.Controls.Add(this.btnDeleteClient);
            this.groupSessions.Controls.Add(this.btnDeactivateSession);
            this.groupSessions.Name = "groupSessions";
            this.groupSessions.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // gridSession
            // 
            resources.ApplyResources(this.gridSession, "gridSession");
            this.gridSession.DataMember = "Session";
            this.gridSession.DataSource = this.InfoDS;
            appearance5.BackColor = SystemColors.Window;
            this.gridSession.DisplayLayout.Appearance = appearance5;
            ultraGridColumn6.Header.VisiblePosition = 0;
            ultraGridColumn7.Header.VisiblePosition = 1;
            ultraGridColumn8.Header.VisiblePosition = 2;
            ultraGridColumn9.Header.VisiblePosition = 3;
            ultraGridColumn10.Header.VisiblePosition = 4;
            ultraGridColumn11.Header.VisiblePosition = 5;
            ultraGridColumn12.Header.VisiblePosition = 6;
            ultraGridColumn13.Header.VisiblePosition = 7;
            ultraGridColumn14.Header.VisiblePosition = 8;
            ultraGridColumn15.Header.VisiblePosition = 9;
            ultraGridBand2.Columns.AddRange(new object[] { ultraGridColumn6, ultraGridColumn7, ultraGridColumn8, ultraGridColumn9, ultraGridColumn10, ultraGridColumn11, ultraGridColumn12, ultraGridColumn13, ultraGridColumn14, ultraGridColumn15 });
            this.gridSession.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.gridSession.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            this.gridSession.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.gridSession.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.gridSession.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            this.gridSession.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            this.gridSession.DisplayLayout.Override.RowSizing = RowSizing.AutoFixed;
            this.gridSession.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            this.gridSession.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.gridSession.DisplayLayout.Override.SelectTypeGroupByRow = SelectType.None;
            this.gridSession.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            this.gridSession.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.gridSession.DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
            this.gridSession.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridSession.Name = "gridSession";
            this.gridSession.UseFlatMode = DefaultableBoolean.True;
            this.gridSession.AfterSelectChange += new AfterSelectChangeEventHandler(this.OnGridSession_AfterSelectChange);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.splitContainer);
            this.panelMain.Controls.Add(this.panelSouth);
            this.panelMain.Cursor = Cursors.Default;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.groupLicenses);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // LicenseManagerMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this._FormBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FormBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.MainStatusBar);
            this.Name = "LicenseManagerMainForm";
            this.FormClosing += new FormClosingEventHandler(this.OnNewLicenseManagerMainForm_FormClosing);
            this.Load += new EventHandler(this.OnNewLicenseManagerMainForm_Load);
            this.Paint += new PaintEventHandler(this.OnNewLicenseManagerMainForm_Paint);
            this.Resize += new EventHandler(this.OnNewLicenseManagerMainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoDS)).EndInit();
            this.panelSouth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainStatusBar)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupLicenses)).EndInit();
            this.groupLicenses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLicense)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupSessions)).EndInit();
            this.groupSessions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSession)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

#pragma warning restore 0618
