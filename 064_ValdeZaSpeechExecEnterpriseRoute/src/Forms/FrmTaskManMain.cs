/*
 * Builds the main window of the router administration tool. The constructor creates the designer
 * controls, then builds the Infragistics main menu, styles the task and help image buttons with
 * tooltips, and copies a shared layout onto the task grid before hooking its double-click. It also
 * prepares a server-connect dialog and an empty task dictionary. The fields hold first-time flags,
 * version counters that start at -1, backend interfaces and the designer controls. Menu tools are
 * created and looked up by the string constants declared below, so those keys tie the menu code
 * together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;

using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpeechExec.Core.UI.Help;
using ValdeZa.SpeechExec.UICommon;
using System.IO;
using System.Threading;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    public partial class FrmTaskManMain : FrmBase
    {
        #region General member variables
        /// <summary>
        /// First-time flags: the two "first" flags start true and the other two default to false
        /// until the form's logic flips them.
        /// </summary>
        private bool m_firstPaint = true;
        private bool m_firstServerRequest = true;
        private bool m_applyingNewDictPropXml;
        private bool m_firstVisibleChangeOccured;

        /// <summary>
        /// Version counters start at -1 rather than the default 0.
        /// </summary>
        private long m_lastTasklistVersion = -1;
        private long m_lastLicenseVersion = -1;
        private long m_lastSettingsVersion = -1;
        /// <summary>
        /// Tasks keyed by a long id; the constructor replaces the null default with an empty
        /// dictionary.
        /// </summary>
        private Dictionary<long, ITask> m_tasks;
        /// <summary>
        /// Holds the capabilities object for the connected server; it stays null until assigned.
        /// </summary>
        RouterServerCapabilities _serverCapabilities;
        /// <summary>
        /// A private object instance kept for locking; locking on a private object rather than on
        /// the form keeps outside code from taking the same lock.
        /// </summary>
        private object m_licenseRequestLock = new Object();
        /// <summary>
        /// Result of a license request; it stays null until one is stored.
        /// </summary>
        private LicenseRequestResult m_licenseRequestResult;

        /// <summary>
        /// Connect dialog created once in the constructor and kept for reuse instead of being
        /// rebuilt on each use.
        /// </summary>
        FrmConnectServer m_connectServer;

        /// <summary>
        /// Tasks picked for deletion; it stays null until assigned.
        /// </summary>
        List<ITask> _tasksSelectedForDelete;

        /// <summary>
        /// Ids of selected grid rows; initialized to an empty list so it is never null after
        /// construction.
        /// </summary>
        private List<long> m_selectedRowTaskIDs = new List<long>();

        /// <summary>
        /// Helper for control access; it is not set in the constructor.
        /// </summary>
        ValdeZa.SpeechExec.UICommon.UIHelper.ControlAccessHelper _controlAccessHelper;

        /// <summary>
        /// Id of the current task; -1 until a task id is stored.
        /// </summary>
        private long _actualTaskID = -1;

        #endregion General member variables

        #region Backend member variables
        /// <summary>
        /// Backend interfaces for routing, settings and workflow licensing; none is assigned in the
        /// constructor.
        /// </summary>
        private IRouterManager m_manager;
        private ISettingsManager m_settings;
        private IWorkflowLicensing m_licensing;

        /// <summary>
        /// Connection flag, false when the form is created.
        /// </summary>
        private bool _Connected = false;
        #endregion Backend member variables

        #region Toolbars variables
        #region Menus
        /// <summary>
        /// Each constant is used as a tool key when a menu tool is created, and later to look that
        /// tool up by key in a Tools collection. Keys must stay unique within the toolbar manager,
        /// and renaming one changes both uses.
        /// </summary>
        private const string MNU_FILE = "MNU_FILE";
        private const string MNU_TASK = "MNU_TASK";
        private const string MNU_HELP = "MNU_HELP";

        /// <summary>
        /// Keys for the File submenu entries, in the order they appear in the menu.
        /// </summary>
        private const string MNU_FILE_RESTORE = "MNU_FILE_RESTORE";
        private const string MNU_FILE_BACKUP = "MNU_FILE_BACKUP";
        private const string MNU_FILE_EXIT = "MNU_FILE_EXIT";

        /// <summary>
        /// Keys for the Task submenu entries; the move and enable/disable keys also start separator
        /// groups in InitMenu.
        /// </summary>
        private const string MNU_TASK_CREATE = "MNU_TASK_CREATE";
        private const string MNU_TASK_EDIT = "MNU_TASK_EDIT";
        private const string MNU_TASK_COPY = "MNU_TASK_COPY";
        private const string MNU_TASK_DELETE = "MNU_TASK_DELETE";
        private const string MNU_TASK_MOVEUP = "MNU_TASK_MOVEUP";
        private const string MNU_TASK_MOVEDOWN = "MNU_TASK_MOVEDOWN";
        private const string MNU_TASK_ENABLE = "MNU_TASK_ENABLE";
        private const string MNU_TASK_DISABLE = "MNU_TASK_DISABLE";

        /// <summary>
        /// Keys for the Help submenu entries.
        /// </summary>
        private const string MNU_HELP_ABOUT = "MNU_HELP_ABOUT";
        private const string MNU_HELP_CONTAINS = "MNU_HELP_CONTAINS";
        #endregion Menus
        #endregion Toolbars variables

        #region Controls

        private Infragistics.Win.Misc.UltraGroupBox grpTasks;
        /// <summary>
        /// Typed dataset for the task rows shown in the grid.
        /// </summary>
        private ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets.DSROUTING m_dsTasks;
        /// <summary>
        /// Task grid; InitializeGrid copies a shared template layout onto it and attaches its
        /// double-click handler.
        /// </summary>
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid griTaskList;
        private Infragistics.Win.Misc.UltraLabel lblTasklistContextMenuHint;
        private Infragistics.Win.Misc.UltraGroupBox grpTaskDetails;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTaskComments;
        private Infragistics.Win.Misc.UltraLabel lblTaskComments;
        private System.Windows.Forms.ListBox lbSourceFolders;
        private Infragistics.Win.Misc.UltraLabel lblTaskSourceFolders;
        private System.Windows.Forms.ListBox lbCriteria;
        private Infragistics.Win.Misc.UltraLabel lblTaskCriteria;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAction;
        private Infragistics.Win.Misc.UltraLabel lblTaskAction;
        private Infragistics.Win.Misc.UltraGroupBox grpSysConfig;
        private Infragistics.Win.Misc.UltraGroupBox grpLogging;
        private Infragistics.Win.Misc.UltraButton btnBrowseForLogFileBaseFolder;
        private Infragistics.Win.Misc.UltraLabel lblLogFileBaseFolder;
        private Infragistics.Win.Misc.UltraGroupBox grpStartStop;
        private Infragistics.Win.Misc.UltraLabel lblStartStopExplanation;
        private Infragistics.Win.Misc.UltraButton btnStartStopExecution;
        private Infragistics.Win.Misc.UltraGroupBox grpLogToDB;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDBLogAllActions;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDBLogErrors;
        /// <summary>
        /// Blinking check buttons for tasks, configuration and log configuration.
        /// </summary>
        private ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.BlinkingCheckBox chkbtnTasks;
        private ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.BlinkingCheckBox chkbtnConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.BlinkingCheckBox chkbtnLogConfig;
        private Infragistics.Win.Misc.UltraGroupBox grpSysConfDictPropCfgFile;
        private Infragistics.Win.Misc.UltraLabel lblExplanationDictPropCfgFile;
        private Infragistics.Win.Misc.UltraLabel lblDictPropCfgFilePath;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDictPropConfigFile;
        private Infragistics.Win.Misc.UltraButton btnBrowseDictPropCfgFile;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLogFileBaseFolder;
        private Infragistics.Win.Misc.UltraGroupBox grpLogToFiles;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkCreateLogFilesEnabled;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkWriteDBLogEnabled;
        private System.Windows.Forms.Panel panDBLogSettings;
        private Infragistics.Win.Misc.UltraLabel lblDBLogDBConnection;
        private Infragistics.Win.Misc.UltraLabel sepDBLogDBConnSeparator;
        private Infragistics.Win.Misc.UltraLabel lblDBLogWhatToLog;
        private Infragistics.Win.Misc.UltraLabel sepWhatToLogSep;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraLabel lblDBLogServerAddress;
        private Infragistics.Win.Misc.UltraLabel lblDBLogDBName;
        private Infragistics.Win.Misc.UltraLabel lblDBLogAuthentication;
        private Infragistics.Win.Misc.UltraButton btnDBLogConfigureDB;
        private Infragistics.Win.Misc.UltraLabel lblDBLogAuthenticationValue;
        private Infragistics.Win.Misc.UltraLabel lblDBLogDBNameValue;
        private Infragistics.Win.Misc.UltraLabel lblDBLogServerAddressValue;
        /// <summary>
        /// Two WinForms timers, timerPoll and startTimer (declared further down), both created by
        /// the designer.
        /// </summary>
        private System.Windows.Forms.Timer timerPoll;
        /// <summary>
        /// Tray icon with the ctxTray context menu, whose show and close entries are the MNU_TRAY_*
        /// items.
        /// </summary>
        private System.Windows.Forms.NotifyIcon trayIcon;
        private Infragistics.Win.Misc.UltraButton btnApplyDictPropCfgFile;
        private System.Windows.Forms.ContextMenuStrip ctxTray;
        private System.Windows.Forms.ToolStripMenuItem MNU_TRAY_SHOW;
        private System.Windows.Forms.ToolStripMenuItem MNU_TRAY_CLOSE;
        /// <summary>
        /// Three error providers (errProvider, warningProvider, infoProvider) let a control carry
        /// an error, warning or info marker independently.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errProvider;
        private Infragistics.Win.Misc.UltraButton btnApplyLogSettings;
        private Infragistics.Win.Misc.UltraGroupBox grpLicenseConfig;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLicenseServerPort;
        private Infragistics.Win.Misc.UltraLabel lblLicenseServerPort;
        private Infragistics.Win.Misc.UltraButton btnApplyLicenseConfig;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLicenseServerName;
        private Infragistics.Win.Misc.UltraLabel lblLicenseServerName;
        private Infragistics.Win.Misc.UltraButton btnDefaultLicenseServerPort;
        private System.Windows.Forms.ErrorProvider warningProvider;
        private Infragistics.Win.Misc.UltraGroupBox grpDeliverySettings;
        private System.Windows.Forms.PictureBox picExecuting;
        private System.Windows.Forms.PictureBox picApplyingLicenseSettings;
        private System.Windows.Forms.Timer startTimer;
        private Infragistics.Win.Misc.UltraLabel lblConnectedTo;
        private System.Windows.Forms.ErrorProvider infoProvider;
        private Infragistics.Win.Misc.UltraButton btnConfigureEmailSending;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkEnableDelivery;
        private System.Windows.Forms.Panel FrmBase_Fill_Panel;
        /// <summary>
        /// Dock areas on all four sides that host the toolbars of the TM manager.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Left;
        /// <summary>
        /// Toolbar manager that InitMenu locks down and fills with the main menu bar.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TM;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraButton btnCreateTask;
        private Infragistics.Win.Misc.UltraButton btnDeleteTask;
        private Infragistics.Win.Misc.UltraButton btnEditTask;
        private UltraGroupBox grpSysSettDefaultDateTimeFormatting;
        private UltraButton btnConfigureDefaultDateTimeFormatting;
        private UltraLabel lblConfigureDefaultDateTimeFormattingExplanation;
        /// <summary>
        /// Designer component container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraButton btnShowHelpForConfigureDefaultDateTimeFormatting;

        #endregion Controls

        #region Internal status variables
        /// <summary>
        /// Maps each check button to its group box pair; it starts empty.
        /// </summary>
        private Dictionary<CheckBox, CheckButtonGroupBoxPair> _dictMainGroupBoxes = new Dictionary<CheckBox, CheckButtonGroupBoxPair>();
        #endregion

        #region Public methods/properties

        #region FrmMain: Main form construction method

        /// <summary>
        /// Constructor. The order matters: InitializeComponent must run first because it creates
        /// TM, the buttons and griTaskList, which every later step uses.
        /// </summary>
        public FrmTaskManMain ()
        {
            // Trace entry for the constructor.
            Trace.LogEnter("FrmTaskManMain", "FrmTaskManMain");

            InitializeComponent();

            // Build the main menu right after the controls exist.
            InitMenu();
            // One tooltip manager is shared by all four buttons, and each InitButton call
            // registers its tooltip on it.
            Infragistics.Win.UltraWinToolTip.UltraToolTipManager tooltipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager();

            // The three task buttons each get normal, hot-track and disabled images, and their
            // tooltip reuses the matching menu caption, so button and menu text stay alike.
            InitButton(btnCreateTask, Resources.TasksAddTask24x24, Resources.TasksAddTaskHottrack24x24, Resources.TasksAddTaskDisabled24x24, global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskCreate, tooltipManager);
            InitButton(btnEditTask, Resources.TasksEditTask24x24, Resources.TasksEditTaskHottrack24x24, Resources.TasksEditTaskDisabled24x24, global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskEdit, tooltipManager);
            InitButton(btnDeleteTask, Resources.TasksDeleteTask24x24, Resources.TasksDeleteTaskHottrack24x24, Resources.TasksDeleteTaskDisabled24x24, global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskDelete, tooltipManager);
            // Grid setup comes between the task buttons and the help button.
            InitializeGrid();
            
            // The help button passes the same icon for the normal and disabled images, so it looks
            // unchanged when disabled; only the hot-track image differs.
            InitButton(btnShowHelpForConfigureDefaultDateTimeFormatting, UICommon.Properties.Resources.helpicon_14x14, UICommon.Properties.Resources.helpicon_hottrack_14x14, UICommon.Properties.Resources.helpicon_14x14, RouterStrings.ShowHelpForThisTopic, tooltipManager);

            // Select the style library and style set used by the toolbar manager.
            this.TM.StyleLibraryName = "SEE_EM";
            this.TM.StyleSetName = "SEE_MAIN_MENU";

            // Create the connect dialog now; CenterParent places it over its owner form when it is
            // shown with one.
            m_connectServer = new FrmConnectServer();
            m_connectServer.StartPosition = FormStartPosition.CenterParent;

            // Start with an empty task dictionary.
            m_tasks = new Dictionary<long, ITask>();

            // Help wiring for the base form: the shared help instance, plus a numeric topic id
            // that is set here as it stands.
            this.HelpWrapperObject =  ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper.Help.I;

            this.HelpID = 9;
        }

        #endregion

        #endregion Public methods

        #region Private methods

        #region - Initialization

        /// <summary>
        /// Grid setup: first copy the layout, then attach the event handlers.
        /// </summary>
        private void InitializeGrid()
        {
            Trace.LogEnter("FrmTaskManMain", "InitializeGrid");

            InitializeGridLayout(this.griTaskList);
      
            RegisterEventHandlers();
        }

        private void InitializeGridLayout(ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid grid)
        {
            Trace.LogEnter("FrmTaskManMain", "InitializeGridLayout");
            
            // The shared template helper singleton copies its stored layout onto this grid.
            GridTemplateHelper.I.CopyGridTemplate(grid);
        }

        /// <summary>
        /// Attaches the grid's double-click handler. The handler is removed before it is added, so
        /// repeated calls leave exactly one subscription instead of firing the handler several
        /// times per double-click.
        /// </summary>
        private void RegisterEventHandlers()
        {
            Trace.LogEnter("FrmTaskManMain", "RegisterEventHandlers");
            
            // The empty catch swallows any exception from the removal, so adding the handler below
            // always runs.
            try
            {
                this.griTaskList.ValidDoubleClick -= new EventHandler(griTaskList_ValidDoubleClick);
            }
            catch
            { }

            // ValidDoubleClick is the grid's own event, which this form handles with
            // griTaskList_ValidDoubleClick.
            this.griTaskList.ValidDoubleClick += new EventHandler(griTaskList_ValidDoubleClick);
        }
        /// <summary>
        /// Gives an UltraButton a flat, image-only look and a tooltip. Back and border colors are
        /// transparent and OS themes are off, so only the stretched background images are seen. The
        /// normal, hover and disabled images switch through the Appearance, HotTrackAppearance and
        /// ImageBackgroundDisabled settings.
        /// </summary>
        private void InitButton(UltraButton btn, Image normal, Image hot, Image disabled, String tooltipText, Infragistics.Win.UltraWinToolTip.UltraToolTipManager ttManager)
        {
            // The tooltip text is logged with the call, which helps tell the buttons apart in
            // traces.
            Trace.LogEnter("FrmTaskManMain", "InitButton", "{0}", new object[] { tooltipText });

            // XP command-button style without the focus outline, drawn without OS themes so the
            // custom appearance below applies.
            btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            btn.ShowOutline = false;
            btn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;

            // The current appearance object is read, changed and assigned back, so any settings it
            // already held are kept.
            Infragistics.Win.AppearanceBase appearance = btn.Appearance;
            appearance.BackColor = Color.Transparent;
            appearance.BorderColor = Color.Transparent;
            appearance.ImageBackground = normal;
            // Image shown while the button is disabled.
            appearance.ImageBackgroundDisabled = disabled;
            // Stretched, so the image scales to the button's size rather than being tiled or
            // cropped.
            appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            btn.Appearance = appearance;

            // Hover appearance: only the image changes, with the same transparent background and
            // border.
            Infragistics.Win.AppearanceBase hotTrackAppearance = btn.HotTrackAppearance;
            hotTrackAppearance.BackColor = Color.Transparent;
            hotTrackAppearance.BorderColor = Color.Transparent;
            hotTrackAppearance.ImageBackground = hot;
            btn.HotTrackAppearance = hotTrackAppearance;

            //Remove unwanted mnemonics that could lead to wrongly aligned tooltips
            tooltipText = tooltipText.Replace("&", String.Empty);

            // Tooltip built from the cleaned text, e.g. "&Edit" becomes "Edit". It uses the
            // default image and a null title, and the tip is enabled.
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo tipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(tooltipText, Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);

            // Bind the tooltip to the button through the shared manager.
            ttManager.SetUltraToolTip(btn, tipInfo);
            
        }
                        
        /// <summary>
        /// Builds a locked main menu bar with File, Task and Help menus. Tools are first registered
        /// in the manager's Tools collection, then placed on the menu bar and into each popup menu.
        /// Captions come from the localized string resources.
        /// </summary>
        private void InitMenu()
        {
            Trace.LogEnter("FrmTaskManMain", "InitMenu");

            // No floating, no hiding, locked toolbars and no quick-customize button, so users
            // cannot rearrange the menu bar.
            TM.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            TM.LockToolbars = true;

            TM.ShowQuickCustomizeButton = false;
            TM.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;

            // The toolbar list dropdown is cancelled in TM_BeforeToolbarListDropdown, which
            // completes the lockdown.
            TM.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(TM_BeforeToolbarListDropdown);


            // A single toolbar at docked row 0, column 0 that acts as the main menu bar.
            Infragistics.Win.UltraWinToolbars.UltraToolbar MainMenuToolBar = this.TM.Toolbars.AddToolbar("MainMenuToolBar");
            MainMenuToolBar.DockedColumn = 0;
            MainMenuToolBar.DockedRow = 0;
            MainMenuToolBar.IsMainMenuBar = true;

            // Icon shown as the small image of the File menu.
            Infragistics.Win.Appearance fileAppearance = new Infragistics.Win.Appearance();
            fileAppearance.Image = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources.ConfigIcon;

            // Every tool is created with its constant key; those keys are used later to look the
            // tools up.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnu_File = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(MNU_FILE);
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnu_Task = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(MNU_TASK);
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mnu_Help = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(MNU_HELP);

            Infragistics.Win.UltraWinToolbars.ButtonTool btn_fileRestore = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_FILE_RESTORE);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_fileBackup = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_FILE_BACKUP);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_fileExit = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_FILE_EXIT);

            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskCreate = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_CREATE);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_EDIT);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_COPY);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_DELETE);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskMoveUp = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_MOVEUP);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskMoveDown = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_MOVEDOWN);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskEnable = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_ENABLE);
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_taskDisable = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_TASK_DISABLE);

            Infragistics.Win.UltraWinToolbars.ButtonTool mnu_About = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_HELP_ABOUT);
            Infragistics.Win.UltraWinToolbars.ButtonTool mnu_Contains = new Infragistics.Win.UltraWinToolbars.ButtonTool(MNU_HELP_CONTAINS);

            // All tools go into the manager-level collection first; the toolbar and popup menus
            // then receive instances of these registered tools.
            this.TM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { 
                //Main menus
                mnu_File,
 
                mnu_Task,
 
                mnu_Help,
                
                //File SubMenu
                btn_fileRestore,
                btn_fileBackup,
                btn_fileExit,

                //Task SubMenu
                btn_taskCreate, 
                btn_taskEdit, 
                btn_taskCopy, 
                btn_taskDelete,
                btn_taskMoveUp,
                btn_taskMoveDown,
                btn_taskEnable,
                btn_taskDisable,
  
                //MenuHelp SubMenu
                mnu_About,
                mnu_Contains
 
                                 });

            //Fill main menu
            MainMenuToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { mnu_File, mnu_Task, mnu_Help });

            //Fill menu contents
            mnu_File.SharedProps.AppearancesSmall.Appearance = fileAppearance;
            // The array order sets the display order of each submenu.
            mnu_File.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { btn_fileRestore, btn_fileBackup, btn_fileExit });
            mnu_Task.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { btn_taskCreate, btn_taskEdit, btn_taskCopy, btn_taskDelete, btn_taskMoveUp, btn_taskMoveDown, btn_taskEnable, btn_taskDisable });
            mnu_Help.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { mnu_About, mnu_Contains });

            // Top-level captions; the Help menu uses the MenuFileHelp resource.
            mnu_File.SharedProps.Caption = RouterStrings.MenuFile;

            mnu_Task.SharedProps.Caption = RouterStrings.MenuTask;

            mnu_Help.SharedProps.Caption = RouterStrings.MenuFileHelp;

            btn_fileRestore.SharedProps.Caption = RouterStrings.MenuFileRestore;
            btn_fileBackup.SharedProps.Caption = RouterStrings.MenuFileBackup;
            btn_fileExit.SharedProps.Caption = RouterStrings.MenuFileExit;

            // Task captions reuse the same resources as the task buttons' tooltips.
            btn_taskCreate.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskCreate;
            btn_taskEdit.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskEdit;
            btn_taskCopy.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskCopy;
            btn_taskDelete.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskDelete;
            // Move up uses the "increase order" caption and move down the "decrease order"
            // caption.
            btn_taskMoveUp.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskIncreaseOrder;
            btn_taskMoveDown.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskDecreaseOrder;
            btn_taskEnable.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskEnable;
            btn_taskDisable.SharedProps.Caption = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.MenuTaskDisable;

            // Help submenu captions.
            mnu_Contains.SharedProps.Caption = RouterStrings.MenuHelpContents;
            mnu_About.SharedProps.Caption = RouterStrings.MenuHelpAbout;

            //Separator for right menu position
            ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)MainMenuToolBar.Tools[MNU_FILE]).Tools[MNU_FILE_EXIT].InstanceProps.IsFirstInGroup = true;

            ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)MainMenuToolBar.Tools[MNU_TASK]).Tools[MNU_TASK_EDIT].InstanceProps.IsFirstInGroup = true;
            ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)MainMenuToolBar.Tools[MNU_TASK]).Tools[MNU_TASK_MOVEUP].InstanceProps.IsFirstInGroup = true;
            ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)MainMenuToolBar.Tools[MNU_TASK]).Tools[MNU_TASK_ENABLE].InstanceProps.IsFirstInGroup = true;
        }

        #endregion - Initialization

        #region - Other methods

        /// <summary>
        /// Cancelling this event stops the toolbar list from dropping down, so the locked menu bar
        /// cannot be changed through it.
        /// </summary>
        private void TM_BeforeToolbarListDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventArgs e)
        {
            //hide context menu
            e.Cancel = true;
        }
        #endregion - Other methods
        #endregion Private methods
    }

}
