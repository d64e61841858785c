// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid (Infragistics WinForms): a DataGridView that binds the DataSet,
// table or list it is given, keeps the bands/columns/rows object model over it and raises the grid's row, cell and
// selection events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Derives from the WinForms DataGridView, while the Infragistics UltraGridBase is a control of
    /// its own, so DataGridView members are also reachable here where the real grid has none.
    /// </summary>
    public class UltraGridBase : DataGridView, UltraControlBase
    {
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public AlphaBlendMode AlphaBlendMode { get; set; }
        public IUIElementDrawFilter DrawFilter { get; set; }

        /// <summary>
        /// BeginUpdate only suspends layout, which does not stop painting: the DataGridView still
        /// paints between the calls, unlike the Infragistics grid, which holds off painting until
        /// the matching EndUpdate.
        /// </summary>
        private int updateDepth;
        /// <summary>Stops painting until EndUpdate, as the Ultra grid does around bulk changes.</summary>
        public void BeginUpdate() { if (updateDepth++ == 0) SuspendLayout(); }
        public void EndUpdate() { EndUpdate(true); }
        public void EndUpdate(bool invalidate) { if (updateDepth > 0 && --updateDepth == 0) { ResumeLayout(); if (invalidate) Invalidate(); } }
    }

    public class UltraGrid : UltraGridBase
    {
        private readonly ConditionalWeakTable<DataGridViewRow, UltraGridRow> rowWrappers = new ConditionalWeakTable<DataGridViewRow, UltraGridRow>();
        private object dataSource;
        private string dataMember = "";
        private bool initializing;
        private bool binding;
        private DataGridViewRow lastCurrentRow;
        private readonly List<UltraGridRow> lastSelection = new List<UltraGridRow>();
        private bool restoringSelection;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
            AllowUserToAddRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            AutoGenerateColumns = true;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            // The grid asks through events what its own code asks through the object model.
            // A data set is bound before its first table is named as the member (SetDataBinding): its list of tables
            // meanwhile is no band of the grid.
            DataBindingComplete += (s, e) => { if (e.ListChangedType == ListChangedType.Reset && !(DgvDataSource is System.Data.DataSet set && set.Tables.Count > 0 && DgvDataMember == "")) OnBound(); };
            RowsAdded += (s, e) => { if (!binding && !initializing) for (int i = 0; i < e.RowCount; i++) RaiseInitializeRow(e.RowIndex + i, false); };
            CellFormatting += OnCellFormatting;
            SelectionChanged += OnDgvSelectionChanged;
            CurrentCellChanged += OnDgvCurrentCellChanged;
            CellValueChanged += (s, e) => { if (!binding && e.RowIndex >= 0 && e.ColumnIndex >= 0 && !TextToValueListValue(e.RowIndex, e.ColumnIndex)) { var c = CellAt(e.RowIndex, e.ColumnIndex); if (c != null) { AfterCellUpdate?.Invoke(this, new CellEventArgs(c)); RaiseInitializeRow(e.RowIndex, true); } } };
            CellValidating += OnDgvCellValidating;
            CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) ClickCell?.Invoke(this, new ClickCellEventArgs(CellAt(e.RowIndex, e.ColumnIndex))); };
            CellContentClick += OnDgvCellContentClick;
            CellDoubleClick += OnDgvCellDoubleClick;
            CellBeginEdit += (s, e) => { var a = new CancelEventArgs(); BeforeEnterEditMode?.Invoke(this, a); e.Cancel = a.Cancel; if (!a.Cancel) BeginInvoke((Action)(() => { if (IsCurrentCellInEditMode) AfterEnterEditMode?.Invoke(this, EventArgs.Empty); })); };
            CurrentCellDirtyStateChanged += OnDgvDirtyStateChanged;
            EditingControlShowing += OnDgvEditingControlShowing;
            UserDeletingRow += OnDgvUserDeletingRow;
            UserDeletedRow += (s, e) => AfterRowsDeleted?.Invoke(this, EventArgs.Empty);
            UserAddedRow += (s, e) => { var r = RowOf(e.Row); if (r != null) AfterRowInsert?.Invoke(this, new RowEventArgs(r)); };
            RowValidated += (s, e) => { if (e.RowIndex >= 0 && e.RowIndex < base.Rows.Count && IsCurrentRowDirty) AfterRowUpdate?.Invoke(this, new RowEventArgs(RowOf(base.Rows[e.RowIndex]))); };
            ColumnHeaderMouseClick += OnDgvColumnHeaderMouseClick;
            ColumnWidthChanged += (s, e) =>
            {
                if (binding || BeforeColPosChanged == null) return;
                var col = DisplayLayout.ColumnOf(e.Column);
                // Raised only after the DataGridView has already resized the column, and the args
                // are never read back, so a handler cannot cancel the resize as it can in the
                // Infragistics grid.
                if (col != null) BeforeColPosChanged(this, new BeforeColPosChangedEventArgs(PosChanged.Sized, new[] { col.Header }));
            };
            ColumnDisplayIndexChanged += (s, e) => { if (!binding) AfterColPosChanged?.Invoke(this, new AfterColPosChangedEventArgs(DisplayLayout.ColumnOf(e.Column))); };
            DataError += OnDgvDataError;
            // The MouseEnterElement and MouseLeaveElement events are raised only as the pointer
            // crosses cells and headers, not for each of the many inner elements the Infragistics
            // grid reports.
            CellMouseEnter += (s, e) => { var el = ElementAt(e.RowIndex, e.ColumnIndex); if (el != null) OnMouseEnterElement(new UIElementEventArgs(el)); };
            CellMouseLeave += (s, e) => { var el = ElementAt(e.RowIndex, e.ColumnIndex); if (el != null) OnMouseLeaveElement(new UIElementEventArgs(el)); };
        }

        #region object model
        public UltraGridLayout DisplayLayout { get; }
        public LayoutsCollection Layouts { get; } = new LayoutsCollection();
        public new RowsCollection Rows { get; }
        public Selected Selected { get; }

        public new object DataSource
        {
            get => dataSource;
            set => SetDataBinding(value, dataMember);
        }

        public new string DataMember
        {
            get => dataMember;
            set => SetDataBinding(dataSource, value);
        }

        private void SetDataBinding(object dataSource, string dataMember)
        {
            this.dataSource = dataSource;
            this.dataMember = dataMember ?? "";
            if (initializing) return;
            binding = true;
            try
            {
                base.DataMember = "";
                base.DataSource = null;
                base.Columns.Clear();
                if (dataSource != null)
                {
                    base.DataSource = dataSource;
                    // A data set without a member shows its first table, as the grid's band 0.
                    base.DataMember = this.dataMember == "" && dataSource is System.Data.DataSet set && set.Tables.Count > 0 ? set.Tables[0].TableName : this.dataMember;
                }
            }
            finally { binding = false; }
            if (dataSource == null) OnBound();
        }

        public UltraGridRow ActiveRow
        {
            get { var r = CurrentRow; return r == null || r.IsNewRow ? null : RowOf(r); }
            set { if (value == null) CurrentCell = null; else value.Activate(); }
        }

        public UltraGridCell ActiveCell
        {
            get { var c = CurrentCell; return c == null || c.RowIndex < 0 || base.Rows[c.RowIndex].IsNewRow ? null : CellAt(c.RowIndex, c.ColumnIndex); }
            set { if (value == null) CurrentCell = null; else value.Activate(); }
        }

        public RowScrollRegion ActiveRowScrollRegion => DisplayLayout.RowScrollRegions.Count > 0 ? DisplayLayout.RowScrollRegions[0] : null;
        public ColScrollRegion ActiveColScrollRegion => DisplayLayout.ColScrollRegions.Count > 0 ? DisplayLayout.ColScrollRegions[0] : null;

        public bool IsInEditMode => base.IsCurrentCellInEditMode;

        /// <summary>Ends the edit of the current cell and hands the values to the data source.</summary>
        public void UpdateData()
        {
            if (IsCurrentCellInEditMode) EndEdit();
            if (base.DataSource != null && BindingContext != null)
            {
                var cm = BindingContext[base.DataSource, base.DataMember] as CurrencyManager;
                cm?.EndCurrentEdit();
            }
        }

        public bool PerformAction(UltraGridAction action) { return PerformAction(action, false, false); }

        public bool PerformAction(UltraGridAction action, bool shift, bool control)
        {
            switch (action)
            {
                case UltraGridAction.EnterEditMode:
                case UltraGridAction.EnterEditModeAndDropdown:
                    return BeginEdit(true);
                case UltraGridAction.ExitEditMode:
                case UltraGridAction.CommitRow:
                    return EndEdit();
                case UltraGridAction.UndoCell:
                case UltraGridAction.UndoRow:
                    return CancelEdit();
                case UltraGridAction.DeleteRows:
                    return DeleteSelectedRows(true);
                case UltraGridAction.NextRow:
                case UltraGridAction.BelowCell:
                    return MoveRow(+1);
                case UltraGridAction.PrevRow:
                case UltraGridAction.AboveCell:
                    return MoveRow(-1);
                case UltraGridAction.FirstRowInGrid:
                    if (Rows.Count > 0) Rows[0].Activate();
                    return Rows.Count > 0;
                case UltraGridAction.LastRowInGrid:
                    if (Rows.Count > 0) Rows[Rows.Count - 1].Activate();
                    return Rows.Count > 0;
                // Actions not named above do nothing here and return false, whereas the
                // Infragistics grid also carries out its other UltraGridAction values.
                default:
                    return false;
            }
        }

        private bool MoveRow(int step)
        {
            var r = ActiveRow;
            int i = r == null ? (step > 0 ? 0 : Rows.Count - 1) : r.Index + step;
            if (i < 0 || i >= Rows.Count) return false;
            Rows[i].Activate();
            return true;
        }

        public void DeleteSelectedRows() { DeleteSelectedRows(true); }

        /// <summary>Deletes the selected rows after BeforeRowsDeleted (and the prompt it asks for); false when cancelled.</summary>
        public bool DeleteSelectedRows(bool displayPrompt)
        {
            var rows = new List<UltraGridRow>();
            foreach (UltraGridRow r in Selected.Rows) rows.Add(r);
            if (rows.Count == 0 && ActiveRow != null) rows.Add(ActiveRow);
            return DeleteRows(rows.ToArray(), displayPrompt);
        }

        internal bool DeleteRows(UltraGridRow[] rows, bool displayPrompt)
        {
            if (rows.Length == 0) return false;
            var args = new BeforeRowsDeletedEventArgs(rows, displayPrompt);
            OnBeforeRowsDeleted(args);
            if (args.Cancel) return false;
            if (args.DisplayPromptMsg && MessageBox.Show(FindForm(), "You have selected " + rows.Length + " row(s) for deletion.\nChoose Yes to delete the row(s) or No to exit.",
                    "Delete Rows", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            foreach (var r in rows) if (r.DgvRow.Index >= 0 && !r.DgvRow.IsNewRow) base.Rows.Remove(r.DgvRow);
            AfterRowsDeleted?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public override void Refresh() { base.Refresh(); }
        #endregion

        #region events
        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event BeforeSelectChangeEventHandler BeforeSelectChange;
        public event EventHandler AfterRowActivate;
        public event RowEventHandler BeforeRowActivate;
        public event CellEventHandler CellChange;
        public event CellEventHandler AfterCellUpdate;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event ClickCellEventHandler ClickCell;
        public event CellEventHandler ClickCellButton;
        public event CellEventHandler AfterCellListCloseUp;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterEnterEditMode;
        public event EventHandler AfterCellActivate;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event EventHandler AfterRowsDeleted;
        public event RowEventHandler AfterRowUpdate;
        public event RowEventHandler AfterRowInsert;
        public event BeforeSortChangeEventHandler BeforeSortChange;
        public event BandEventHandler AfterSortChange;
        public event FilterRowEventHandler FilterRow;
        public event AfterColPosChangedEventHandler AfterColPosChanged;
        public event BeforeColPosChangedEventHandler BeforeColPosChanged;
        public event CellDataErrorEventHandler CellDataError;
        public event CancelEventHandler SelectionDrag;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) { InitializeLayout?.Invoke(this, e); }
        protected virtual void OnInitializeRow(InitializeRowEventArgs e) { InitializeRow?.Invoke(this, e); }
        protected virtual void OnAfterSelectChange(AfterSelectChangeEventArgs e) { AfterSelectChange?.Invoke(this, e); }
        protected virtual void OnBeforeSelectChange(BeforeSelectChangeEventArgs e) { BeforeSelectChange?.Invoke(this, e); }
        protected virtual void OnBeforeRowActivate(RowEventArgs e) { BeforeRowActivate?.Invoke(this, e); }
        protected virtual void OnAfterRowActivate() { AfterRowActivate?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e) { BeforeRowsDeleted?.Invoke(this, e); }
        protected virtual void OnAfterSortChange(BandEventArgs e) { AfterSortChange?.Invoke(this, e); }
        /// <summary>The DataGridView has no scroll regions: these are never raised.</summary>
        protected virtual void OnAfterRowRegionSize(RowScrollRegionEventArgs e) { }
        protected virtual void OnAfterColRegionSize(ColScrollRegionEventArgs e) { }
        /// <summary>Raised for each row when the column filters change; RowFilteredOut comes set to what the filters say.</summary>
        protected virtual void OnFilterRow(FilterRowEventArgs e) { FilterRow?.Invoke(this, e); }
        private Rectangle dragBox = Rectangle.Empty;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = HitTest(e.X, e.Y);
            // A press on a selected row may start dragging the selection.
            dragBox = e.Button == MouseButtons.Left && hit.RowIndex >= 0 && base.Rows[hit.RowIndex].Selected
                ? new Rectangle(new Point(e.X - SystemInformation.DragSize.Width / 2, e.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize)
                : Rectangle.Empty;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!dragBox.IsEmpty && (e.Button & MouseButtons.Left) != 0 && !dragBox.Contains(e.X, e.Y))
            {
                dragBox = Rectangle.Empty;
                SelectionDrag?.Invoke(this, new CancelEventArgs());
                return;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragBox = Rectangle.Empty;
            base.OnMouseUp(e);
        }

        protected virtual void OnMouseEnterElement(UIElementEventArgs e) { MouseEnterElement?.Invoke(this, e); }
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e) { MouseLeaveElement?.Invoke(this, e); }
        #endregion

        #region binding
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (base.DataSource == null && base.Columns.Count == 0 && DisplayLayout.Bands.Count > 0) OnBound();
        }

        /// <summary>Called after the data source has given its columns and rows: joins them with the band's column settings.</summary>
        private void OnBound()
        {
            binding = true;
            try
            {
                var band = DisplayLayout.RootBand(dataMember);
                var table = (DataBoundList as System.Data.DataView)?.Table;
                foreach (DataGridViewColumn dc in base.Columns)
                {
                    string key = string.IsNullOrEmpty(dc.DataPropertyName) ? dc.Name : dc.DataPropertyName;
                    var col = band.Columns.Exists(key) ? band.Columns[key] : band.Columns.AddBound(key);
                    // A column of a data table is headed by the table column's caption until the grid is given one.
                    col.Header.DataCaption = table != null && table.Columns.Contains(key) ? table.Columns[key].Caption : null;
                    col.Link(dc);
                }
                // Bound columns of an earlier data source that this one does not hold leave the band.
                foreach (UltraGridColumn col in band.Columns.ToList())
                    if (col.IsBound && !col.InGrid) band.Columns.Remove(col);
                // Columns of the band that the data source does not hold become unbound columns.
                foreach (UltraGridColumn col in band.Columns.ToList())
                    if (col.DgvColumn == null || col.DgvColumn.DataGridView != this) AddUnboundColumn(col);
                foreach (UltraGridColumn col in band.Columns.ToList()) col.ApplyPosition();
                DisplayLayout.ApplyToGrid();
                OnInitializeLayout(new InitializeLayoutEventArgs(DisplayLayout));
                foreach (UltraGridColumn col in band.Columns.ToList()) col.Apply();
            }
            finally { binding = false; }
            for (int i = 0; i < base.Rows.Count; i++) RaiseInitializeRow(i, false);
            ApplyColumnFilters();
        }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); FitFillColumns(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitFillColumns(); }

        /// <summary>
        /// Mono rounds each fill width on its own, so that together they may be a few pixels wider than the grid, which
        /// then scrolls and cuts the last column, or narrower: the last shown columns give those pixels back or take them.
        /// </summary>
        private void FitFillColumns()
        {
            if (AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill) return;
            int border = BorderStyle == BorderStyle.None ? 0 : BorderStyle == BorderStyle.Fixed3D ? 2 : 1;
            int excess = (RowHeadersVisible ? RowHeadersWidth : 0) + (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0) + 2 * border - ClientSize.Width;
            var fill = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in base.Columns)
            {
                if (!c.Visible) continue;
                excess += c.Width;
                if (c.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) fill.Add(c);
            }
            fill.Sort((a, b) => b.DisplayIndex.CompareTo(a.DisplayIndex));
            foreach (var c in fill)
            {
                int step = Math.Sign(excess);
                if (step != 0 && c.Width - step >= c.MinimumWidth) { c.Width -= step; excess -= step; }
            }
        }

        /// <summary>Shows the rows that the band's column filters (and OnFilterRow) leave, hides the others.</summary>
        internal void ApplyColumnFilters()
        {
            if (DisplayLayout.Bands.Count == 0) return;
            var filters = DisplayLayout.Bands[0].ColumnFilters;
            for (int i = 0; i < base.Rows.Count; i++)
            {
                var dgvRow = base.Rows[i];
                if (dgvRow.IsNewRow) continue;
                var row = RowOf(dgvRow);
                var args = new FilterRowEventArgs(row, !filters.RowMeets(row));
                OnFilterRow(args);
                if (dgvRow.Visible == !args.RowFilteredOut) continue;
                if (!args.RowFilteredOut || CurrentRow != dgvRow) { dgvRow.Visible = !args.RowFilteredOut; continue; }
                try { CurrentCell = null; dgvRow.Visible = false; } catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// Gives the root band the columns of the data source's schema while the DataGridView has not bound it
        /// (no handle or binding context yet), as the Ultra grid knows its columns once it has its data source.
        /// </summary>
        internal void AddSchemaColumns()
        {
            if (binding || dataSource == null || base.Columns.Count > 0) return;
            var list = (dataSource is IListSource source ? source.GetList() : dataSource) as ITypedList;
            if (list == null) return;
            var member = string.IsNullOrEmpty(dataMember) ? null : list.GetItemProperties(null).Find(dataMember, true);
            var band = DisplayLayout.RootBand(dataMember);
            foreach (PropertyDescriptor pd in list.GetItemProperties(member == null ? null : new[] { member }))
                if (!band.Columns.Exists(pd.Name)) band.Columns.AddBound(pd.Name);
        }

        internal void AddUnboundColumn(UltraGridColumn col)
        {
            DataGridViewColumn dc = col.CreateDgvColumn();
            dc.Name = col.Key;
            base.Columns.Add(dc);
            col.Link(dc);
        }

        internal void RaiseInitializeRow(int index, bool reinitialize)
        {
            if (index < 0 || index >= base.Rows.Count || base.Rows[index].IsNewRow) return;
            OnInitializeRow(new InitializeRowEventArgs(RowOf(base.Rows[index]), reinitialize));
        }

        internal UltraGridRow RowOf(DataGridViewRow r)
        {
            if (r == null) return null;
            return rowWrappers.GetValue(r, x => new UltraGridRow(this, x));
        }

        internal UltraGridCell CellAt(int row, int col)
        {
            if (row < 0 || row >= base.Rows.Count || col < 0 || col >= base.Columns.Count) return null;
            return RowOf(base.Rows[row]).Cells[DisplayLayout.ColumnOf(base.Columns[col])];
        }

        internal DataGridViewColumnCollection DgvColumns => base.Columns;
        internal object DgvDataSource => base.DataSource;
        internal string DgvDataMember => base.DataMember;
        internal DataGridViewRowCollection DgvRows => base.Rows;
        #endregion

        #region appearance, events of the DataGridView
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var col = DisplayLayout.ColumnOf(base.Columns[e.ColumnIndex]);
            var row = RowOf(base.Rows[e.RowIndex]);
            var ov = DisplayLayout.Override;
            ApplyStyle(e.CellStyle, ov.HasCellAppearance ? ov.CellAppearance : null);
            if (e.RowIndex % 2 == 1 && ov.HasRowAlternateAppearance) ApplyStyle(e.CellStyle, ov.RowAlternateAppearance);
            if (col != null && col.HasCellAppearance) ApplyStyle(e.CellStyle, col.CellAppearance);
            if (row.HasAppearance) ApplyStyle(e.CellStyle, row.Appearance);
            var cell = row.PeekCell(col);
            if (cell != null && cell.HasAppearance) ApplyStyle(e.CellStyle, cell.Appearance);
            if (cell != null && cell.CellHidden) { e.Value = ""; e.FormattingApplied = true; return; }
            // A column's value list shows the display text of the value.
            var vl = cell?.ValueList ?? col?.ValueList;
            if (vl != null && !(base.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell))
            {
                int idx = -1;
                string text = vl.GetText(e.Value, ref idx);
                if (text != null) { e.Value = text; e.FormattingApplied = true; }
            }
        }

        /// <summary>
        /// An edit of a cell with a value list ends with the item's display text in the cell; as the list's editor
        /// does, the item's data value goes in its place (which raises the change once more). True when replaced.
        /// </summary>
        private bool TextToValueListValue(int rowIndex, int columnIndex)
        {
            var dgvCell = base.Rows[rowIndex].Cells[columnIndex];
            if (dgvCell is DataGridViewComboBoxCell || !(dgvCell.Value is string text)) return false;
            var col = DisplayLayout.ColumnOf(base.Columns[columnIndex]);
            var vl = RowOf(base.Rows[rowIndex]).PeekCell(col)?.ValueList ?? col?.ValueList;
            int idx = -1;
            if (vl == null || vl.FindByDataValue(text) != null) return false;
            object value = vl.GetValue(text, ref idx);
            if (idx < 0) return false;
            dgvCell.Value = value;
            return true;
        }

        /// <summary>
        /// Only colours, font and text alignment reach the DataGridView cell style; the images,
        /// gradients and borders of an appearance, which the Infragistics grid draws, have no
        /// effect here, and a Transparent back colour is ignored.
        /// </summary>
        private static void ApplyStyle(DataGridViewCellStyle style, AppearanceBase a)
        {
            if (a == null) return;
            if (!a.BackColor.IsEmpty && a.BackColor != Color.Transparent) style.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) style.ForeColor = a.ForeColor;
            if (a.HasFontData && style.Font != null) style.Font = a.FontData.ToFont(style.Font);
            if (a.TextHAlign != HAlign.Default || a.TextVAlign != VAlign.Default)
            {
                var ca = AppearanceApplier.ToContentAlignment(a.TextHAlign, a.TextVAlign);
                if (ca.HasValue) style.Alignment = (DataGridViewContentAlignment)(int)ca.Value;
            }
        }

        private void OnDgvSelectionChanged(object sender, EventArgs e)
        {
            if (binding || restoringSelection) return;
            {
                // The DataGridView has already changed its selection when this runs, so a cancel
                // is honoured by restoring lastSelection afterwards; the Infragistics grid raises
                // BeforeSelectChange before the change is made.
                var args = new BeforeSelectChangeEventArgs(typeof(UltraGridRow), new Selected(this));
                OnBeforeSelectChange(args);
                if (args.Cancel)
                {
                    restoringSelection = true;
                    try { ClearSelection(); foreach (var r in lastSelection) if (r.DgvRow.Index >= 0) r.DgvRow.Selected = true; }
                    finally { restoringSelection = false; }
                    return;
                }
            }
            lastSelection.Clear();
            foreach (UltraGridRow r in Selected.Rows) lastSelection.Add(r);
            OnAfterSelectChange(new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        private void OnDgvCurrentCellChanged(object sender, EventArgs e)
        {
            if (!binding && CurrentCell != null && CurrentCell.RowIndex >= 0) AfterCellActivate?.Invoke(this, EventArgs.Empty);
            var cur = CurrentRow;
            if (cur == lastCurrentRow || binding) return;
            lastCurrentRow = cur;
            if (cur == null || cur.IsNewRow) return;
            // Raised only after the DataGridView has already moved its current row, just ahead of
            // AfterRowActivate, rather than before the row is activated as in the Infragistics
            // grid.
            OnBeforeRowActivate(new RowEventArgs(RowOf(cur)));
            OnAfterRowActivate();
        }

        private void OnDgvCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (BeforeCellUpdate == null || e.RowIndex < 0 || !IsCurrentCellDirty) return;
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            var args = new BeforeCellUpdateEventArgs(cell, e.FormattedValue);
            BeforeCellUpdate(this, args);
            if (args.Cancel) { e.Cancel = true; CancelEdit(); }
        }

        private void OnDgvCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (base.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell) ClickCellButton?.Invoke(this, new CellEventArgs(CellAt(e.RowIndex, e.ColumnIndex)));
        }

        private void OnDgvCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var row = RowOf(base.Rows[e.RowIndex]);
            if (e.ColumnIndex >= 0)
            {
                var cell = CellAt(e.RowIndex, e.ColumnIndex);
                var style = cell.StyleResolved;
                if (style == ColumnStyle.EditButton) ClickCellButton?.Invoke(this, new CellEventArgs(cell));
                DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(cell));
            }
            DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(row));
        }

        private void OnDgvDirtyStateChanged(object sender, EventArgs e)
        {
            if (!IsCurrentCellDirty || CurrentCell == null) return;
            if (CurrentCell is DataGridViewCheckBoxCell || CurrentCell is DataGridViewComboBoxCell)
            {
                CellChange?.Invoke(this, new CellEventArgs(CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex)));
                if (UpdateMode == UpdateMode.OnCellChange || UpdateMode == UpdateMode.OnCellChangeOrLostFocus)
                    CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void OnDgvEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var cur = CurrentCell;
            if (cur == null) return;
            int r = cur.RowIndex, c = cur.ColumnIndex;
            e.Control.TextChanged -= EditingTextChanged;
            e.Control.TextChanged += EditingTextChanged;
            if (e.Control is ComboBox cb)
            {
                cb.DropDownClosed -= EditingDropDownClosed;
                cb.DropDownClosed += EditingDropDownClosed;
            }
        }

        private void EditingTextChanged(object sender, EventArgs e)
        {
            var cur = CurrentCell;
            if (cur != null && IsCurrentCellInEditMode && !(cur is DataGridViewComboBoxCell)) CellChange?.Invoke(this, new CellEventArgs(CellAt(cur.RowIndex, cur.ColumnIndex)));
        }

        private void EditingDropDownClosed(object sender, EventArgs e)
        {
            var cur = CurrentCell;
            if (cur != null) AfterCellListCloseUp?.Invoke(this, new CellEventArgs(CellAt(cur.RowIndex, cur.ColumnIndex)));
        }

        private void OnDgvUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            var args = new BeforeRowsDeletedEventArgs(new[] { RowOf(e.Row) }, false);
            OnBeforeRowsDeleted(args);
            e.Cancel = args.Cancel;
        }

        private void OnDgvColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var action = DisplayLayout.Override.HeaderClickAction;
            // SortMulti is treated like SortSingle: a click sorts by this column alone (SortBy
            // clears the other headers' glyphs), with no adding of further sort columns by
            // Ctrl-click as the Infragistics grid allows.
            if (e.Button != MouseButtons.Left || (action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti)) return;
            var col = DisplayLayout.ColumnOf(base.Columns[e.ColumnIndex]);
            if (col == null || col.SortIndicator == SortIndicator.Disabled) return;
            var band = col.Band;
            var args = new BeforeSortChangeEventArgs(band, new SortedColumnsCollection(band, new[] { col }));
            BeforeSortChange?.Invoke(this, args);
            if (args.Cancel) return;
            col.SortIndicator = col.SortIndicator == SortIndicator.Ascending ? SortIndicator.Descending : SortIndicator.Ascending;
            OnAfterSortChange(new BandEventArgs(band));
        }

        /// <summary>Sorts the rows by the column, where the data source can sort.</summary>
        internal void SortBy(UltraGridColumn col, SortIndicator indicator)
        {
            if (col.DgvColumn == null || col.DgvColumn.DataGridView != this) return;
            foreach (DataGridViewColumn dc in base.Columns) if (dc != col.DgvColumn) dc.HeaderCell.SortGlyphDirection = SortOrder.None;
            if (indicator == SortIndicator.None || indicator == SortIndicator.Disabled) { col.DgvColumn.HeaderCell.SortGlyphDirection = SortOrder.None; return; }
            var dir = indicator == SortIndicator.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            // Rows are reordered only where the bound list supports sorting; otherwise only the
            // header glyph changes. The Infragistics grid sorts its rows itself, whatever the data
            // source.
            bool canSort = base.DataSource == null || (DataBoundList is IBindingList bl && bl.SupportsSorting);
            if (canSort && col.DgvColumn.IsDataBound == (base.DataSource != null)) { try { Sort(col.DgvColumn, dir); } catch (InvalidOperationException) { } }
            col.DgvColumn.HeaderCell.SortGlyphDirection = dir == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        internal IList DataBoundList
        {
            get
            {
                if (base.DataSource == null || BindingContext == null) return null;
                return (BindingContext[base.DataSource, base.DataMember] as CurrencyManager)?.List;
            }
        }

        private void OnDgvDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            var args = new CellDataErrorEventArgs(e.Exception);
            CellDataError?.Invoke(this, args);
            if (args.RestoreOriginalValue) CancelEdit();
            e.Cancel = args.StayInEditMode;
        }

        public UpdateMode UpdateMode { get; set; } = UpdateMode.OnRowChangeOrLostFocus;
        #endregion

        #region hit test
        internal UIElement HitTestElement(Point p)
        {
            // The element tree built here has only grid, header, row and cell levels, far fewer
            // than the elements the Infragistics grid creates for hit testing.
            var root = new UIElement(this, ClientRectangle);
            var hit = HitTest(p.X, p.Y);
            return ElementAt(hit.RowIndex, hit.ColumnIndex, root, hit.Type) ?? root;
        }

        private UIElement ElementAt(int row, int col) { return ElementAt(row, col, new UIElement(this, ClientRectangle), DataGridViewHitTestType.Cell); }

        private UIElement ElementAt(int row, int col, UIElement root, DataGridViewHitTestType type)
        {
            if (row == -1 && col >= 0)
            {
                var h = new HeaderUIElement(this, GetCellDisplayRectangle(col, -1, false), root, DisplayLayout.ColumnOf(base.Columns[col])?.Header);
                return h;
            }
            if (row < 0 || row >= base.Rows.Count || base.Rows[row].IsNewRow) return null;
            var gridRow = RowOf(base.Rows[row]);
            var rowEl = new RowUIElement(this, GetRowDisplayRectangle(row, false), root, gridRow);
            if (col < 0 || col >= base.Columns.Count) return rowEl;
            var cell = CellAt(row, col);
            return new CellUIElement(this, GetCellDisplayRectangle(col, row, false), rowEl, cell);
        }
        #endregion
    }

    public enum ChildRow { First, Last }
}
