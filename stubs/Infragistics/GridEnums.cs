// Stand-in for the enumerations of Infragistics.Win.UltraWinGrid (Infragistics WinForms): only the members the parts name.
namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AllowAddNew { Default, No, Yes, FixedAddRowOnTop, FixedAddRowOnBottom, TemplateOnTop, TemplateOnBottom, TemplateOnTopWithTabRepeat, TemplateOnBottomWithTabRepeat }
    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AllowColSizing { Default, None, Free, Synchronized }
    public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AllowGroupMoving { Default, NotAllowed, WithinBand }
    public enum AllowGroupSwapping { Default, NotAllowed, WithinBand }
    public enum AllowMultiCellOperation { Default, None, All, Copy, Paste }
    public enum AllowRowSummaries { Default, False, True, SingleSummary, BasedOnDataType }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum ButtonDisplayStyle { Default, Always, OnMouseEnter, OnCellActivate, OnRowActivate }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect, ActivateOnly }
    public enum CellDisplayStyle { Default, FullEditorDisplay, PlainText, FormattedText }
    public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
    public enum ColumnStyle { Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate, DropDownCalendar, Button, Date, DateTime, DateWithoutDropDown, DoubleNonNegative, Double, Integer, IntegerNonNegative, Link, Image, URL, HTMLUIElement }
    public enum EmptyRowStyle { Default, AlignWithDataRows, HideRowSelector, PrefixWithEmptyCell, ExtendFirstCell }
    public enum ExcludeFromColumnChooser { Default, True, False }
    public enum HeaderCheckBoxAlignment { Default, Left, Right, Center }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum Nullable { Automatic, Null, EmptyString, Nothing, Disallow }
    public enum RowConnectorStyle { Default, None, Dotted, Dashed, Solid }
    public enum RowLayoutColumnInfoContext { Zero, Header, Cell, Summary }
    public enum RowLayoutSizing { Default, None, Horizontal, Vertical, Both }
    public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }
    public enum RowSizing { Default, Fixed, Free, Synchronized, AutoFixed, AutoFree }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum SortIndicator { None, Ascending, Descending, Disabled }
    public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }
    public enum TipStyle { Default, Show, Hide, ShowAlways }
    public enum UltraGridAction { EnterEditMode, ExitEditMode, CommitRow, UndoCell, UndoRow, NextRow, PrevRow, FirstRowInGrid, LastRowInGrid, NextCell, PrevCell, ToggleCellSel, ToggleRowSel, DeleteRows, EnterEditModeAndDropdown, ActivateCell, NextCellByTab, PrevCellByTab, BelowCell, AboveCell }
    public enum UpdateMode { OnRowChange, OnCellChange, OnUpdate, OnRowChangeOrLostFocus, OnCellChangeOrLostFocus }
    public enum ViewStyle { SingleBand, MultiBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum CheckState { Unchecked, Checked, Indeterminate }
    public enum SupportDataErrorInfo { None, RowsOnly, CellsOnly, RowsAndCells }
    public enum SiblingRow { First, Last, Next, Previous }
    public enum RowScrollAction { LineUp, LineDown, PageUp, PageDown, Top, Bottom }
}
