/*
 * Shows dictation rows of a DSFILELIST data set in an Infragistics grid and keeps their look in
 * step with the data. Initialize fills a table of value lists keyed by column name. setDS attaches
 * those lists to the matching columns and subscribes to the data set's row-updated event.
 * UpdateRowAppearance restyles a row when it is initialized or when its data row changes.
 * Initialize must run before the first setDS, because setDS and UpdateRowAppearance both read that
 * table. GridFilter items become band 0 column filters, sort changes become a sort string for
 * FolderDSManager, dropped files are screened by existence and extension, and a nested helper
 * caches shell icons per extension.
 */
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.ExtensionMethods;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// Extends WorklistGrid with dictation-specific behavior. Several overridden grid events wrap
    /// the base call in try/catch and only trace the exception, so a failure inside the grid's own
    /// handling is logged and does not propagate to the caller.
    /// </summary>
    public class FileListGrid : WorklistGrid
    {
        /// <summary>
        /// Set by setDS from whether the bound DICTATION table has a Priority column. While it is
        /// false, getPriority returns 0 instead of reading a column that is not there.
        /// </summary>
        protected bool m_bPriorityColumnExists;
        /// <summary>
        /// Compared against the lowercased extension from Path.GetExtension, which includes the
        /// leading dot, so entries must be lowercase and dotted, e.g. ".dss". Initialize and the
        /// property setter both store an empty array instead of null, so IsDraggedFileValid can
        /// iterate it.
        /// </summary>
        private string[] m_allowedDraggableExtensions;
        /// <summary>
        /// Column key to ValueList, filled once by Initialize and attached to columns by
        /// InitializeValueLists. The WL_MAIN_DOCUMENT_EXTENSION list keeps growing at runtime as
        /// UpdateRowAppearance meets new document extensions. Because the same instances are
        /// reattached on every setDS, items added there persist across data sets.
        /// </summary>
        private Hashtable m_valueLists;
        /// <summary>
        /// Gate for OnFilterRow: while false, rows are neither checked against the stored OR
        /// filters nor passed to the base filtering. SetFilter turns it off while rebuilding the
        /// column filters and turns it on again in its finally block.
        /// </summary>
        private bool m_bSetFilter;
        /// <summary>
        /// The band 0 column filters that received a condition in the last SetFilter. It is null
        /// after ClearFilter and is only read by OnFilterRow when the operator is Or.
        /// </summary>
        private ColumnFilter[] m_columnFilters;
        /// <summary>
        /// Reset to And by ClearFilter and taken from the GridFilter by SetFilter. When it is Or,
        /// OnFilterRow evaluates each row itself against m_columnFilters.
        /// </summary>
        private FilterLogicalOperator m_columnFilterLogicalOperator;

        public static Color HeaderGradientStart = Color.FromArgb(130, 161, 225);


        /// <summary>
        /// Raised through BeginInvoke in OnValidFilesDragDropped, so handlers run on a thread-pool
        /// thread and must marshal any UI work back to the control.
        /// </summary>
        internal event ValidFileSetDragDroppedHandler ValidFilesDragDropped;

        /// <summary>
        /// Raised after a data-set row update has been applied to the grid row's appearance, with
        /// that grid row as the argument.
        /// </summary>
        internal event DictationGridRowUpdatedEventHandler DictationGridRowUpdated;

        /// <summary>
        /// Raised right after the base layout initialization, so subscribers see the columns of the
        /// freshly bound data source.
        /// </summary>
        internal event InitializeLayoutEventHandler AfterInitializeLayout;

        /// <summary>
        /// The constructor only traces. The value lists, drag handlers and template are set up
        /// later by Initialize.
        /// </summary>
        public FileListGrid()
          : base()
        {
            Trace.LogEnter("FileListGrid", "FileListGrid");
        }

        /// <summary>
        /// Binds a new data set. The priority flag is computed from the first table before
        /// base.setDS. The row-updated handler is then moved to the bound DSFILELIST, and the
        /// prepared value lists are attached to the columns of the new layout.
        /// </summary>
        internal override void setDS(DataSet ds)
        {
            Trace.LogEnter("FileListGrid", "setDS");
            // The as-cast yields null when the first table is not a DICTATIONDataTable, which
            // leaves m_bPriorityColumnExists false.
            DSFILELIST.DICTATIONDataTable table = ds.Tables[0] as DSFILELIST.DICTATIONDataTable;

            m_bPriorityColumnExists = false;
            if (table != null)
            {
                m_bPriorityColumnExists = table.Columns.Contains("Priority");
            }

            // Runs before the handler work below, because BoundFileListDS reads DataSource, which
            // reflects the data set that the base call binds.
            base.setDS(ds);

            DSFILELIST ds2 = this.BoundFileListDS;
            if (ds2 != null)
            {
                // Removing the handler before adding it keeps a single subscription when the same
                // data set is bound again. Removing a handler that was never added is a no-op for
                // .NET events.
                this.UnregisterDataSetEventHandlers();
                ds2.DictationDataRowUpdated += new DSFILELIST.DictationDataRowUpdatedEventHandler(this.onFileListDS_DictationDataRowUpdated);
            }
            // This depends on Initialize having created m_valueLists; otherwise the enumeration of
            // its keys fails on null.
            this.InitializeValueLists();
        }

        /// <summary>
        /// Detaches onFileListDS_DictationDataRowUpdated from the currently bound DSFILELIST and
        /// does nothing when none is bound. Any exception from the event removal is swallowed, so
        /// the method can be called in any state.
        /// </summary>
        internal void UnregisterDataSetEventHandlers()
        {
            Trace.LogEnter("FileListGrid", "UnregisterDataSetEventHandlers");
            if (this.BoundFileListDS != null)
            {
                try
                {
                    this.BoundFileListDS.DictationDataRowUpdated -= new DSFILELIST.DictationDataRowUpdatedEventHandler(this.onFileListDS_DictationDataRowUpdated);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Traces and swallows exceptions from the base row-activation handling instead of letting
        /// them leave the event.
        /// </summary>
        protected override void OnAfterRowActivate()
        {
            Trace.LogEnter("FileListGrid", "OnAfterRowActivate");
            try
            {
                base.OnAfterRowActivate();
            }
            catch (Exception e)
            {
                Trace.LogError("FileListGrid.OnAfterRowActivate: " + e.ToString(), null);
            }
        }

        /// <summary>
        /// Same pattern as the other wrappers: the base handling of a row scroll region resize runs
        /// inside try/catch and failures are only traced.
        /// </summary>
        protected override void OnAfterRowRegionSize(RowScrollRegionEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnAfterRowRegionSize");
            try
            {
                base.OnAfterRowRegionSize(e);
            }
            catch (Exception exc)
            {
                Trace.LogError("FileListGrid.OnAfterRowRegionSize: " + exc.ToString(), null);
            }
        }

        /// <summary>
        /// Column scroll region resizes are wrapped the same way; an exception from the base
        /// handler is logged and dropped.
        /// </summary>
        protected override void OnAfterColRegionSize(ColScrollRegionEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnAfterColRegionSize");
            try
            {
                base.OnAfterColRegionSize(e);
            }
            catch (Exception exc)
            {
                Trace.LogError("FileListGrid.OnAfterColRegionSize: " + exc.ToString(), null);
            }
        }

        /// <summary>
        /// Runs for every row the grid creates or reinitializes. It first upgrades the SR flag of
        /// Dragon-type file names, then runs the base initialization, and finally restyles the row.
        /// </summary>
        protected override void OnInitializeRow(InitializeRowEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnInitializeRow");

            // In the designer only the base handler runs, since the cell lookups and value lists
            // below exist only at runtime.
            if (this.DesignMode)
            {
                //There's no sense to continue processing if we're not even in runtime mode
                base.OnInitializeRow(e);//this is okay because we're not at runtime mode
                return;
            }

            try
            {
                // IsSRDictation is set to true when DirectoryHelper classifies the WL_FILENAME
                // text as a Dragon dictation and the flag is still false. A DBNull value fails the
                // bool cast, and a missing column fails the lookup; in both cases the empty catch
                // leaves the row unchanged.
                if (DirectoryHelper.IsDragonDictation(e.Row.Cells["WL_FILENAME"].Text) && !(bool)e.Row.Cells["IsSRDictation"].Value)
                {
                    // converting a non SR dictation to SR
                    e.Row.Cells["IsSRDictation"].Value = true;
                }
            }
            catch
            {
            }

            try
            {
                base.OnInitializeRow(e);
            }
            catch (Exception exc)
            {
                Trace.LogError("FileListGrid.OnInitializeRow: " + exc.ToString(), null);
            }

            // Called outside the try blocks and without a data row, so UpdateRowAppearance looks
            // the DICTATIONRow up itself from the grid row.
            UpdateRowAppearance(e.Row, null, false);
        }

        protected override void OnBeforeRowActivate(RowEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnBeforeRowActivate");
            try
            {
                base.OnBeforeRowActivate(e);
            }
            catch (Exception exc)
            {
                Trace.LogError("FileListGrid.OnBeforeRowActivate: " + exc.ToString(), null);
            }
        }

        /// <summary>
        /// Blocks column selection. A selection change whose new selections include any column is
        /// cancelled as a whole, while changes that select only rows or cells go through unchanged.
        /// </summary>
        protected override void OnBeforeSelectChange(BeforeSelectChangeEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnBeforeSelectChange");

            if (e.NewSelections.Columns.Count > 0)
            {
                e.Cancel = true;
                // ignore the selection
            }

            base.OnBeforeSelectChange(e);
        }

        /// <summary>
        /// Painting exceptions from the base control are traced and swallowed, so a single failed
        /// paint does not escape OnPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnPaint");

            try
            {
                base.OnPaint(e);
            }
            catch (Exception exc) 
            {
                Trace.LogError("FileListGrid.OnPaint: " + exc.ToString(), null);
            }

        }

        /// <summary>
        /// After the base has updated the band's sort indicators, and only when AutoApplySorting is
        /// on, the sort is pushed to the data source through reapplySorting.
        /// </summary>
        protected override void OnAfterSortChange(BandEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnAfterSortChange");

            base.OnAfterSortChange(e);

            if (this.AutoApplySorting)
            {
                Trace.Log("OnAfterSortChange");
                this.reapplySorting(e.Band);
            }
        }

        /// <summary>
        /// Replaces the grid's filters with those of a GridFilter. ClearFilter empties every band 0
        /// column filter. Each item whose UniqueID names an existing column filter then adds its
        /// condition there, and the filter's AND/OR operator is set on that column filter. Items
        /// with no matching column filter are skipped. Errors are shown to the user.
        /// </summary>
        internal void SetFilter(Common.Filtering.GridFilter filter)
        {
            Trace.LogEnter("FileListGrid", "SetFilter");

            ClearFilter();
            // Keeps OnFilterRow inactive while the conditions are only partly added, so rows are
            // not judged against an incomplete filter set.
            m_bSetFilter = false;

            try
            {
                ColumnFilter columnFilter = null;

                // A null filter, or one without items, ends here with every column filter cleared
                // and the operator left at And from ClearFilter.
                if (filter != null && filter.FilterItems != null && filter.FilterItems.Length > 0)
                {
                    m_columnFilterLogicalOperator = filter.LogicalOperator ==
                        Common.Filtering.FilterLogicalOperatorEnum.AND ? FilterLogicalOperator.And : FilterLogicalOperator.Or;

                    List<ColumnFilter> appliedColumnFilters = new List<ColumnFilter>();

                    for (int i = 0; i < filter.FilterItems.Length; i++)
                    {
                        Common.Filtering.GridFilterItem gridFilterItem = filter.FilterItems[i];

                        if (this.DisplayLayout.Bands[0].ColumnFilters.IndexOf(gridFilterItem.UniqueID) != -1)
                        {
                            columnFilter = this.DisplayLayout.Bands[0].ColumnFilters[gridFilterItem.UniqueID];

                            // When the last item matches, filtering is switched back on just
                            // before its condition is added. The finally block sets the flag again
                            // in every case.
                            if (i == (filter.FilterItems.Length - 1))
                            {
                                m_bSetFilter = true;
                            }

                            // The item builds its condition from the band column with the same
                            // key, so a UniqueID has to be both a column filter key and a column
                            // key.
                            columnFilter.FilterConditions.Add(gridFilterItem.GetFilterCondition(this.DisplayLayout.Bands[0].Columns[gridFilterItem.UniqueID]));
                            columnFilter.LogicalOperator = m_columnFilterLogicalOperator;

                            appliedColumnFilters.Add(columnFilter);
                        }
                    }

                    // Holds only the matched column filters. A column appears once for each
                    // matching item, so two items on the same column put that column filter in the
                    // array twice.
                    m_columnFilters = appliedColumnFilters.ToArray();
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                // Runs even after an exception or a null filter, so filtering is enabled again
                // whatever happened above.
                m_bSetFilter = true;
            }
        }

        /// <summary>
        /// Resets the stored OR data and empties all band 0 column filters. An exception is shown
        /// to the user, and the stored fields keep whatever was assigned before the failure.
        /// </summary>
        internal void ClearFilter()
        {
            Trace.LogEnter("FileListGrid", "ClearFilter");

            try
            {
                m_columnFilters = null;
                m_columnFilterLogicalOperator = FilterLogicalOperator.And;
                this.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// With an Or operator, the row is kept when it meets any of the collected column filters.
        /// For example, with conditions on two columns, X = 1 OR Y = 2, a row with X = 1 and Y = 5
        /// stays visible. The base handler still runs afterwards. With And, only the grid's own
        /// column filtering applies.
        /// </summary>
        protected override void OnFilterRow(FilterRowEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnFilterRow");

            if (m_bSetFilter)
            {
                if (m_columnFilterLogicalOperator == FilterLogicalOperator.Or)
                {
                    if ((m_columnFilters != null) && (m_columnFilters.Length > 0))
                    {
                        try
                        {
                            // If MeetsCriteria throws, RowFilteredOut keeps the value the grid had
                            // already given it.
                            e.RowFilteredOut = !e.Row.MeetsCriteria(m_columnFilters, m_columnFilterLogicalOperator);
                        }
                        catch { }
                    }
                }

                base.OnFilterRow(e);
            }
        }

        #region Properties

        /// <summary>
        /// Assigning null stores an empty array, which makes every dragged file invalid.
        /// </summary>
        internal string[] AllowedDraggableExtensions
        {
            get
            {
                return m_allowedDraggableExtensions;
            }

            set
            {
                if (value != null)
                {
                    m_allowedDraggableExtensions = value;
                }
                else
                {
                    m_allowedDraggableExtensions = new string[] { };
                }
            }
        }

        /// <summary>
        /// Returns null when the DataSource is not a DSFILELIST, e.g. when nothing is bound yet.
        /// </summary>
        internal DSFILELIST BoundFileListDS
        {
            get
            {
                if (this.DataSource != null)
                {
                    return this.DataSource as DSFILELIST;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns null when the base's selected data row is missing or is not a DICTATIONRow.
        /// </summary>
        internal DSFILELIST.DICTATIONRow SelectedDictationRow
        {
            get
            {
                return this.SelectedDataRow as DSFILELIST.DICTATIONRow;
            }
        }

        /// <summary>
        /// Returns the FILESPEC of each selected row whose data row is a DICTATIONRow. With no
        /// selection it returns null rather than an empty list. If every selected row is skipped,
        /// the list is empty.
        /// </summary>
        internal List<string> SelectedDictationKeys
        {
            get
            {
                List<string> dictationKeys = null;

                if (this.SelectedRows.Count > 0)
                {
                    dictationKeys = new List<string>();

                    DSFILELIST.DICTATIONRow row;
                    foreach (UltraGridRow aRow in this.SelectedRows)
                    {
                        row = this.getDataRowOfGridRow(aRow) as DSFILELIST.DICTATIONRow;
                        if (row != null)
                        {
                            dictationKeys.Add(row.FILESPEC);
                        }
                    }
                }

                return dictationKeys;
            }
        }

        /// <summary>
        /// These column getters look the column up by key on every call. Those without an Exists
        /// check or a catch assume the column is present in the current layout.
        /// </summary>
        private UltraGridColumn GridColExtension
        {
            get
            {
                return this.Columns["WL_EXTENSION"];
            }
        }

        private UltraGridColumn GridColLocked
        {
            get
            {
                return this.Columns["WL_LOCKED"];
            }
        }

        private UltraGridColumn GridColHasSpecialInstruction
        {
            get
            {
                return this.Columns["WL_HASSPECINSTR"];
            }
        }

        private UltraGridColumn GridColEncrypted
        {
            get
            {
                return this.Columns["Encrypted"];
            }
        }

        /// <summary>
        /// Exists is checked first, so a data set without this column yields null instead of a
        /// failed indexer lookup.
        /// </summary>
        private UltraGridColumn GridColSrDictation
        {
            get
            {
                if (!this.Columns.Exists("IsSrDictation"))
                {
                    return null;
                }
                return this.Columns["IsSrDictation"];
            }
        }

        private UltraGridColumn GridColQueuedForSr
        {
            get
            {
                if (!this.Columns.Exists("IsQueuedForRecognition"))
                {
                    return null;
                }
                return this.Columns["IsQueuedForRecognition"];
            }
        }

        internal UltraGridColumn GridColQueuedForSrBy
        {
            get
            {
                if (!this.Columns.Exists("QueuedForRecognitionBy"))
                {
                    return null;
                }
                return this.Columns["QueuedForRecognitionBy"];
            }
        }

        private UltraGridColumn GridColDelivery
        {
            get
            {
                return this.Columns["WL_HASDELIVERYINFO"];
            }
        }

        /// <summary>
        /// Where the other optional columns check Exists first, this one catches the failed lookup
        /// and returns null.
        /// </summary>
        private UltraGridColumn GridColDocumentExtension
        {
            get
            {
                try
                {
                    return this.Columns["WL_MAIN_DOCUMENT_EXTENSION"];
                }
                catch
                {
                    // column may not be present
                    return null;
                }
            }
        }

        /// <summary>
        /// The getter maps the DictationId of each selected row to null and gives the active row's
        /// id the value true, so the setter can restore both the selection and the active row
        /// later. For example, selected ids 7 and 9 with 9 active give {7: null, 9: true}. An
        /// active row outside the selection is added with true.
        /// </summary>
        internal Dictionary<object, object> SelectedDictationIDs
        {
            get
            {
                Trace.LogDebug("FrmWorkListMain.SelectedDictationIDs_getter");
                SelectedRowsCollection äSelectedRows = this.SelectedRows;
                Dictionary<object, object> äDictationInfos = new Dictionary<object, object>(äSelectedRows.Count);

                // Any failure stops the loop and is traced, and the ids collected so far are
                // returned. Failures include a row not backed by a DICTATIONRow, a null id, or a
                // duplicate id, since Dictionary.Add throws on those.
                try
                {
                    for (int i = 0; i < äSelectedRows.Count; i++)
                    {
                        object äDictationID =
                            ((äSelectedRows[i].ListObject as DataRowView)
                                 .Row as DSFILELIST.DICTATIONRow)["DictationId"];

                        äDictationInfos.Add(äDictationID, null);
                    }

                    UltraGridRow äActiveRow = this.ActiveRow;
                    if (äActiveRow != null)
                    {
                        object äActiveDictationID =
                            ((äActiveRow.ListObject as DataRowView)
                                 .Row as DSFILELIST.DICTATIONRow)["DictationId"];

                        äDictationInfos[äActiveDictationID] = true;
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }

                return äDictationInfos;
            }

            // The setter scans the top-level Rows for ids contained in value, gathers the matching
            // rows, and activates each row whose entry is non-null. A null or empty dictionary
            // changes nothing.
            set
            {
                Trace.LogDebug("FrmWorkListMain.SelectedDictationIDs_setter");

                try
                {
                    if ((value != null) && (value.Count > 0))
                    {
                        List<UltraGridRow> äSelectedRows = new List<UltraGridRow>(value.Count);
                        UltraGridRow äGridRow;

                        object äDictationID;

                        for (int i = 0; i < this.Rows.Count; i++)
                        {
                            äGridRow = this.Rows[i];
                            äDictationID = ((äGridRow.ListObject as DataRowView).Row as DSFILELIST.DICTATIONRow)["DictationId"];

                            // Rows whose id is null or an empty string are never selected, even
                            // when the dictionary holds such a key.
                            if (value.ContainsKey(äDictationID) && äDictationID != null && äDictationID.ToString().Length > 0)
                            {
                                äSelectedRows.Add(äGridRow);

                                // If several entries are non-null, the last matching row in grid
                                // order ends up active, because each match reassigns ActiveRow.
                                if ((value[äDictationID] != null) && (!ReferenceEquals(this.ActiveRow, äGridRow)))
                                {
                                    this.ActiveRow = äGridRow;
                                }
                            }
                        }

                        // When no row matches, the current selection is left as it was.
                        if (äSelectedRows.Count > 0)
                        {
                            bool bSameDictationIDs = false;

                            // bSameDictationIDs becomes true when the new set differs from the
                            // current selection, either by count or by a selected row missing from
                            // the new list. Only then is the selection replaced, so an identical
                            // selection is not reset.
                            if (äSelectedRows.Count != this.SelectedRows.Count)
                            {
                                bSameDictationIDs = true;
                            }
                            else
                            {
                                foreach (UltraGridRow aGridRow in this.SelectedRows)
                                {
                                    if (!äSelectedRows.Contains(aGridRow))
                                    {
                                        bSameDictationIDs = true;
                                        break;
                                    }
                                }
                            }

                            if (bSameDictationIDs)
                            {
                                // Assigning All replaces the whole selection in a single step
                                // rather than adding rows one by one.
                                this.SelectedRows.All = äSelectedRows.ToArray();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// Restyles one grid row from its DICTATIONRow. Locked rows and status value 10 are drawn
        /// transparent and disabled, and other rows are reset. Rows queued for recognition get a
        /// green back color, and the text color comes from INNER_COLOR. A new document extension
        /// gains a value-list item with its shell icon, and the SpeechKit result text is filled in.
        /// Callers may pass the data row to skip the lookup.
        /// </summary>
        internal virtual void UpdateRowAppearance(UltraGridRow gridRow,
          DSFILELIST.DICTATIONRow dataRowOfGridRow, bool bForceRedraw)
        {
            Trace.LogEnter("FileListGrid", "UpdateRowAppearance");

            // Rows that are null or already disposed are ignored, because their appearance can no
            // longer be set.
            if (gridRow == null || gridRow.Disposed)
            {
                return;
            }

            // A call from another thread is re-run on the control's thread through Invoke, which
            // blocks the caller until the restyle is done.
            if (this.InvokeRequired)
            {
                Invoke(new DelUpdateRowAppearance(UpdateRowAppearance), new object[] { gridRow, dataRowOfGridRow, bForceRedraw });
                return;
            }

            try
            {
                DSFILELIST.DICTATIONRow gridRowsDataRow = dataRowOfGridRow != null ?
                  dataRowOfGridRow : this.getDataRowOfGridRow(gridRow) as DSFILELIST.DICTATIONRow;

                // Each call starts the row as editable, so a row that was disabled earlier becomes
                // editable again once it no longer qualifies.
                gridRow.Activation = Activation.AllowEdit;

                if (gridRowsDataRow != null)
                {
                    int nStatus;

                    // Status is parsed from the cell value's text. A DBNull value gives an empty
                    // string, which fails parsing, so only LOCKED decides in that case.
                    if (gridRowsDataRow.LOCKED ||
                        (int.TryParse(gridRow.Cells["Status"].Value.ToString(), out nStatus) 
                           && nStatus == 10))
                    {
                        // Each setting sits in its own try block, so a failing property does not
                        // skip the remaining ones.
                        try
                        {
                            gridRow.Appearance.ForegroundAlpha = Alpha.Transparent;
                        }
                        catch { }

                        try
                        {
                            gridRow.Appearance.AlphaLevel = 100;
                        }
                        catch { }

                        try
                        {
                            gridRow.Activation = Activation.Disabled;
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            // Only the values this method sets, an AlphaLevel of 100 and a
                            // Transparent foreground, are reset, which leaves other alpha settings
                            // untouched.
                            if (gridRow.Appearance.AlphaLevel == 100)
                            {
                                gridRow.Appearance.ResetAlphaLevel();
                            }
                        }
                        catch { }

                        try
                        {
                            if (gridRow.Appearance.ForegroundAlpha == Alpha.Transparent)
                            {
                                gridRow.Appearance.ResetForegroundAlpha();
                            }
                        }
                        catch { }
                    }

                    bool queuedForSR = false;
                    // The queued flag is parsed from the cell text; text that does not parse
                    // leaves queuedForSR false, so the back color is reset.
                    Boolean.TryParse(gridRow.Cells["IsQueuedForRecognition"].Value.ToString(), out queuedForSR);

                    if (queuedForSR)
                    {
                        try
                        {
                            gridRow.Appearance.BackColor = Color.FromArgb(217, 245, 212); // pastel green
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            gridRow.Appearance.ResetBackColor();
                        }
                        catch { }
                    }

                    try
                    {
                        // The text color follows the data row's INNER_COLOR on every update,
                        // overriding any earlier fore color.
                        gridRow.Appearance.ForeColor = gridRowsDataRow.INNER_COLOR;
                    }
                    catch { }

                    // Save the icon of the first file in the FolderInfo
                    // for this extension.
                    ValueList docExtensionsValueList = (ValueList)m_valueLists["WL_MAIN_DOCUMENT_EXTENSION"];

                    // An item is added when the icon cache lacks the extension or the value list
                    // lacks it. An empty extension counts as loaded, and Initialize already seeded
                    // the list with "". For example, the first ".doc" row adds a ".doc" item and
                    // caches its icon, and later ".doc" rows find both and skip this block.
                    if (!FileIconIdentifier.isLoadedIcon(gridRowsDataRow.MAIN_DOCUMENT_EXTENSION) ||
                        (!docExtensionsValueList.ValueListItems.Contains(gridRowsDataRow.MAIN_DOCUMENT_EXTENSION)))
                    {
                        ValueListItem valueListItem = docExtensionsValueList.ValueListItems.Add(gridRowsDataRow.MAIN_DOCUMENT_EXTENSION);
                        try
                        {
                            // The icon comes from the row's actual document file, built as
                            // FILEPATH plus FILENAME plus the extension. getIcon can return null
                            // for a missing file, leaving the item without a picture.
                            valueListItem.Appearance.Image = FileIconIdentifier.getIcon(
                              Path.Combine(gridRowsDataRow.FILEPATH,
                                           gridRowsDataRow.FILENAME + gridRowsDataRow.MAIN_DOCUMENT_EXTENSION));
                            valueListItem.DisplayText = gridRowsDataRow.MAIN_DOCUMENT_EXTENSION;
                        }
                        catch { }
                    }

                    // Only rows with delivery information get the hand cursor on their
                    // WL_HASDELIVERYINFO cell.
                    if (gridRowsDataRow.INNER_ISDELIVERY)
                    {
                        gridRow.Cells[GridColDelivery].Appearance.Cursor = System.Windows.Forms.Cursors.Hand;
                    }
                    
                    // Runs for every row with a data row; it skips rows whose data set lacks the
                    // SpeechKit result columns.
                    SetSpeechKitOfflineSRLastResult(gridRow);
                }

                // With bForceRedraw the row's UI element and its children are invalidated so the
                // new look is painted at once. A row without a UI element is skipped.
                if (bForceRedraw)
                {
                    UIElement äUIElement = gridRow.GetUIElement();
                    if (äUIElement != null)
                    {
                        try
                        {
                            äUIElement.Invalidate(true);
                        }
                        catch { }
                    }
                }
            }
            catch (RowNotInTableException) 
            {
                // Not throwing an exception in release mode when row was deleted from the collection
            }
        }
        /// <summary>
        /// Replaces a non-zero SELiveLastDictationErrorCode that is not a defined
        /// SpeechLiveServiceRejectReasonCode with Unknown, so the cell shows the Unknown item's
        /// text. A null or DBNull value means no code has arrived yet and is left alone. The value
        /// 0 is kept and matches the empty item of the value list.
        /// </summary>
        private void SetLastDictationErrorCode(UltraGridRow gridRow)
        {
            Trace.LogEnter(nameof(FileListGrid), "SetLastDictationError");
            try
            {
                if (gridRow.Cells.IndexOf("SELiveLastDictationErrorCode") != -1)
                {
                    var lastDictationErrorCodeValue = gridRow.Cells["SELiveLastDictationErrorCode"].Value;
                    // Ts not checked yet (error code not received)
                    if (lastDictationErrorCodeValue != null && !Convert.IsDBNull(lastDictationErrorCodeValue))
                    {
                        // The unboxing cast succeeds only when the cell holds the enum or its
                        // underlying integer type. Any other type throws, and the exception is
                        // logged by the catch below.
                        SpeechLiveServiceRejectReasonCode lastDictationErrorCode = 
                            (SpeechLiveServiceRejectReasonCode)lastDictationErrorCodeValue;
                        // Unknown code
                        var knownErrorCodes = Enum.GetValues(typeof(SpeechLiveServiceRejectReasonCode)).Cast<SpeechLiveServiceRejectReasonCode>();
                        if ((lastDictationErrorCode != (SpeechLiveServiceRejectReasonCode)0) &&
                            !knownErrorCodes.Contains(lastDictationErrorCode))
                        {
                            gridRow.Cells["SELiveLastDictationErrorCode"].Value = 
                                SpeechLiveServiceRejectReasonCode.Unknown;
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                Trace.LogError("The following error occured when reading value of SELiveLastDictationErrorCode:");
                Trace.LogError(exc);
            }
        }

        /// <summary>
        /// Converts the numeric SRServerRecognitionResultCode into localized text through
        /// SpeechKitResultCodeHelper and writes it to SpeechKit_OfflineSR_LastResultText. It runs
        /// only when both the code and text columns exist, and skips rows whose code is null or
        /// DBNull. A failed cast or a missing target column is logged.
        /// </summary>
        private void SetSpeechKitOfflineSRLastResult(UltraGridRow gridRow)
        {
            Trace.LogEnter(nameof(FileListGrid), nameof(SetSpeechKitOfflineSRLastResult));
            try
            {
                if (gridRow.Cells.IndexOf("SRServerRecognitionResultCode") != -1
                    && gridRow.Cells.IndexOf("SRServerRecognitionResultText") != -1)
                {
                    var lastResultCodeValue = gridRow.Cells["SRServerRecognitionResultCode"].Value;

                    if (lastResultCodeValue != null && !Convert.IsDBNull(lastResultCodeValue))
                    {
                        string lastResultText = SpeechKitResultCodeHelper.ConvertSpeechKitResultCodeToLocalizedString((int)lastResultCodeValue);
                        gridRow.Cells["SpeechKit_OfflineSR_LastResultText"].Value = lastResultText;
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.LogError("The following error occured when reading value of Nuance.SpeechAnywhere.ErrorReason:");
                Trace.LogError(exc);
            }
        }

        #region Private Methods

        /// <summary>
        /// The event is raised asynchronously, and this method returns without waiting for the
        /// handlers. It is raised even when the array of valid names is empty.
        /// </summary>
        internal void OnValidFilesDragDropped(string[] draggedFileNames, bool bDeleteSourceFiles, bool bFromOutside)
        {
            Trace.LogEnter("FileListGrid", "OnValidFilesDragDropped", "{0}, {1}", bDeleteSourceFiles, bFromOutside);

            if (ValidFilesDragDropped != null)
            {
                ValidFilesDragDropped.BeginInvoke(draggedFileNames, bDeleteSourceFiles, bFromOutside, null, null);
            }
        }

        /// <summary>
        /// A file is valid only if DirectoryHelper finds it on disk and its lowercased extension
        /// equals an allowed entry. For example, "Memo.DSS" gives ".dss" and passes only when
        /// ".dss" is in the list.
        /// </summary>
        internal bool IsDraggedFileValid(string draggedFileName)
        {
            Trace.LogEnter("FileListGrid", "IsDraggedFileValid", "{0}", draggedFileName);

            string aMediaFileExt = Path.GetExtension(draggedFileName).ToLower();

            if (DirectoryHelper.CommonFastFileExists(draggedFileName, FileExistsCheckMethod.FileExists))
            {
                foreach (string allowedExt in this.m_allowedDraggableExtensions)
                {
                    if (aMediaFileExt == allowedExt)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads Priority as an int only when setDS found that column. Otherwise every row has
        /// priority 0.
        /// </summary>
        protected int getPriority(DSFILELIST.DICTATIONRow dr)
        {
            Trace.LogEnter("FileListGrid", "getPriority");

            int priority = 0;
            if (m_bPriorityColumnExists)
            {
                priority = (int)dr["Priority"];
            }

            return priority;
        }

        /// <summary>
        /// Each new data source lays the grid out again: after the base layout, AfterInitializeLayout
        /// lets the file list's controller show the columns as the user's settings say.
        /// </summary>
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnInitializeLayout");
            base.OnInitializeLayout(e);
            OnAfterInitializeLayout(e);
        }

        /// <summary>
        /// Subclasses can override this to act after layout. The base implementation raises
        /// AfterInitializeLayout only when a handler is attached.
        /// </summary>
        protected virtual void OnAfterInitializeLayout(InitializeLayoutEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "OnAfterInitializeLayout");

            if (AfterInitializeLayout != null)
            {
                AfterInitializeLayout(this, e);
            }
        }

        #region File Icon Extract Class

        /// <summary>
        /// Caches one small shell icon per extension in a static Hashtable shared by all grids, so
        /// each extension's icon is read from the shell once per process.
        /// </summary>
        class FileIconIdentifier
        {
            /// <summary>
            /// Constant used to get the icon of the file
            /// See declaration for SHGetFileInfo
            /// </summary>
            public const uint SHGFI_ICON = 0x000000100;     // get icon

            /// <summary>
            /// Constant used to get the large size icon of the file
            /// See declaration for SHGetFileInfo
            /// </summary>
            public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon

            /// <summary>
            /// Constant used to get the small size icon of the file
            /// See declaration for SHGetFileInfo
            /// </summary>
            public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon

            /// <summary>
            /// Retrieves information about an object in the file system, such as a file, folder, directory, or drive root.
            /// </summary>
            /// <param name="pszPath">
            /// A pointer to a null-terminated string of maximum length MAX_PATH that contains the path.
            /// </param>
            /// <param name="dwFileAttributes">
            /// A combination of one or more file attribute flags.
            /// If uFlags does not include the SHGFI_USEFILEATTRIBUTES value, this parameter is ignored.
            /// </param>
            /// <param name="psfi">
            /// A pointer to a SHFILEINFO structure to receive the file information.
            /// </param>
            /// <param name="cbSizeFileInfo">
            /// The size, in bytes, of the SHFILEINFO structure pointed to by the psfi parameter.
            /// </param>
            /// <param name="uFlags">
            /// The flags that specify the file information to retrieve.
            /// </param>
            /// <returns>
            /// Icon
            /// </returns>
            [DllImport("shell32.dll")]
            public static extern IntPtr SHGetFileInfo(string pszPath,
                                                      uint dwFileAttributes,
                                                      ref SHFILEINFO psfi,
                                                      uint cbSizeFileInfo,
                                                      uint uFlags);

            /// <summary>
            /// This structure will contain information about the file any file or folder in the file system.  
            /// It is used with the SHGetFileInfo API call
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            public struct SHFILEINFO
            {
                public IntPtr hIcon;                      // icon
                public IntPtr iIcon;                      // icon index
                public uint dwAttributes;                 // SFGAO_ flags
                /// <summary>
                /// The fixed-length inline buffers give the structure the size Windows expects,
                /// which Marshal.SizeOf reports and getIcon passes as cbSizeFileInfo.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string szDisplayName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
                public string szTypeName;
            };

            /// <summary>
            /// Frees an icon handle from SHGetFileInfo. getIcon calls it after copying the icon
            /// into a managed bitmap.
            /// </summary>
            [DllImport("user32.dll")]
            public static extern bool DestroyIcon(IntPtr icon);

            #region Private Methods

            /// <summary>
            /// Keys are extensions as Path.GetExtension returns them, with the dot. The default
            /// Hashtable comparer is case-sensitive, so ".DOC" and ".doc" are cached separately.
            /// </summary>
            private static Hashtable m_htKnownExtensions = new Hashtable();

            internal FileIconIdentifier()
            {
                Trace.LogEnter("FileIconIdentifier", "FileIconIdentifier");
            }

            /// <summary>
            /// An empty extension counts as loaded, so rows without a document extension never
            /// trigger an icon lookup in UpdateRowAppearance.
            /// </summary>
            internal static bool isLoadedIcon(string sExtension)
            {
                Trace.LogEnter("FileIconIdentifier", "isLoadedIcon", "{0}", sExtension);

                if (sExtension == "")
                {
                    return true;
                }

                return m_htKnownExtensions.Contains(sExtension);
            }

            /// <summary>
            /// Looks in the cache first. An extension without a registry class falls back to the
            /// generic main-document image. A missing file gives null. Otherwise the small icon is
            /// read from the shell, converted to a bitmap, and cached.
            /// </summary>
            internal static Image getIcon(string sFilePath)
            {
                Trace.LogEnter("FileIconIdentifier", "getIcon", "{0}", sFilePath);

                try
                {
                    string aExtension = Path.GetExtension(sFilePath);

                    if (m_htKnownExtensions.ContainsKey(aExtension))
                    {
                        return m_htKnownExtensions[aExtension] as Image;
                    }
                    else
                    {
                        // The fallback image is returned without being cached, so the registry is
                        // checked again for the next row with this extension.
                        if (Registry.ClassesRoot.OpenSubKey(aExtension) == null)
                        {
                            return WLResources.ColumnMainDocument;
                        }
                        else
                        {
                            // A missing file returns null without caching anything, so a later row
                            // with an existing file can still load the icon.
                            if (!DirectoryHelper.CommonFastFileExists(sFilePath, FileExistsCheckMethod.FileExists))
                            {
                                return null;
                            }

                            SHFILEINFO shfi = new SHFILEINFO();
                            // SHGFI_ICON combined with SHGFI_SMALLICON asks for a small icon
                            // handle, returned in shfi.hIcon.
                            IntPtr hICON = FileListGrid.FileIconIdentifier.SHGetFileInfo(sFilePath,
                                                               0,
                                                               ref shfi,
                                                               (uint)Marshal.SizeOf(shfi),
                                                               SHGFI_ICON |
                                                               SHGFI_SMALLICON);

                            // ToBitmap makes a managed copy, which is why the native handle can be
                            // destroyed right afterwards. The ContainsKey check above keeps Add
                            // from meeting a duplicate key on this path.
                            m_htKnownExtensions.Add(aExtension, System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap());
                            FileListGrid.FileIconIdentifier.DestroyIcon(shfi.hIcon);

                            return m_htKnownExtensions[aExtension] as Image;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is shown to the user, and null is returned so the value-list
                    // item simply has no picture.
                    ErrorHelper.ShowErrorMessage(ex);
                    return null;
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Builds a sort string from the band's sorted columns in order. For example, Author
        /// ascending then Status descending gives "[Author] ASC, [Status] DESC". Columns without a
        /// sort direction are skipped. Nothing happens while FolderDSManager.I is null.
        /// </summary>
        public override void reapplySorting(UltraGridBand band)
        {
            Trace.LogEnter("FileListGrid", "reapplySorting");

            if (FolderDSManager.I == null)
            {
                return;
            }

            bool colsExist = false;
            string sort = "";

            foreach (UltraGridColumn col in band.SortedColumns)
            {
                if (col.SortIndicator == SortIndicator.Ascending || col.SortIndicator == SortIndicator.Descending)
                {
                    // colsExist adds the ", " separator only before the second and later columns,
                    // so the string never starts with a comma.
                    if (colsExist)
                    {
                        sort = sort + ", ";
                    }
                    else
                    {
                        colsExist = true;
                    }

                    sort = sort + "[" + col.Key + "] " + (col.SortIndicator == SortIndicator.Ascending ? "ASC" : "DESC");
                }
            }

            // With no sorted column, the list falls back to creation time ascending. The column's
            // indicator is set as well, so the header shows the sort actually applied.
            if (sort == "")
            {
                sort = "[CreationDateTime] ASC";
                UltraGridColumn column = null;
                try
                {
                    // A missing CreationDateTime column is caught, and the default sort string is
                    // still passed on.
                    column = band.Columns["CreationDateTime"];
                    if (column != null)
                    {
                        column.SortIndicator = SortIndicator.Ascending;
                    }
                }
                catch { }
            }

            FolderDSManager.I.setFileListSort(sort);
        }

        /// <summary>
        /// Maps the updated data row to its grid row. Rows that are not shown (null) are ignored
        /// and raise no DictationGridRowUpdated. The data row is passed along so
        /// UpdateRowAppearance skips its own lookup.
        /// </summary>
        protected void onFileListDS_DictationDataRowUpdated(DSFILELIST.DICTATIONRow row)
        {
            Trace.LogEnter("FileListGrid", "onFileListDS_DictationDataRowUpdated");

            UltraGridRow gridRow = getGridRowOfDataRow(row);

            if (gridRow != null)
            {
                this.UpdateRowAppearance(gridRow, row, false);
                fireDictationGridRowUpdated(gridRow);
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how the row-updated notification is raised. It does
        /// nothing when no handler is attached.
        /// </summary>
        protected virtual void fireDictationGridRowUpdated(UltraGridRow gridRow)
        {
            Trace.LogEnter("FileListGrid", "fireDictationGridRowUpdated");
            if (DictationGridRowUpdated != null)
            {
                DictationGridRowUpdated(gridRow);
            }
        }


        #endregion

        #region Instance Methods

        /// <summary>
        /// One-time runtime setup. It copies the grid template, enables dropping, and builds
        /// m_valueLists: picture lists for the boolean status columns, the media-type and
        /// restriction lists, the SpeechLive reject-reason list, and one list for each MULTIENUM
        /// dictation property. It must run once, before the first setDS; a second call would add
        /// the drag handlers again, and Hashtable.Add would throw on the existing keys.
        /// </summary>
        internal void Initialize()
        {
            Trace.LogEnter("FileListGrid", "Initialize");

            if (this.DesignMode)
            {
                //There's no sense to continue processing if we're not even in runtime mode
                return;
            }

            TemplateFormWrapper.I.CopyGridTemplate(this);
            this.DisplayLayout.BorderStyle = UIElementBorderStyle.None;
            this.AllowDrop = true;
            // Starts with no allowed extensions, so no drop is accepted until
            // AllowedDraggableExtensions is assigned.
            this.m_allowedDraggableExtensions = new string[0];

            this.DragDrop += new DragEventHandler(this.WorklistGrid_DragDrop);
            this.DragOver += new DragEventHandler(this.WorklistGrid_DragOver);

            m_valueLists = new Hashtable(5);

            ValueList aValueList = null;
            ValueListItem aValueListItem = null;


            // Lock Value List
            aValueList = new ValueList();

            // Boolean columns use two items: false with no image and true with an icon. Under the
            // Picture display style only the image is drawn, so false cells appear blank.
            aValueListItem = aValueList.ValueListItems.Add(false);
            aValueListItem.Appearance.Image = null;

            aValueListItem = aValueList.ValueListItems.Add(true);
            try
            {
                aValueListItem.Appearance.Image = WLResources.ColumnDictationLocked;
            }
            catch { }

            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("WL_LOCKED", aValueList);


            // Extension Value List
            aValueList = new ValueList();

            // Items are keyed by the int value of MediaExtension, so WL_EXTENSION must hold those
            // ints and not extension strings.
            aValueListItem = aValueList.ValueListItems.Add((int)MediaExtension.WAV);
            try
            {
                aValueListItem.Appearance.Image = WLResources.MediaTypeWav;
            }
            catch { }

            aValueListItem = aValueList.ValueListItems.Add((int)MediaExtension.DS2);
            try
            {
                aValueListItem.Appearance.Image = WLResources.MediaTypeDs2;
            }
            catch { }

            aValueListItem = aValueList.ValueListItems.Add((int)MediaExtension.DSS);
            try
            {
                aValueListItem.Appearance.Image = WLResources.MediaTypeDss;
            }
            catch { }

            aValueListItem = aValueList.ValueListItems.Add((int)MediaExtension.MP3);
            try
            {
                aValueListItem.Appearance.Image = WLResources.MediaTypeMp3;
            }
            catch { }

            aValueListItem = aValueList.ValueListItems.Add((int)MediaExtension.DRA);
            try
            {
                aValueListItem.Appearance.Image = WLResources.MediaTypeDra;
            }
            catch { }

            aValueListItem = aValueList.ValueListItems.Add((int)MediaExtension.WMA);
            try
            {
                aValueListItem.Appearance.Image = WLResources.MediaTypeWma;
            }
            catch { }

            aValueListItem = aValueList.ValueListItems.Add((int)MediaExtension.M4A);
            try
            {
                aValueListItem.Appearance.Image = WLResources.MediaTypeM4A;
            }
            catch { }

            // Each image is set in its own try, so a missing resource leaves only that media type
            // without a picture.
            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("WL_EXTENSION", aValueList);


            // Restrictions Value List
            Image imgNDP = UICommon.Properties.Resources.RightsNoDictPropEdit;
            Image imgNSF = UICommon.Properties.Resources.RightsNoSoundFileEdit;
            Image imgNDE = UICommon.Properties.Resources.RightsNoDelete;

            aValueList = new ValueList();

            // Restriction items are keyed by strings of the enRestriction flag ints, one item per
            // combination. Each combined image is built from the single images. A new flag would
            // need items for every new combination, or cells with it show no picture.
            aValueListItem = aValueList.ValueListItems.Add("16");
            try
            {
                aValueListItem.Appearance.Image = UICommon.Properties.Resources.RightsNone; // empty image!
            }
            catch { }
            aValueListItem.DisplayText = "All";

            aValueListItem = aValueList.ValueListItems.Add(((int)enRestriction.RestrictionDictPropNotEditable).ToString());
            try
            {
                aValueListItem.Appearance.Image = imgNDP; // strange but right
            }
            catch { }
            aValueListItem.DisplayText = "NoDictProp";

            aValueListItem = aValueList.ValueListItems.Add(((int)enRestriction.RestrictionSoundFileNotEditable).ToString());
            try
            {
                aValueListItem.Appearance.Image = imgNSF;
            }
            catch { }
            aValueListItem.DisplayText = "NoSoundFile";

            aValueListItem = aValueList.ValueListItems.Add(((int)enRestriction.RestrictionNotDeletable).ToString());
            try
            {
                aValueListItem.Appearance.Image = imgNDE;
            }
            catch { }
            aValueListItem.DisplayText = "NotDeletable";

            // Combined keys are the decimal string of the OR-ed enRestriction flags, matching how
            // single flags are keyed above.
            aValueListItem = aValueList.ValueListItems.Add(((int)(enRestriction.RestrictionSoundFileNotEditable |
                                        enRestriction.RestrictionNotDeletable)).ToString());
            try
            {
                aValueListItem.Appearance.Image = ImageHelper.CombineImages(imgNSF,
                                                                            imgNDE);
            }
            catch { }
            aValueListItem.DisplayText = "NoSoundFile|NotDeletable";

            aValueListItem = aValueList.ValueListItems.Add(((int)(enRestriction.RestrictionDictPropNotEditable |
                                        enRestriction.RestrictionSoundFileNotEditable)).ToString());
            try
            {
                aValueListItem.Appearance.Image = ImageHelper.CombineImages(imgNSF,
                                                                            imgNDP);
            }
            catch { }
            aValueListItem.DisplayText = "NoDictProp|NoSoundFile";

            aValueListItem = aValueList.ValueListItems.Add(((int)(enRestriction.RestrictionDictPropNotEditable |
                                        enRestriction.RestrictionNotDeletable)).ToString());
            try
            {
                aValueListItem.Appearance.Image = ImageHelper.CombineImages(imgNDP,
                                                                            imgNDE);
            }
            catch { }
            aValueListItem.DisplayText = "NoDictProp|NotDeletable";

            aValueListItem = aValueList.ValueListItems.Add(((int)(enRestriction.RestrictionDictPropNotEditable |
                                        enRestriction.RestrictionSoundFileNotEditable |
                                        enRestriction.RestrictionNotDeletable)).ToString());
            try
            {
                // The three-flag image nests two CombineImages calls, adding one image at a time.
                aValueListItem.Appearance.Image = ImageHelper.CombineImages(ImageHelper.CombineImages(imgNSF, imgNDP), imgNDE);
            }
            catch { }
            aValueListItem.DisplayText = "NoDictProp|NoSoundFile|NotDeletable";

            // The literal keys "1" and "16" are not derived from enRestriction members. This item
            // has no image, so under the Picture style its cells appear blank.
            aValueListItem = aValueList.ValueListItems.Add("1");
            aValueListItem.DisplayText = "None";

            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("WL_RESTRICTION", aValueList);


            // Special Instructions Value List
            aValueList = new ValueList();

            aValueListItem = aValueList.ValueListItems.Add(false);
            aValueListItem.Appearance.Image = null;

            aValueListItem = aValueList.ValueListItems.Add(true);
            try
            {
                aValueListItem.Appearance.Image = WLResources.ColumnSpecialInstructions;
            }
            catch { }

            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("WL_HASSPECINSTR", aValueList);


            // Encryption Value List
            aValueList = new ValueList();

            aValueListItem = aValueList.ValueListItems.Add(false);
            aValueListItem.Appearance.Image = null;

            aValueListItem = aValueList.ValueListItems.Add(true);
            try
            {
                aValueListItem.Appearance.Image = WLResources.ColumnDictationEncrypted;
            }
            catch { }

            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("Encrypted", aValueList);


            // Document Extension Value List
            aValueList = new ValueList();
            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;
            // Seeded with only the empty extension. UpdateRowAppearance adds an item for each new
            // document extension it meets, together with its shell icon.
            aValueListItem = aValueList.ValueListItems.Add("");
            aValueListItem.Appearance.Image = null;
            m_valueLists.Add("WL_MAIN_DOCUMENT_EXTENSION", aValueList);


            // Delivery Info Value List
            aValueList = new ValueList();

            aValueListItem = aValueList.ValueListItems.Add(false);
            aValueListItem.Appearance.Image = null;

            aValueListItem = aValueList.ValueListItems.Add(true);
            try
            {
                aValueListItem.Appearance.Image = WLResources.ColumnDelivery;
            }
            catch { }

            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("WL_HASDELIVERYINFO", aValueList);


            // SR Dictation Value List
            aValueList = new ValueList();

            aValueListItem = aValueList.ValueListItems.Add(false);
            aValueListItem.Appearance.Image = null;

            aValueListItem = aValueList.ValueListItems.Add(true);
            try
            {
                aValueListItem.Appearance.Image = WLResources.ColumnSRDictation;
            }
            catch { }

            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("IsSrDictation", aValueList);


            // SR Queue Value List
            aValueList = new ValueList();

            aValueListItem = aValueList.ValueListItems.Add(false);
            aValueListItem.Appearance.Image = null;

            aValueListItem = aValueList.ValueListItems.Add(true);
            try
            {
                aValueListItem.Appearance.Image = WLResources.ColumnQueuedForSR;
            }
            catch { }

            aValueList.DisplayStyle = ValueListDisplayStyle.Picture;

            m_valueLists.Add("IsQueuedForRecognition", aValueList);

            // SELive Last dictation error code
            aValueList = new ValueList();

            // The value 0 maps to empty text, so a dictation without a reject code shows nothing.
            aValueListItem = aValueList.ValueListItems.Add(0, "");

            // Each reject-reason item shows its localized text followed by the code from
            // ToStringInParentheses, in red.
            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.MSTNotEnabledInSELive,
                CommonStrings.TSRejectReason_MSTNotEnabledInSELive + SpeechLiveServiceRejectReasonCode.MSTNotEnabledInSELive.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.BadAudioQuality,
                CommonStrings.TSRejectReason_BadAudioQuality + SpeechLiveServiceRejectReasonCode.BadAudioQuality.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NotEnoughCredit,
                CommonStrings.TSRejectReason_NotEnoughCredit + SpeechLiveServiceRejectReasonCode.NotEnoughCredit.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.UnsupportedLanguage,
                CommonStrings.TSRejectReason_UnsupportedLanguage + SpeechLiveServiceRejectReasonCode.UnsupportedLanguage.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.SpeakerNumberMismatchFullCreditBack,
                CommonStrings.TSRejectReason_SpeakerNumberMismatchFullCreditBack + SpeechLiveServiceRejectReasonCode.SpeakerNumberMismatchFullCreditBack.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.SpeakerNumberMismatchChargeAnalysisFee,
                CommonStrings.TSRejectReason_SpeakerNumberMismatchChargeAnalysisFee + SpeechLiveServiceRejectReasonCode.SpeakerNumberMismatchChargeAnalysisFee.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NDEVSRNotEnabled,
                CommonStrings.TSRejectReason_NDEVSRNotEnabled + SpeechLiveServiceRejectReasonCode.NDEVSRNotEnabled.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NDEVLanguageNotSupported,
                CommonStrings.TSRejectReason_NDEVLanguageNotSupported + SpeechLiveServiceRejectReasonCode.NDEVLanguageNotSupported.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NDEVErrorFromNuance,
                CommonStrings.TSRejectReason_NDEVErrorFromNuance + SpeechLiveServiceRejectReasonCode.NDEVErrorFromNuance.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NDEVAudioFormatNotSupported,
                CommonStrings.TSRejectReason_NDEVAudioFormatNotSupported + SpeechLiveServiceRejectReasonCode.NDEVAudioFormatNotSupported.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NDEVAudioChunkingFailed,
                CommonStrings.TSRejectReason_NDEVAudioChunkingFailed + SpeechLiveServiceRejectReasonCode.NDEVAudioChunkingFailed.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NDEVAudioLengthTooShort,
                CommonStrings.TSRejectReason_NDEVAudioLengthTooShort + SpeechLiveServiceRejectReasonCode.NDEVAudioLengthTooShort.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueTooLongInUploadQueue,
                CommonStrings.TSRejectReason_AutoDequeueTooLongInUploadQueue + SpeechLiveServiceRejectReasonCode.AutoDequeueTooLongInUploadQueue.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueNoSuitableSpeechLiveAccount,
                CommonStrings.TSRejectReason_NoSuitableSpeechLiveAccount + SpeechLiveServiceRejectReasonCode.AutoDequeueNoSuitableSpeechLiveAccount.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueTooLongInDownloadQueue,
                CommonStrings.TSRejectReason_AutoDequeueTooLongInDownloadQueue + SpeechLiveServiceRejectReasonCode.AutoDequeueTooLongInDownloadQueue.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            // The ForService and ForGroup codes share the same localized text; only the part in
            // parentheses tells them apart.
            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueTSNotEnabledForService,
                CommonStrings.TSRejectReason_AutoDequeueTSNotEnabled + SpeechLiveServiceRejectReasonCode.AutoDequeueTSNotEnabledForService.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueTSMultiSpeakerNotEnabledForService,
                CommonStrings.TSRejectReason_AutoDequeueTSMultiSpeakerNotEnabled + SpeechLiveServiceRejectReasonCode.AutoDequeueTSMultiSpeakerNotEnabledForService.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueSRNotEnabledForService,
                CommonStrings.TSRejectReason_AutoDequeueSRNotEnabled + SpeechLiveServiceRejectReasonCode.AutoDequeueSRNotEnabledForService.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueServiceNotEnabledForGroup,
                CommonStrings.TSRejectReason_AutoDequeueServiceNotEnabled + SpeechLiveServiceRejectReasonCode.AutoDequeueServiceNotEnabledForGroup.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueTSNotEnabledForGroup,
                CommonStrings.TSRejectReason_AutoDequeueTSNotEnabled + SpeechLiveServiceRejectReasonCode.AutoDequeueTSNotEnabledForGroup.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueTSMultiSpeakerNotEnabledForGroup,
                CommonStrings.TSRejectReason_AutoDequeueTSMultiSpeakerNotEnabled + SpeechLiveServiceRejectReasonCode.AutoDequeueTSMultiSpeakerNotEnabledForGroup.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.AutoDequeueSRNotEnabledForGroup,
                CommonStrings.TSRejectReason_AutoDequeueSRNotEnabled + SpeechLiveServiceRejectReasonCode.AutoDequeueSRNotEnabledForGroup.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.Other,
                CommonStrings.TSRejectReason_Other + SpeechLiveServiceRejectReasonCode.Other.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.NDEVOther,
                CommonStrings.TSRejectReason_NDEVOther + SpeechLiveServiceRejectReasonCode.NDEVOther.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            aValueListItem = aValueList.ValueListItems.Add(SpeechLiveServiceRejectReasonCode.Unknown,
                CommonStrings.TSRejectReason_Unknown + SpeechLiveServiceRejectReasonCode.Unknown.ToStringInParentheses());
            aValueListItem.Appearance.ForeColor = Color.Red;

            // Unlike the icon lists, this one shows text, since its items have no images.
            aValueList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

            m_valueLists.Add("SELiveLastDictationErrorCode", aValueList);

            // Dictation Properties Controls
            Dictionary<int, string> äUnionDescriptions = new Dictionary<int, string>();

            // For each MULTIENUM property, one list holds 0 with empty text, each enum value, and
            // every OR combination of the values seen so far, with texts joined by ";". For
            // example, values 1 A, 2 B and 4 C give items 0, 1 A, 2 B, 3 A;B, 4 C, 5 A;C, 7 A;B;C
            // and 6 B;C.
            foreach (IDictationPropertyInformation äPropertyInfo in DictContWrapper.AllDictPropInfos)
            {
                if (äPropertyInfo.Type == enBasicTypes.MULTIENUM)
                {
                    äUnionDescriptions.Clear();

                    aValueList = new ValueList();

                    aValueListItem = aValueList.ValueListItems.Add(0);
                    aValueListItem.DisplayText = "";

                    foreach (IEnumDescription aEnumDescription in äPropertyInfo.EnumValues)
                    {
                        aValueListItem = aValueList.ValueListItems.Add(aEnumDescription.Value);
                        aValueListItem.DisplayText = aEnumDescription.Identifier;

                        if (äUnionDescriptions.Count > 0)
                        {
                            // The keys are copied first because the loop adds to
                            // äUnionDescriptions, and enumerating its Keys while it changes would
                            // throw.
                            int[] äKeys = new int[äUnionDescriptions.Count];
                            äUnionDescriptions.Keys.CopyTo(äKeys, 0);
                            foreach (int äHashKey in äKeys)
                            {
                                int äUnionValue = aEnumDescription.Value | äHashKey;
                                aValueListItem = aValueList.ValueListItems.Add(äUnionValue);
                                aValueListItem.DisplayText = äUnionDescriptions[äHashKey] + ";"
                                  + aEnumDescription.Identifier;

                                // If two values share bits, a union can equal an existing key, and
                                // Dictionary.Add throws, which ends Initialize.
                                äUnionDescriptions.Add(äUnionValue,
                                  äUnionDescriptions[äHashKey] + ";" + aEnumDescription.Identifier);
                            }
                        }

                        äUnionDescriptions.Add(aEnumDescription.Value,
                          aEnumDescription.Identifier);
                    }

                    aValueList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

                    // Keyed by the property identifier, so InitializeValueLists attaches this list
                    // to the column with that key.
                    m_valueLists.Add(äPropertyInfo.PropertyIdentifier, aValueList);
                }
            }
        }

        /// <summary>
        /// Attaches each prepared list to the band 0 column with the same key. Keys without such a
        /// column are skipped, and a missing layout skips the whole step.
        /// </summary>
        private void InitializeValueLists()
        {
            Trace.LogEnter("FileListGrid", "InitializeValueLists");

            if (this.DisplayLayout == null)
            {
                return;
            }

            foreach (string aColumnKey in m_valueLists.Keys)
            {
                if (this.DisplayLayout.Bands[0].Columns.Exists(aColumnKey))
                {
                    this.DisplayLayout.Bands[0].Columns[aColumnKey].ValueList =
                      m_valueLists[aColumnKey] as ValueList;
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Keeps only the dropped files that pass IsDraggedFileValid. A Move effect marks the
        /// source files for deletion, and bFromOutside is true unless the data object came from
        /// this application. The event is raised even when no file is valid; a drop without file
        /// names raises nothing.
        /// </summary>
        private void WorklistGrid_DragDrop(Object sender, DragEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "WorklistGrid_DragDrop");

            DataObject dataObject = e.Data as DataObject;
            string[] droppedFileNames = DragDropController.getDroppedFileNames(dataObject);

            // are there some files droped in the s_worklist container?
            if (droppedFileNames != null)
            {
                ArrayList validFileNames = new ArrayList();
                foreach (string droppedFileName in droppedFileNames)
                {
                    if (IsDraggedFileValid(droppedFileName))
                    {
                        validFileNames.Add(droppedFileName);
                    }
                }

                bool bDeleteSourceFiles = false;

                if (e.Effect == DragDropEffects.Move)
                {
                    bDeleteSourceFiles = true;
                }

                bool bFromOutside = !CopyPasteController.ClipboardDataComesFromSE(dataObject);

                OnValidFilesDragDropped((string[])validFileNames.ToArray(typeof(String)), bDeleteSourceFiles, bFromOutside);
            }
        }

        /// <summary>
        /// Alt alone gives Copy and anything else gives Move. The test is for equality, so Alt
        /// combined with another modifier also gives Move. The drop handler later reads this effect
        /// to decide on deleting the sources.
        /// </summary>
        private void WorklistGrid_DragOver(Object sender, DragEventArgs e)
        {
            Trace.LogEnter("FileListGrid", "WorklistGrid_DragOver");

            e.Effect = ModifierKeys == Keys.Alt
                                      ? DragDropEffects.Copy
                                      : DragDropEffects.Move;
        }

        #endregion

        #endregion

        /// <summary>
        /// Matches UpdateRowAppearance so the call can be marshalled to the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void DelUpdateRowAppearance(UltraGridRow gridRow, DSFILELIST.DICTATIONRow gridRowsDataRow, bool bForceRedraw);
    }
}
