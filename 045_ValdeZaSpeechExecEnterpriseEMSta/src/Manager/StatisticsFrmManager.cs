using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Enums;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ColumnEnumerator = Infragistics.Win.UltraWinGrid.ColumnEnumerator;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager
{
    /// <summary>
	/// Contains the statistics form instance and all additional parameters
	/// </summary>
	internal class StatisticsFrmManager
	{
        #region Constants
        /// <summary>
        /// The culture is read once, when the class is first initialised. For en-US this is
        /// "M/d/yyyy" + " " + "h:mm:ss tt", giving "M/d/yyyy h:mm:ss tt".
        /// </summary>
        public static readonly string DATE_FORMAT = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern
                                        + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
        /// <summary>
        /// Appends a 24-hour hour to the short date, so 14:30 on a day shows as that date followed
        /// by "14".
        /// </summary>
        public static readonly string HOUR_OF_DAY_FORMAT = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " HH";
        public static readonly string DAY_FORMAT = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        /// <summary>
        /// Shows up to three decimals and drops trailing zeros: 3.14159 gives "3.142", 2.5 gives
        /// "2.5" and 4.0 gives "4".
        /// </summary>
        public static readonly string FLOAT_FORMAT = "0.###";
        /// <summary>
        /// Invariant constant format: 1 day, 2 h, 3 min, 4 s shows as "1.02:03:04".
        /// </summary>
        public static readonly string TIMESPAN_DEFAULT_FORMAT = "c";
        /// <summary>
        /// Culture-sensitive short format: the same span shows as "1:2:03:04", with no leading zero
        /// on the hours.
        /// </summary>
        public static readonly string TIMESPAN_SPECIAL_FORMAT = "g";
        public static readonly int STAT_FILTER_WIDTH = 300;
        public static readonly int STAT_FILTER_BUTTON_WIDTH = 27;
        public static readonly int STAT_FILTER_BUTTON_HEIGHT = 23;
        public static readonly int STAT_FILTER_CONTROL_WIDTH = 150;
        public static readonly int STAT_FILTER_START_Y_POSITION = 24;
        public static readonly int STAT_FILTER_START_X_POSITION = 32;
        public static readonly int STAT_FILTER_PICTURE_WIDTH = 16;
        public static readonly int STAT_FILTER_PICTURE_HEIGHT = 16;
        public static readonly int STAT_FILTER_OFFSET = 8;
        public static readonly int STAT_EXACT_MATCH_OFFSET = 30;
        public static readonly string ORDER_SEPARATOR = ".";
        #endregion

        #region Properties
        /// <summary>
        /// Chooses between the special and default timespan formats in
        /// SetColumnsFormatAndValueList.
        /// </summary>
        public ValdeZa.SpeechExec.Enterprise.EMCommon.Enums.TimeValueFormat SelectedTimeValueFormat
        {
            get; set;
        }
        internal ValdeZa.SpeechExec.Enterprise.StatisticsInterface.Statistics SelectedStatistics
		{
            get { return m_selectedStatistics; }
            // Always sets the first-use flag, even when the same statistics is assigned again.
            set
			{
				m_selectedStatistics = value;
				// every time a new statistics selected, we must reload data. Set m_firstUse to true
				m_firstUse = true;
			}
		}
		internal Dictionary<ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem, System.Windows.Forms.Control> ControlsByFilter
		{
            get { return m_controlsByFilter; }
            set { m_controlsByFilter = value; }
        }

		internal Dictionary<ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem, System.Windows.Forms.Control> ExactMatchByFilter
        {
            get { return m_exactMatchByFilter; }
            set { m_exactMatchByFilter = value; }
        }

        internal Dictionary<ValdeZa.SpeechExec.Enterprise.StatisticsInterface.StatisticsId, ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem[]> StatFiltersByStatId
		{
            get { return m_htStatFiltersByStatId; }
            set { m_htStatFiltersByStatId = value; }
        }
		internal ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem[] Filters
		{
            get { return m_arFilters; }
            set { m_arFilters = value; }
        }

		internal bool ConnectSuccessful
		{
            get { return m_bConnectSuccessful; }
            set { m_bConnectSuccessful = value; }
        }
		/// <summary>
		/// Maps each optional column's ResId to whether it is shown;
		/// SetOptionalColumnVisibilityList rebuilds it.
		/// </summary>
		internal Hashtable OptionalColumnsVisibility
		{
            get { return m_htOptionalColumnsVisibility; }
            set { m_htOptionalColumnsVisibility = value; }
        }
        #endregion

        #region Variables
        private static StatisticsFrmManager m_Instance = null;
        private ValdeZa.SpeechExec.Enterprise.StatisticsInterface.Statistics m_selectedStatistics;
		/// <summary>
		/// Set by the SelectedStatistics setter and cleared at the end of SetUltraGridProperties.
		/// </summary>
		private bool m_firstUse; // Indicates, whether it is the first time a statistics has been used
		private bool m_bConnectSuccessful;
		private Dictionary<ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem, System.Windows.Forms.Control> m_controlsByFilter;
		private Dictionary<ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem, System.Windows.Forms.Control> m_exactMatchByFilter;
		private Dictionary<ValdeZa.SpeechExec.Enterprise.StatisticsInterface.StatisticsId, ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem[]> m_htStatFiltersByStatId;
		private ValdeZa.SpeechExec.Enterprise.StatisticsInterface.ParamItem[] m_arFilters;
		private Hashtable m_htOptionalColumnsVisibility;
		/// <summary>
		/// Matches the five-argument MsgBoxShow so that it can be passed to Control.Invoke.
		/// </summary>
		private delegate DialogResult DelMsgBox(System.Windows.Forms.Form form, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon);
		#endregion
		#region Constructor
		public StatisticsFrmManager()
		{
			Trace.LogEnter("StatisticsFrmManager", "StatisticsFrmManager");
		}
		#endregion

		internal static void Create()
		{
			Trace.LogEnter("StatisticsFrmManager", "Create()");
			// Each call replaces the previous instance, together with all the state it held.
			m_Instance = new StatisticsFrmManager();
		}


		/// <summary>
		/// Expects SelectedStatistics to be set and grid.DataSource to be a DataTable. Saved user
		/// column settings load after the default formats, so they are applied on top of them.
		/// </summary>
		public void SetUltraGridProperties(Infragistics.Win.UltraWinGrid.UltraGrid grid)
		{
			Trace.LogEnter("StatisticsFrmManager", "SetUltraGridProperties");
			SetUltragridColumnsWidth(grid);
			MarkIncorrectDelayValue(grid);
			I.SetColumnsFormatAndValueList(grid);
			LocalPreferencesManager.I.loadGridColumnSettings(grid, SelectedStatistics.NameResId);

			if(SelectedStatistics.ViewType == ViewType.SUMMARY)
				SetSummaryUltragridProperties(grid);

			m_firstUse = false;
		}

		private void SetUltragridColumnsWidth(Infragistics.Win.UltraWinGrid.UltraGrid grid)
		{
			Trace.LogEnter("StatisticsFrmManager", "SetUltragridColumnsWidth");
			// Turning auto-fit off leaves column widths to their own or saved values instead of
			// stretching them to the grid width.
			grid.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
		}


		internal void ExportData(string statName, string fileName, Infragistics.Win.UltraWinGrid.UltraGrid statResult)
		{
			Trace.LogEnter("StatisticsFrmManager", "ExportData");
			System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
			// The extension is compared in lower case, so ".XLS" also matches. Any other extension
			// writes no file.
			if (fi.Extension.ToLower() == ".xls")
			{
				Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter excelExporter =
					new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter();

				excelExporter.Export(statResult, fileName);
			}
		}

		/// <summary>
		/// Mark a wrong input for the delay time in correction statistics by changing the foreground color to red.
		/// This value is calculated incorrectly, because it outside the normal range (dictation length - recording length) 
		/// </summary>
		/// <param name="gri"></param>
		private void MarkIncorrectDelayValue(Infragistics.Win.UltraWinGrid.UltraGrid gri)
		{
			// The delay column is found by its caption, but grid cells are keyed by the column's
			// name, so the name is taken from the matching DataColumn.
			Trace.LogEnter("StatisticsFrmManager", "MarkIncorrectDelayValue");
			string delayColumnName = "";
			if (this.SelectedStatistics.Id == StatisticsId.OTHER_DELAY)
			{
				foreach (DataColumn dc in ((System.Data.DataTable)gri.DataSource).Columns)
				{
					if (dc.Caption == Constants.COLUMN_DELAYINSEC)
					{
						delayColumnName = dc.ColumnName;
						break;
					}
				}
				if(delayColumnName != "")
				{
					foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gri.Rows)
					{
					   // A negative tick count means the computed delay is below zero; only those
					   // cells turn red.
					   if (((TimeSpan)row.Cells[delayColumnName].Value).Ticks < 0)
					   {
						   row.Cells[delayColumnName].Appearance.ForeColor = System.Drawing.Color.Red;
					   }
					}
				}
			}
		}

        /// <summary>
        /// Returns the row indexes of summary rows and colours those rows AliceBlue. For example,
        /// if rows 2 and 4 have the summary flag set, it returns [2, 4]. Without an IsSummaryRow
        /// column the list is empty.
        /// </summary>
        internal ArrayList SetSummaryRowsVisibleStyle(UltraGrid gri)
        {
            ArrayList obTotalRows = new ArrayList();
            DataTable tbl = (DataTable)gri.DataSource;
            //find IsSummaryRows column and first column name
            int isSummaryRowsCol = -1;
            int statFirstCol = -1;
            // Scans the table columns once, looking for both the summary-flag column and the
            // user-name column by caption.
            for (int i = 0; i < tbl.Columns.Count; i++)
            {
                if (tbl.Columns[i].Caption == Constants.COLUMN_ISSUMMARYROW)
                {
                    isSummaryRowsCol = i;
                    if (statFirstCol > 0)
                        break;
                }
                // The caption is compared with the upper-cased user-name constant.
                if (tbl.Columns[i].Caption == Constants.COLUMN_USER_NAME.ToUpper())
                {
                    statFirstCol = i;
                    if (isSummaryRowsCol > 0)
                        break;
                }
            }
            // Cells are read by the position of the flag column in the table, and
            // Convert.ToBoolean turns each cell value into the flag.
            if (isSummaryRowsCol >= 0)
            {
                foreach (UltraGridRow row in gri.Rows)
                {
                    //mark total rows with another color
                    if (Convert.ToBoolean(row.Cells[isSummaryRowsCol].Value))
                    {
                        row.Appearance.BackColor = System.Drawing.Color.AliceBlue;
                        obTotalRows.Add(row.Index);
                    }
                }
            }

            return obTotalRows;
        }

        /// <summary>
        /// The summary row indexes are collected before the comparers are built, so that every
        /// comparer gets the same list.
        /// </summary>
        internal void SetSummaryUltragridProperties(Infragistics.Win.UltraWinGrid.UltraGrid grid)
		{
			Trace.LogEnter("StatisticsFrmManager", "SetUltragridColumnComparers");
			//store all real summary rows indexes
			ArrayList obTotalRows = this.SetSummaryRowsVisibleStyle(grid);

            DataTable tbl = grid.DataSource as DataTable;
            if (tbl != null)
            {
                // Band column i is matched to table column i by position.
                for (int i = 0; i < grid.DisplayLayout.Bands[0].Columns.Count; i++)
                {
                    if (tbl.Columns[i].Caption == Constants.COLUMN_ISSUMMARYROW)
                    {
                        // The summary flag is used only for styling and sorting, so its column is
                        // hidden.
                        grid.DisplayLayout.Bands[0].Columns[i].Hidden = true;
                    }
                    if (tbl.Columns[i].Caption == Constants.COLUMN_AVGTOTAL)
                    {
                        // Moves the average/total column to the first visible position.
                        grid.DisplayLayout.Bands[0].Columns[i].Header.VisiblePosition = 0;
                    }
                    //set comparer
                    grid.DisplayLayout.Bands[0].Columns[i].SortComparer = new ValdeZa.SpeechExec.Enterprise.EMStatistics.Comparer.SummaryGridComparer(i, obTotalRows);
                }
            }
		}

		/// <summary>
		/// Date and time columns are matched by name without regard to case. They get a display
		/// format and are disabled so their cells cannot be edited. Float columns are matched by
		/// caption, and timespan columns by data type.
		/// </summary>
		internal void SetColumnsFormatAndValueList(Infragistics.Win.UltraWinGrid.UltraGrid grid)
		{
			Trace.LogEnter("StatisticsFrmManager", "SetColumnsFormatAndValueList");
			DataTable tbl = (DataTable)grid.DataSource;
			ArrayList floatColumnList = GetFloatColumnList();
			foreach(DataColumn col in tbl.Columns)
			{
				if(col.ColumnName.ToLower() == Constants.COLUMN_CREATION.ToLower())
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = DATE_FORMAT;
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
				}
				else if((col.ColumnName.ToLower() == Constants.COLUMN_LASTMODIFY.ToLower()))
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = DATE_FORMAT;
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
				}
				else if((col.ColumnName.ToLower() == Constants.COLUMN_BEGINTIME.ToLower()))
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = DATE_FORMAT;
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
				}
				else if((col.ColumnName.ToLower() == Constants.COLUMN_ENDTIME.ToLower()))
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = DATE_FORMAT;
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
				}
				else if((col.ColumnName.ToLower() == Constants.COLUMN_DAY.ToLower()))
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = HOUR_OF_DAY_FORMAT;
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
				}
				else if((col.ColumnName.ToLower() == Constants.COLUMN_HOUR.ToLower()))
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = HOUR_OF_DAY_FORMAT;
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
				}
				else if((col.ColumnName.ToLower() == Constants.COLUMN_DAY_OF_PERIOD.ToLower()))
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = DAY_FORMAT;
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
				}
                else if ((col.ColumnName.ToLower() == Constants.COLUMN_DPMDOWNLOADDATE.ToLower()))
                {
                    grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = DATE_FORMAT;
                    grid.DisplayLayout.Bands[0].Columns[col.ColumnName].CellActivation = Activation.Disabled;
                }
				else if(floatColumnList.Contains(col.Caption))
				{
					// Float columns are matched by caption, but the grid's columns are keyed by
					// name. Adding the name here lets the loop below find the column.
					floatColumnList.Add(col.ColumnName);
				}
				else if(col.DataType == typeof(System.TimeSpan))
				{
					grid.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = SelectedTimeValueFormat == TimeValueFormat.Special ?
						TIMESPAN_SPECIAL_FORMAT : TIMESPAN_DEFAULT_FORMAT;
				}
			}
			// The list still holds captions that are not column keys, so Exists skips them.
			foreach(string colName in floatColumnList)
			{
				if(grid.DisplayLayout.Bands[0].Columns.Exists(colName))
				{
					grid.DisplayLayout.Bands[0].Columns[colName].Format = FLOAT_FORMAT;
				}
			}
		}

		/// <summary>
		/// According to the current optional columns put their visibility into a hashtable
		/// </summary>
		internal void SetOptionalColumnVisibilityList(Infragistics.Win.UltraWinGrid.UltraGrid gri)
		{
			Trace.LogEnter("StatisticsFrmManager", "SetOptionalColumnVisibilityList");
			// A new table is built on each call, so optional columns that are no longer listed
			// drop out.
			m_htOptionalColumnsVisibility = new Hashtable();
			foreach(OptionalColumn oc in m_selectedStatistics.OptionalColumns)
			{
				bool visible = false;
				// A column counts as visible only if the grid has a band, the column is found
				// without regard to case, and the column is not hidden.
				if (gri.DisplayLayout.Bands.Count > 0 && IsColumnCollectionContainsKey(gri.DisplayLayout.Bands[0].Columns, oc.Name) &&
                    !gri.DisplayLayout.Bands[0].Columns[oc.Name].Hidden)
				{
					visible = true;
				}
				// Hashtable.Add throws if two optional columns share a ResId.
				m_htOptionalColumnsVisibility.Add(oc.ResId, visible);
			}
		}

        /// <summary>
        /// Compares keys trimmed and in lower case, so " Author " matches a column keyed "author".
        /// A null collection or a blank key returns false.
        /// </summary>
        private bool IsColumnCollectionContainsKey(ColumnsCollection columns, string key)
        {
            Trace.LogEnter("StatisticsFrmManager", "IsColumnCollectionContainsKey");
            if (columns == null || string.IsNullOrWhiteSpace(key))
                return false;

            key = key.Trim().ToLower();
            using (ColumnEnumerator enumerator = columns.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UltraGridColumn col = enumerator.Current;
                    if (col != null &&
                        col.Key != null &&
                        col.Key.Trim().ToLower() == key)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

		internal void CreateEmptyGridByOptionalColumns(UltraGrid gri)
		{
			Trace.LogEnter("StatisticsFrmManager", "CreateEmptyGridByOptionalColumns");
			// Does nothing when the statistics has no optional columns.
			if (m_selectedStatistics.OptionalColumns.Length != 0)
			{
				DataTable tbl = new DataTable();
				// Default Optional Column for StandardSummary is AvgTotal
				if (m_selectedStatistics.ViewType == ViewType.SUMMARY)
				{
					AddColumnToDataTable(tbl, Constants.COLUMN_AVGTOTAL, StatisticsServerManager.I.GetLocalizedString(Constants.PREFIX_DBCOL_NAME + Constants.COLUMN_AVGTOTAL));
				}
				foreach (OptionalColumn c in m_selectedStatistics.OptionalColumns)
				{
					if (c != null)
					{
						// Null entries are skipped, and AddColumnToDataTable ignores names that
						// are already present.
						AddColumnToDataTable(tbl, c.Name, StatisticsServerManager.I.GetOptionalColumnDisplayName(c));
					}
				}
				gri.DataSource = tbl;
				// The column-only table is bound while the grid is kept hidden.
				gri.Visible = false;
				gri.Refresh();
			}
		}

		private ArrayList GetFloatColumnList()
		{
			Trace.LogEnter("StatisticsFrmManager", "GetFloatColumnList");
            // Holds the captions of columns that SetColumnsFormatAndValueList formats with
            // FLOAT_FORMAT.
            return new ArrayList(new[] { Constants.COLUMN_FACTOR, Constants.COLUMN_TOTALDICTATIONLENGTH, Constants.COLUMN_WORKTIMEINSECOND,
                    //First column in each summary for author and transcriptionist
                    //Author
                    Constants.COLUMN_SUMMARY_AUTHOR_AVERAGE_NUMBER_OF_DICTATION_PER_DAY, Constants.COLUMN_SUMMARY_AUTHOR_DICTATION_FACTOR,
                    Constants.COLUMN_SUMMARY_AUTHOR_THE_TOTAL_AMOUNT_OF_DICTATION_HOURS, Constants.COLUMN_AVERAGE,
                    //Transcriptionist
                    Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_NUMBER_OF_TRANSCRIBED_DICTATION_DAYS,
                    Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVG_TIME_BEFORE_DICTATION_HAS_BEEN_TRANSCRIBED,
                    Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_TRANSCRIPTION_FACTOR});
		}

		internal static VisPropCheckItem[] GetVisPropCheckItemsFromOptionalColumns(OptionalColumn[] optionalColumns)
		{
            Trace.LogEnter("StatisticsFrmManager", "GetVisPropCheckItemsFromOptionalColumns");
            var list = new List<VisPropCheckItem>();
            // A null array, or one holding only null entries, gives an empty result.
            if (optionalColumns != null)
			{
				foreach (OptionalColumn c in optionalColumns)
				{
					if (c != null)
					{
						// Each item pairs the column name with the display name supplied by the
						// server manager.
						list.Add(new VisPropCheckItem(c.Name, StatisticsServerManager.I.GetOptionalColumnDisplayName(c)));
					}
				}
			}
            return list.ToArray();
		}

        /// <summary>
        /// Shows an information message with an OK button, using the five-argument overload.
        /// </summary>
        internal static System.Windows.Forms.DialogResult MsgBoxShow(System.Windows.Forms.Form form, string message, string title)
        {
            Trace.LogEnter("StatisticsFrm", "MsgBoxShow");
            return MsgBoxShow(form, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal static DialogResult MsgBoxShow(System.Windows.Forms.Form form, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Trace.LogEnter("StatisticsFrm", "MsgBoxShow");
            // See: http://stackoverflow.com/questions/14529184/the-error-message-calling-thread-cannot-access-this-object-because-a-different
            // to understand why following is required
            if (form.InvokeRequired)
            {
                return (DialogResult)form.Invoke(new DelMsgBox(MsgBoxShow), form, message, title, buttons, icon);
            }
            else
            {
                return System.Windows.Forms.MessageBox.Show(form, message, title, buttons, icon);
            }
        }

		internal static void AddColumnToDataTable(DataTable table, string columnName, string displayName)
		{
			Trace.LogEnter("StatisticsFrm", "AddColumnToDataTable");
			try 
			{
				// A null table or a null column name is silently ignored.
				if(table != null && columnName != null && table.Columns != null)
				{
					// A name that already exists is skipped, so the caption from the first add is
					// kept.
					if(!table.Columns.Contains(columnName))
					{
						// Columns.Add with only a name creates a column of type string.
						DataColumn col = table.Columns.Add(columnName);
						col.Caption = displayName;
					}
				}
			}	
			catch(Exception exp)
			{
				// The exception is logged and then thrown again to the caller.
				Trace.LogError(exp);
				throw exp;
			}
		}

        /// <summary>
        /// Returns the instance built by Create, or null if Create has not run.
        /// </summary>
        internal static StatisticsFrmManager I
        {
            get { return m_Instance; }
        }
    }
}
