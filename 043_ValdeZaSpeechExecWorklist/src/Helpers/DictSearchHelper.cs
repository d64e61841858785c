using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Worklist.Controls;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// The class DictSearchHelper summarizes the helper methods that are used for finding a given desired dictation in the list of dictations.
    /// </summary>
    internal sealed class DictSearchHelper
    {
        /// <summary>
        /// Private constructor to hide default public constructor (Helper class is a sealed class, which should not be instantiated).
        /// </summary>
        private DictSearchHelper()
        {
        }

        /// <summary>
        /// Set the active row change status.
        /// </summary>
        internal static bool ActiveRowChanged
        {
            set { m_bActiveRowChanged = value; }
        }

        /// <summary>
        /// Set the list of dictation properties.
        /// </summary>
        internal static List<StringListItem> DictationProperties
        {
            set { m_lstProperties = value; }
        }

        /// <summary>
        /// Get and set the current selected property.
        /// </summary>
        internal static int SelectedDictationProperty
        {
            get { return m_iSelectedProperty; }
            set { m_iSelectedProperty = value; }
        }

        /// <summary>
        /// Sets the search start index of the cache grid.
        /// </summary>
        internal static int NewSearchToStartFrom
        {
            set { m_iNewSearchToStartFrom = value; }
        }

        /// <summary>
        /// Gets the list of search item string values.
        /// </summary>
        internal static string[] SearchStrings
        {
            get
            {
                if (m_llSearchStrings == null)
                {
                    return null;
                }

                // Returns a copy, so callers cannot change the stored history through the array.
                var searchItems = new string[m_llSearchStrings.Count];
                m_llSearchStrings.CopyTo(searchItems, 0);
                return searchItems;
            }
        }

        /// <summary>
        /// Gets or sets the match case.
        /// </summary>
        internal static bool MatchCase
        {
            get { return m_bMatchCase; }
            set { m_bMatchCase = value; }
        }

        /// <summary>
        /// Gets or sets the match entire cell contents.
        /// </summary>
        internal static bool MatchEntireCellContents
        {
            get { return m_bMatchEntireCellContents; }
            set { m_bMatchEntireCellContents = value; }
        }

        /// <summary>
        /// Gets a value indicating whether search succeeded.
        /// </summary>
        internal static bool SearchSucceeded
        {
            get { return m_bSuccess; }
        }

        /// <summary>
        /// Gets the search panel.
        /// </summary>
        internal static FrmSearch SearchPanel
        {
            get { return m_frmSearch; }
        }

        /// <summary>
        /// Provides the combo box item all properties
        /// </summary>
        internal static string ComboBoxItemAllProperties
        {
            get
            {
                // The angle brackets set this entry apart from real property names in the look-in
                // list.
                return "<" + WLStrings.TEXT_ALL_PROPERTIES + ">";
            }
        }

        /// <summary>
        /// Instantiates the search panel.
        /// </summary>
        internal static void InitializeSearchPanel()
        {
            Trace.LogEnter("DictSearchHelper", "InitializeSearchPanel");
            
            m_frmSearch = new FrmSearch();
            // Takes its icon from the main window, so FormManager.I.WLMain must exist before this
            // is called.
            m_frmSearch.Icon = FormManager.I.WLMain.Icon;
        }

        /// <summary>
        /// Destroys the search panel.
        /// </summary>
        internal static void DeinitializeSearchPanel()
        {
            Trace.LogEnter("DictSearchHelper", "DeinitializeSearchPanel");

            try
            {
                m_frmSearch = null;
            }
            catch //#3895: catch all exceptions here if e.g. speech server connection is not present as it causes application to (crash) stop working when trying to shut down application
            {
                //do nothing
            }
        }

        /// <summary>
        /// Does the matching based on the match case and match entire cell contents properties of the given string.
        /// </summary>
        /// <param name="sCellContent">The cell content to be considered.</param>
        /// <param name="sFindWhatValue">The find what value.</param>
        /// <returns>True if the current row has to be considered, otherwise false.</returns>
        private static bool DoMatching(string sCellContent, string sFindWhatValue)
        {
            Trace.LogEnter("DictSearchHelper", "DoMatching");

            // Only the cell text is lowered here; callers must pass a search value that is already
            // lowered when MatchCase is off, otherwise a case-insensitive search can miss matches.
            if (!m_bMatchCase)
            {
                sCellContent = sCellContent.ToLower();
            }

            // Whole-cell mode needs exact equality, while the default mode accepts any substring,
            // e.g. "port" matches "Report" only when MatchEntireCellContents is false.
            if ((m_bMatchEntireCellContents && sCellContent == sFindWhatValue)
                || (!m_bMatchEntireCellContents && sCellContent.Contains(sFindWhatValue)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks for matching row.
        /// </summary>
        /// <param name="gridRow">The given grid row.</param>
        /// <param name="sFindWhatValue">The find what value.</param>
        /// <param name="sLookInPropertyID">The look in property ID.</param>
        /// <returns>True if the rows matches search criteria, else false.</returns>
        private static bool CheckForMatchingRow(UltraGridRow gridRow, string sFindWhatValue, string sLookInPropertyID)
        {
            Trace.LogEnter("DictSearchHelper", "FillFoundRowsCollection");

            try
            {
                // Rows hidden by the grid filter never count as matches, so neither find mode
                // selects or scrolls to an invisible row.
                if (gridRow.IsFilteredOut)
                {
                    return false;
                }

                string sCellContent = "";
                object objCellObject = null;

                // The all-properties choice is recognised by comparing against the same display
                // text the combo box shows, so both must be built from ComboBoxItemAllProperties.
                if (sLookInPropertyID == ComboBoxItemAllProperties)
                {
                    foreach (StringListItem allProp in m_lstProperties)
                    {
                        // A missing column key throws inside this try block; the catch below turns
                        // any such error into "no match" for this row.
                        objCellObject = gridRow.Cells[allProp.ID].Text;
                        if (objCellObject != null)
                        {
                            sCellContent = objCellObject.ToString();
                        }

                        if (sCellContent != null)
                        {
                            if (DoMatching(sCellContent, sFindWhatValue))
                            {
                                // Returns on the first matching property; the remaining columns of
                                // the row are not examined.
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    objCellObject = gridRow.Cells[sLookInPropertyID].Text;
                    if (objCellObject != null)
                    {
                        sCellContent = objCellObject.ToString();
                    }

                    if (sCellContent != null)
                    {
                        return DoMatching(sCellContent, sFindWhatValue);
                    }
                }
            }
            catch
            {
                //do nothing
            }

            return false;
        }

        /// <summary>
        /// Finds the matching dictations from the rom by checking if the corresponding property value contains the given search string.
        /// </summary>
        /// <param name="bFindAll">if set to <c>true</c> then all search results are retrieved; otherwise only the next matching record.</param>
        /// <param name="sFindWhatValue">The find what value.</param>
        /// <param name="sLookInPropertyID">The look in property ID.</param>
        internal static void FindDictations(bool bFindAll, string sFindWhatValue, string sLookInPropertyID)
        {
            Trace.LogEnter("DictSearchHelper", "FindDictations");

            FileListController controller = MainGridController.ActiveController as FileListController;

            // Searching only works on a FileListController grid; with any other active controller
            // the call returns without touching the history or the success flag.
            if (controller == null || controller.Grid == null)
            {
                return;
            }

            // Keeps the recent-search list free of duplicates: a repeated term is moved to the
            // front instead of added twice.
            if (m_llSearchStrings.Contains(sFindWhatValue))
            {
                m_llSearchStrings.Remove(sFindWhatValue);
            }
            else
            {
                // Caps the history at ten entries, dropping the oldest (last) one only when a new,
                // distinct term would exceed the cap.
                if (m_llSearchStrings.Count >= 10)
                {
                    m_llSearchStrings.RemoveLast();
                }
            }

            // The newest term is always first, so SearchStrings returns the history in
            // most-recent-first order.
            m_llSearchStrings.AddFirst(sFindWhatValue);

            // The search text is lowered only after it is stored in the history, so the history
            // keeps the case the user typed; DoMatching lowers each cell the same way when
            // MatchCase is off.
            if (!m_bMatchCase)
            {
                sFindWhatValue = sFindWhatValue.ToLower();
            }

            m_bSuccess = false;

            RowsCollection gridRows = controller.Grid.Rows;
            List<UltraGridRow> dicts = new List<UltraGridRow>();
            WorklistGrid grid = null;

            if (MainGridController.ActiveController != null && MainGridController.ActiveController.Grid != null)
            {
                grid = MainGridController.ActiveController.Grid;
            }

            #region Find all Dictations

            if (bFindAll)
            {
                UltraGridRow firstFoundRow = null;

                // Scans every row so all matches are selected together, but only the first one in
                // grid order is scrolled into view.
                for (int i = 0; i < gridRows.Count; i++)
                {
                    if (CheckForMatchingRow(gridRows[i], sFindWhatValue, sLookInPropertyID))
                    {
                        dicts.Add(gridRows[i]);

                        if (firstFoundRow == null)
                        {
                            firstFoundRow = gridRows[i];
                        }
                    }
                }

                // Scrolling is skipped when the grid has no row scroll regions; selection still
                // happens below.
                if (firstFoundRow != null && grid != null && grid.DisplayLayout.RowScrollRegions.Count > 0)
                {
                    grid.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(firstFoundRow);
                }
            }

            #endregion


            #region Find next matching Dictation

            else
            {
                // A new active row overrides the stored position: the search continues after that
                // row, or starts at row 0 when no row is active.
                if (m_bActiveRowChanged)//if user has selected some other dictation in the grid
                {
                    if (controller.Grid.ActiveRow == null)
                    {
                        m_iNewSearchToStartFrom = 0;
                    }
                    else
                    {
                        m_iNewSearchToStartFrom = controller.Grid.ActiveRow.Index + 1;
                    }

                    m_bActiveRowChanged = false;
                }

                bool bStopFlag = false;

                // Resumes just after the previous hit, so repeated "find next" calls walk down the
                // grid one match at a time; the index is reset to 0 when nothing more is found, so
                // the next call wraps to the top.
                for (int i = m_iNewSearchToStartFrom; i < gridRows.Count; i++)
                {
                    if (CheckForMatchingRow(gridRows[i], sFindWhatValue, sLookInPropertyID))
                    {
                        dicts.Add(gridRows[i]);
                        // Stores the position after this hit, e.g. a match at row 4 makes the next
                        // search start at row 5 and never return row 4 again.
                        m_iNewSearchToStartFrom = i + 1;

                        if (grid != null && grid.DisplayLayout.RowScrollRegions.Count > 0)
                        {
                            grid.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(gridRows[i]);
                        }

                        bStopFlag = true;
                    }

                    // The stop test comes after the scroll so that only the first match from the
                    // start index is selected and scrolled into view.
                    if (bStopFlag)
                    {
                        break;
                    }
                }
            }

            #endregion

            if (dicts != null && dicts.Count > 0)
            {
                // Replaces the whole current selection with the matches, so earlier selected rows
                // are deselected.
                controller.Grid.SelectedRows.All = dicts.ToArray();
                m_bSuccess = true;
            }
            else
            {
                if (!bFindAll)
                {
                    // Only "find next" keeps a position; clearing it here lets the following
                    // search restart from the first row after the end-of-list message.
                    m_iNewSearchToStartFrom = 0;
                }

                // The same message is shown both when find-all finds nothing and when find-next
                // reaches the end of the rows.
                FormManager.MsgBox(WLStrings.MESSAGE_INFO_DICTATION_LIST_SEARCH_FINISHED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The m i new search to start from
        /// </summary>
        private static int m_iNewSearchToStartFrom = 0;

        /// <summary>
        /// The active row changed checker.
        /// </summary>
        private static bool m_bActiveRowChanged = false;

        /// <summary>
        /// The properties list.
        /// </summary>
        private static List<StringListItem> m_lstProperties = null;

        /// <summary>
        /// The m_i selected property.
        /// </summary>
        private static int m_iSelectedProperty = 0;

        /// <summary>
        /// List containing the search items.
        /// </summary>
        private static LinkedList<string> m_llSearchStrings = new LinkedList<string>();

        /// <summary>
        /// The m_b match case.
        /// </summary>
        private static bool m_bMatchCase = false;

        /// <summary>
        /// The match entire cell contents.
        /// </summary>
        private static bool m_bMatchEntireCellContents = false;

        /// <summary>
        /// The m_b success.
        /// </summary>
        private static bool m_bSuccess = false;

        /// <summary>
        /// The m_frm search.
        /// </summary>
        private static FrmSearch m_frmSearch = null;
    }
}
