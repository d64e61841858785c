// Stand-in for the object model of Infragistics.Win.UltraWinGrid (Infragistics WinForms): layout, bands, columns, rows
// and cells, each kept over the DataGridView's own columns, rows and cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridLayout
    {
        private readonly UltraGrid grid;
        private readonly AppearanceSlot appearance;
        private AutoFitStyle autoFitStyle;

        /// <summary>A layout of no grid (the designer keeps layouts to load into grids).</summary>
        public UltraGridLayout() : this(null) { }

        internal UltraGridLayout(UltraGrid grid)
        {
            this.grid = grid;
            bands = new BandsCollection(this);
            Override = new UltraGridOverride(grid);
            appearance = new AppearanceSlot(a => { if (grid != null && !a.BackColor.IsEmpty && a.BackColor != Color.Transparent) grid.BackgroundColor = a.BackColor; });
            RowScrollRegions = new RowScrollRegionsCollection(grid);
            ColScrollRegions = new ColScrollRegionsCollection();
        }

        public UltraGrid Grid => grid;
        private readonly BandsCollection bands;
        /// <summary>Before the grid has bound its data source, the root band holds the columns of its schema.</summary>
        public BandsCollection Bands { get { grid?.AddSchemaColumns(); return bands; } }
        /// <summary>The designer's bands: the settings of their columns are given to the bound columns of the same key.</summary>
        public BandsCollection BandsSerializer => Bands;
        public UltraGridOverride Override { get; }
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        public AppearancesCollection Appearances { get; } = new AppearancesCollection();
        public ValueListsCollection ValueLists { get; } = new ValueListsCollection();
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public RowScrollRegionsCollection RowScrollRegions { get; }
        public ColScrollRegionsCollection ColScrollRegions { get; }
        public UIElement UIElement => new UIElement(grid, grid.ClientRectangle, null, p => grid.HitTestElement(p));
        public RowsCollection Rows => grid.Rows;
        public AutoFitStyle AutoFitStyle { get => autoFitStyle; set { autoFitStyle = value; ApplyToGrid(); } }
        /// <summary>
        /// ViewStyle and ViewStyleBand are only stored in this stub, which always shows one flat
        /// band, whereas in Infragistics they choose between single band and multiband display and
        /// turn on the OutlookGroupBy view.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public Color DefaultSelectedBackColor { get; set; }
        public Color DefaultSelectedForeColor { get; set; }
        public RowConnectorStyle RowConnectorStyle { get; set; }
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type) { foreach (UltraGridBand b in Bands) b.PerformAutoResizeColumns(sizeHiddenColumns, type); }
        /// <summary>
        /// Reads back as Automatic for every setting other than None in this stub, whereas in
        /// Infragistics the property returns the value it was given.
        /// </summary>
        public Scrollbars Scrollbars { get => grid.ScrollBars == ScrollBars.None ? Scrollbars.None : Scrollbars.Automatic; set => grid.ScrollBars = value == Scrollbars.None ? ScrollBars.None : value == Scrollbars.Horizontal ? ScrollBars.Horizontal : value == Scrollbars.Vertical ? ScrollBars.Vertical : ScrollBars.Both; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UIElementBorderStyle BorderStyle { get => borderStyle; set { borderStyle = value; if (grid != null) grid.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        private UIElementBorderStyle borderStyle;
        public DefaultableBoolean CaptionVisible { get; set; }
        public TabNavigation TabNavigation { get => tabNavigation; set { tabNavigation = value; if (grid != null) grid.StandardTab = value == TabNavigation.NextControl; } }
        private TabNavigation tabNavigation;
        public EmptyRowSettings EmptyRowSettings { get; } = new EmptyRowSettings();
        public AppearanceBase CaptionAppearance { get; set; } = new Appearance();

        internal UltraGridBand RootBand(string dataMember)
        {
            if (bands.Count == 0) bands.Add(new UltraGridBand(string.IsNullOrEmpty(dataMember) ? "Band 0" : dataMember, -1));
            return bands[0];
        }

        internal UltraGridColumn ColumnOf(DataGridViewColumn dc)
        {
            if (dc == null || Bands.Count == 0) return null;
            foreach (UltraGridColumn c in Bands[0].Columns) if (c.DgvColumn == dc) return c;
            return null;
        }

        internal void ApplyToGrid()
        {
            if (grid == null) return;
            grid.AutoSizeColumnsMode = autoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            Override.ApplyToGrid();
        }
    }

    /// <summary>Layouts kept by a grid under keys (the designer stores layouts here).</summary>
    public class LayoutsCollection : IEnumerable
    {
        private readonly List<UltraGridLayout> items = new List<UltraGridLayout>();
        public int Count => items.Count;
        public UltraGridLayout this[int index] => items[index];
        public int Add(UltraGridLayout layout) { items.Add(layout); return items.Count - 1; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class EmptyRowSettings
    {
        public bool ShowEmptyRows { get; set; }
        public EmptyRowStyle Style { get; set; }
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; } = true;
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public AppearanceBase BandLabelAppearance { get; set; } = new Appearance();
        public AppearanceBase PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public string Prompt { get; set; }
    }

    public class RowScrollRegion
    {
        private readonly UltraGrid grid;
        internal RowScrollRegion(UltraGrid grid) { this.grid = grid; }
        public UltraGridRow FirstRow
        {
            get { int i = grid.FirstDisplayedScrollingRowIndex; return i >= 0 ? grid.Rows.FromDgvIndex(i) : null; }
            set { if (value != null && value.DgvRow.Index >= 0 && value.DgvRow.Visible) grid.FirstDisplayedScrollingRowIndex = value.DgvRow.Index; }
        }
        public void ScrollRowIntoView(UltraGridRow row)
        {
            if (row == null || row.DgvRow.Index < 0 || !row.DgvRow.Visible) return;
            int first = grid.FirstDisplayedScrollingRowIndex, shown = grid.DisplayedRowCount(false);
            if (first < 0 || row.DgvRow.Index < first || row.DgvRow.Index >= first + shown) grid.FirstDisplayedScrollingRowIndex = row.DgvRow.Index;
        }
        public void Scroll(RowScrollAction action)
        {
            int first = Math.Max(0, grid.FirstDisplayedScrollingRowIndex), page = Math.Max(1, grid.DisplayedRowCount(false)), n = grid.DgvRows.Count;
            if (n == 0) return;
            int target = action == RowScrollAction.LineUp ? first - 1 : action == RowScrollAction.LineDown ? first + 1
                : action == RowScrollAction.PageUp ? first - page : action == RowScrollAction.PageDown ? first + page
                : action == RowScrollAction.Top ? 0 : n - 1;
            target = Math.Max(0, Math.Min(n - 1, target));
            try { grid.FirstDisplayedScrollingRowIndex = target; } catch (InvalidOperationException) { }
        }
    }

    public class RowScrollRegionsCollection : IEnumerable
    {
        private readonly List<RowScrollRegion> items = new List<RowScrollRegion>();
        /// <summary>
        /// Holds exactly one region in this stub. In Infragistics the user can split the grid into
        /// several row scroll regions.
        /// </summary>
        internal RowScrollRegionsCollection(UltraGrid grid) { items.Add(new RowScrollRegion(grid)); }
        public int Count => items.Count;
        public RowScrollRegion this[int index] => items[index];
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ColScrollRegion
    {
        public ColScrollRegion() { }
        public ColScrollRegion(int width) { Width = width; }
        public int Width { get; set; }
        public int Position { get; set; }
    }

    public class ColScrollRegionsCollection : IEnumerable
    {
        private readonly List<ColScrollRegion> items = new List<ColScrollRegion> { new ColScrollRegion() };
        public int Count => items.Count;
        public ColScrollRegion this[int index] => items[index];
        public ColScrollRegion Add(int width) { var r = new ColScrollRegion { Width = width }; items.Add(r); return r; }
        public int Add(ColScrollRegion region) { items.Add(region); return items.Count - 1; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>The grid-wide (or band-wide) defaults for rows, cells and headers.</summary>
    public class UltraGridOverride
    {
        private readonly UltraGrid grid;
        private DefaultableBoolean rowSelectors, allowDelete, allowUpdate;
        private AllowAddNew allowAddNew;
        private SelectType selectTypeRow;
        private CellClickAction cellClickAction;
        private AllowColSizing allowColSizing;
        private AllowColMoving allowColMoving;
        private int defaultRowHeight;
        private AppearanceBase cellAppearance, rowAlternateAppearance;

        public UltraGridOverride() { }
        internal UltraGridOverride(UltraGrid grid) { this.grid = grid; }

        public DefaultableBoolean RowSelectors { get => rowSelectors; set { rowSelectors = value; ApplyToGrid(); } }
        public DefaultableBoolean AllowDelete { get => allowDelete; set { allowDelete = value; ApplyToGrid(); } }
        public DefaultableBoolean AllowUpdate { get => allowUpdate; set { allowUpdate = value; ApplyToGrid(); } }
        public AllowAddNew AllowAddNew { get => allowAddNew; set { allowAddNew = value; ApplyToGrid(); } }
        public SelectType SelectTypeRow { get => selectTypeRow; set { selectTypeRow = value; ApplyToGrid(); } }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeGroupByRow { get; set; }
        public CellClickAction CellClickAction { get => cellClickAction; set { cellClickAction = value; ApplyToGrid(); } }
        public AllowColSizing AllowColSizing { get => allowColSizing; set { allowColSizing = value; ApplyToGrid(); } }
        public AllowColMoving AllowColMoving { get => allowColMoving; set { allowColMoving = value; ApplyToGrid(); } }
        public AllowColSwapping AllowColSwapping { get; set; }
        public AllowGroupMoving AllowGroupMoving { get; set; }
        public AllowGroupSwapping AllowGroupSwapping { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperation { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
        public int ActiveCellBorderThickness { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing { get; set; }
        public Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing { get; set; }
        public Infragistics.Win.Layout.GridBagLayoutAllowMoving AllowRowLayoutColMoving { get; set; }
        public RowLayoutSizing AllowRowLayoutLabelSizing { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public DefaultableBoolean GroupByColumnsHidden { get; set; }
        public SupportDataErrorInfo SupportDataErrorInfo { get; set; }
        public TipStyle TipStyleRowConnector { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleHeader { get; set; }
        public int CellPadding { get; set; }
        public int RowSelectorWidth { get => grid?.RowHeadersWidth ?? 0; set { if (grid != null && value >= 4) grid.RowHeadersWidth = value; } }
        public int DefaultRowHeight { get => defaultRowHeight; set { defaultRowHeight = value; ApplyToGrid(); } }
        public RowSizing RowSizing { get; set; }
        public TipStyle TipStyleScroll { get; set; }
        public TipStyle TipStyleCell { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public AppearanceBase CellAppearance { get => cellAppearance ?? (cellAppearance = new Appearance()); set => cellAppearance = value; }
        internal bool HasCellAppearance => cellAppearance != null;
        public AppearanceBase RowAlternateAppearance { get => rowAlternateAppearance ?? (rowAlternateAppearance = new Appearance()); set => rowAlternateAppearance = value; }
        internal bool HasRowAlternateAppearance => rowAlternateAppearance != null;
        public AppearanceBase RowAppearance { get; set; } = new Appearance();
        public AppearanceBase ActiveRowAppearance { get; set; } = new Appearance();
        public AppearanceBase ActiveCellAppearance { get; set; } = new Appearance();
        public AppearanceBase SelectedRowAppearance { get; set; } = new Appearance();
        public AppearanceBase SelectedCellAppearance { get; set; } = new Appearance();
        public AppearanceBase HeaderAppearance { get; set; } = new Appearance();
        public AppearanceBase HotTrackHeaderAppearance { get; set; } = new Appearance();
        public AppearanceBase FixedHeaderAppearance { get; set; } = new Appearance();
        public AppearanceBase GroupByRowAppearance { get; set; } = new Appearance();
        public AppearanceBase CardAreaAppearance { get; set; } = new Appearance();
        public AppearanceBase TemplateAddRowAppearance { get; set; } = new Appearance();
        public AppearanceBase SummaryFooterCaptionAppearance { get; set; } = new Appearance();
        public AppearanceBase CellButtonAppearance { get; set; } = new Appearance();

        internal void ApplyToGrid()
        {
            if (grid == null) return;
            grid.RowHeadersVisible = rowSelectors == DefaultableBoolean.True;
            grid.AllowUserToDeleteRows = allowDelete != DefaultableBoolean.False;
            grid.ReadOnly = allowUpdate == DefaultableBoolean.False;
            grid.AllowUserToAddRows = allowAddNew != AllowAddNew.Default && allowAddNew != AllowAddNew.No && !grid.ReadOnly;
            grid.MultiSelect = selectTypeRow != SelectType.Single && selectTypeRow != SelectType.SingleAutoDrag;
            grid.SelectionMode = cellClickAction == CellClickAction.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.EditMode = cellClickAction == CellClickAction.Edit || cellClickAction == CellClickAction.EditAndSelectText ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
            grid.AllowUserToResizeColumns = allowColSizing != AllowColSizing.None;
            grid.AllowUserToOrderColumns = allowColMoving != AllowColMoving.NotAllowed && allowColMoving != AllowColMoving.Default;
            if (defaultRowHeight > 0) grid.RowTemplate.Height = defaultRowHeight;
        }
    }

    public class BandsCollection : IEnumerable
    {
        private readonly List<UltraGridBand> items = new List<UltraGridBand>();
        private readonly UltraGridLayout layout;
        internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }
        public int Count => items.Count;
        public UltraGridBand this[int index] => items[index];
        public UltraGridBand this[string key] => items.Find(b => b.Key == key);
        public void Add(UltraGridBand band)
        {
            // A band that the data binding made already takes the designer's columns of the same band.
            var existing = this[band.Key];
            if (existing != null)
            {
                foreach (var c in band.Columns.ToList()) if (!existing.Columns.Exists(c.Key)) existing.Columns.AddRange(new object[] { c });
                return;
            }
            band.Layout = layout; band.Index = items.Count; items.Add(band);
        }
        public bool Exists(string key) { return this[key] != null; }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class UltraGridBand : KeyedSubObjectBase
    {
        /// <summary>
        /// parentIndex is ignored here, so every band stands alone. In Infragistics the argument
        /// gives the index of the parent band in a hierarchy, and -1 marks the root band.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this, new UltraGridColumn[0]);
            Override = new UltraGridOverride();
            ColumnFilters = new ColumnFiltersCollection(this);
        }

        public UltraGridLayout Layout { get; internal set; }
        public int Index { get; internal set; }
        public ColumnsCollection Columns { get; }
        public SortedColumnsCollection SortedColumns { get; }
        public ColumnFiltersCollection ColumnFilters { get; }
        public UltraGridOverride Override { get; }
        public bool Hidden { get; set; }
        public bool ColHeadersVisible { get => Layout?.Grid.ColumnHeadersVisible ?? true; set { if (Layout != null) Layout.Grid.ColumnHeadersVisible = value; } }
        public BandHeader Header { get; } = new BandHeader();
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public RowLayoutsCollection RowLayouts { get; } = new RowLayoutsCollection();
        /// <summary>
        /// Always null in this stub. In Infragistics a child band returns the band it hangs under.
        /// </summary>
        public UltraGridBand ParentBand => null;
        public string Caption { get => Header.Caption; set => Header.Caption = value; }
        public bool Expandable { get; set; } = true;
        public bool GroupHeadersVisible { get; set; } = true;
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
        internal UltraGrid Grid => Layout?.Grid;

        /// <summary>Adds a new row to the band's rows (a new item of the bound list).</summary>
        public UltraGridRow AddNew() { var row = Grid.Rows.Add(); row.Activate(); return row; }

        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type)
        {
            foreach (UltraGridColumn c in Columns) if (!c.Hidden || sizeHiddenColumns) c.PerformAutoResize(type);
        }
    }

    public class BandHeader
    {
        public string Caption { get; set; }
        public AppearanceBase Appearance { get; set; } = new Appearance();
    }

    public class RowLayout
    {
        public RowLayout() { }
        public RowLayout(string key) { Key = key; }
        public string Key { get; set; }
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public RowLayoutColumnInfosCollection ColumnInfos { get; } = new RowLayoutColumnInfosCollection();
        /// <summary>The DataGridView shows every row in one line of cells: a row layout changes nothing.</summary>
        public void Apply() { }
    }

    public class RowLayoutsCollection : IEnumerable
    {
        private readonly List<RowLayout> items = new List<RowLayout>();
        public int Count => items.Count;
        public RowLayout this[int index] => items[index];
        public RowLayout this[string key] => items.Find(r => r.Key == key);
        public void Add(RowLayout r) { items.Add(r); }
        public void AddRange(RowLayout[] rs) { items.AddRange(rs); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class RowLayoutColumnInfosCollection : IEnumerable
    {
        private readonly List<RowLayoutColumnInfo> items = new List<RowLayoutColumnInfo>();
        public void AddRange(RowLayoutColumnInfo[] infos) { items.AddRange(infos); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Where a column sits in a row layout: kept as given, since the rows show as plain lines.</summary>
    public class RowLayoutColumnInfo
    {
        public RowLayoutColumnInfo() { }
        public RowLayoutColumnInfo(RowLayoutColumnInfoContext context, string key) { ContextType = context; Key = key; }
        public RowLayoutColumnInfo(RowLayoutColumnInfoContext context, string key, int groupIndex, DefaultableBoolean hidden) : this(context, key) { Hidden = hidden; }
        public DefaultableBoolean Hidden { get; set; }
        public RowLayoutColumnInfoContext ContextType { get; set; }
        public string Key { get; set; }
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
        public Size PreferredCellSize { get; set; }
    }

    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }

    public class UltraGridGroup : KeyedSubObjectBase
    {
        public UltraGridGroup() { }
        public UltraGridGroup(string key, int index) { Key = key; }
        public string Caption { get; set; }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> items = new List<UltraGridColumn>();
        private readonly UltraGridBand band;
        internal ColumnsCollection(UltraGridBand band) { this.band = band; }

        public int Count => items.Count;
        public object[] All => items.ToArray();
        public UltraGridColumn this[int index] => items[index];
        public UltraGridColumn this[string key]
        {
            get
            {
                var c = items.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (c == null) throw new ArgumentException("Key not found: " + key, nameof(key));
                return c;
            }
        }
        public UltraGridColumn this[UltraGridColumn column] => column;
        public UltraGridBand Band => band;
        public bool Exists(string key) { return items.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(string key) { return items.FindIndex(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(UltraGridColumn c) { return items.IndexOf(c); }

        /// <summary>Adds an unbound column.</summary>
        public UltraGridColumn Add(string key) { return Add(key, key); }
        public UltraGridColumn Add(string key, string caption)
        {
            var c = AddBound(key);
            c.Header.Caption = caption;
            var grid = band.Grid;
            if (grid != null && grid.IsHandleCreated || grid != null && grid.DgvColumns.Count > 0) grid.AddUnboundColumn(c);
            return c;
        }

        internal UltraGridColumn AddBound(string key)
        {
            var c = new UltraGridColumn(key);
            Attach(c);
            return c;
        }

        public void AddRange(object[] columns) { foreach (UltraGridColumn c in columns) Attach(c); }

        private void Attach(UltraGridColumn c) { c.Band = band; items.Add(c); }

        public void Remove(UltraGridColumn c)
        {
            items.Remove(c);
            var grid = band.Grid;
            if (grid != null && c.DgvColumn != null && c.DgvColumn.DataGridView == grid && !c.DgvColumn.IsDataBound) grid.DgvColumns.Remove(c.DgvColumn);
        }
        public void Remove(string key) { if (Exists(key)) Remove(this[key]); }

        internal List<UltraGridColumn> ToList() { return new List<UltraGridColumn>(items); }
        public ColumnEnumerator GetEnumerator() { return new ColumnEnumerator(items); }
        IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator() { return GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ColumnEnumerator : IEnumerator<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> items;
        private int index = -1;
        internal ColumnEnumerator(List<UltraGridColumn> items) { this.items = new List<UltraGridColumn>(items); }
        public UltraGridColumn Current => items[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() { return ++index < items.Count; }
        public void Reset() { index = -1; }
        public void Dispose() { }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn column;
        private string caption;
        private int visiblePosition = -1;
        private string toolTipText;
        internal ColumnHeader(UltraGridColumn column) { this.column = column; }
        public UltraGridColumn Column => column;
        public string Caption { get => caption ?? DataCaption ?? column.Key; set { caption = value; column.Apply(); } }
        internal string DataCaption { get; set; }
        public int VisiblePosition { get => visiblePosition >= 0 ? visiblePosition : column.DgvColumn?.DisplayIndex ?? 0; set { visiblePosition = value; column.ApplyPosition(); } }
        internal bool HasVisiblePosition => visiblePosition >= 0;
        public string ToolTipText { get => toolTipText; set { toolTipText = value; column.Apply(); } }
        public AppearanceBase Appearance { get; set; } = new Appearance();
        /// <summary>
        /// Only stored in this stub. In Infragistics a fixed header keeps its column in place while
        /// the other columns scroll horizontally.
        /// </summary>
        public bool Fixed { get; set; }
        public HeaderCheckBoxAlignment CheckBoxAlignment { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Selected { get; set; }
    }

    /// <summary>A column of a band; once the grid is bound it stands for the DataGridView column of the same key.</summary>
    public class UltraGridColumn : KeyedSubObjectBase
    {
        private bool hidden;
        private int width, minWidth, maxWidth;
        private Activation cellActivation;
        private ColumnStyle style;
        private ValueList valueList;
        private string format;
        private SortIndicator sortIndicator;
        private AppearanceBase cellAppearance;
        private DefaultableBoolean allowEdit;

        public UltraGridColumn(string key) { Key = key; Header = new ColumnHeader(this); }
        public UltraGridColumn(string key, int index, object valueList, int groupIndex, SortIndicator sortIndicator, bool hidden) : this(key) { this.sortIndicator = sortIndicator; this.hidden = hidden; }

        public UltraGridBand Band { get; internal set; }
        public ColumnHeader Header { get; }
        public int Index => Band?.Columns.IndexOf(this) ?? -1;
        public bool Hidden { get => hidden; set { hidden = value; Apply(); } }
        public int Width { get => DgvColumn?.Width ?? width; set { width = value; Apply(); } }
        public int MinWidth { get => minWidth; set { minWidth = value; Apply(); } }
        public int MaxWidth { get => maxWidth; set { maxWidth = value; Apply(); } }
        public Activation CellActivation { get => cellActivation; set { cellActivation = value; Apply(); } }
        public CellClickAction CellClickAction { get; set; }
        public ColumnStyle Style { get => style; set { style = value; Apply(); } }
        public ValueList ValueList { get => valueList; set { valueList = value; Apply(); } }
        public string Format { get => format; set { format = value; Apply(); } }
        public Nullable Nullable { get; set; }
        public string NullText { get; set; }
        public object DefaultCellValue { get; set; }
        public int MaxLength { get; set; }
        public string MaskInput { get; set; }
        public char PadChar { get; set; }
        public char PromptChar { get; set; }
        public bool IsReadOnly => ReadOnly;
        public bool LockedWidth { get; set; }
        public bool ProportionalResize { get; set; }
        public bool TabStop { get; set; } = true;
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public bool ReadOnly { get => CellActivation == Activation.NoEdit || CellActivation == Activation.Disabled; set => CellActivation = value ? Activation.NoEdit : Activation.AllowEdit; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public DefaultableBoolean AllowEdit { get => allowEdit; set { allowEdit = value; Apply(); } }
        public DefaultableBoolean CellMultiLine { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public IComparer SortComparer { get; set; }
        public object EditorComponent { get; set; }
        public EmbeddableEditorBase Editor { get; set; }
        public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();
        public Type DataType => DgvColumn?.ValueType ?? typeof(object);
        internal bool IsBound => DgvColumn != null && DgvColumn.IsDataBound;
        public string Caption => Header.Caption;
        public string ColumnName => Key;
        public AppearanceBase CellAppearance { get => cellAppearance ?? (cellAppearance = new Appearance()); set { cellAppearance = value; Apply(); } }
        internal bool HasCellAppearance => cellAppearance != null;
        public AppearanceBase CellButtonAppearance { get; set; } = new Appearance();
        public SortIndicator SortIndicator
        {
            get => sortIndicator;
            set { sortIndicator = value; Band?.Grid?.SortBy(this, value); }
        }

        internal DataGridViewColumn DgvColumn { get; private set; }

        internal DataGridViewColumn CreateDgvColumn()
        {
            if (style == ColumnStyle.CheckBox || style == ColumnStyle.TriStateCheckBox) return new DataGridViewCheckBoxColumn { ThreeState = style == ColumnStyle.TriStateCheckBox };
            if (style == ColumnStyle.Button) return new DataGridViewButtonColumn();
            if (style == ColumnStyle.Link || style == ColumnStyle.URL) return new DataGridViewLinkColumn();
            return new DataGridViewTextBoxColumn();
        }

        internal void Link(DataGridViewColumn dc)
        {
            DgvColumn = dc;
            if (width > 0) dc.Width = width; else width = dc.Width;
            Apply();
        }

        /// <summary>Under Mono a column that a new binding removed keeps its DataGridView.</summary>
        internal bool InGrid => DgvColumn?.DataGridView != null && DgvColumn.DataGridView.Columns.Contains(DgvColumn);

        /// <summary>Puts this column's settings on its DataGridView column.</summary>
        internal void Apply()
        {
            var dc = DgvColumn;
            if (!InGrid) return;
            if (dc.Visible == hidden)
            {
                dc.Visible = !hidden;
                // Under Mono the fill widths are worked out again on a layout, not when a column is shown or hidden.
                if (dc.DataGridView.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill) dc.DataGridView.PerformLayout();
            }
            dc.HeaderText = Header.Caption;
            if (Header.ToolTipText != null) dc.ToolTipText = Header.ToolTipText;
            if (minWidth > 0) dc.MinimumWidth = Math.Max(2, minWidth);
            if (width > 0 && dc.DataGridView.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill) dc.Width = Math.Max(dc.MinimumWidth, maxWidth > 0 ? Math.Min(width, maxWidth) : width);
            dc.ReadOnly = cellActivation == Activation.NoEdit || cellActivation == Activation.Disabled || cellActivation == Activation.ActivateOnly || allowEdit == DefaultableBoolean.False;
            if (format != null) dc.DefaultCellStyle.Format = format;
            if (cellAppearance != null && cellAppearance.TextHAlign != HAlign.Default)
            {
                var ca = AppearanceApplier.ToContentAlignment(cellAppearance.TextHAlign, cellAppearance.TextVAlign);
                if (ca.HasValue) dc.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)(int)ca.Value;
            }
            dc.SortMode = DataGridViewColumnSortMode.Programmatic;
            dc.DataGridView.InvalidateColumn(dc.Index);
        }

        /// <summary>
        /// Moves the column to its position, the columns from there on one further, as .NET's DisplayIndex setter does.
        /// Mono's gives the one column its number alone, and a column of the same number falls before or after it: the
        /// columns from the first that changes place on are put, in their new order, each after all the others.
        /// </summary>
        internal void ApplyPosition()
        {
            var dc = DgvColumn;
            if (!InGrid || !Header.HasVisiblePosition) return;
            var order = dc.DataGridView.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            order.Remove(dc);
            order.Insert(Math.Min(Header.VisiblePosition, order.Count), dc);
            int first = 0;
            while (first < order.Count && order[first].DisplayIndex == first) first++;
            for (int i = first; i < order.Count; i++) order[i].DisplayIndex = order.Count;
        }

        public void PerformAutoResize() { PerformAutoResize(PerformAutoSizeType.AllRowsInBand); }
        /// <summary>Also sizes the column to its header caption, as the DataGridView always does.</summary>
        public void PerformAutoResize(PerformAutoSizeType type, bool includeHeader) { PerformAutoResize(type); }
        public void PerformAutoResize(PerformAutoSizeType type)
        {
            var dc = DgvColumn;
            if (dc?.DataGridView == null) return;
            dc.DataGridView.AutoResizeColumn(dc.Index, type == PerformAutoSizeType.VisibleRows ? DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.AllCells);
            width = dc.Width;
        }

    }

    public class SortedColumnsCollection : IEnumerable
    {
        private readonly List<UltraGridColumn> items;
        private readonly UltraGridBand band;
        internal SortedColumnsCollection(UltraGridBand band, UltraGridColumn[] columns) { this.band = band; items = new List<UltraGridColumn>(columns); }
        public int Count => items.Count;
        public UltraGridColumn this[int index] => items[index];
        public UltraGridColumn this[string key] => items.Find(c => c.Key == key);
        public bool Exists(string key) { return items.Exists(c => c.Key == key); }
        public int IndexOf(UltraGridColumn column) { return items.IndexOf(column); }
        public int IndexOf(string key) { return items.FindIndex(c => c.Key == key); }
        public int Add(UltraGridColumn column, bool descending) { return Add(column, descending, false); }
        /// <summary>
        /// groupBy is ignored in this stub, so the rows are only sorted. In Infragistics a true
        /// value also groups the rows by the column.
        /// </summary>
        public int Add(UltraGridColumn column, bool descending, bool groupBy)
        {
            items.Remove(column); items.Add(column);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            return items.Count - 1;
        }
        public int Add(string key, bool descending) { return Add(band.Columns[key], descending); }
        public void Remove(UltraGridColumn column) { items.Remove(column); column.SortIndicator = SortIndicator.None; }
        public void Clear() { foreach (var c in items.ToList()) Remove(c); }
        /// <summary>
        /// regroup is ignored here. Each sorted column is applied again in turn through the grid's
        /// SortBy.
        /// </summary>
        public void RefreshSort(bool regroup) { foreach (var c in items) band.Grid?.SortBy(c, c.SortIndicator); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>The rows of the grid (without the new-row line the DataGridView keeps for adding).</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>, IEnumerable
    {
        private readonly UltraGrid grid;
        internal RowsCollection(UltraGrid grid) { this.grid = grid; }

        public int Count { get { int n = grid.DgvRows.Count; return n > 0 && grid.DgvRows[n - 1].IsNewRow ? n - 1 : n; } }
        public UltraGridRow this[int index] { get { if (index < 0 || index >= Count) throw new IndexOutOfRangeException(); return grid.RowOf(grid.DgvRows[index]); } }
        internal UltraGridRow FromDgvIndex(int index) { return index >= 0 && index < Count ? this[index] : null; }
        public UltraGridBand Band => grid.DisplayLayout.Bands.Count > 0 ? grid.DisplayLayout.Bands[0] : null;
        public UltraGridRow[] All { get { var a = new UltraGridRow[Count]; for (int i = 0; i < a.Length; i++) a[i] = this[i]; return a; } }
        public int FilteredInRowCount { get { int n = 0; for (int i = 0; i < Count; i++) if (grid.DgvRows[i].Visible) n++; return n; } }
        public bool Contains(UltraGridRow row) { return row != null && row.Grid == grid && row.DgvRow.Index >= 0 && row.DgvRow.Index < Count; }
        public int IndexOf(UltraGridRow row) { return Contains(row) ? row.DgvRow.Index : -1; }

        /// <summary>Adds a line to an unbound grid, or a new item to a bound list (as the template row would).</summary>
        public UltraGridRow Add() { return Add(new object[0]); }
        public UltraGridRow Add(object[] values)
        {
            int i;
            if (grid.DataSource != null)
            {
                var list = grid.DataBoundList as IBindingList;
                if (list == null || !list.AllowNew) throw new NotSupportedException("The data source does not allow new rows.");
                object item = list.AddNew();
                if (item is IEditableObject eo) eo.EndEdit();
                i = list.IndexOf(item);
            }
            else i = grid.DgvRows.Add(values);
            var row = this[i];
            for (int c = 0; c < values.Length && c < grid.DgvColumns.Count && grid.DataSource != null; c++) grid.DgvRows[i].Cells[c].Value = values[c];
            return row;
        }
        public UltraGridRow InsertAt(int index, object[] values) { grid.DgvRows.Insert(index, values); return this[index]; }
        public void Remove(UltraGridRow row) { if (Contains(row)) grid.DgvRows.Remove(row.DgvRow); }
        public void Clear() { if (grid.DataSource == null) grid.DgvRows.Clear(); else foreach (var r in All) r.Delete(false); }
        public UltraGridRow Find(Predicate<UltraGridRow> match) { foreach (var r in this) if (match(r)) return r; return null; }
        public void Refresh(RefreshRow action) { grid.Invalidate(); if (action == RefreshRow.FireInitializeRow) for (int i = 0; i < Count; i++) grid.RaiseInitializeRow(i, true); }
        /// <summary>
        /// recursive is ignored in this stub. In Infragistics a true value also refreshes the child
        /// rows.
        /// </summary>
        public void Refresh(RefreshRow action, bool recursive) { Refresh(action); }
        public IEnumerator<UltraGridRow> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public enum RefreshRow { RefreshDisplay, FireInitializeRow, ReloadData }

    /// <summary>A row of the grid, over the DataGridView's row.</summary>
    public class UltraGridRow : ISelectableItem
    {
        private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();
        private AppearanceBase appearance;
        private Activation activation;

        internal UltraGridRow(UltraGrid grid, DataGridViewRow row) { Grid = grid; DgvRow = row; Cells = new CellsCollection(this); }

        internal UltraGrid Grid { get; }
        internal DataGridViewRow DgvRow { get; }
        public CellsCollection Cells { get; }
        public UltraGridBand Band => Grid.DisplayLayout.Bands.Count > 0 ? Grid.DisplayLayout.Bands[0] : null;
        public int Index => DgvRow.Index;
        public int VisibleIndex { get { int n = 0; for (int i = 0; i < DgvRow.Index; i++) if (Grid.DgvRows[i].Visible) n++; return DgvRow.Visible ? n : -1; } }
        public object ListObject => DgvRow.DataBoundItem;
        public object Tag { get; set; }
        public string Description { get; set; }
        public string ToolTipText { get; set; }
        public bool IsFilteredOut => !DgvRow.Visible;

        /// <summary>True when the row meets the filters: all of them with And, at least one with Or.</summary>
        public bool MeetsCriteria(ColumnFilter[] filters, FilterLogicalOperator logicalOperator)
        {
            if (filters == null || filters.Length == 0) return true;
            return logicalOperator == FilterLogicalOperator.Or ? filters.Any(f => f.MeetsCriteria(this)) : filters.All(f => f.MeetsCriteria(this));
        }
        public bool IsActiveRow => Grid.CurrentRow == DgvRow;
        /// <summary>
        /// Always null in this stub. In Infragistics a row of a child band returns the row it
        /// belongs to.
        /// </summary>
        public UltraGridRow ParentRow => null;
        /// <summary>
        /// Only stored in this stub. In Infragistics setting it expands or collapses the row's
        /// child rows.
        /// </summary>
        public bool Expanded { get; set; }
        public int Height { get => DgvRow.Height; set => DgvRow.Height = value; }
        public AppearanceBase Appearance { get => appearance ?? (appearance = new Appearance()); set { appearance = value; Grid.InvalidateRow(Index); } }
        internal bool HasAppearance => appearance != null;
        public AppearanceBase CellAppearance { get => Appearance; set => Appearance = value; }
        public Activation Activation { get => activation; set { activation = value; DgvRow.ReadOnly = value != Activation.AllowEdit; } }

        public bool Selected
        {
            get => DgvRow.Selected;
            // With a single select type, selecting a row ends the selection of the others.
            set { if (DgvRow.Index >= 0) { if (value && !Grid.MultiSelect) Grid.ClearSelection(); DgvRow.Selected = value; } }
        }

        /// <summary>Whether the row is the active one; setting it activates the row or leaves it.</summary>
        public bool Activated
        {
            get => IsActiveRow;
            set { if (value) Activate(); else if (IsActiveRow) Grid.CurrentCell = null; }
        }

        /// <summary>True once the row has left its grid (its list item was removed or the grid rebound).</summary>
        public bool Disposed => DgvRow.DataGridView == null || DgvRow.Index < 0;
        public object GetCellValue(string key) { return Cells[key].Value; }
        public object GetCellValue(UltraGridColumn column) { return Cells[column].Value; }
        /// <summary>The grid shows one band, so a row has no child rows.</summary>
        public UltraGridRow GetChild(ChildRow child) { return null; }
        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            var rows = Grid.Rows;
            if (rows.Count == 0) return null;
            switch (sibling)
            {
                case SiblingRow.First: return rows[0];
                case SiblingRow.Last: return rows[rows.Count - 1];
                case SiblingRow.Next: return Index + 1 < rows.Count ? rows[Index + 1] : null;
                default: return Index > 0 ? rows[Index - 1] : null;
            }
        }
        public void PerformAutoSize() { if (Index >= 0) Grid.AutoResizeRow(Index); }
        public void RefreshSortPosition() { foreach (UltraGridColumn c in Band.SortedColumns) Grid.SortBy(c, c.SortIndicator); }

        public bool Hidden
        {
            get => !DgvRow.Visible;
            set
            {
                if (DgvRow.Index < 0 || DgvRow.Visible == !value) return;
                if (value && Grid.CurrentRow == DgvRow) Grid.CurrentCell = null;
                try { DgvRow.Visible = !value; }
                catch (InvalidOperationException)
                {
                    // The row the binding's position stands on cannot be hidden: the binding is suspended for it.
                    var cm = Grid.DgvDataSource == null ? null : Grid.BindingContext?[Grid.DgvDataSource, Grid.DgvDataMember] as CurrencyManager;
                    cm?.SuspendBinding();
                    try { DgvRow.Visible = !value; } finally { cm?.ResumeBinding(); }
                }
            }
        }

        public bool Activate()
        {
            if (DgvRow.Index < 0 || !DgvRow.Visible) return false;
            foreach (DataGridViewCell c in DgvRow.Cells)
                if (c.Visible) { Grid.CurrentCell = c; return true; }
            return false;
        }

        /// <summary>
        /// Always returns true in this stub, whereas Infragistics returns whether the row's pending
        /// changes were committed.
        /// </summary>
        public bool Update() { Grid.UpdateData(); return true; }
        public void CancelUpdate() { Grid.CancelEdit(); }
        public bool Delete() { return Delete(true); }
        public bool Delete(bool displayPrompt) { return Grid.DeleteRows(new[] { this }, displayPrompt); }
        public void Refresh() { Grid.InvalidateRow(Index); }
        public void Refresh(RefreshRow action) { Grid.InvalidateRow(Index); if (action == RefreshRow.FireInitializeRow) Grid.RaiseInitializeRow(Index, true); }
        public UIElement GetUIElement() { return new RowUIElement(Grid, Grid.GetRowDisplayRectangle(Index, false), null, this); }
        public UIElement GetUIElement(bool scroll) { return GetUIElement(); }

        internal UltraGridCell PeekCell(UltraGridColumn col)
        {
            UltraGridCell c;
            return col != null && cells.TryGetValue(col, out c) ? c : null;
        }

        internal UltraGridCell CellFor(UltraGridColumn col)
        {
            UltraGridCell c;
            if (!cells.TryGetValue(col, out c)) cells[col] = c = new UltraGridCell(this, col);
            return c;
        }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>, IEnumerable
    {
        private readonly UltraGridRow row;
        internal CellsCollection(UltraGridRow row) { this.row = row; }
        public int Count => row.Band?.Columns.Count ?? 0;
        public UltraGridCell this[int index] => row.CellFor(row.Band.Columns[index]);
        public UltraGridCell this[string key] => row.CellFor(row.Band.Columns[key]);
        public UltraGridCell this[UltraGridColumn column] => row.CellFor(column);
        public bool Exists(string key) { return row.Band != null && row.Band.Columns.Exists(key); }
        /// <summary>The position of the column's cell; -1 where the band has no such column.</summary>
        public int IndexOf(string key) { return Exists(key) ? row.Band.Columns[key].Index : -1; }
        public IEnumerator<UltraGridCell> GetEnumerator() { if (row.Band != null) foreach (UltraGridColumn c in row.Band.Columns) yield return row.CellFor(c); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A cell of the grid, over the DataGridView's cell of the row and column.</summary>
    public class UltraGridCell : ISelectableItem
    {
        private AppearanceBase appearance;
        private Activation? activation;
        private ColumnStyle style;
        private ValueList valueList;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }

        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public UltraGridBand Band => Column.Band;
        public object Tag { get; set; }
        private DataGridViewCell DgvCell => Column.InGrid && Column.DgvColumn.DataGridView == Row.Grid && Row.DgvRow.Index >= 0 ? Row.DgvRow.Cells[Column.DgvColumn.Index] : null;

        public object Value
        {
            get => DgvCell?.Value;
            set
            {
                var c = DgvCell;
                if (c == null) return;
                // A value set while the cell is being edited replaces the editor's text, so the edit ends first.
                if (IsInEditMode) Row.Grid.EndEdit();
                c.Value = value ?? (Column.IsBound ? DBNull.Value : null);
            }
        }

        /// <summary>
        /// Returns the current value in this stub. In Infragistics it is the value the cell held
        /// before its edit began.
        /// </summary>
        public object OriginalValue => Value;

        public string Text
        {
            get
            {
                var c = DgvCell;
                if (c == null) return "";
                if (c.RowIndex >= 0 && Row.Grid.IsCurrentCellInEditMode && Row.Grid.CurrentCell == c && Row.Grid.EditingControl != null) return Row.Grid.EditingControl.Text;
                var vl = ValueList ?? Column.ValueList;
                if (vl != null) { int i = -1; var t = vl.GetText(c.Value, ref i); if (t != null) return t; }
                return Convert.ToString(c.FormattedValue) ?? "";
            }
        }

        public Activation Activation
        {
            get => activation ?? Column.CellActivation;
            set { activation = value; var c = DgvCell; if (c != null) c.ReadOnly = value != Activation.AllowEdit; }
        }

        public AppearanceBase Appearance { get => appearance ?? (appearance = new Appearance()); set { appearance = value; Invalidate(); } }
        internal bool HasAppearance => appearance != null;
        public string ToolTipText { get => DgvCell?.ToolTipText; set { var c = DgvCell; if (c != null) c.ToolTipText = value; } }
        public CellDisplayStyle CellDisplayStyle { get; set; }
        /// <summary>A check editor makes the cell a check box.</summary>
        public EmbeddableEditorBase Editor { get => editor; set { editor = value; if (value is CheckEditor && style != ColumnStyle.CheckBox) Style = ColumnStyle.CheckBox; } }
        private EmbeddableEditorBase editor;
        public object EditorComponent { get; set; }
        /// <summary>
        /// Only stored in this stub. In Infragistics setting it opens or closes the cell's
        /// drop-down.
        /// </summary>
        public bool DroppedDown { get; set; }
        private bool hidden;
        /// <summary>A hidden cell shows nothing and cannot be edited; its column stays.</summary>
        public bool Hidden { get => hidden || Column.Hidden; set { hidden = value; var c = DgvCell; if (c != null) { if (value) c.ReadOnly = true; Invalidate(); } } }
        internal bool CellHidden => hidden;
        public bool Activated { get => IsActiveCell; set { if (value) Activate(); else if (IsActiveCell) Row.Grid.CurrentCell = null; } }
        public bool IsActiveCell => DgvCell != null && Row.Grid.CurrentCell == DgvCell;
        public bool IsInEditMode => IsActiveCell && Row.Grid.IsCurrentCellInEditMode;
        internal ColumnStyle StyleResolved => style != ColumnStyle.Default ? style : Column.Style;

        public bool Selected
        {
            get => DgvCell?.Selected ?? false;
            set { var c = DgvCell; if (c != null) c.Selected = value; }
        }

        /// <summary>The cell's own editor kind: a value list or check box puts a combo or check box cell in its place.</summary>
        public ColumnStyle Style { get => style; set { style = value; Rebuild(); } }
        public ValueList ValueList { get => valueList; set { valueList = value; Rebuild(); } }

        private void Rebuild()
        {
            var c = DgvCell;
            if (c == null) return;
            DataGridViewCell n = null;
            var s = StyleResolved;
            if (valueList != null && s != ColumnStyle.Default && s != ColumnStyle.Edit || valueList != null && s == ColumnStyle.Default)
            {
                var items = new List<ValueListItem>();
                foreach (var i in valueList.ValueListItems) items.Add(i);
                var cb = new DataGridViewComboBoxCell { DisplayMember = "DisplayText", ValueMember = "DataValue", FlatStyle = FlatStyle.Flat };
                cb.DataSource = items;
                n = cb;
            }
            else if (s == ColumnStyle.CheckBox || s == ColumnStyle.TriStateCheckBox) n = new DataGridViewCheckBoxCell { ThreeState = s == ColumnStyle.TriStateCheckBox };
            else if (s == ColumnStyle.Button) n = new DataGridViewButtonCell();
            else if (!(c is DataGridViewTextBoxCell) && c.OwningColumn is DataGridViewTextBoxColumn) n = new DataGridViewTextBoxCell();
            if (n == null || n.GetType() == c.GetType() && !(n is DataGridViewComboBoxCell)) return;
            object v = c.Value;
            bool ro = c.ReadOnly;
            Row.DgvRow.Cells[c.ColumnIndex] = n;
            try { n.Value = v; } catch (Exception) { }
            n.ReadOnly = ro;
        }

        public bool Activate()
        {
            var c = DgvCell;
            if (c == null || !c.Visible) return false;
            Row.Grid.CurrentCell = c;
            return true;
        }

        public void Refresh() { Invalidate(); }
        public void CancelUpdate() { Row.Grid.CancelEdit(); }
        public UIElement GetUIElement(RowScrollRegion rsr, ColScrollRegion csr)
        {
            var c = DgvCell;
            return c == null ? null : new CellUIElement(Row.Grid, Row.Grid.GetCellDisplayRectangle(c.ColumnIndex, c.RowIndex, false), Row.GetUIElement(), this);
        }
        public UIElement GetUIElement() { return GetUIElement(null, null); }
        private void Invalidate() { var c = DgvCell; if (c != null) Row.Grid.InvalidateCell(c); }
        public override string ToString() { return Text; }
    }

    /// <summary>What is selected in the grid.</summary>
    public class Selected
    {
        private readonly UltraGrid grid;
        internal Selected(UltraGrid grid) { this.grid = grid; Rows = new SelectedRowsCollection(grid); Cells = new SelectedCellsCollection(grid); Columns = new SelectedColsCollection(); }
        public SelectedRowsCollection Rows { get; }
        public SelectedCellsCollection Cells { get; }
        public SelectedColsCollection Columns { get; }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>, IEnumerable
    {
        private readonly UltraGrid grid;
        internal SelectedRowsCollection(UltraGrid grid) { this.grid = grid; }

        private List<UltraGridRow> Current()
        {
            var l = new List<UltraGridRow>();
            foreach (DataGridViewRow r in grid.SelectedRows) if (!r.IsNewRow) l.Add(grid.RowOf(r));
            l.Sort((a, b) => a.Index.CompareTo(b.Index));
            return l;
        }

        public int Count => Current().Count;
        public UltraGridRow this[int index] => Current()[index];
        public object[] All
        {
            get => Current().Cast<object>().ToArray();
            set { grid.ClearSelection(); if (value != null) foreach (UltraGridRow r in value) r.Selected = true; }
        }
        public void Add(UltraGridRow row) { row.Selected = true; }
        public void AddRange(UltraGridRow[] rows) { foreach (var r in rows) r.Selected = true; }
        public void Remove(UltraGridRow row) { row.Selected = false; }
        public void Clear() { foreach (var r in Current()) r.Selected = false; }
        public bool Contains(UltraGridRow row) { return row != null && row.Selected; }
        public void CopyTo(UltraGridRow[] array, int index) { Current().CopyTo(array, index); }
        /// <summary>
        /// Empty in this stub. The rows it returns are already in index order, because Current
        /// sorts them each time they are read.
        /// </summary>
        public void Sort() { }
        public IEnumerator<UltraGridRow> GetEnumerator() { return Current().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedCellsCollection : IEnumerable<UltraGridCell>, IEnumerable
    {
        private readonly UltraGrid grid;
        internal SelectedCellsCollection(UltraGrid grid) { this.grid = grid; }

        private List<UltraGridCell> Current()
        {
            var l = new List<UltraGridCell>();
            if (grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect) return l;
            foreach (DataGridViewCell c in grid.SelectedCells) if (c.RowIndex >= 0 && !c.OwningRow.IsNewRow) l.Add(grid.CellAt(c.RowIndex, c.ColumnIndex));
            return l;
        }

        public int Count => Current().Count;
        public UltraGridCell this[int index] => Current()[index];
        public UltraGridCell[] All { get => Current().ToArray(); set { grid.ClearSelection(); if (value != null) foreach (var c in value) c.Selected = true; } }
        public void Clear() { foreach (var c in Current()) c.Selected = false; }
        public void Add(UltraGridCell cell) { cell.Selected = true; }
        public IEnumerator<UltraGridCell> GetEnumerator() { return Current().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// Always empty in this stub, and Clear does nothing, so selected columns are never reported.
    /// In Infragistics this collection holds the selected column headers.
    /// </summary>
    public class SelectedColsCollection : IEnumerable
    {
        public int Count => 0;
        public void Clear() { }
        public IEnumerator GetEnumerator() { yield break; }
    }

    #region UI elements
    public class RowUIElement : UIElement
    {
        internal RowUIElement(Control grid, Rectangle rect, UIElement parent, UltraGridRow row) : base(grid, rect, parent) { Row = row; AddContext(row); SelectableItem = row; }
        public UltraGridRow Row { get; }
    }

    public class CellUIElement : UIElement
    {
        internal CellUIElement(Control grid, Rectangle rect, UIElement parent, UltraGridCell cell) : base(grid, rect, parent) { Cell = cell; AddContext(cell); AddContext(cell?.Column); SelectableItem = cell; }
        public UltraGridCell Cell { get; }
        public UltraGridRow Row => Cell?.Row;
        public UltraGridColumn Column => Cell?.Column;
    }

    public class HeaderUIElement : UIElement
    {
        internal HeaderUIElement(Control grid, Rectangle rect, UIElement parent, ColumnHeader header) : base(grid, rect, parent) { Header = header; AddContext(header); AddContext(header?.Column); }
        public ColumnHeader Header { get; }
    }

    public class ExpansionIndicatorUIElement : UIElement
    {
        public ExpansionIndicatorUIElement(Control control, Rectangle rect, UIElement parent) : base(control, rect, parent) { }
    }
    #endregion

    #region event arguments
    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; }
        public bool ReInitialize { get; }
    }
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; }
    }
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public class BeforeSelectChangeEventArgs : CancelEventArgs
    {
        public BeforeSelectChangeEventArgs(Type type, Selected newSelections) { Type = type; NewSelections = newSelections; }
        public Type Type { get; }
        public Selected NewSelections { get; }
    }
    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }
    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class CancelableRowEventArgs : CancelEventArgs
    {
        public CancelableRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class ClickCellEventArgs : EventArgs
    {
        public ClickCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);

    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    public class DoubleClickCellEventArgs : EventArgs
    {
        public DoubleClickCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);

    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { Cell = cell; NewValue = newValue; }
        public UltraGridCell Cell { get; }
        public object NewValue { get; }
    }
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg) { Rows = rows; DisplayPromptMsg = displayPromptMsg; }
        public UltraGridRow[] Rows { get; }
        public bool DisplayPromptMsg { get; set; }
    }
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

    public class BeforeSortChangeEventArgs : CancelEventArgs
    {
        public BeforeSortChangeEventArgs(UltraGridBand band, SortedColumnsCollection sortedColumns) { Band = band; SortedColumns = sortedColumns; }
        public UltraGridBand Band { get; }
        public SortedColumnsCollection SortedColumns { get; }
    }
    public delegate void BeforeSortChangeEventHandler(object sender, BeforeSortChangeEventArgs e);

    public class BeforeColPosChangedEventArgs : CancelEventArgs
    {
        public BeforeColPosChangedEventArgs(PosChanged posChanged, ColumnHeader[] columnHeaders) { PosChanged = posChanged; ColumnHeaders = columnHeaders; }
        public PosChanged PosChanged { get; }
        public ColumnHeader[] ColumnHeaders { get; }
    }
    public delegate void BeforeColPosChangedEventHandler(object sender, BeforeColPosChangedEventArgs e);

    public class AfterColPosChangedEventArgs : EventArgs
    {
        public AfterColPosChangedEventArgs(UltraGridColumn column) { ColumnHeaders = column == null ? new ColumnHeader[0] : new[] { column.Header }; }
        public ColumnHeader[] ColumnHeaders { get; }
        /// <summary>
        /// Always Moved in this stub, whatever happened to the column. In Infragistics it tells
        /// whether columns were moved, swapped, sized or hidden.
        /// </summary>
        public PosChanged PosChanged => PosChanged.Moved;
    }
    public enum PosChanged { Moved, Swapped, Sized, HiddenStateChanged }
    public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);

    public class CellDataErrorEventArgs : EventArgs
    {
        public CellDataErrorEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
        public bool RaiseErrorEvent { get; set; } = true;
        public bool RestoreOriginalValue { get; set; } = true;
        public bool StayInEditMode { get; set; }
    }
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
    #endregion
}

namespace Infragistics.Win.UltraWinGrid.Summaries
{
    // Named by a using directive only.
    internal static class NamespaceAnchor { }
}
