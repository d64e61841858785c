/*
 * Keeps a static registry of the worklist's grid controllers and tracks which one is active. Each
 * controller is registered once, and its SelectionChanged is passed on as
 * ActiveGridSelectionChanged only while it is the active one. changeView binds a folder's
 * dictation list to the file list grid and makes that controller active, which raises
 * ActiveGridChanged. getActiveGridDictationsInfo sums the active grid's rows for the main window.
 * deinitialize unsubscribes, detaches and clears everything, so controllers must be registered
 * again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Worklist.Controls;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Knows the worklist's grid controllers and which one shows the selected folder (the active one); shows a
    /// folder's dictation list in it and tells the main window when the active grid or its selection changes.
    /// </summary>
    internal static class MainGridController
    {
        /// <summary>
        /// Kept in the order of registration; it can hold controllers without a grid, which
        /// getAllGridControllers leaves out.
        /// </summary>
        private static readonly List<GridControllerBase> s_controllers = new List<GridControllerBase>();

        /// <summary>
        /// Null after deactivateAll or deinitialize.
        /// </summary>
        private static GridControllerBase s_active;

        internal static event EventHandler ActiveGridChanged;

        internal static event EventHandler ActiveGridSelectionChanged;

        internal static GridControllerBase ActiveController => s_active;

        /// <summary>The controller that was active last, also while none is.</summary>
        internal static GridControllerBase LastUsedController { get; private set; }

        internal static WorklistGrid ActiveGrid => s_active?.Grid;

        internal static void addGridController(GridControllerBase controller)
        {
            // A second registration is ignored, so the handler is attached only once.
            if (!s_controllers.Contains(controller))
            {
                s_controllers.Add(controller);
                controller.SelectionChanged += onSelectionChanged;
            }
        }

        internal static GridControllerBase[] getAllGridControllers() => s_controllers.Where(c => c.Grid != null).ToArray();

        private static void onSelectionChanged(object sender, EventArgs e)
        {
            // Selection changes in grids that are not active are dropped.
            if (sender == s_active)
            {
                ActiveGridSelectionChanged?.Invoke(sender, e);
            }
        }

        /// <summary>Shows a folder's dictation list in the file list grid and makes it the active one.</summary>
        internal static void changeView(DataSet dictationList)
        {
            var controller = FileListController.Instance;
            // With no grid attached, nothing changes, including which controller is active.
            if (controller.FileListGrid == null)
            {
                return;
            }
            // The data is bound before activation, so ActiveGridChanged handlers already see the
            // new rows.
            controller.FileListGrid.setDS(dictationList);
            controller.updateRowRelatedFunctionality();
            setActive(controller);
        }

        internal static void deactivateAll()
        {
            setActive(null);
        }

        private static void setActive(GridControllerBase controller)
        {
            if (controller != null)
            {
                LastUsedController = controller;
            }
            // The event fires when the active controller changes and also on every non-null
            // activation, so calling changeView twice raises it twice; deactivateAll with nothing
            // active raises nothing.
            bool changed = s_active != controller;
            s_active = controller;
            if (changed || controller != null)
            {
                ActiveGridChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        internal static void storeGridSettings()
        {
            foreach (var controller in getAllGridControllers())
            {
                controller.storeGridColumnSettings();
            }
        }

        /// <summary>Counts and lengths of the active grid's rows (those its filter leaves) and of the selected ones.</summary>
        internal static ActiveGridDictationsInfo getActiveGridDictationsInfo()
        {
            // Without an active grid, the lengths stay "" and IsInfoValid keeps its default.
            var info = new ActiveGridDictationsInfo { LengthOfAllDictations = "", LengthOfSelectedDictations = "" };
            WorklistGrid grid = ActiveGrid;
            if (grid == null)
            {
                return info;
            }

            var shown = new List<DSFILELIST.DICTATIONRow>();
            foreach (UltraGridRow gridRow in grid.Rows)
            {
                // Rows hidden by the filter, and grid rows that do not map to a DICTATIONRow, are
                // left out.
                if (!gridRow.IsFilteredOut && grid.getDataRowOfGridRow(gridRow) is DSFILELIST.DICTATIONRow row)
                {
                    shown.Add(row);
                }
            }
            // The selected rows come from SelectedDataRows, not from the filtered list built
            // above.
            var selected = (grid.SelectedDataRows ?? new DataRow[0]).OfType<DSFILELIST.DICTATIONRow>().ToList();

            info.IsInfoValid = true;
            info.RowCount = shown.Count;
            info.SelectedRowCount = selected.Count;
            info.PriorityDictationCount = shown.Count(r => r.INNER_ISURGENT);
            // Example: rows of 90 and 45 seconds sum to 135, shown as "00:02:15"; a total over a
            // day shows its days first, as in "1.02:00:00".
            info.LengthOfAllDictations = TimeSpan.FromSeconds(shown.Sum(r => r.DICTLENGTHSECONDS)).ToString();
            info.LengthOfSelectedDictations = TimeSpan.FromSeconds(selected.Sum(r => r.DICTLENGTHSECONDS)).ToString();
            return info;
        }

        internal static void deinitialize()
        {
            // Every controller, including those without a grid, is unsubscribed and detached
            // before the list is cleared.
            foreach (var controller in s_controllers)
            {
                controller.SelectionChanged -= onSelectionChanged;
                controller.detachGrid();
            }
            s_controllers.Clear();
            s_active = null;
            LastUsedController = null;
        }
    }
}
