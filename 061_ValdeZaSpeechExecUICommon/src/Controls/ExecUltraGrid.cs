/*
 * Grid control that replaces the standard double-click with its own detection and adds shortcuts
 * for selection, columns and DataRow mapping on the first band. OnMouseClick times left clicks
 * against the system double-click time and compares them by cell element. A match becomes
 * ValidDoubleClick only while the pointer is inside a row element and the last pressed button was
 * left; OnMouseEnterElement, OnMouseLeaveElement and OnMouseDown track both conditions. Mouse up
 * and down are split into left and right events, raised before the base handling.
 * OnInitializeLayout applies fixed defaults and the stored grid line choice to each new layout.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    using System.ComponentModel;
    using System.Data;

    public class ExecUltraGrid : Infragistics.Win.UltraWinGrid.UltraGrid
    {
        #region members
        /// <summary>
        /// Kept apart from the layout so that OnInitializeLayout can apply the same choice to a
        /// layout created later.
        /// </summary>
        private bool m_bGridLinesVisible = true;
        private bool m_bAutoApplySorting = true;
        /// <summary>
        /// Set when the pointer enters a row element. Cleared when it leaves one, or when it enters
        /// a header, scroll bar part or expansion indicator.
        /// </summary>
        private bool m_bValidDoubleClick = false;
        /// <summary>
        /// Written at the start of every OnMouseDown and read by IsValidDoubleClick, so only a left
        /// press qualifies.
        /// </summary>
        private System.Windows.Forms.MouseButtons m_LastButtonDown;

        /// <summary>
        /// Time of the last click that did not complete a double click, in DateTime ticks of 100
        /// ns.
        /// </summary>
        private long m_LastTimeOfAMouseClick;
        /// <summary>
        /// System double-click interval converted to ticks in the constructor.
        /// </summary>
        private long m_DoubleClickTicks;
        /// <summary>
        /// Cell element under the previous click, compared by reference. Null when that click was
        /// outside any cell.
        /// </summary>
        private CellUIElement m_LastClickedElement;

        /// <summary>
        /// Win32 call returning the double-click interval in milliseconds.
        /// </summary>
        [DllImport("user32")]
        private static extern int GetDoubleClickTime();
        #endregion

        public ExecUltraGrid()
        {
            Trace.LogEnter("ExecUltraGrid", "ExecUltraGrid");

            // For example, 500 ms times 10,000 ticks per millisecond gives 5,000,000 ticks.
            m_DoubleClickTicks = GetDoubleClickTime() * TimeSpan.TicksPerMillisecond;
            // With the standard behavior off, the control does not raise DoubleClick from system
            // messages. Double clicks come only from the timing in OnMouseClick.
            SetStyle(ControlStyles.StandardDoubleClick, false);
        }

        #region events
        public event System.EventHandler ValidDoubleClick;
        public event System.Windows.Forms.MouseEventHandler RightMouseUp;
        public event System.Windows.Forms.MouseEventHandler RightMouseDown;
        public event System.Windows.Forms.MouseEventHandler LeftMouseUp;
        public event System.Windows.Forms.MouseEventHandler LeftMouseDown;
        #endregion

        #region Methods : Public, Protected & Overrides

        #region reimplementations of UltraGridBase stuff

        [System.ComponentModel.Category("GALNENIA")]
        public virtual bool AutoApplySorting
        {
            get
            {
                return m_bAutoApplySorting;
            }
            set 
            {
                m_bAutoApplySorting = value;
            }
        }

        [System.ComponentModel.Category("GALNENIA")]
        public bool GridLinesVisible
        {
            get
            {
                return m_bGridLinesVisible;
            }
            set
            {
                m_bGridLinesVisible = value;
                // Applied at once to the current layout; setGridLineVisible returns early when
                // there is none.
                setGridLineVisible(value, DisplayLayout);
            }
        }

        [System.ComponentModel.Category("GALNENIA")]
        public bool IsValidDoubleClick
        {
            get
            {
                // Both conditions must hold: the pointer is inside a row element, and the last
                // button pressed was the left one.
                return (m_bValidDoubleClick && (m_LastButtonDown == System.Windows.Forms.MouseButtons.Left));
            }
        }

        [System.ComponentModel.Category("GALNENIA")]
        public ColumnsCollection Columns
        {
            get
            {
                // Null without a layout. Otherwise only the first band's columns are returned,
                // which assumes at least one band exists.
                if (DisplayLayout == null)
                {
                    return null;
                }
                else
                {
                    return DisplayLayout.Bands[0].Columns;
                }
            }
        }

        [System.ComponentModel.Category("GALNENIA")]
        public SortedColumnsCollection SortedColumns
        {
            get
            {
                return (DisplayLayout == null)? null: DisplayLayout.Bands[0].SortedColumns;
            }
        }

        [System.ComponentModel.Category("GALNENIA")]
        public UltraGridRow SelectedRow
        {
            get
            {
                // Null when no row or more than one row is selected.
                return (Selected.Rows.Count == 1)? Selected.Rows[0] : null;
            }
        }

        [System.ComponentModel.Category("GALNENIA")]
        public int FirstSelectedRowIndex
        {
            get
            {
                // Stays -1 when nothing is selected; otherwise it becomes the smallest Index among
                // the selected rows. For rows at 7, 3 and 5 the result is 3.
                int index = -1;

                if (Selected.Rows.Count > 0)
                {
                    UltraGridRow row = null;

                    // This approach with two try catch is a workaround for InfrayGrid exceptions mentianed in #5104
                    for (int i = 0; i < Selected.Rows.Count; i++)
                    {
                        // If reading the selection entry throws, row keeps the previous entry. On
                        // the first pass row is still null, so reading Index throws and is caught.
                        try
                        {
                            row = Selected.Rows[i];
                        }
                        catch 
                        { 
                        }

                        if (index == -1)
                        {
                            try
                            {
                                index = row.Index;
                            }
                            catch 
                            { 
                            }
                        }
                        else
                        {
                            try
                            {
                                index = Math.Min(index, row.Index);
                            }
                            catch 
                            { 
                            }
                        }
                    }
                }

                return index;
            }
        }

        [System.ComponentModel.Category("GALNENIA")]    
        public System.Data.DataRow SelectedDataRow
        {
            get
            {
                // Null whenever SelectedRow is null, because getDataRowOfGridRow returns null for
                // a null row.
                return getDataRowOfGridRow(SelectedRow);
            }
        }

        public DataRow[] SelectedDataRows
        {
            get
            {
                // The result lines up with the selection. An entry is null where the row has no
                // DataRowView, was deleted, or its lookup threw.
                UltraGridRow[] gridRows = new UltraGridRow[SelectedRows.Count];

                SelectedRows.CopyTo(gridRows, 0);

                return getDataRowsOfGridRows(gridRows);
            }
        }

        [System.ComponentModel.Category("GALNENIA")]    
        public System.Data.DataRow SelectedCellsDataRow
        {
            get
            {
                // Null unless exactly one cell is selected. Otherwise it maps the owning row of
                // that cell.
                return (Selected.Cells.Count == 1) ? getDataRowOfGridRow(Selected.Cells[0].Row) : null;
            }
        }

        [System.ComponentModel.Category("GALNENIA")]    
        public UltraGridCell SelectedCell
        {
            get
            {
                return (Selected.Cells.Count == 1) ? Selected.Cells[0] : null;
            }
        }

        [System.ComponentModel.Category("GALNENIA")]    
        public SelectedRowsCollection SelectedRows
        {
            get
            {
                return Selected.Rows;
            }
        }

        public ValueListsCollection ValueLists
        {
            get
            {
                return DisplayLayout.ValueLists;
            }
        }

        public DataTable BoundDataTable
        {
            get
            {
                // A DataView source gives its Table, and a DataTable source is returned as it is.
                // Any other source type yields null.
                DataTable dataTable = null;
                DataView dataView = this.DataSource as DataView;
                if(dataView != null)
                {
                    dataTable = dataView.Table;
                }
                else
                {
                    dataTable = this.DataSource as DataTable;
                }
                return dataTable;
            }
        }

        /// <summary>
        /// In design mode, or when the double click does not qualify, the base DoubleClick handling
        /// runs instead of ValidDoubleClick.
        /// </summary>
        protected void OnOwnDoubleClick(EventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnOwnDoubleClick");

            if (DesignMode)
            {
                base.OnDoubleClick(e);
            }
            else if (IsValidDoubleClick)
            {
                OnValidDoubleClick(e);
            }
            else
            {
                base.OnDoubleClick(e);
            }
        }

        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnMouseClick");

            base.OnMouseClick(e);

            // Only left clicks take part in double-click detection; other buttons just get the
            // base click handling.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            { 
                long LastMouseClick = DateTime.Now.Ticks;

                CellUIElement clickedElement = getCellUIElementFromPoint(e);

                // Two clicks outside any cell both give a null element and count as the same
                // target. The timestamp is not updated when a double click fires, so with a 500 ms
                // interval, clicks at 0, 200 and 400 ms raise two double clicks.
                if (((LastMouseClick - m_LastTimeOfAMouseClick) < m_DoubleClickTicks) && m_LastClickedElement == clickedElement)
                {
                    OnOwnDoubleClick(e);
                }
                else
                {
                    // report as a mouse click
                    m_LastTimeOfAMouseClick = LastMouseClick;
                    m_LastClickedElement = clickedElement;
                }
            }
        }

        /// <summary>
        /// Subscribers receive EventArgs.Empty, not the mouse arguments. With no subscriber, the
        /// base DoubleClick handling runs instead.
        /// </summary>
        protected virtual void OnValidDoubleClick(EventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnValidDoubleClick");

            if (ValidDoubleClick != null)
            {
                ValidDoubleClick(this, EventArgs.Empty);
            }
            else
            {
                base.OnDoubleClick(e);
            }
        }

        /// <summary>
        /// Design mode skips the flag updates entirely. Elements outside both lists leave the flag
        /// unchanged.
        /// </summary>
        protected override void OnMouseEnterElement(UIElementEventArgs e)
        {
            if (DesignMode)
            {
                base.OnMouseEnterElement(e);
            }
            else
            {
                if ((e.Element is HeaderUIElement) 
                    || (e.Element is ScrollThumbUIElement) 
                    || (e.Element is ScrollBarUIElement) 
                    || (e.Element is ScrollTrackUIElement) 
                    || (e.Element is ScrollTrackSubAreaUIElement) 
                    || (e.Element is ExpansionIndicatorUIElement)
                    )
                {
                    m_bValidDoubleClick = false;
                }

                if (e.Element is RowUIElement)
                {
                    m_bValidDoubleClick = true;
                }

                base.OnMouseEnterElement(e);
            }
        }

        /// <summary>
        /// Runs in design mode too, unlike OnMouseEnterElement.
        /// </summary>
        protected override void OnMouseLeaveElement(UIElementEventArgs e)
        {
            if (e.Element is RowUIElement)
            {
                m_bValidDoubleClick = false;
            }

            base.OnMouseLeaveElement(e);
        }

        /// <summary>
        /// The base OnMouseUp is reached only through the left and right helpers, so middle and
        /// extra buttons never get the base handling.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnMouseUp");
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                OnRightMouseUp(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                OnLeftMouseUp(e);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnMouseDown");

            // Recorded before dispatch for every button, including ones that get no further
            // handling here.
            m_LastButtonDown = e.Button;
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    OnRightMouseDown(e);
                else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    OnLeftMouseDown(e);
            }
            catch (NullReferenceException exc)
            {
                // A NullReferenceException is swallowed only when its text mentions the selection
                // manager interface. Any other one is rethrown with its stack kept.
                if (exc.ToString().IndexOf("Infragistics.Win.ISelectionManager") == -1)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Subscribers run before the base handling, so they see the grid state from before the
        /// release.
        /// </summary>
        private void OnRightMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnRightMouseUp");

            if (RightMouseUp != null)
                RightMouseUp(this, e);
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Raises RightMouseDown before the base press handling, so subscribers see the grid state
        /// as it was before the press.
        /// </summary>
        private void OnRightMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnRightMouseDown");

            if (RightMouseDown != null)
                RightMouseDown(this, e);
            base.OnMouseDown(e);
        }

        private void OnLeftMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnLeftMouseUp");
            if (LeftMouseUp != null)
                LeftMouseUp(this, e);
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Virtual, unlike the other helpers. An override must call this base version to keep both
        /// the LeftMouseDown event and the grid's own press handling.
        /// </summary>
        protected virtual void OnLeftMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnLeftMouseDown");
            if (LeftMouseDown != null)
                LeftMouseDown(this, e);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// In design mode the defaults are skipped, so designer settings stay as they are.
        /// </summary>
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnInitializeLayout");

            if (!DesignMode)
            {
                UltraGridLayout layout = e.Layout;

                // Set Appearance
                layout.Appearance.BackColor = SystemColors.Window;
		        // Cell text too long for its cell is cut with an ellipsis.
		        layout.Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
                
                // Layout stuff
                layout.ScrollBounds = ScrollBounds.ScrollToLastItem;
                layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                // A header click sorts by that single column. Together with row-select on cell
                // click and a single band, this gives a flat list that can be selected row by row.
                layout.Override.HeaderClickAction = HeaderClickAction.SortSingle;       
                layout.Override.TipStyleScroll = TipStyle.Hide;
                layout.MaxColScrollRegions = 1;
                layout.MaxRowScrollRegions = 1;

                layout.Override.RowSelectors = DefaultableBoolean.False;
                layout.TabNavigation = TabNavigation.NextControl;
                layout.Override.CellClickAction = CellClickAction.RowSelect;
                layout.ViewStyle = ViewStyle.SingleBand; 
                
                // Reapplies the stored grid line choice to the new layout, which would otherwise
                // keep its own border settings.
                setGridLineVisible(this.GridLinesVisible, e.Layout);
            }

            // The base call comes last, so anything it does runs after these defaults are in
            // place.
            base.OnInitializeLayout(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "OnLeave");
            base.OnLeave(e);
        }

        /// <summary>
        /// Any exception from the base painting is caught and discarded here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
            }
            catch
            {
            }
        }
 
        /// <summary>
        /// Any exception from the base mouse-move handling is caught and discarded here.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
            }
            catch
            {
            }
        }

        #endregion

        #region new methods

        #region column manipulation

        public virtual void toggleColumnVisibleState(string sColKey)
        {
            Trace.LogEnter("ExecUltraGrid", "toggleColumnVisibleState", "{0}", sColKey);
            UltraGridColumn column = Columns[sColKey];
            column.Hidden = !column.Hidden;
        }

        public virtual void setColumnVisibleState(string sColKey, bool bVisible)
        {
            Trace.LogEnter("ExecUltraGrid", "setColumnVisibleState", "{0}, {1}", sColKey, bVisible);
            UltraGridColumn column = Columns[sColKey];
            column.Hidden = !bVisible;
        }

        /// <summary>
        /// Both an unknown key and any exception, including a missing layout, make this a no-op.
        /// </summary>
        public virtual void setColumnVisiblePosition(string sColKey, int iVisiblePosition)
        {
            Trace.LogEnter("ExecUltraGrid", "setColumnVisiblePosition", "{0}, {1}", sColKey, iVisiblePosition);
            try
            {
                ColumnsCollection Cols = Columns;
                if (Cols.Exists(sColKey))
                {
                    Cols[sColKey].Header.VisiblePosition = iVisiblePosition;
                }
            }
            catch
            {
            }
        }

        public virtual void clearColumnSorting(string sColKey)
        {
            Trace.LogEnter("ExecUltraGrid", "clearColumnSorting", "{0}", sColKey);
            UltraGridColumn column = Columns[sColKey];
            column.SortIndicator = SortIndicator.None;
        }

        /// <summary>
        /// The cycle is None, Ascending, Descending, then Ascending again; it never returns to
        /// None, which only clearColumnSorting does. Any other indicator value becomes None.
        /// </summary>
        public virtual void toggleColumnSorting(string sColKey)
        {
            Trace.LogEnter("ExecUltraGrid", "toggleColumnSorting", "{0}", sColKey);
            UltraGridColumn column = Columns[sColKey];
            SortIndicator newSortIndicator = SortIndicator.None;

            if (column.SortIndicator == SortIndicator.None)
            {
                newSortIndicator = SortIndicator.Ascending;
            }
            else if (column.SortIndicator == SortIndicator.Ascending)
            {
                newSortIndicator = SortIndicator.Descending;
            }
            else if (column.SortIndicator == SortIndicator.Descending)
            {
                newSortIndicator = SortIndicator.Ascending;
            }
            column.SortIndicator = newSortIndicator;
        }

        #endregion

        #region sorting
        public virtual void reapplySorting(UltraGridBand band)
        {
            Trace.LogEnter("ExecUltraGrid", "reapplySorting");
        }

        /// <summary>
        /// Without a layout it returns before calling the band overload. Otherwise it passes the
        /// first band.
        /// </summary>
        public virtual void reapplySorting()
        {
            Trace.LogEnter("ExecUltraGrid", "reapplySorting");

            if (DisplayLayout == null)
            {
                return;
            }

            reapplySorting(DisplayLayout.Bands[0]);
        }

        #endregion

        #region misc accessor stuff
        public CellUIElement getCellUIElementFromPoint(System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "getCellUIElementFromPoint");
            return getCellUIElementFromPoint(new Point(e.X, e.Y));
        }

        /// <summary>
        /// Hit-tests the layout and walks up to an enclosing cell element. Null when the point is
        /// not over a cell, which OnMouseClick relies on when comparing clicks.
        /// </summary>
        public CellUIElement getCellUIElementFromPoint(Point p)
        {
            Trace.LogEnter("ExecUltraGrid", "getCellUIElementFromPoint");

            UIElement uiElement = DisplayLayout.UIElement.ElementFromPoint(p);
            if (uiElement != null)
            {
                return uiElement.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            }
            else
            {
                return null;
            }
        }

        public UltraGridRow GetRowFromPoint(MouseEventArgs e)
        {
            Trace.LogEnter("ExecUltraGrid", "GetRowFromPoint");

            return GetRowFromPoint(new Point(e.X, e.Y));
        }

        public UltraGridRow GetRowFromPoint(Point p)
        {
            Trace.LogEnter("ExecUltraGrid", "GetRowFromPoint");

            // A row is returned only when the hit element lies inside a row element. Its
            // selectable item is either the row itself or a cell whose owning row is used;
            // anything else yields null.
            UIElement uiElement = DisplayLayout.UIElement.ElementFromPoint(p);
            if (uiElement != null && uiElement.GetAncestor(typeof(RowUIElement)) != null )
            {
                ISelectableItem selectableItem = uiElement.SelectableItem;
                UltraGridRow row = null;
                if (selectableItem is UltraGridRow)
                    row = (UltraGridRow)selectableItem;
                else if (selectableItem is UltraGridCell)
                    row = ((UltraGridCell)selectableItem).Row;

                return row;
            }
            else
                return null;
        }


        /// <summary>
        /// Hiding lines removes the cell borders, makes them transparent, and colors the row border
        /// like the window background set in OnInitializeLayout. Showing them restores the defaults
        /// with a control-colored row border.
        /// </summary>
        protected virtual void setGridLineVisible(bool bVisible, UltraGridLayout layout)
        {
            Trace.LogEnter("ExecUltraGrid", "setGridLineVisible", "{0}", bVisible);

            if (layout == null)
            {
                return;
            }

            if (bVisible)
            {
                layout.Override.BorderStyleCell = UIElementBorderStyle.Default;
                layout.Override.CellAppearance.ResetBorderAlpha();
                layout.Override.RowAppearance.BorderColor = SystemColors.Control; 
            }
            else
            {
                layout.Override.BorderStyleCell = UIElementBorderStyle.None;
                layout.Override.CellAppearance.BorderAlpha = Alpha.Transparent;
                layout.Override.RowAppearance.BorderColor = SystemColors.Window; 
            }
        }
        #endregion
                
        #region datarow <--> UltraGrid mapping

        public DataRow[] getDataRowsOfGridRows()
        {
            Trace.LogEnter("ExecUltraGrid", "getDataRowsOfGridRows");

            // Sized to the whole row collection. Entries stay null where the mapping returns null
            // or throws.
            DataRow[] dataRows = new DataRow[Rows.Count];

            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows != null)
                {
                    try
                    {
                        dataRows[i] = this.getDataRowOfGridRow(Rows[i]);
                    }
                    catch
                    {
                    }
                }
            }
            return dataRows;
        }

        public DataRow[] getDataRowsOfGridRows(UltraGridRow[] rows)
        {
            Trace.LogEnter("ExecUltraGrid", "getDataRowsOfGridRows");

            // Index-aligned with the input array. A failed lookup leaves null at that position
            // rather than stopping the loop.
            DataRow[] dataRows = new DataRow[rows.Length];

            for (int i = 0; i < rows.Length; i++)
            {
                if (rows != null)
                {
                    try
                    {
                        dataRows[i] = this.getDataRowOfGridRow(rows[i]);
                    }
                    catch
                    {
                    }
                }
            }

            return dataRows;
        }

        public System.Data.DataRow GetDataRowOfGridRow(int rowIndex)
        {
            Trace.LogEnter("ExecUltraGrid", "GetDataRowOfGridRow", "{0}", rowIndex);

            return getDataRowOfGridRow(Rows[rowIndex]);
        }

        /// <summary>
        /// Returns null for a null row, a list object that is not a DataRowView, a deleted row, or
        /// an InvalidOperationException, which is logged.
        /// </summary>
        public System.Data.DataRow getDataRowOfGridRow(UltraGridRow gridRow)
        {
            Trace.LogEnter("ExecUltraGrid", "getDataRowOfGridRow");

            if (gridRow == null)
                return null;

            try
            {
                DataRowView tDRV = gridRow.ListObject as DataRowView;
                if (tDRV == null || tDRV.Row == null || tDRV.Row.RowState == DataRowState.Deleted)
                    return null;

                return tDRV.Row;
            }
            catch (InvalidOperationException exInvOp)
	        {
                Trace.LogDebug(exInvOp);
                return null;
	        }
        }

        /// <summary>
        /// Linear scan comparing DataRow references, so the cost grows with the row count. Returns
        /// null on no match or on any exception.
        /// </summary>
        public UltraGridRow getGridRowOfDataRow(DataRow dataRow)
        {
            Trace.LogEnter("ExecUltraGrid", "getGridRowOfDataRow");

            try
            {
                for (int i = 0; i < Rows.Count; i++)
                {
                    UltraGridRow gridRow = Rows[i];
                    DataRowView tDRV = gridRow.ListObject as DataRowView;
          
                    if (tDRV != null && tDRV.Row == dataRow)
                    {
                        return gridRow;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
