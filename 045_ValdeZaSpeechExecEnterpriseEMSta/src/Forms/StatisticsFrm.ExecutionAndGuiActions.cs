/*
 * Runs the selected statistics and keeps the form's layout, menus and status bar in step with it.
 * ExecuteStatistics first copies each filter control's value into its ParamItem and then calls
 * Exec. Exec starts a new BackgroundWorker and blocks on a modal progress window until that window
 * closes, then shows the row count and elapsed time. Filters, control maps and the selected
 * statistics live in the StatisticsFrmManager.I singleton, which this code reads and updates.
 * ShowError and AbortProgress pass themselves to the UI thread, so the worker side can call them.
 * Other handlers keep the grid read-only, restore the last used statistics and rebuild the filter
 * menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Excel;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Enterprise.EMCommon;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.Common.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    /// <summary>Main form to show system statistics</summary>
    public partial class StatisticsFrm : FrmBase
    {
        #region initialization

        ///<summary>Start the configuration window</summary>
        ///<param name="owner">window that is the owner of the modal form</param>
        ///<returns>true if OK is pressed</returns>
        internal bool ShowConfig(IWin32Window owner)
        {
            Trace.LogEnter("StatisticsFrm", "ShowConfig");

            ConfigFrm configFrm = new ConfigFrm();
            // Only DialogResult.OK gives true; Cancel or closing the dialog with the window button
            // gives false, and the caller then leaves the current statistics as they are.
            return (configFrm.ShowDialog(owner) == DialogResult.OK);
        }

        ///<summary>Request the filter values from the current controls put the values in the parematerlist</summary>
        private void SetParamItemListByControls()
        {
            Trace.LogEnter("StatisticsFrm", "SetParamItemListByControls");
            // Each filter is filled again on every run, so values from an earlier run never carry
            // over.
            foreach (ParamItem paramItem in StatisticsFrmManager.I.Filters)
            {
                //get the filter control
                Control ctrl = null;
                // When no control is mapped to the filter, ctrl stays null; the COMBO and DATE
                // cases then skip the filter and leave it with the empty array set below.
                if (StatisticsFrmManager.I.ControlsByFilter.ContainsKey(paramItem))
                {
                    ctrl = StatisticsFrmManager.I.ControlsByFilter[paramItem];

                    // The exact-match checkbox is read only for filters that have a control, and
                    // the cast assumes every entry in ExactMatchByFilter is an UltraCheckEditor.
                    if (StatisticsFrmManager.I.ExactMatchByFilter.ContainsKey(paramItem))
                    {
                        paramItem.IsExactMatch = ((UltraCheckEditor)(StatisticsFrmManager.I.ExactMatchByFilter[paramItem])).Checked;
                    }
                }

                // A new one-element array is set before the switch, so even a skipped filter or an
                // unhandled type ends up with a single null element rather than a stale value.
                paramItem.ActualValue = new object[1];
                switch (paramItem.Type)
                {
                    case FilterType.COMBO:
                        // Casting null gives null, so a filter with no control reaches the check
                        // below. A control of any other type throws InvalidCastException, and
                        // ExecuteStatistics catches and shows it.
                        ComboBox cmb = (ComboBox)ctrl;
                        if (cmb == null)
                            continue;

                        // A CmbItemFilter replaces the whole array with its SelectedValues, so
                        // ActualValue may hold several strings here instead of one.
                        if (cmb.SelectedItem is CmbItemFilter)
                        {
                            //Cast the selected item to a cmbItemFilter.
                            //Retrieve the selected values this could be an array of strings
                            paramItem.ActualValue = ((CmbItemFilter)cmb.SelectedItem).SelectedValues;
                        }
                        else
                        {
                            string selectedText = "";
                            // With no selected item, the typed text of the combo is used.
                            // Otherwise the selected item is assumed to derive from CmbItemBase.
                            if (cmb.SelectedItem == null)
                            {
                                selectedText = cmb.Text;
                            }
                            else
                            {
                                selectedText = ((CmbItemBase)cmb.SelectedItem).Text;
                            }
                            ((object[])paramItem.ActualValue)[0] = selectedText;
                        }
                        break;
                    case FilterType.DATE:
                        if (ctrl == null) continue;

                        // The begin and end dates are also kept in fields, matched by the exact
                        // placeholder names "BeginPeriod" and "EndPeriod". Every date filter still
                        // gets its value below.
                        if (paramItem.PlaceHolderName == "BeginPeriod")
                            m_storedBeginPeriod = ((DateTimePicker)(ctrl)).Value;
                        else if (paramItem.PlaceHolderName == "EndPeriod")
                            m_storedEndPeriod = ((DateTimePicker)(ctrl)).Value;

                        ((object[])paramItem.ActualValue)[0] = ((DateTimePicker)(ctrl)).Value;
                        break;
                    case FilterType.DATETIME_NOW:
                        ((object[])paramItem.ActualValue)[0] = DateTime.Now;
                        break;
                    default:
                        break;
                }
            }
        }


        ///<summary>Start execution of the statistics</summary>
        private void Exec()
        {
            Trace.LogEnter("StatisticsFrm", "Exec");

            // store columnSetings, when query is performed and grid has been changed
            LocalPreferencesManager.I.storeGridColumnSettings(griStatResult, StatisticsFrmManager.I.SelectedStatistics.NameResId);

            // Timing starts before the purge prompt, so the elapsed seconds also include the time
            // the user takes to answer it.
            long startTicks = System.DateTime.Now.Ticks;

            // For purge statistics any answer other than Yes returns at once, before a worker or
            // progress window is created.
            if ((StatisticsFrmManager.I.SelectedStatistics.Id == StatisticsId.PURGE_STATISTICS)
                && StatisticsFrmManager.MsgBoxShow(this, EMStatisticsStrings.MESSAGE_DELETE_STATISTICS,
                EMStatisticsStrings.MESSAGE_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // For Crystal Reports views, the visibility of the optional columns is taken from the
            // grid before the query starts.
            if (StatisticsFrmManager.I.SelectedStatistics.ViewType == ViewType.CrystalReports)
            {
                // update column visibility of optionalColumns for crystal reports
                StatisticsFrmManager.I.SetOptionalColumnVisibilityList(griStatResult);
            }

            //start the backgroundworker 
            m_worker = new System.ComponentModel.BackgroundWorker();
            m_worker.WorkerReportsProgress = false;
            m_worker.WorkerSupportsCancellation = false;

            m_worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoRunStatistics);
            m_worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunStatisticsCompleted);

            // The worker starts before ShowDialog. ShowDialog blocks Exec until the progress
            // window is hidden or closed, and its message loop lets the RunWorkerCompleted handler
            // run on the UI thread meanwhile.
            m_worker.RunWorkerAsync();

            //create and start progress bar 
            m_frmProgress = new ProgressWindowFrm();
            m_frmProgress.SetProgressLabel(EMStatisticsStrings.PROGRESS_RUN_STATISTICS);
            // Sets a range of 0 to 100 even though the worker does not report progress.
            m_frmProgress.Begin(0, 100);
            m_frmProgress.StartPosition = FormStartPosition.CenterParent;
            m_frmProgress.ShowDialog(this);

            // Runs only after the progress dialog returns, so the row count is that of the
            // refreshed grid. The plural word is used only when the count is above 1, so 0 and 1
            // use the singular. Elapsed time has two decimals: 12,345,000 ticks give 1.23 s.
            SetStatusBar(string.Format(EMStatisticsStrings.SEARCH_RESULT_TEXT + " " + griStatResult.Rows.Count.ToString()
                + (griStatResult.Rows.Count > 1 ? " " + EMStatisticsStrings.SEARCH_RESULT_RECORDS : " " + EMStatisticsStrings.SEARCH_RESULT_RECORD)
            + ", {0:0.00} s", new System.TimeSpan(System.DateTime.Now.Ticks - startTicks).TotalSeconds));
        }

        /// <summary>to start the querying and refreshing the datagrid with statistics; this should be performed async</summary>
        private void btnExec_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "btnExec_Click");

            ExecuteStatistics();
        }


        private void ExecuteStatistics()
        {
            Trace.LogEnter("StatisticsFrm", "ExecuteStatistics");
            try
            {
                // Filter values must be collected before Exec, because the worker reads them from
                // the ParamItems. An exception here skips Exec altogether.
                SetParamItemListByControls();
                SetStatusBar(EMStatisticsStrings.PROGRESS_RUN_STATISTICS);

                Exec();
            }
            catch (Exception ex)
            {
                // Any failure while collecting or running is shown and logged here. The finally
                // block always resets the cursor.
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>shows error from background job </summary>
        /// <param name="ex">to be shown exception</param>
        internal void ShowError(Exception ex)
        {
            // Called from a background thread, this queues itself on the UI thread with
            // BeginInvoke and returns at once without waiting for the message to be shown.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Exception>(ShowError), ex);
                return;
            }

            ErrorHelper.ShowAndLogErrorMessage(this, ex);
        }

        #endregion //Initialization

        #region GUI Actions

        /// <summary>
        /// The filter group gets posY as its height; the settings group and the result group are
        /// then sized and placed from it.
        /// </summary>
        private void SetLocation(int posY, int storeHeight)
        {
            Trace.LogEnter("StatisticsFrm", "SetLocation");
            try
            {
                grpStatisticsSetting.Visible = true;

                //set the height and positing of the groups
                grpStatFiltering.Height = posY;
                // The settings group grows to hold the filter group plus an 8-pixel margin.
                // Example: filter group at Y=20 with posY=100 gives a height of 128.
                grpStatisticsSetting.Height = grpStatFiltering.Location.Y + grpStatFiltering.Height + 8;
                grpStatFiltering.Width = grpStatisticsSetting.Width - 16;
                // The save-as-report button is pinned 6 pixels inside the bottom-right corner of
                // the filter group.
                btnSaveAsReport.Location = new System.Drawing.Point(grpStatFiltering.Width - btnSaveAsReport.Width - 6, grpStatFiltering.Height - btnSaveAsReport.Height - 6);

                // The result group sits 8 pixels below the settings group, with the same left
                // edge.
                grpStatisticsResult.Location = new System.Drawing.Point(grpStatisticsSetting.Location.X, grpStatisticsSetting.Location.Y + grpStatisticsSetting.Height + 8);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }


        /// <summary>
        /// Resize the group boxes when the form is resized
        /// </summary>
        private void StatisticsFrm_Resize(object sender, System.EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "StatisticsFrm_Resize");

            ResizeGroupBoxes();
        }

        private void ResizeGroupBoxes()
        {
            Trace.LogEnter("StatisticsFrm", "ResizeGroupBoxes()");
            try
            {
                // The result group takes the form height left below its top, after the status bar
                // and two fixed margins. Example: Height 800, top 200, status bar 22 gives
                // 800-200-47-22-44 = 487.
                grpStatisticsResult.Height = Height - grpStatisticsResult.Location.Y - 47 - sbDataBase.Height - 44;
                grpStatFiltering.Width = grpStatisticsSetting.Width - 16;
                grpStatisticsResult.Width = grpStatisticsSetting.Width;
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        ///<summary>To export the data from the datagrid.</summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "btnExport_Click");
            this.Export();
        }

        /// <summary>Call the Configuration</summary>
        private void DisplayConfiguration()
        {
            try
            {
                Trace.LogEnter("StatisticsFrm", "DisplayConfiguration");

                // The dock layout is saved before the dialog opens, so it is stored before any
                // reinitialization that follows OK.
                SaveDockLayout();

                // Only OK reinitializes the statistics; Cancel leaves the form unchanged.
                if (ShowConfig(this))
                {
                    //reinitialize the connection
                    this.InitializeStatistics();
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void griStatResult_ValidDoubleClick(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "griStatResult_ValidDoubleClick");
            ShowDetailedDictation();

        }

        /// <summary>
        /// Gives an empty string when whole columns are selected or nothing is selected. With
        /// selected cells, the id is read only if the first cell is the active cell; otherwise it
        /// stays empty, and selected rows are not checked.
        /// </summary>
        private string GetDictationIdFromDataGrid()
        {
            Trace.LogEnter("StatisticsFrm", "GetDictationIdFromDataGrid");
            string dictationId = string.Empty;

            if (this.griStatResult.Selected.Cells.Count > 0 && this.griStatResult.Selected.Columns.Count == 0)
            {
                if (this.griStatResult.Selected.Cells[0].IsActiveCell)
                {
                    dictationId = this.griStatResult.Selected.Cells[0].Row.Cells[Constants.COLUMN_DICTATION_ID].Text;
                }
            }
            else if (this.griStatResult.Selected.Rows.Count > 0 && this.griStatResult.Selected.Columns.Count == 0)
            {
                dictationId = this.griStatResult.Selected.Rows[0].Cells[Constants.COLUMN_DICTATION_ID].Text;
            }
            return dictationId;
        }

        /// <summary>
        /// Store latest used statistics 
        /// </summary>
        private void StatisticsFrm_Closed(object sender, System.EventArgs e)
        {
            try
            {
                Trace.LogEnter("StatisticsFrm", "StatisticsFrm_Closed");

                // The name and grid settings are stored only when a statistics is selected. The
                // name passes through ReplaceDotInMenuItem first so it matches the menu captions.
                if (StatisticsFrmManager.I.SelectedStatistics != null)
                {
                    ConfigurationManager.Instance.SelStatText = ReplaceDotInMenuItem(StatisticsFrmManager.I.SelectedStatistics.Name);
                    //save registry
                    ConfigurationManager.Instance.SaveConfig();
                    LocalPreferencesManager.I.storeGridColumnSettings(griStatResult, StatisticsFrmManager.I.SelectedStatistics.NameResId);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void StatisticsFrm_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "StatisticsFrm_Load");
            this.Initialize();
            ResizeGroupBoxes();

            TemplateFormWrapper.I.CopyGridTemplate(griStatResult);
        }

        private void SetLanguage()
        {
            Trace.LogEnter("StatisticsFrm", "SetLanguage");
            //Based on the commandline the language is selected
            CommonRegistrySettings.initialize(false, Common.Enums.WorklistAppType.Undefined, enWorklistUserRoleEnum.Undefined, true,
                Common.Enums.ManagerAppType.ENTERPRISE_MANAGER);
            CultureInfoManager.changeCulture(CommonRegistrySettings.CommonInstance.UILanguage);
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
        }


        /// <summary>Select the last used statistics, or the default one if it is no longer available</summary>
        private void SetDefaultStatistics()
        {
            Trace.LogEnter("StatisticsFrm", "SetDefaultStatistics");
            try
            {
                // A statistics that is already selected overwrites the stored name, so it is the
                // one reselected below.
                if (StatisticsFrmManager.I.SelectedStatistics != null)
                {
                    ConfigurationManager.Instance.SelStatText = ReplaceDotInMenuItem(StatisticsFrmManager.I.SelectedStatistics.Name);
                }

                //check if previous used statistics is visible
                bool found = false;
                // An empty stored name skips the search and goes straight to the default call at
                // the end.
                if (ConfigurationManager.Instance.SelStatText == "")
                {
                    found = true;
                }

                if (!found)
                {

                    //run the last run statistic
                    foreach (ToolBase btItemSub in TM.Tools)
                    {
                        ButtonTool bt = btItemSub as ButtonTool;
                        if (bt != null)
                        {
                            // Compares the caption text after the first ORDER_SEPARATOR, trimmed.
                            // If a caption has no separator, IndexOf returns -1 and Substring(0)
                            // compares the whole caption.
                            int pos = bt.SharedProps.Caption.IndexOf(StatisticsFrmManager.ORDER_SEPARATOR);
                            if (bt.SharedProps.Caption.Substring(pos + 1).Trim() == ConfigurationManager.Instance.SelStatText.Trim())
                            {
                                // The first matching button is clicked through its handler as if
                                // the user had picked it, and the method returns.
                                miStatisticsMenuItem_ToolClick(null, new ToolClickEventArgs(bt, null));

                                return;
                            }
                        }
                    }
                    // No button matched, so the stored statistics no longer exists and the default
                    // path is taken.
                    found = true;
                }

                //show statistics if the previous statistics is no longer available
                if (found) miStatisticsMenuItem_ToolClick(null, null);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }


        /// <summary>
        /// prevent cell delete
        /// </summary>
        private void griStatResult_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Cancelling and suppressing the prompt keeps the grid read-only without asking the
            // user anything.
            e.DisplayPromptMsg = false;
            e.Cancel = true;
        }

         /// <summary>
        /// prevent cell edit
        /// </summary>
        private void griStatResult_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>Stop the progress bar</summary>
        private void AbortProgress()
        {
            // Called from the worker side, this passes itself to the UI thread and returns.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(AbortProgress));
                return;
            }

            Trace.LogEnter("StatisticsFrm", "AbortProgress");
            // Only a visible window is stopped. Hiding the modal window ends ShowDialog in Exec,
            // and that lets Exec go on to update the status bar.
            if (m_frmProgress.Visible)
            {
                m_frmProgress.Visible = false;
                m_frmProgress.End();
            }
        }

        /// <summary> Show a message in the statusbar</summary>
        /// <param name="status">The message</param>
        internal void SetStatusBar(string status)
        {
            try
            {
                Trace.LogEnter("StatisticsFrm", "SetStatusBar: " + status);
                // Panel 0 gets the message and panel 1 is rewritten each time as server name, a
                // colon, then port.
                sbDataBase.Panels[0].Text = status;
                sbDataBase.Panels[1].Text = ConfigurationManager.Instance.BackEndServerName + ":" + ConfigurationManager.Instance.BackEndServerPort;
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        /// <summary>Open help</summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("StatisticsFrm", "ShowHelp");
            try
            {
                base.ShowHelp();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void ShowAboutBox()
        {
            Trace.LogEnter("StatisticsFrm", "ShowAboutBox");

            // The about box is disposed when the using block ends, after the modal dialog closes.
            using (FrmAboutBoxBase frmAbout = new FrmAboutBoxBase())
            {
                frmAbout.Icon = this.Icon;
                frmAbout.GALNENIAProdName = this.Text;
                frmAbout.Picture = EMStatistics.Properties.Resources.AboutBoxImage;
                frmAbout.SupportedOperatingSystems = CommonStrings.SUPPORTED_OPERATING_SYSTEMS_ENTERPRISE;
                frmAbout.ShowDialog(this);
            }
        }

        #endregion

        #region Grid selection

        private void griStatResult_MouseDown(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "griStatResult_MouseDown");

            // Selects the row under the pointer first, so a right-click context menu acts on the
            // row that was clicked. Clicks outside a cell give null and change nothing.
            CellUIElement cellUIElement = griStatResult.getCellUIElementFromPoint(e);

            if (cellUIElement != null)
            {
                (cellUIElement.Row).Selected = true;
            }

            if (e.Button == MouseButtons.Right)
            {
                ShowGridContextMenu(e);
            }
        }

        #endregion //Grid selection

        #region Filter

        private void InitializeFilterMenuItem()
        {
            Trace.LogEnter("StatisticsFrm", "InitializeFilterMenuItem");
            // The filter menu is rebuilt from scratch each time: old items are removed before new
            // ones are added.
            PopupMenuTool filterPopup = TM.Tools["miFilters"] as PopupMenuTool;

            // The items are copied to a list first, because removing tools from the collection
            // being enumerated would break the foreach.
            List<ButtonTool> filterItems = new List<ButtonTool>();
            foreach (ButtonTool item in filterPopup.Tools)
            {
                filterItems.Add(item);
            }

            foreach (ButtonTool item in filterItems)
            {
                filterPopup.Tools.Remove(item);
                // Removing the tools from TM as well frees their keys, so the same "filter_ n"
                // keys can be added again.
                TM.Tools.Remove(item);
            }
            
            try
            {
                //Access the selected statistics and create menuItems for the multiple choice filters
                if (StatisticsFrmManager.I.SelectedStatistics != null)
                {
                    List<ButtonTool> filterMenuitems = new List<ButtonTool>();
                    int nr = 1;
                    // Only COMBO filters get menu items, numbered in order. Example: filters DATE,
                    // COMBO, COMBO give the keys "filter_ 1" and "filter_ 2".
                    foreach (ParamItem item in StatisticsFrmManager.I.Filters)
                    {
                        //add a menuItem for each multiple choice filter
                        if (item.Type == FilterType.COMBO)
                        {
                            ButtonTool filterItem = new ButtonTool("filter_ " + nr.ToString());
                            filterItem.ToolClick += new ToolClickEventHandler(this.miFilterMenuItem_ToolClick);
                            // The Tag holds the ParamItem, which miFilterMenuItem_ToolClick reads
                            // back to open the right filter.
                            filterItem.Tag = item;
                            // Colons are removed from the label for the caption, so "Author:"
                            // becomes "Author".
                            filterItem.SharedProps.Caption = item.Label.Replace(":", "");
                            filterMenuitems.Add(filterItem);
                            nr++;
                        }
                    }

                    // The items must be registered in TM.Tools before they are added to the
                    // popup's tool list.
                    TM.Tools.AddRange(filterMenuitems.ToArray());
                    (TM.Tools["miFilters"] as PopupMenuTool).Tools.AddRange(filterMenuitems.ToArray());
                }

                // The menu is disabled when it has no items, which happens when nothing is
                // selected or no filter is a combo.
                TM.Tools["miFilters"].SharedProps.Enabled = (TM.Tools["miFilters"] as PopupMenuTool).Tools.Count != 0;
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        ///<summary>Activate a the selected filter for a multiple choice menuItem</summary>
        private void miFilterMenuItem_ToolClick(object sender, ToolClickEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "miFilterMenuItem_Click");
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A failed server check returns early, and the finally block still restores the
                // default cursor.
                if (!CheckServerConnection(true))
                {
                    return;
                }

                // The tool is looked up again by its key, and its Tag is cast to the ParamItem
                // that InitializeFilterMenuItem stored there.
                ButtonTool btItemSub = (ButtonTool)TM.Tools[e.Tool.Key];
                if (btItemSub != null)
                {
                    //get the selected filter
                    ParamItem paramItem = (ParamItem)btItemSub.Tag;
                    this.ShowMultipleChoiceFilter(paramItem);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        ///<summary>to be able to call show and hide the filter controls</summary>
        private void SetFilterControls()
        {
            Trace.LogEnter("StatisticsFrm", "SetFilterControls");
            // Export and chart are switched off whenever the filter controls are reset, while
            // refresh is switched on at the end.
            TM.Tools["miExport"].SharedProps.Enabled = false;
            TM.Tools["miShowChart"].SharedProps.Enabled = false;
            grpStatisticsSetting.Visible = true;

            // InitializeSelectedFilter runs before the filter group is emptied, and Controls.Clear
            // then removes every control that group holds.
            InitializeSelectedFilter();
            grpStatFiltering.Visible = true;
            grpStatFiltering.Controls.Clear();

            TM.Tools["miRefresh"].SharedProps.Enabled = true;
        }

        #endregion //Filter
    }
}
