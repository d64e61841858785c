using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Controls.ToolbarTools;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// What the worklist does with a dictation grid it shows: its selection (as dictation files), its columns
    /// (visibility, position, sorting, the View menu's column items) and the functions that depend on the
    /// selected rows. MainGridController knows the controllers and which one is active.
    /// </summary>
    internal abstract class GridControllerBase
    {
        private bool m_watchColPosChanges = true;

        internal WorklistGrid Grid { get; private set; }

        internal event EventHandler SelectionChanged;

        internal virtual void attachGrid(WorklistGrid grid)
        {
            detachGrid();
            Grid = grid;
            if (grid != null)
            {
                grid.AfterSelectChange += onGridAfterSelectChange;
            }
        }

        internal virtual void detachGrid()
        {
            if (Grid != null)
            {
                Grid.AfterSelectChange -= onGridAfterSelectChange;
            }
            Grid = null;
        }

        private void onGridAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            updateRowRelatedFunctionality();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The file of each selected dictation (the active row when none is selected).</summary>
        internal string[] SelectedDictationFileSpecs
        {
            get
            {
                if (Grid == null)
                {
                    return new string[0];
                }
                DataRow[] rows = Grid.SelectedDataRows;
                if ((rows == null || rows.Length == 0) && Grid.SelectedCellsDataRow != null)
                {
                    rows = new[] { Grid.SelectedCellsDataRow };
                }
                return (rows ?? new DataRow[0]).OfType<DSFILELIST.DICTATIONRow>()
                    .Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                    .Select(r => r.FILESPEC).ToArray();
            }
        }

        internal List<string> SelectedDictationFileSpecsAsColl => SelectedDictationFileSpecs.ToList();

        internal string SelectedDictationFileSpec => SelectedDictationFileSpecs.FirstOrDefault() ?? "";

        /// <summary>Selects again the rows of these dictations (after the list was reloaded).</summary>
        internal void reselectSelectedDictations(List<string> fileSpecs)
        {
            if (Grid == null || fileSpecs == null)
            {
                return;
            }
            Grid.SelectedRows.Clear();
            foreach (UltraGridRow gridRow in Grid.Rows)
            {
                var row = Grid.getDataRowOfGridRow(gridRow) as DSFILELIST.DICTATIONRow;
                if (row != null && fileSpecs.Any(f => string.Equals(f, row.FILESPEC, StringComparison.OrdinalIgnoreCase)))
                {
                    Grid.SelectedRows.Add(gridRow);
                }
            }
            updateRowRelatedFunctionality();
        }

        internal void redrawSelectedRows()
        {
            Grid?.Refresh();
        }

        internal void updateRowRelatedFunctionality()
        {
            updateRowRelatedFunctionality(false);
        }

        /// <summary>Enables the functions that work on the selection as it is now.</summary>
        internal abstract void updateRowRelatedFunctionality(bool bForce);

        /// <summary>The View > Columns menu's items: a state button per column the user may show or hide.</summary>
        internal VisibleColumnStateButtonTool[] ColumnMenuItems
        {
            get
            {
                if (Grid == null || Grid.DataSource == null)
                {
                    return null;
                }
                return Grid.Columns.Cast<UltraGridColumn>()
                    .Where(c => !IsAlwaysHidden(c.Key))
                    .Select(c => new VisibleColumnStateButtonTool(c.Key, string.IsNullOrEmpty(c.Header.Caption) ? c.Key : c.Header.Caption, !c.Hidden))
                    .ToArray();
            }
        }

        protected virtual bool IsAlwaysHidden(string columnKey) => false;

        internal void toggleColumnVisibility(string columnKey)
        {
            Grid?.toggleColumnVisibleState(columnKey);
            storeGridColumnSettings();
        }

        internal void setColumnVisibility(string columnKey, bool visible)
        {
            Grid?.setColumnVisibleState(columnKey, visible);
        }

        internal void setColumnVisiblePosition(string columnKey, int position)
        {
            Grid?.setColumnVisiblePosition(columnKey, position);
        }

        /// <summary>While off, column moves are not stored as the user's column order.</summary>
        internal void watchColPosChanges(bool watch)
        {
            m_watchColPosChanges = watch;
        }

        /// <summary>
        /// Shows the columns of the order in that order, then the grid's other columns; hides the hidden ones and those
        /// no user sees. Column moves are not stored as the user's column order meanwhile.
        /// </summary>
        internal void applyColumnSettings(string columnsOrder, string hiddenColumnIDs)
        {
            if (Grid == null)
            {
                return;
            }
            string[] hidden = hiddenColumnIDs.Split(',');
            var columnKeys = columnsOrder.Split(',').Union(Grid.Columns.Cast<UltraGridColumn>().Select(c => c.Key)).Where(Grid.Columns.Exists).ToList();
            int position = 1;
            try
            {
                watchColPosChanges(false);
                foreach (string columnKey in columnKeys)
                {
                    bool visible = !hidden.Contains(columnKey) && !IsAlwaysHidden(columnKey);
                    setColumnVisibility(columnKey, visible);
                    if (visible)
                    {
                        setColumnVisiblePosition(columnKey, position++);
                    }
                }
            }
            finally
            {
                watchColPosChanges(true);
            }
        }

        internal void toggleColumnSorting(string columnKey)
        {
            Grid?.toggleColumnSorting(columnKey);
        }

        internal void clearColumnSorting(string columnKey)
        {
            Grid?.clearColumnSorting(columnKey);
        }

        /// <summary>Keeps the grid's column order and hidden columns in the user's settings.</summary>
        internal void storeGridColumnSettings()
        {
            if (Grid == null || !m_watchColPosChanges || UserSettController.QuickAccess == null || Grid.DataSource == null)
            {
                return;
            }
            var columns = Grid.Columns.Cast<UltraGridColumn>().Where(c => !IsAlwaysHidden(c.Key)).ToList();
            UserSettController.QuickAccess.WL_DictationListColumnsOrder =
                string.Join(",", columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).Select(c => c.Key));
            UserSettController.QuickAccess.WL_HiddenDictationListColumnIDs =
                string.Join(",", columns.Where(c => c.Hidden).Select(c => c.Key));
        }
    }
}
