/*
 * Shows the detailed statistics for one dictation ID in a read-only grid. The data is fetched from
 * the statistics server on a background worker that starts when the form loads. The worker's
 * completion handler either stores and binds the returned table, or shows the error and closes the
 * form. A View menu, a right-click context menu and two buttons lead to one shared
 * column-visibility dialog and one export routine. Stored grid column settings are loaded after
 * binding and saved again when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Threading;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Exceptions;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using SpeechExec.Core.UI.WinForms.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    /// <summary>
    /// m_dtJob and m_optColumnList stay null until the load path fills them, so the menu handlers
    /// can run before either is set.
    /// </summary>
    public class DetailedJobStatisticsFrm : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {

        #region Private Members

        private ExecUltraGrid griDetailedJobStatistics;
        private UltraButton btnExport;
        private SaveFileDialog m_saveFileDialog;
        /// <summary>
        /// Holds the table returned by the DICTATION_DETAILED statistics run; it stays null unless
        /// the worker completes with a DataTable.
        /// </summary>
        private DataTable m_dtJob;
        /// <summary>
        /// Sent to the server as the single filter value for the dictation ID column.
        /// </summary>
        private string m_detailedDictationID;
        /// <summary>
        /// A new worker is created on each GetDetailedJobData call.
        /// </summary>
        private BackgroundWorker m_worker;
        /// <summary>
        /// Filled on the UI thread in GetDetailedJobData while the worker runs; ShowVisibleProperty
        /// builds its dialog items and placeholder columns from it.
        /// </summary>
        private OptionalColumn[] m_optColumnList;
        /// <summary>
        /// Initalize sets its Table to m_dtJob, but the grid is bound to that table rather than to
        /// the view.
        /// </summary>
        private DataView dvDetailedStatisticsJob;
        private UltraButton btnClose;
        /// <summary>
        /// This is the menu the right-click handler shows; InitMenu adds the two cmi items to it.
        /// </summary>
        private IGContextMenu ctxDetailedJob = new IGContextMenu();

        // Visible property
        private IGMenuItem cmiVisibleProperty;
        private IGMenuItem cmiExport;

        /// <summary>
        /// Holds the main menu bar and, by key, the View tools that miView and miVisibleProperty
        /// look up.
        /// </summary>
        private UltraToolbarsManager TM;
        private System.Windows.Forms.Panel FrmBase_Fill_Panel;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Bottom;
        private IGContextMenu cntxDetailedJob;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        /// <summary>
        /// Order matters here. InitMenu creates the tools under the keys "MNU_VIEW" and
        /// "MNU_VIEW_VISIBLEPROPERTY", and SetControlsTextfromResource reads them back through
        /// miView and miVisibleProperty, so calling it first would find no tools. The ID is only
        /// stored here; the data request starts in the Load handler.
        /// </summary>
        public DetailedJobStatisticsFrm(string detailedDictationID)
        {
            Trace.LogEnter("DetailedJobStatisticsFrmForms", nameof(DetailedJobStatisticsFrm));

            InitializeComponent();
            InitMenu();
            SetControlsTextfromResource();
            m_detailedDictationID = detailedDictationID;
            this.MinimumSize = new Size(500, 300);

        }
        #endregion
        #region Input Methodes  

        /// <summary>
        /// Create Structured Menu
        /// </summary>
        private void InitMenu()
        {
            // No floating, no hiding, locked toolbars, no quick-customize button and the cancelled
            // toolbar list together keep the single menu bar fixed in place.
            TM.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            TM.LockToolbars = true;
            TM.ShowQuickCustomizeButton = false;
            TM.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            TM.BeforeToolbarListDropdown += new BeforeToolbarListDropdownEventHandler(TM_BeforeToolbarListDropdown);

            // Docked at row 0, column 0 as the main menu bar; it carries only the View popup.
            UltraToolbar bar = TM.Toolbars.AddToolbar("MainMenuToolBar");
            bar.DockedColumn = 0;
            bar.DockedRow = 0;
            bar.IsMainMenuBar = true;

            Infragistics.Win.Appearance iconPropApp = new Infragistics.Win.Appearance();
            iconPropApp.Image = ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.visible_property;

            // Create all tools with their IDs (keys)
            PopupMenuTool viewMenu = new PopupMenuTool("MNU_VIEW");
            ButtonTool iconPropMenu = new ButtonTool("MNU_VIEW_VISIBLEPROPERTY");
            // The tools are registered in TM.Tools before being placed on the bar and in the
            // popup, and the keyed lookups in miView and miVisibleProperty read from that
            // collection.
            TM.Tools.AddRange(new ToolBase[] { viewMenu, iconPropMenu });
            bar.Tools.AddRange(new ToolBase[] { viewMenu });

            viewMenu.Tools.AddRange(new ToolBase[] {iconPropMenu });

            viewMenu.SharedProps.Caption = EMStatisticsStrings.MenuView;
            iconPropMenu.SharedProps.Caption = EMStatisticsStrings.MenuViewVisibleProperty;
            iconPropMenu.SharedProps.AppearancesSmall.Appearance = iconPropApp;

            // miVisibleProperty resolves through TM.Tools, so this wiring only works after the
            // AddRange above.
            miVisibleProperty.ToolClick+=new ToolClickEventHandler(miVisibleProperty_Click);
            
            // Structured ctxDetailedJob Menu
            ctxDetailedJob.MenuItems.Add(cmiVisibleProperty);
            ctxDetailedJob.MenuItems.Add(cmiExport);

            // The context-menu Export entry takes the export button's resource text, which
            // replaces the text ApplyResources gave it.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedJobStatisticsFrm));
            cmiExport.Text = resources.GetString("btnExport.Text");
            cmiVisibleProperty.Text=EMStatisticsStrings.MenuViewVisibleProperty;
           
        }
        /// <summary>
        /// Cancelling stops the toolbar list from dropping down, so users get no menu for showing
        /// or hiding toolbars.
        /// </summary>
        private void TM_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies the localized layout from the form's resources. btnClose
        /// returns DialogResult.Cancel and is the CancelButton, so Escape closes the form. The Load
        /// and Closed events wired at the end drive data loading and the storing of grid settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedJobStatisticsFrm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.griDetailedJobStatistics = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.btnExport = new Infragistics.Win.Misc.UltraButton();
            this.dvDetailedStatisticsJob = new System.Data.DataView();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.cntxDetailedJob = new Infragistics.Win.IGControls.IGContextMenu();
            this.cmiVisibleProperty = new Infragistics.Win.IGControls.IGMenuItem();
            this.cmiExport = new Infragistics.Win.IGControls.IGMenuItem();
            this.FrmBase_Fill_Panel = new System.Windows.Forms.Panel();
            this._FrmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.TM = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FrmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.griDetailedJobStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvDetailedStatisticsJob)).BeginInit();
            this.FrmBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TM)).BeginInit();
            this.SuspendLayout();
            // 
            // griDetailedJobStatistics
            // 
            resources.ApplyResources(this.griDetailedJobStatistics, "griDetailedJobStatistics");
            this.griDetailedJobStatistics.AutoApplySorting = true;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            this.griDetailedJobStatistics.DisplayLayout.Override.RowAppearance = appearance1;
            this.griDetailedJobStatistics.GridLinesVisible = true;
            this.griDetailedJobStatistics.Name = "griDetailedJobStatistics";
            this.griDetailedJobStatistics.MouseDown += new System.Windows.Forms.MouseEventHandler(this.griDetailedJobStatistics_MouseDown);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.Appearance = appearance2;
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Appearance = appearance3;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            // 
            // cntxDetailedJob
            // 
            this.cntxDetailedJob.ImageList = null;
            this.cntxDetailedJob.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmiVisibleProperty,
            this.cmiExport});
            this.cntxDetailedJob.Style = Infragistics.Win.IGControls.MenuStyle.OfficeXP;
            // 
            // cmiVisibleProperty
            // 
            this.cmiVisibleProperty.Image = ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.visible_property;
            this.cmiVisibleProperty.Index = 0;
            resources.ApplyResources(this.cmiVisibleProperty, "cmiVisibleProperty");
            this.cmiVisibleProperty.Click += new System.EventHandler(this.cmiVisibleProperty_Click);
            // 
            // cmiExport
            // 
            this.cmiExport.Image = ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.export;
            this.cmiExport.Index = 1;
            resources.ApplyResources(this.cmiExport, "cmiExport");
            this.cmiExport.Click += new System.EventHandler(this.cmiExport_Click);
            // 
            // FrmBase_Fill_Panel
            // 
            this.FrmBase_Fill_Panel.Controls.Add(this.griDetailedJobStatistics);
            this.FrmBase_Fill_Panel.Controls.Add(this.btnClose);
            this.FrmBase_Fill_Panel.Controls.Add(this.btnExport);
            this.FrmBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.FrmBase_Fill_Panel, "FrmBase_Fill_Panel");
            this.FrmBase_Fill_Panel.Name = "FrmBase_Fill_Panel";
            // 
            // _FrmBase_Toolbars_Dock_Area_Left
            // 
            this._FrmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FrmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Left, "_FrmBase_Toolbars_Dock_Area_Left");
            this._FrmBase_Toolbars_Dock_Area_Left.Name = "_FrmBase_Toolbars_Dock_Area_Left";
            this._FrmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.TM;
            // 
            // TM
            // 
            this.TM.DesignerFlags = 1;
            this.TM.DockWithinContainer = this;
            this.TM.DockWithinContainerBaseType = typeof(ValdeZa.SpeechExec.UICommon.Forms.FrmBase);
            this.TM.ShowFullMenusDelay = 500;
            // 
            // _FrmBase_Toolbars_Dock_Area_Right
            // 
            this._FrmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FrmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Right, "_FrmBase_Toolbars_Dock_Area_Right");
            this._FrmBase_Toolbars_Dock_Area_Right.Name = "_FrmBase_Toolbars_Dock_Area_Right";
            this._FrmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Top
            // 
            this._FrmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FrmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Top, "_FrmBase_Toolbars_Dock_Area_Top");
            this._FrmBase_Toolbars_Dock_Area_Top.Name = "_FrmBase_Toolbars_Dock_Area_Top";
            this._FrmBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Bottom
            // 
            this._FrmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FrmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Bottom, "_FrmBase_Toolbars_Dock_Area_Bottom");
            this._FrmBase_Toolbars_Dock_Area_Bottom.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
            this._FrmBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TM;
            // 
            // DetailedJobStatisticsFrm
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.FrmBase_Fill_Panel);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Bottom);
            this.Name = "DetailedJobStatisticsFrm";
            this.Closed += new System.EventHandler(this.DetailedJobStatisticsFrm_Closed);
            this.Load += new System.EventHandler(this.DetailedJobStatisticsFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.griDetailedJobStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvDetailedStatisticsJob)).EndInit();
            this.FrmBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TM)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Functions

        #region Event Cb
        private void btnExport_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("DetailedJobStatisticsFrmForms", nameof(btnExport_Click));

            Export();
        }

        /// <summary>
        /// Shared by the export button and the context menu. It asks for a target file using the
        /// configured filter and hands the title, file name and grid to ExportData. Cancelling the
        /// dialog exports nothing, and any exception is shown and logged without closing the form.
        /// </summary>
        private void Export()
        {
            Trace.LogEnter("DetailedJobStatisticsFrmForms", nameof(Export));
            try
            {
                m_saveFileDialog.Filter = ConfigurationManager.SAVE_FILE_DIALOG_FILTER;
                if (this.m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    StatisticsFrmManager.I.ExportData("Detailed job statistics", this.m_saveFileDialog.FileName, this.griDetailedJobStatistics);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Initalize form
        /// </summary>
        private void Initalize()
        {
            // Called from the completion handler once m_dtJob holds the result; binding, grid
            // setup, stored column settings and read-only rows follow in that order.
            Trace.LogEnter("DetailedJobStatisticsFrmForms", nameof(Initalize));
            try
            {
                this.dvDetailedStatisticsJob.Table = m_dtJob;
                // The grid binds to the view's Table, which is m_dtJob itself, not to the
                // DataView.
                this.griDetailedJobStatistics.DataSource = this.dvDetailedStatisticsJob.Table;

                StatisticsFrmManager.I.SetUltraGridProperties(this.griDetailedJobStatistics);
                // Runs after binding so the stored settings apply to the columns the table just
                // produced; the matching store happens in the Closed handler.
                LocalPreferencesManager.I.loadGridColumnSettings(this.griDetailedJobStatistics);

                // Setting every row to NoEdit makes the statistics read-only in the grid.
                foreach (UltraGridRow r in this.griDetailedJobStatistics.Rows)
                {
                    r.Activation = Activation.NoEdit;
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }

        }

        /// <summary>
        /// Also called from the Load handler; both calls set the same captions InitMenu already
        /// set.
        /// </summary>
        private void SetControlsTextfromResource()
        {
            Trace.LogEnter("DetailedJobStatisticsFrmForms", nameof(SetControlsTextfromResource));

            miView.SharedProps.Caption = EMStatisticsStrings.MenuView;
            miVisibleProperty.SharedProps.Caption = EMStatisticsStrings.MenuViewVisibleProperty;


        }
        /// <summary>
        /// Looked up by key on every access; the 'as' cast yields null if the tool under that key
        /// is not a ButtonTool.
        /// </summary>
        ButtonTool miVisibleProperty { get { return this.TM.Tools["MNU_VIEW_VISIBLEPROPERTY"] as ButtonTool; } }
        private PopupMenuTool miView { get { return this.TM.Tools["MNU_VIEW"] as PopupMenuTool; } }
        #endregion
       
        #region FormEvents

        /// <summary>
        /// Saves the grid's column settings so the next Initalize can restore them. It also runs
        /// when the completion handler closes the form after a failed load.
        /// </summary>
        private void DetailedJobStatisticsFrm_Closed(object sender, EventArgs e)
        {
            Trace.LogEnter("DetailedJobStatisticsFrmForms", nameof(DetailedJobStatisticsFrm_Closed));
            try
            {
                LocalPreferencesManager.I.storeGridColumnSettings(this.griDetailedJobStatistics);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }


        /// <summary>
        /// Captions are set again before the asynchronous fetch begins. Load returns while the
        /// worker runs, so the form appears with an empty grid until the result arrives.
        /// </summary>
        private void DetailedJobStatisticsFrm_Load(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(DetailedJobStatisticsFrm_Load));

            SetControlsTextfromResource();

            GetDetailedJobData();
            
        }

        private void GetDetailedJobData()
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(GetDetailedJobData));
            try
            {
                // A fresh worker without progress reporting or cancellation; started from the UI
                // thread, its completion handler runs back on that thread.
                this.m_worker = new BackgroundWorker();
                this.m_worker.WorkerReportsProgress = false;
                this.m_worker.WorkerSupportsCancellation = false;
                this.m_worker.DoWork +=new DoWorkEventHandler(BackgroundWorker_DoRunStatistics);
                this.m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunStatisticsCompleted);

                this.m_worker.RunWorkerAsync();
                // Fetched on the UI thread while the worker is already running. If this call
                // throws, m_optColumnList stays null, but the worker still completes and binds the
                // data.
                this.m_optColumnList = StatisticsServerManager.I.GetStatistics(StatisticsId.DICTATION_DETAILED).OptionalColumns;
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls; the only form state it reads is
        /// m_detailedDictationID.
        /// </summary>
        private void BackgroundWorker_DoRunStatistics(object sender, DoWorkEventArgs e)
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(BackgroundWorker_DoRunStatistics));
            try
            {
                // Sets the application's UI culture on this worker thread so the server call runs
                // under it rather than under the thread's own culture.
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                // Builds one filter that matches the dictation ID column against a one-element
                // value array holding the form's ID.
                ParamItem[] filters = new ParamItem[1];
                filters[0] = new ParamItem(Constants.COLUMN_DICTATION_ID, new object[] { this.m_detailedDictationID });
                
                Statistics stat = new Statistics();
                stat.Id = StatisticsId.DICTATION_DETAILED;
                stat.Filters = filters;
                e.Result = StatisticsServerManager.I.RunStatistics(stat);
                
                
            }
            catch (RemotingException rex)
            {
                // A remoting failure is returned as the result instead of thrown, so the
                // completion handler can wrap it in GetStatisticsFailedException.
                e.Result = rex;
            }
            catch 
            {
                // Any other exception is rethrown, and BackgroundWorker passes it to the
                // completion handler through e.Error.
                e.Result = null;
                throw;
            }
        }

        /// <summary>
        /// Runs on the UI thread with three outcomes: an exception from DoWork is rethrown, a
        /// RemotingException result is wrapped in GetStatisticsFailedException, and anything else
        /// is cast to DataTable and bound. Every failure, including a result that is not a
        /// DataTable, is logged and shown, and then the form closes. For example, a
        /// RemotingException from RunStatistics ends with the wrapped error shown and no statistics
        /// window.
        /// </summary>
        private void BackgroundWorker_RunStatisticsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(BackgroundWorker_RunStatisticsCompleted));
            try                    
            {
                if (e.Error != null)
                {
                    // Checked before e.Result is read, because RunWorkerCompletedEventArgs throws
                    // when Result is read after DoWork failed.
                    throw e.Error;
                }
                if (e.Result is RemotingException)
                {
                    throw new GetStatisticsFailedException(e.Result as RemotingException);
                }
                this.m_dtJob = (DataTable)e.Result;
                Initalize();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
                this.Close();
            }
        }

        #endregion

        #region Menu Events

        /// <summary>
        /// Change Visible Property
        /// </summary>
        private void ShowVisibleProperty()
        {
            // Shared by the View menu and the context menu.
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(ShowVisibleProperty));
            try
            {
                // With no data bound yet (the result is pending or loading failed), the grid gets
                // an empty table with one column per non-null optional column, so the column
                // lookups below have columns to find. A null m_optColumnList makes this foreach
                // throw, and the catch shows the error.
                if (this.griDetailedJobStatistics.DataSource == null)
                {
                    // Init Data
                    DataTable data = new DataTable();
                    foreach (OptionalColumn col in m_optColumnList)
                    {
                        if (col != null)
                        {
                            StatisticsFrmManager.AddColumnToDataTable(data, col.Name, StatisticsServerManager.I.GetOptionalColumnDisplayName(col));
                        }
                    }
                    this.griDetailedJobStatistics.DataSource = data;
                    griDetailedJobStatistics.Refresh();
                    griDetailedJobStatistics.Visible = true;
                }
                using (FrmCheckBoxList frmVisiProp = new FrmCheckBoxList())
                {
                    frmVisiProp.StartPosition = FormStartPosition.CenterParent;
                    frmVisiProp.Text = StringHelper.RemoveAndCharactersFromString(StringHelper.removeEndingPoints(EMStatisticsStrings.MenuViewVisibleProperty));
                    frmVisiProp.NavigationButtonsVisible = false;
                    
                    frmVisiProp.CheckOnClick = false;
                    // Items are replaced only when there are optional columns; otherwise the
                    // dialog keeps the Items it starts with.
                    if (this.m_optColumnList != null && this.m_optColumnList.Length > 0)
                    {
                        frmVisiProp.Items = StatisticsFrmManager.GetVisPropCheckItemsFromOptionalColumns(this.m_optColumnList);
                    }

                    // Pre-checks each item whose band-0 column, found by the item's UniqueID, is
                    // currently visible.
                    for (int i = 0; i < frmVisiProp.Items.Length; i++)
                    {
                        VisPropCheckItem vpci = (VisPropCheckItem)(frmVisiProp.Items[i]);
                        if (!this.griDetailedJobStatistics.DisplayLayout.Bands[0].Columns[vpci.UniqueID].Hidden)
                        {
                            frmVisiProp.SetItemChecked(i, true);
                        }
                    }
                    // Changes apply only on OK. For example, with three items and the second
                    // unchecked, that column becomes hidden and the other two are shown. Cancel
                    // leaves every column as it was.
                    if (System.Windows.Forms.DialogResult.OK == frmVisiProp.ShowDialog(this))
                    {
                        for (int i = 0; i < frmVisiProp.Items.Length; i++)
                        {
                            VisPropCheckItem vpci = (VisPropCheckItem)(frmVisiProp.Items[i]);

                            this.griDetailedJobStatistics.DisplayLayout.Bands[0].Columns[vpci.UniqueID].Hidden = !frmVisiProp.GetItemChecked(i);
                        }
                        griDetailedJobStatistics.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }
        #endregion

        #endregion
       

        /// <summary>
        /// The View menu's path into the same dialog the context menu opens.
        /// </summary>
        void miVisibleProperty_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(miVisibleProperty_Click));
            ShowVisibleProperty();
        }

        /// <summary>
        /// Only the right button opens ctxDetailedJob, positioned at the click point in grid
        /// coordinates.
        /// </summary>
        private void griDetailedJobStatistics_MouseDown(object sender, MouseEventArgs e)
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(griDetailedJobStatistics_MouseDown));

            if (e.Button == MouseButtons.Right)
            {
                ctxDetailedJob.Show(this.griDetailedJobStatistics, e.Location);
            }

        }

        /// <summary>
        /// The context-menu entries reuse the same routines as the View menu and the Export button.
        /// </summary>
        private void cmiVisibleProperty_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(cmiVisibleProperty_Click));
            this.ShowVisibleProperty();
        }

        private void cmiExport_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(DetailedJobStatisticsFrm), nameof(cmiExport_Click));
            this.Export();
        }
    }

}
