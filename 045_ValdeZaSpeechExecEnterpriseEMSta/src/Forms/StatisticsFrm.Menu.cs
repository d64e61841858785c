/*
 * Builds and maintains the menu bar of the statistics form and routes menu clicks into loading a
 * statistic. InitializeStatisticsMenu locks the toolbars and, when the statistics server is
 * initialized and connected, rebuilds the menu bar with one numbered button per statistic in each
 * group; each button's Tag carries the numeric statistics id. A click goes through
 * miStatisticsMenuItem_ToolClick to SelectStatistics. SelectStatistics checks the connection,
 * saves the old statistic's grid layout, unbinds the grid, loads the new statistic, rewires grid
 * events and restores the new statistic's saved layout. State is shared through
 * StatisticsFrmManager.I (selected statistic, time format, ConnectSuccessful) and the _isConnected
 * field. When the connection is lost, DisableControls or ShowDisconnectedMessage shrink the menu
 * to just the Statistics and Help items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using ValdeZa.SpeechExec.Enterprise.EMCommon;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Enums;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Resources;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Exceptions;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.UICommon.UserSettings;


namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public partial class StatisticsFrm
    {
        #region  Method - Initialize Menu
        /// <summary>
        /// Throws ConnectionFailedException when the server reports no connection, after aborting
        /// progress; if the server is connected but not initialized, it only aborts progress and
        /// returns without building the menu.
        /// </summary>
        internal void InitializeStatisticsMenu()
        {
            Trace.LogEnter("StatisticsFrm", "InitializeStatisticsMenu");

            //Disable floating
            TM.ToolbarSettings.AllowFloating = DefaultableBoolean.False; //PFCR696739 #53

            //Lock
            TM.LockToolbars = true;
            // Together with LockToolbars and AllowFloating above, this keeps the user from
            // rearranging, hiding or customizing the menu bar.
            TM.ShowQuickCustomizeButton = false;
            TM.ToolbarSettings.AllowHiding = DefaultableBoolean.False;

            // The handler cancels every toolbar list dropdown, so the list of toolbars is never
            // shown.
            TM.BeforeToolbarListDropdown += TM_BeforeToolbarListDropdown;

            // Reset here so the check near the end of the connected branch sees a fresh connection
            // and loads the default statistic.
            StatisticsFrmManager.I.ConnectSuccessful = false;

            //Get message
            SetControlsTextFromResource();

            // Any configured format other than Special falls back to Default, and the matching
            // state button is checked so the menu mirrors the manager's setting.
            if (ConfigurationManager.Instance.SelectedStatisticsTimeValueFormat == TimeValueFormat.Special)
            {
                StatisticsFrmManager.I.SelectedTimeValueFormat = TimeValueFormat.Special;
                ((StateButtonTool)TM.Tools["miSpecialTimeFormat"]).Checked = true;
            }
            else
            {
                StatisticsFrmManager.I.SelectedTimeValueFormat = TimeValueFormat.Default;
                ((StateButtonTool)TM.Tools["miDefaultTimeFormat"]).Checked = true;
            }

            // Both flags must hold; a server that is connected but not initialized falls into the
            // else branch.
            if (StatisticsServerManager.I.IsInitialized && StatisticsServerManager.I.IsConnected)
            {
                // The menu bar is rebuilt from scratch, and items appear in the order they are
                // added here: Statistics, Filters, Author, Transcription, Other, Dictations,
                // Dictation Methods (when supported), View, Help.
                ClearMenu();
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miStatistics"]);
                TM.Tools["miVisibleProps"].SharedProps.Enabled = true; //PFCR696739 #104

                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miFilters"]);

                // Numbering restarts at 1 for each group. For example, the third author statistic
                // named "Jobs." gets the key "miAuthor_3" and the caption "3" + ORDER_SEPARATOR +
                // " Jobs", with the trailing dot stripped.
                int menuItemOrder = 1;

                List<ButtonTool> buttonList = new List<ButtonTool>();
                // One image instance is shared by the appearance of every statistic that has a
                // chart.
                Image img = Properties.Resources.chart_pie;

                foreach (Statistics statistics in StatisticsServerManager.I.AuthorStatistics)
                {
                    ButtonTool bt = new ButtonTool("miAuthor_" + menuItemOrder);
                    bt.ToolClick += miStatisticsMenuItem_ToolClick;

                    if (statistics.HasChart)
                    {
                        Infragistics.Win.Appearance piechartApr = new Infragistics.Win.Appearance();
                        piechartApr.Image = img;
                        bt.SharedProps.AppearancesSmall.Appearance = piechartApr;
                    }

                    // The id is stored as a decimal string; miStatisticsMenuItem_ToolClick turns
                    // it back into a StatisticsId with Convert.ToInt32.
                    bt.Tag = Convert.ToString((int)statistics.Id);

                    bt.SharedProps.Caption = menuItemOrder.ToString() + StatisticsFrmManager.ORDER_SEPARATOR + " " + ReplaceDotInMenuItem(statistics.Name);
                    menuItemOrder = menuItemOrder + 1;

                    buttonList.Add(bt);
                }

                menuItemOrder = 1;

                // Each group's buttons are first registered in the manager's tool collection, then
                // placed in the group's popup menu, and the popup is then appended to the menu
                // bar.
                TM.Tools.AddRange(buttonList.ToArray());
                (TM.Tools["miAuthor"] as PopupMenuTool).Tools.AddRange(buttonList.ToArray());
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miAuthor"]);
                // A new list is needed so the author buttons are not added again to the next
                // popup.
                buttonList = new List<ButtonTool>();

                foreach (Statistics statistics in StatisticsServerManager.I.TranscriptionStatistics)
                {
                    ButtonTool bt = new ButtonTool("miTranscription_" + menuItemOrder);
                    bt.ToolClick += miStatisticsMenuItem_ToolClick;

                    if (statistics.HasChart)
                    {
                        Infragistics.Win.Appearance piechartApr = new Infragistics.Win.Appearance();
                        piechartApr.Image = img;
                        bt.SharedProps.AppearancesSmall.Appearance = piechartApr;
                    }

                    bt.Tag = Convert.ToString((int)statistics.Id);
                    bt.SharedProps.Caption = menuItemOrder.ToString() + StatisticsFrmManager.ORDER_SEPARATOR + " " + ReplaceDotInMenuItem(statistics.Name);
                    menuItemOrder = menuItemOrder + 1;

                    buttonList.Add(bt);
                }

                TM.Tools.AddRange(buttonList.ToArray());
                (TM.Tools["miTranscription"] as PopupMenuTool).Tools.AddRange(buttonList.ToArray());
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miTranscription"]);

                menuItemOrder = 1;

                buttonList = new List<ButtonTool>();
                foreach (Statistics statistics in StatisticsServerManager.I.OtherStatistics)
                {
                    ButtonTool bt = new ButtonTool("miOther_" + menuItemOrder);
                    bt.ToolClick += miStatisticsMenuItem_ToolClick;

                    if (statistics.HasChart)
                    {
                        Infragistics.Win.Appearance piechartApr = new Infragistics.Win.Appearance();
                        piechartApr.Image = img;
                        bt.SharedProps.AppearancesSmall.Appearance = piechartApr;
                    }

                    bt.Tag = Convert.ToString((int)statistics.Id);

                    bt.SharedProps.Caption = menuItemOrder.ToString() + StatisticsFrmManager.ORDER_SEPARATOR + " " + ReplaceDotInMenuItem(statistics.Name);
                    menuItemOrder = menuItemOrder + 1;

                    buttonList.Add(bt);
                }

                TM.Tools.AddRange(buttonList.ToArray());
                (TM.Tools["miOther"] as PopupMenuTool).Tools.AddRange(buttonList.ToArray());
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miOther"]);

                menuItemOrder = 1;

                buttonList = new List<ButtonTool>();
                foreach (Statistics statistics in StatisticsServerManager.I.DictationStatistics)
                {
                    ButtonTool bt = new ButtonTool("miDictations_" + menuItemOrder);
                    bt.ToolClick += miStatisticsMenuItem_ToolClick;

                    if (statistics.HasChart)
                    {
                        Infragistics.Win.Appearance piechartApr = new Infragistics.Win.Appearance();
                        piechartApr.Image = img;
                        bt.SharedProps.AppearancesSmall.Appearance = piechartApr;
                    }

                    bt.Tag = Convert.ToString((int)statistics.Id);

                    bt.SharedProps.Caption = menuItemOrder.ToString() + StatisticsFrmManager.ORDER_SEPARATOR + " " + ReplaceDotInMenuItem(statistics.Name);
                    menuItemOrder = menuItemOrder + 1;

                    buttonList.Add(bt);
                }

                TM.Tools.AddRange(buttonList.ToArray());
                (TM.Tools["miDictations"] as PopupMenuTool).Tools.AddRange(buttonList.ToArray());
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miDictations"]);

                // initialize sub menu for dictation methods option, which can't be retrieved if StatisticsType is got from server
                InitializeDictationMethodsSubMenu();

                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miView"]);
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miHelp"]);

                // bInit is true only when no earlier run had already marked the connection as
                // successful, so the default statistic is selected once per fresh connection.
                bool bInit = false;
                if (!StatisticsFrmManager.I.ConnectSuccessful)
                {
                    bInit = true;
                }

                StatisticsFrmManager.I.ConnectSuccessful = true;

                if (bInit)
                {
                    SetDefaultStatistics();
                }
            }
            else
            {
                // The server is either not initialized or not connected.
                AbortProgress();
                // disconnection happened at server side, then mark it as not connected yet. PFCR749812
                if (!StatisticsServerManager.I.IsConnected)
                {
                    StatisticsFrmManager.I.ConnectSuccessful = false;
                    // ConnectSuccessful is cleared first, so a later successful call treats the
                    // connection as fresh again.
                    throw new ConnectionFailedException("Can not connect to the BackEnd server.");
                }
            }
        }

        #endregion

        #region Method - Create Menu

        /// <summary>
        /// When the server does not support dictation method statistics, the method returns before
        /// the popup is added to the menu bar, so that menu does not appear. Otherwise it builds
        /// its buttons the same way as the other groups, keyed "miDictationMethods_1",
        /// "miDictationMethods_2" and so on.
        /// </summary>
        private void InitializeDictationMethodsSubMenu()
        {
            PopupMenuTool dictationMethodMenu = TM.Tools["miDictationMethods"] as PopupMenuTool;

            // don't init if dictation method stats are not supported
            if (!StatisticsServerManager.I.DictationMethodStatisticsSupported)
            {
                return;
            }

            int menuItemOrder = 1;

            List<ButtonTool> buttonList = new List<ButtonTool>();
            Image img = Properties.Resources.chart_pie;

            foreach (Statistics statistics in StatisticsServerManager.I.GetDictationStatisticsListByType(StatisticsType.DICTATION_METHODS))
            {
                ButtonTool bt = new ButtonTool("miDictationMethods_" + menuItemOrder);
                bt.ToolClick += miStatisticsMenuItem_ToolClick;

                if (statistics.HasChart)
                {
                    Infragistics.Win.Appearance piechartApr = new Infragistics.Win.Appearance();
                    piechartApr.Image = img;
                    bt.SharedProps.AppearancesSmall.Appearance = piechartApr;
                }

                bt.Tag = Convert.ToString((int)statistics.Id);
                bt.SharedProps.Caption = menuItemOrder.ToString() + StatisticsFrmManager.ORDER_SEPARATOR + " " + ReplaceDotInMenuItem(statistics.Name);
                menuItemOrder=menuItemOrder+1;

                buttonList.Add(bt);
            }

            var btnArray = buttonList.ToArray();

            TM.Tools.AddRange(btnArray);

            dictationMethodMenu.Tools.AddRange(btnArray);

            // Called right after the Dictations popup is added, so Dictation Methods sits between
            // Dictations and View.
            TM.Toolbars["menuStatistics"].Tools.Add(dictationMethodMenu);

        }

        #endregion

        #region Method - Check ServerConnection

        /// <summary>
        /// An exception while reading IsConnected counts as disconnected. The result is kept in
        /// _isConnected as well as returned. When disconnected and showErrorMessage is true, an
        /// error built from a SocketException is shown and logged.
        /// </summary>
        private bool CheckServerConnection(bool showErrorMessage)
        {
            Trace.LogEnter("StatisticsFrm", "CheckServerConnection");

            _isConnected = false;
            try
            {
                _isConnected = StatisticsServerManager.I.IsConnected;
            }
            catch
            {
            }

            // The non-short-circuit & works the same as && here because both operands are plain
            // bools.
            if (!_isConnected & showErrorMessage)
            {
                ErrorHelper.ShowAndLogErrorMessage(
                    this,
                    new System.Net.Sockets.SocketException());
            }

            return _isConnected;
        }

        #endregion

        #region UI - Controls - Events

        /// <summary>
        /// Cancelling here means the toolbar list dropdown never opens.
        /// </summary>
        private void TM_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            // PFCR696739 Statistics Issue #15
            e.Cancel = true;
        }

        #endregion

        #region Method - Event - miStatisticsMenuItem_ToolClick

        /// <summary>
        /// A null event argument, or a button with no Tag, leads to StatisticsId.UNKNOWN being
        /// passed to SelectStatistics.
        /// </summary>
        private void miStatisticsMenuItem_ToolClick(object sender, ToolClickEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "miStatisticsMenuItem_ToolClick");

            StatisticsId selectedStatId = StatisticsId.UNKNOWN;
            ButtonTool bt = null;
            if (e != null)
            {
                bt = (ButtonTool)TM.Tools[e.Tool.Key];
            }

            if (bt != null && bt.Tag != null)
            {
                selectedStatId = (StatisticsId)Convert.ToInt32(bt.Tag);
            }

            SelectStatistics(selectedStatId);
        }

        /// <summary>
        /// The order matters. The old statistic's column layout must be stored under its NameResId
        /// before SelectedStatistics is replaced, and the new layout can only be loaded after the
        /// empty grid for the new statistic is created. Any exception is shown and logged rather
        /// than thrown, and the finally block restores the cursor, even on the early return.
        /// </summary>
        private void SelectStatistics(StatisticsId selectedStatId)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (!CheckServerConnection(true))
                {
                    // After a failed check the menu is shrunk and the panels are hidden, instead
                    // of loading a statistic.
                    DisableControls();
                    return;
                }

                SetStatusBar("");

                if (StatisticsFrmManager.I.SelectedStatistics != null)
                {
                    LocalPreferencesManager.I.storeGridColumnSettings(griStatResult, StatisticsFrmManager.I.SelectedStatistics.NameResId);
                    
                }

                unbindCurrentGridDS();

                StatisticsFrmManager.I.SelectedStatistics = StatisticsServerManager.I.GetStatistics(selectedStatId);

                grpStatisticsResult.Visible = true;

                // Removing the handler before adding it keeps a single subscription however often
                // statistics are switched; grid double-click handling is wired only for
                // DICTATION_JOB.
                if (StatisticsFrmManager.I.SelectedStatistics.Id == StatisticsId.DICTATION_JOB)
                {
                    try
                    {
                        griStatResult.ValidDoubleClick -= griStatResult_ValidDoubleClick;
                    }
                    catch
                    {
                    }

                    griStatResult.ValidDoubleClick += griStatResult_ValidDoubleClick;
                }
                else
                {
                    try
                    {
                        griStatResult.ValidDoubleClick -= griStatResult_ValidDoubleClick;
                    }
                    catch
                    {
                    }
                }

                // Same remove-then-add pattern, so column position changes are intercepted only
                // for amount-style views.
                if (StatisticsFrmManager.I.SelectedStatistics.ViewType == ViewType.AmountStat)
                {
                    try
                    {
                        griStatResult.BeforeColPosChanged -= grid_BeforeColPosChanged; //Fix C0036171
                    }
                    catch
                    {
                    }

                    griStatResult.BeforeColPosChanged += grid_BeforeColPosChanged; //Fix C0036171
                }
                else
                {
                    try
                    {
                        griStatResult.BeforeColPosChanged -= grid_BeforeColPosChanged;
                    }
                    catch
                    {
                    }
                }

                SetFilterControls();

                // For the current-user-in-file statistic the result group is hidden; for every
                // other statistic the save-as-report button is placed in the filtering group.
                if (StatisticsFrmManager.I.SelectedStatistics.Id == StatisticsId.IDS_ST_CURRENT_USER_IN_FILE) //PFCR0169051
                {
                    grpStatisticsResult.Visible = false;
                }
                else
                {
                    grpStatFiltering.Controls.Add(btnSaveAsReport);
                }
                // The visible-properties menu item is enabled only when the statistic has optional
                // columns to show or hide.
                if (StatisticsFrmManager.I.SelectedStatistics.OptionalColumns.Length > 0)
                {
                    TM.Tools["miVisibleProps"].SharedProps.Enabled = true;
                }
                else
                {
                    TM.Tools["miVisibleProps"].SharedProps.Enabled = false;
                }

                InitializeFilterMenuItem();
                // The empty grid is built from the optional columns before the saved layout is
                // applied, so the layout has columns to act on.
                StatisticsFrmManager.I.CreateEmptyGridByOptionalColumns(griStatResult);
                LocalPreferencesManager.I.loadGridColumnSettings(griStatResult, StatisticsFrmManager.I.SelectedStatistics.NameResId);
                griStatResult.Visible = true;
                SetTextOfRefreshControlFromResx(); //PFCR696739 #93
                ShowSelectedFilter();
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

        #endregion
        /// <summary>
        /// Returns early when there is no grid or nothing is bound. Otherwise it empties the items
        /// of every column value list that has items, then sets DataSource to null, which
        /// SelectStatistics needs before binding a new statistic.
        /// </summary>
        private void unbindCurrentGridDS()
        {
            if (griStatResult == null || griStatResult.DataSource == null)
            {
                return;
            }
            // unbind Value lists of columns from data source in case of causing "Object is currently in use elsewhere error"
            // when re-binding the data source to same grid
            var allColumns = griStatResult.Columns;
            if (allColumns != null && allColumns.Count > 0)
            {
                Action<UltraGridColumn> _unbindValueListsOfGridColumn =
                    (col) =>
                    {
                        if (col != null && col.ValueList != null && col.ValueList.ItemCount > 0)
                        {
                            (col.ValueList as ValueList).ValueListItems.Clear();
                        }
                    };
                allColumns.All.ForEach(
                    c => _unbindValueListsOfGridColumn(c as UltraGridColumn)
                );
            }

            griStatResult.DataSource = null;
        }
        /// <summary>
        /// Shrinks the menu to Statistics and Help, disables the visible-properties, refresh,
        /// export and chart tools, hides both panels, clears the status bar and hides the saved
        /// reports. Errors are shown and logged, not thrown.
        /// </summary>
        private void DisableControls()
        {
            Trace.LogEnter("StatisticsFrm", "DisableControls");

            try
            {
                ClearMenu();
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miStatistics"]);
                TM.Tools["miVisibleProps"].SharedProps.Enabled = false;
                TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miHelp"]);

                //Disable Tool buttons
                TM.Tools["miRefresh"].SharedProps.Enabled = false;
                TM.Tools["miExport"].SharedProps.Enabled = false;
                TM.Tools["miShowChart"].SharedProps.Enabled = false;

                grpStatisticsSetting.Visible = false;
                grpStatisticsResult.Visible = false;

                SetStatusBar("");

                ShowSavedReports(false);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Because IndexOf starts at the last index, only the final character is examined, so only
        /// a trailing dot is removed: "Totals." becomes "Totals" while "v1.2" stays as it is. For
        /// an empty string the start index is -1, so IndexOf throws and the catch returns the input
        /// unchanged; null is also returned unchanged.
        /// </summary>
        private string ReplaceDotInMenuItem(string menuText)
        {
            Trace.LogEnter("StatisticsFrm", "ReplaceDotInMenuItem");

            try
            {
                int dotpos = menuText.IndexOf('.', menuText.Length - 1);
                if (dotpos >= 0)
                {
                    return menuText.Substring(0, dotpos);
                }
                else
                {
                    return menuText;
                }
            }
            catch
            {
                return menuText;
            }
        }

        /// <summary>
        /// Shows the backend-connection-failed message, then shrinks the menu to Statistics and
        /// Help. Unlike DisableControls, it leaves the tool buttons, the panels and the status bar
        /// as they are.
        /// </summary>
        private void ShowDisconnectedMessage()
        {
            Trace.LogEnter("StatisticsFrm", "ShowDisconnectedMessage");

            StatisticsFrmManager.MsgBoxShow(
                this,
                EMCommonStrings.MESSAGE_CONNECTION_BACKEND_FAILED,
                EMStatisticsStrings.MESSAGE_CAPTION);

            ClearMenu();
            TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miStatistics"]);
            TM.Toolbars["menuStatistics"].Tools.Add(TM.Tools["miHelp"]);
        }
    }
}
