/*
 * Edits a list of routing conditions, each a property, an operator and a value, in a grid bound to
 * the CRI table of a typed dataset, together with an AND/OR choice for combining them. The caller
 * sets SelectableColumns before Conditions, because the Conditions setter and AddNewRow both read
 * m_SelectableColumns. Grid events keep each row consistent: activating a row or changing its
 * property rebuilds the shared operator list and the value editor for that property's data type.
 * Date values are edited in a separate date dialog, and multi-enum values in a CheckedListBox laid
 * over the cell that writes its choice back when it validates. OK validates the conditions and
 * keeps the dialog open on errors, or on warnings the user does not accept.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    /// <summary>
    /// Modal dialog based on FrmBase; the result is read back through Conditions and RuleOperator
    /// after ShowDialog returns.
    /// </summary>
    public class FrmCriteriaEditor : UICommon.Forms.FrmBase
    {
        /// <summary>
        /// Keys of CRI table columns, used both as grid column keys and as DataRow indexers.
        /// </summary>
        private const string COL_ColumnID = "CRI_PROPERTY_ID";
        /// <summary>
        /// The property-name column shows the selectable column's Text but stores its UniqueID,
        /// because the value list built in FillColumnNamesValueList uses UniqueID as data value;
        /// gri_AfterCellUpdate copies that ID into CRI_PROPERTY_ID.
        /// </summary>
        private const string COL_Text = "CRI_PROPERTY_NAME";
        private const string COL_Operator = "CRI_OPERATOR";
        /// <summary>
        /// Holds the localized operator text; gri_AfterCellUpdate maps it back to the numeric code
        /// in CRI_OPERATOR.
        /// </summary>
        private const string COL_OperatorName = "CRI_OPERATOR_NAME";
        private const string COL_Value = "CRI_VALUE";
        /// <summary>
        /// Keys under which the two column value lists are registered in the grid layout;
        /// RefillOperatorValueList looks VL_OPERATOR up by key, so PrepareGridColumnValueLists must
        /// have run first.
        /// </summary>
        private const string VL_OPERATOR = "VL_OPERATOR";
        private const string VL_COLUMNNAMES = "VL_COLUMNNAMES";
        /// <summary>
        /// Properties the user can choose from, looked up both by UniqueID string and by position 0
        /// (AddNewRow), so it must be set and non-empty before rows are added.
        /// </summary>
        private UICommon.Filtering.GridColumnCollection         m_SelectableColumns          = null;
        /// <summary>
        /// Set when Escape is pressed in the check-list overlay so chklsEdit_Validating discards
        /// the edit; HideEditControls hides the list before resetting it.
        /// </summary>
        private bool                                            m_bIsEditingCanceledWithESCKey = false;
        private bool                                            m_bIsDateEditingDeleted      = false;
        private System.ComponentModel.IContainer                components                   = null;
        private UltraGroupBox                                   grpCriteria                  = null;
        private UltraGrid                                       gri                          = null;
        /// <summary>
        /// Data source of the grid (DataMember "CRI"); the code uses grid row indexes and CRI table
        /// row indexes interchangeably, so the two must stay aligned.
        /// </summary>
        private Datasets.DSROUTING                              m_dsConditions               = null;
        /// <summary>
        /// Overlay used to edit MULTIENUM values; its designer height also sets the grid's default
        /// row height in InitializeLayout.
        /// </summary>
        private CheckedListBox                                  chklsEdit                    = null;
        private UltraButton                                     btnAddNewCondition           = null;
        private UltraButton                                     btnRemoveCondition           = null;
        private UltraButton                                     btnClear                     = null;
        private UltraButton btnOK;
        private UltraButton btnCancel;
        private System.Windows.Forms.RadioButton radOR;
        private System.Windows.Forms.RadioButton radAND;
        private UltraLabel lblLogicalOperator;
        private UltraToolTipManager toolTipManager;

        /// <summary>
        /// c'tor
        /// </summary>
        public FrmCriteriaEditor(RouterServerCapabilities serverCaps, RouterInterface.Tasking.Rules.RuleOperator ruleOperator)
        {
            // InitializeLayout depends on gri and m_dsConditions created by InitializeComponent,
            // so it must run after it.
            Trace.LogEnter("FrmCriteriaEditor", "FrmCriteriaEditor");
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.InitializeLayout();
            // Without OR support on the server, AND is forced and both radio buttons are disabled,
            // which makes the RuleOperator getter return And regardless of what was passed in.
            if (!serverCaps.IsOrOperatorSupported)
            {
                this.radAND.Checked    = true;
                this.radAND.Enabled    = false;
                this.radOR.Enabled     = false;
                this.lblLogicalOperator.Appearance.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
                this.toolTipManager.SetUltraToolTip(this.lblLogicalOperator, new UltraToolTipInfo() 
                {
                    ToolTipText = ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.ServerFeatureIsNotSupported
                });
            }
            else
            {
                // A value other than And or Or leaves the designer default, where radAND is
                // checked.
                switch (ruleOperator)
                {
                    case RouterInterface.Tasking.Rules.RuleOperator.And:
                        this.radAND.Checked = true;
                        break;
                    case RouterInterface.Tasking.Rules.RuleOperator.Or:
                        this.radOR.Checked = true;
                        break;
                    default:
                        break;
                }
            }

            HelpID = 4;
        }

        /// <summary>
        /// initializes the layout of the condition grid
        /// </summary>
        private void InitializeLayout()
        {
            Trace.LogEnter("FrmCriteriaEditor", "InitializeLayout");

            // Starts from the shared grid template, then overrides scrolling, selection and
            // deletion settings below.
            GridTemplateHelper.I.CopyGridTemplateWithDenyingDelete( this.gri );
            this.gri.DisplayLayout.MaxColScrollRegions = 1;
            this.gri.DisplayLayout.MaxRowScrollRegions = 1;
            // set the default row height
            this.gri.DisplayLayout.Override.DefaultRowHeight = this.chklsEdit.Height + 1;

            // Set override properties
            this.gri.DisplayLayout.Override.RowAppearance = Enterprise.RouterAdmin.Helper.RouterAdminHelper.GridRowAppearance;
            this.gri.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            this.gri.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.gri.DisplayLayout.Override.CellClickAction = CellClickAction.Edit;
            this.gri.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
            this.gri.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.gri.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;

            // Browse image for the cell button of the value column; the button only appears where
            // RefillValueList gives a cell the EditButton style (date and date-time properties).
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.Image = Enterprise.RouterAdmin.Properties.Resources.ButtonBrowse;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.gri.DisplayLayout.Bands[m_dsConditions.CRI.TableName].Columns[m_dsConditions.CRI.CRI_VALUEColumn.ColumnName].CellButtonAppearance = appearance1;

            // set the column captions
            Enterprise.RouterAdmin.Helper.RouterAdminHelper.SetGridDBColumnCaptions(this.gri, Enterprise.RouterAdmin.Properties.RouterStrings.ResourceManager);
            // Only property name, operator name and value stay visible; the ID, operator code,
            // criteria text and encoded object value are kept in the row but hidden.
            this.gri.DisplayLayout.Bands[m_dsConditions.CRI.TableName].Columns[m_dsConditions.CRI.CRI_PROPERTY_IDColumn.ColumnName].Hidden             = true;
            this.gri.DisplayLayout.Bands[m_dsConditions.CRI.TableName].Columns[m_dsConditions.CRI.CRI_OPERATORColumn.ColumnName].Hidden                = true;
            this.gri.DisplayLayout.Bands[m_dsConditions.CRI.TableName].Columns[m_dsConditions.CRI.CRI_CRITERIA_TEXTColumn.ColumnName].Hidden           = true;
            this.gri.DisplayLayout.Bands[m_dsConditions.CRI.TableName].Columns[m_dsConditions.CRI.CRI_OBJECT_VALUEColumn.ColumnName].Hidden            = true;
            this.gri.DisplayLayout.Bands[m_dsConditions.CRI.TableName].Columns[m_dsConditions.CRI.CRI_OPERATOR_NAMEColumn.ColumnName].Width = 80;
        }

        public UICommon.Filtering.GridColumnCollection SelectableColumns
        {
            get
            {
                return m_SelectableColumns;
            }
            set
            {
                // Adds each entry to a new collection, so adding or removing entries in the
                // caller's collection afterwards does not change this list; a null value throws in
                // the foreach.
                m_SelectableColumns = new ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection();
                foreach( UICommon.Filtering.GridColumn col in value )
                {
                    m_SelectableColumns.Add( col );
                }
            }
        }

        public RouterInterface.Tasking.Rules.Condition[] Conditions
        {
            get
            {
                // Built by the dataset from the current CRI rows, so each read reflects the grid's
                // data at that moment.
                return( m_dsConditions.Conditions );
            }

            set
            {
                // Passes m_SelectableColumns and the current radio choice to the dataset, so
                // SelectableColumns must be assigned before this setter.
                m_dsConditions.FillConditionTable( value, m_SelectableColumns, false, false, RuleOperator );
            }
        }

        public RouterInterface.Tasking.Rules.RuleOperator RuleOperator
        {
            get
            {
                // With both radios disabled the result is always And; otherwise Or only when radOR
                // is checked, and And in every other case, including neither checked.
                if (radAND.Enabled || radOR.Enabled)
                {
                    if (radOR.Checked)
                    {
                        return (RouterInterface.Tasking.Rules.RuleOperator.Or);
                    }
                    else
                    {
                        return (RouterInterface.Tasking.Rules.RuleOperator.And);
                    }
                }
                else
                {
                    return (RouterInterface.Tasking.Rules.RuleOperator.And);
                }
            }
        }

        private Datasets.DSROUTING.CRIRow GetCRIRow( int rowIndex )
        {
            Trace.LogEnter("FrmCriteriaEditor", "GetCRIRow", "{0}", rowIndex);
            // Throws for an index outside the grid's rows; the row overload handles null rows.
            UltraGridRow row = this.gri.Rows[ rowIndex ];
            return GetCRIRow( row );
        }

        private Datasets.DSROUTING.CRIRow GetCRIRow( UltraGridRow row )
        {
            Trace.LogEnter("FrmCriteriaEditor", "GetCRIRow", "{0}", row != null ? row.Index : -1);
            // Returns null for a null row, a row whose list object is not a DataRowView, or a
            // DataRowView whose row is not a CRI row, so callers only need one null check.
            if( row == null )
            {
                return null;
            }
            DataRowView oDataRowView = row.ListObject as DataRowView;
            if( oDataRowView == null )
            {
                return null;
            }
            Datasets.DSROUTING.CRIRow row1 = oDataRowView.Row as Datasets.DSROUTING.CRIRow;
            if( row1 == null )
            {
                return null;
            }
            return row1;
        }

        private UICommon.Filtering.GridColumn GetGridColumnFromRow( UltraGridRow row )
        {
            Trace.LogEnter("FrmCriteriaEditor", "GetGridColumnFromRow");
            Datasets.DSROUTING.CRIRow cri = GetCRIRow( row );
            if( cri != null )
            {
                // Resolves the row's property through its stored UniqueID.
                return m_SelectableColumns[cri.CRI_PROPERTY_ID];
            }
            return null;
        }

        private int AddNewRow()
        {
            Trace.LogEnter("FrmCriteriaEditor", "AddNewRow");
            int newRowIndex = -1;

            // A new condition starts on the first selectable property with the SPECIAL operator
            // and an empty value; an empty or null SelectableColumns makes this line throw.
            RouterInterface.Tasking.Rules.Condition condition = new RouterInterface.Tasking.Rules.Condition(
                m_SelectableColumns[0].UniqueID, RouterInterface.Tasking.Rules.ConditionOperator.SPECIAL, "");
            if( m_dsConditions != null )
            {
                m_dsConditions.AddCondition( condition );
                // The condition is assumed to be appended as the last CRI row, and that index is
                // also used as its grid row index.
                newRowIndex = m_dsConditions.CRI.Rows.Count - 1;
                // Opens the property drop-down at once so the user picks a real property instead
                // of keeping the default.
                DropDownColumnNameCombo( newRowIndex );
            }
            return newRowIndex;
        }

        private void RemoveSelectedRow()
        {
            Trace.LogEnter("FrmCriteriaEditor", "RemoveSelectedRow");
            // delete selected row
            if( this.gri.Selected.Rows.Count == 0 )
            {
                this.gri.ActiveRow.Selected = true;
            }

            // gri_BeforeRowsDeleted suppresses the confirmation prompt, so the rows go without
            // asking.
            gri.DeleteSelectedRows();

            this.gri.Selected.Rows.Clear();
            // AcceptChanges drops deleted rows from the table, so CRI.Rows.Count equals the
            // visible rows again and AddNewRow's Count - 1 index stays valid.
            this.m_dsConditions.CRI.AcceptChanges();
        }

        private void ToggleRemoveButtonEnabled()
        {
            Trace.LogEnter("FrmCriteriaEditor", "ToggleRemoveButtonEnabled");
            // Enabled only when the grid has rows and there is something for RemoveSelectedRow to
            // delete: a selected row or an active row.
            this.btnRemoveCondition.Enabled = ( this.gri.Rows.Count != 0 && ( this.gri.Selected.Rows.Count > 0 || this.gri.ActiveRow != null ) );
        }

        private void DropDownColumnNameCombo(int iRowIndex)
        {
            Trace.LogEnter("FrmCriteriaEditor", "DropDownColumnNameCombo", "{0}", iRowIndex);
            // The property cell is selected and activated first because the grid action below
            // opens the drop-down of the active cell.
            gri.Rows[iRowIndex].Cells[ COL_Text ].Selected = true;
            gri.Rows[iRowIndex].Cells[ COL_Text ].Activate();
            gri.PerformAction( UltraGridAction.EnterEditModeAndDropdown, false, false );
        }

        private void PrepareGridColumnValueLists()
        {
            Trace.LogEnter("FrmCriteriaEditor", "PrepareGridColumnValueLists");
            // fill gridcolumn for selectable fields
            ColumnsCollection cols = this.gri.DisplayLayout.Bands[0].Columns;
            // DropDownList restricts the property cell to entries of the list; the button appears
            // only when the cell is active.
            cols[COL_Text].Style               = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            cols[COL_Text].ButtonDisplayStyle  = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            cols[ COL_Text ].ValueList = FillColumnNamesValueList();
            // The operator cell is likewise limited to its list, which RefillOperatorValueList
            // narrows per row.
            cols[COL_OperatorName].Style               = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            cols[COL_OperatorName].ButtonDisplayStyle  = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            cols[ COL_OperatorName ].ValueList = FillOperatorValueList();
        }

        private ValueList FillColumnNamesValueList()
        {
            Trace.LogEnter("FrmCriteriaEditor", "FillColumnNamesValueList");
            // The list is registered on the layout under VL_COLUMNNAMES; it is built once, from
            // SelectableColumns as they stand when the form loads.
            ValueList vl = this.gri.DisplayLayout.ValueLists.Add( VL_COLUMNNAMES );
            if(m_SelectableColumns != null)
            {
                foreach( UICommon.Filtering.GridColumn col in m_SelectableColumns )
                {
                    // UniqueID is the stored data value and Text the display text; see COL_Text.
                    vl.ValueListItems.Add(col.UniqueID, col.Text);
                }
            }
            return vl;
        }

        private ValueList FillOperatorValueList()
        {
            Trace.LogEnter("FrmCriteriaEditor", "FillOperatorValueList");
            ValueList vl = this.gri.DisplayLayout.ValueLists.Add( VL_OPERATOR );
            ValueListItemsCollection collItems = vl.ValueListItems;
            // Initial list of all ten operators in their generic localized text; the items carry
            // the text itself as value, so the cell stores text, and the list is replaced per row
            // before real editing.
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.SPECIAL ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.GREATER_OR_EQUALS ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.EQUALS_IGNORE_CASE ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.LESS_OR_EQUALS ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.GREATER ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.LESS ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.EQUALS ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.ENDS_WITH ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.STARTS_WITH ) );
            collItems.Add( Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText( RouterInterface.Tasking.Rules.ConditionOperator.CONTAINS ) );
            
                return vl;
        }

        private void RefillOperatorValueList(UltraGridRow row, Common.Enums.enGridColumnDataTypes datatype)
        {
            Trace.LogEnter("FrmCriteriaEditor", "RefillOperatorValueList");
            // One value list serves the operator column of every row, so it is cleared and rebuilt
            // for whichever row is being activated or edited.
            ValueListItemsCollection rowOperatorList = this.gri.DisplayLayout.ValueLists[VL_OPERATOR].ValueListItems;
            rowOperatorList.Clear();
            RouterInterface.Tasking.Rules.ConditionOperator[] ops = null;
            // Picks the operators allowed for the data type; an unlisted type leaves ops null, so
            // the list stays empty and the row's operator is cleared below.
            switch (datatype)
            {
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.MULTIENUM:
                    ops = new RouterInterface.Tasking.Rules.ConditionOperator[] 
                        {
                            RouterInterface.Tasking.Rules.ConditionOperator.SPECIAL,
                            RouterInterface.Tasking.Rules.ConditionOperator.EQUALS,
                            RouterInterface.Tasking.Rules.ConditionOperator.CONTAINS
                        };
                    break;
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.STRING:
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.ENUM:
                    ops = new RouterInterface.Tasking.Rules.ConditionOperator[] 
                        {
                            RouterInterface.Tasking.Rules.ConditionOperator.EQUALS,
                            RouterInterface.Tasking.Rules.ConditionOperator.CONTAINS
                        };
                    break;
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.DATE:
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.DATETIME:
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.INTEGER:
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.TIMESPAN:
                    ops = new RouterInterface.Tasking.Rules.ConditionOperator[] 
                        {
                            RouterInterface.Tasking.Rules.ConditionOperator.EQUALS,
                            RouterInterface.Tasking.Rules.ConditionOperator.CONTAINS,
                            RouterInterface.Tasking.Rules.ConditionOperator.STARTS_WITH,
                            RouterInterface.Tasking.Rules.ConditionOperator.ENDS_WITH,
                            RouterInterface.Tasking.Rules.ConditionOperator.GREATER,
                            RouterInterface.Tasking.Rules.ConditionOperator.LESS
                        };
                    break;
                case ValdeZa.SpeechExec.Common.Enums.enGridColumnDataTypes.CUSTOM:
                    ops = new RouterInterface.Tasking.Rules.ConditionOperator[] 
                        {
                            RouterInterface.Tasking.Rules.ConditionOperator.EQUALS,
                            RouterInterface.Tasking.Rules.ConditionOperator.CONTAINS,
                            RouterInterface.Tasking.Rules.ConditionOperator.SPECIAL,
                            RouterInterface.Tasking.Rules.ConditionOperator.GREATER_OR_EQUALS,
                            RouterInterface.Tasking.Rules.ConditionOperator.EQUALS_IGNORE_CASE,
                            RouterInterface.Tasking.Rules.ConditionOperator.LESS_OR_EQUALS
                        };
                    break;
                default:
                    break;
            }
            // Becomes true once the row's current operator text equals one of the texts allowed
            // for this data type, so a still-valid choice survives a refill.
            bool bUseExistingOp = false;
            if (ops != null && ops.Length > 0)
            {
                Datasets.DSROUTING.CRIRow cri = GetCRIRow(row);
                string opText = "";
                foreach (RouterInterface.Tasking.Rules.ConditionOperator op in ops)
                {
                    // Texts are localized per data type, so the same operator can show differently
                    // for different types and the comparison must use this variant.
                    opText = Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText(op, datatype);
                    rowOperatorList.Add(opText);
                    if (cri != null && !cri.IsCRI_OPERATOR_NAMENull() && !bUseExistingOp)
                    {
                        bUseExistingOp = cri.CRI_OPERATOR_NAME == opText;
                    }
                }
            }
            // reset the operator when the current one does not fit the data type
            if (!bUseExistingOp)
            {
                // Clears both stored forms in the table row found by the grid row's index, relying
                // on the two indexes matching.
                m_dsConditions.CRI.Rows[row.Index][COL_Operator] = DBNull.Value;
                m_dsConditions.CRI.Rows[row.Index][COL_OperatorName] = DBNull.Value;
                if (ops != null && ops.Length > 0)
                {
                    // Setting the default through the grid cell and calling row.Update commits it
                    // to the bound CRI row.
                    row.Cells[COL_OperatorName].Value = Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText(ops[0], datatype);
                    row.Update();
                }
            }
        }

        private void RefillValueList(UltraGridRow row, UICommon.Filtering.GridColumn col)
        {
            Trace.LogEnter("FrmCriteriaEditor", "RefillValueList");
            Datasets.DSROUTING.CRIRow cri = GetCRIRow(row);

            // A stored encoded object value is kept only where it fits the type: for DATE or
            // DATETIME it must decode to a RelativeDateTime, for any other type the helper must
            // allow object values; otherwise it is cleared and the plain CRI_VALUE text is used.
            if (cri != null && cri.CRI_OBJECT_VALUE != "")
            {
                bool useStringInstead = false;
                ICloneable objectValue = Enterprise.RouterAdmin.Helper.TaskConditionHelper.FromBase64(cri.CRI_OBJECT_VALUE);
                switch (col.Datatype)
                {
                    case Common.Enums.enGridColumnDataTypes.DATE:
                    case Common.Enums.enGridColumnDataTypes.DATETIME:
                        useStringInstead = !(objectValue is ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes.RelativeDateTime);
                        break;
                    default:
                        useStringInstead = !ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper.TaskConditionHelper.CanHaveObjectValue(col.Datatype);
                        break;
                }

                if (useStringInstead)
                {
                    //this is the case when editing a condition that was used for something else before and it was not actually a relativedate
                    cri.CRI_OBJECT_VALUE = "";
                }

            }

            // Without enum values the cell has no drop-down; date types get a button editor and
            // all other types free text.
            if( col.EnumValues == null )
            {
                row.Cells[ COL_Value ].ValueList = null;

                if( (col.Datatype == Common.Enums.enGridColumnDataTypes.DATE   ) || 
                    (col.Datatype == Common.Enums.enGridColumnDataTypes.DATETIME))
                {
                    // ActivateOnly stops direct typing, so date values are changed only through
                    // the dialog opened in gri_ClickCellButton.
                    row.Cells[COL_Value].Style      = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                    row.Cells[COL_Value].Activation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;

                    // The styles above are still applied when there is no data row; only the
                    // displayed value is skipped.
                    if( cri == null )
                    {
                        return;
                    }
                    try
                    {
                        // A relative date shows its descriptive text; an absolute one shows
                        // CRI_VALUE, or the current date when that is empty.
                        ICloneable objectValue = Enterprise.RouterAdmin.Helper.TaskConditionHelper.FromBase64( cri.CRI_OBJECT_VALUE );
                        if( objectValue is ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes.RelativeDateTime )
                        {
                            row.Cells[ COL_Value ].Value = Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionValueText( objectValue );
                        }
                        else
                        {
                            row.Cells[COL_Value].Value = GetProperStringFromDateOrDateTime(
                                cri.CRI_VALUE, col.Datatype);
                        }
                    }
                    catch
                    {
                        // A stored object value that cannot be decoded falls back to the same text
                        // as a non-relative date.
                        row.Cells[COL_Value].Value = GetProperStringFromDateOrDateTime(
                            cri.CRI_VALUE, col.Datatype);
                    }
                }
                else
                {
                    row.Cells[COL_Value].Style      = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
                    row.Cells[COL_Value].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                }
            }
            else
            {
                // MULTIENUM cells show a text built from the selected IDs stored on the column;
                // editing goes through the check-list overlay opened in gri_BeforeEnterEditMode.
                if( col.Datatype == Common.Enums.enGridColumnDataTypes.MULTIENUM  )
                {
                    // the case of multiple selectable enum values per node
                    // Refill TextField
                    string sValue = ValdeZa.SpeechExec.Common.Enums.EnumHelper.createMultiEnumTextList( col.EnumValues, col.SelectedEnumIDs );
                    row.Cells[COL_Value].Value = sValue;
                }
                else
                {
                    // Records whether the cell's current value matches an enum entry, either by
                    // display text or by numeric ID.
                    bool bFoundSelectedID = false;

                    ValueList vl = new ValueList();
                    vl.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
                    foreach( EnumValue enumValue in col.EnumValues )
                    {
                        vl.ValueListItems.Add( enumValue.Value.Id, enumValue.Text );
                        try
                        {
                            // Matches by text first; when that fails and the value is not numeric,
                            // Convert.ToInt64 throws, which is logged and leaves the entry
                            // unmatched. Example: a cell holding "5" matches the entry whose ID is
                            // 5.
                            if( ( enumValue.Text.CompareTo( row.Cells[ COL_Value ].Value ) == 0 ) ||
                                ( ( enumValue.Value.Id == Convert.ToInt64( row.Cells[ COL_Value ].Value ) ) ) )
                            {
                                bFoundSelectedID = true;
                            }
                        }
                        catch(Exception e)
                        {
                            Trace.LogError(e);
                        }
                    }

                    switch( col.Datatype )
                    {
                        case Common.Enums.enGridColumnDataTypes.STRING:
                        case Common.Enums.enGridColumnDataTypes.ENUM:
                            // STRING and ENUM cells are limited to the list, and a value that
                            // matches no entry is replaced by the first entry's ID; an empty enum
                            // collection would throw there.
                            row.Cells[COL_Value].Style      = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
                            row.Cells[COL_Value].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                            if( bFoundSelectedID == false )
                            {
                                row.Cells[ COL_Value ].Value = col.EnumValues[ 0 ].Value.Id;
                            }
                            break;
                        default:
                            // Other types with enum values, such as CUSTOM, get an editable
                            // drop-down that also accepts free text; gri_AfterCellUpdate then
                            // stores the shown text.
                            row.Cells[COL_Value].Style      = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
                            row.Cells[COL_Value].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                            break;
                    }

                    // Assigned to this cell only, so each row can carry the list of its own
                    // property.
                    row.Cells[ COL_Value ].ValueList = vl;
                }
            }
        }

        /// <summary>
        /// There have been a few times that dates and datetimes get set as regular string values
        /// so they appear empty on our grid: TFS 14230, This is a way to default that.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetProperStringFromDateOrDateTime(string value, Common.Enums.enGridColumnDataTypes type)
        {
            Trace.LogEnter("FrmCriteriaEditor", "GetProperStringFromDateOrDateTime", "{0}",value);
            // A non-empty value is returned unchanged; only an empty one gets a default.
            if (!string.IsNullOrEmpty(value))
            {
                return value ;
            }
            try
            {
                // The default is the current date in the current culture's short date format for
                // DATE, the full date and time for DATETIME, and an empty string for any other
                // type.
                if (type == Common.Enums.enGridColumnDataTypes.DATE)
                {
                    return DateTime.Now.ToShortDateString();
                }
                else if (type == Common.Enums.enGridColumnDataTypes.DATETIME)
                {
                    return DateTime.Now.ToString();
                }
            }
            catch
            {
                //ignore it.
            }
            return "";
        }

        private bool ValidateConditions(RouterInterface.Tasking.Rules.Condition[] conditions, ref string[] arErrors, ref System.Collections.Generic.List<string> warnings)
        {
            Trace.LogEnter("FrmCriteriaEditor", "ValidateConditions");

            StringCollection errors = null;
            // Null or empty input is reported as invalid without calling the helper; btnOK_Click
            // only calls this with at least one condition.
            if (conditions == null || conditions.Length == 0)
            {
                return false;
            }
            // The helper fills errors and adds to the caller's warnings list, which must not be
            // null because its Count is read below.
            Enterprise.RouterAdmin.Helper.TaskConditionHelper.ValidateConditions(conditions, m_SelectableColumns, ref errors, ref warnings);

            // Errors are copied into arErrors so the caller can show them line by line.
            if( errors != null && errors.Count > 0 )
            {
                arErrors = new string[ errors.Count ];
                errors.CopyTo( arErrors, 0 );

                return false;
            }
            // Warnings alone also fail validation, so the caller can let the user decide whether
            // to save anyway.
            if( warnings.Count > 0 )
            {
                return false;
            }

            return true;
        }

        private void FrmCriteriaEditor_Load(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "FrmCriteriaEditor_Load");
            // Value lists are built on load, so SelectableColumns must be set before the dialog is
            // shown for the property list to be filled.
            PrepareGridColumnValueLists();
            ToggleRemoveButtonEnabled();
        }

        private void btnAddNewCondition_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "btnAddNewCondition_Click");
            AddNewRow();
        }

        private void btnRemoveCondition_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "btnRemoveCondition_Click");
            RemoveSelectedRow();
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "btnClear_Click");
            // The selection is cleared before the rows it refers to are removed.
            this.gri.Selected.Rows.Clear();
            this.m_dsConditions.CRI.Clear();
            ToggleRemoveButtonEnabled();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "btnOK_Click");
            // Moving focus to the button first lets a pending cell edit or the check-list overlay
            // validate and write back before Conditions is read.
            btnOK.Focus();
            DialogResult dr = DialogResult.OK;

            string[]                arErrors = null;
            System.Collections.Generic.List<string> warnings = new System.Collections.Generic.List<string>();
            // An empty condition list is accepted without validation.
            if (Conditions != null && Conditions.Length > 0)
            {
                if (ValidateConditions(Conditions, ref arErrors, ref warnings) == false)
                {
                    // The button's OK result has already been given to the form when Click runs,
                    // so setting None here is what keeps the dialog open after a failed
                    // validation.
                    dr = DialogResult.None;

                    // display a WarningList with comments what happened and why
                    if (                         arErrors == null ||
                                                ( arErrors.Length == 0)
                    )
                    {
                        // Warnings only: they are joined with line breaks and followed by a
                        // question; confirming with OK restores the OK result and closes the
                        // dialog.
                        if (warnings.Count > 0)
                        {
                            string sMessage = "";
                            foreach (string w in warnings)
                            {
                                sMessage += w;
                                ValdeZa.SpeechExec.Common.Utility.StringHelper.addPostfixIfNotEmpty(ref sMessage, "\r\n");
                            }
                            sMessage += ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.WarningSaveCriteriaWithWarning;

                            if (DialogResult.OK == MessageBox.Show(this, sMessage, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                            {
                                dr = DialogResult.OK;
                            }
                        }
                        else
                        {
                            // Validation failed without any errors or warnings to show, so only a
                            // general message appears and the dialog stays open.
                            MessageBox.Show( this, "MESSAGE_FILTER_ITEMS_COULDNT_BE_APPLIED", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        }
                    }
                    else
                    {
                        // Errors are listed in a read-only window; the dialog stays open so the
                        // user can correct them.
                        using( UICommon.Forms.FrmWarningList oFrmWarningList = new UICommon.Forms.FrmWarningList() )
                        {
                            oFrmWarningList.textWarnings.Lines    = arErrors;
                            oFrmWarningList.textWarnings.ReadOnly = true;
                            oFrmWarningList.ShowDialog( this );
                        }
                    }
                }
            }

            this.DialogResult = dr;
        }

        private void gri_BeforeRowActivate(object sender, RowEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_BeforeRowActivate");
            // The operator list is shared by all rows and value editors depend on the property, so
            // both are rebuilt for the row before it becomes active; rows without a known property
            // are left as they are.
            UICommon.Filtering.GridColumn col = GetGridColumnFromRow( e.Row );

            if( col == null )
            {
                return;
            }
            RefillOperatorValueList( e.Row, col.Datatype );
            RefillValueList( e.Row, col );
        }

        private void gri_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_BeforeEnterEditMode");
            UICommon.Filtering.GridColumn col = GetGridColumnFromRow( this.gri.ActiveRow );
            if( col == null )
            {
                return;
            }
            // For a MULTIENUM value cell the overlay is shown instead; DisplayEditControl returns
            // true on every path, so the grid's own edit mode is always canceled here.
            if(( gri.ActiveCell.Column.Key == COL_Value ) && ( col.Datatype == Common.Enums.enGridColumnDataTypes.MULTIENUM )){
                e.Cancel = DisplayEditControl( gri.ActiveCell, col, "" );
            }
        }

        private void gri_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_InitializeRow");
            Datasets.DSROUTING.CRIRow cri = GetCRIRow( e.Row );
            if( cri == null )
            {
                return;
            }
            // Only STRING rows get their value list when the row is created, so the cell shows
            // enum text rather than a raw ID; other types wait for row activation.
            UICommon.Filtering.GridColumn col = m_SelectableColumns[cri.CRI_PROPERTY_ID];
            if( col.Datatype == Common.Enums.enGridColumnDataTypes.STRING )
            {
                RefillValueList( e.Row, col );
            }
        }

        private void gri_AfterCellListCloseUp(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_AfterCellListCloseUp");
            if( e.Cell.Column.Key == COL_Text )
            {
                // Commits the row as soon as the property drop-down closes, so the property change
                // is written to the CRI row right away.
                e.Cell.Row.Update();
            }
        }

        private void gri_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_AfterCellUpdate");
            Datasets.DSROUTING.CRIRow cri = GetCRIRow( e.Cell.Row );
            if( cri == null )
            {
                return;
            }
            // Gives the name column a value when it is empty, so the copy below never writes null
            // into CRI_PROPERTY_ID.
            if(cri.IsCRI_PROPERTY_NAMENull())
            {
                cri.CRI_PROPERTY_NAME = cri.CRI_PROPERTY_ID;
            }

            if( e.Cell.Column.Key == COL_Text )
            {
                // The name cell holds the chosen property's UniqueID, so copying it gives the row
                // its new property before operators and value editor are rebuilt.
                cri.CRI_PROPERTY_ID = cri.CRI_PROPERTY_NAME;
                UICommon.Filtering.GridColumn col = m_SelectableColumns[cri.CRI_PROPERTY_ID];
                RefillOperatorValueList( e.Cell.Row, col.Datatype );
                RefillValueList( e.Cell.Row, col );
            }
            else if( e.Cell.Column.Key == COL_OperatorName )
            {
                string sCRI_OPERATOR_NAME = cri.CRI_OPERATOR_NAME;
                // get name of operator
                UICommon.Filtering.GridColumn col = m_SelectableColumns[cri.CRI_PROPERTY_ID];
                // Finds the operator whose localized text for this data type equals the chosen
                // text; if several match the last one wins, and if none match CRI_OPERATOR keeps
                // its old code.
                foreach (RouterInterface.Tasking.Rules.ConditionOperator eOp in System.Enum.GetValues(typeof(RouterInterface.Tasking.Rules.ConditionOperator)))
                {
                    if (cri.CRI_OPERATOR_NAME == Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionOperatorLocalizedText(eOp, col.Datatype))
                    {
                        cri.CRI_OPERATOR = (int)eOp;
                    }
                }
            }
            else if( e.Cell.Column.Key == COL_Value )
            {
                UICommon.Filtering.GridColumn col = m_SelectableColumns[cri.CRI_PROPERTY_ID];
                // A CUSTOM cell with an enum drop-down can hold an item's ID while showing its
                // text; the shown text replaces the ID so the stored value is what the user sees.
                if( col.Datatype == Common.Enums.enGridColumnDataTypes.CUSTOM && col.EnumValues != null )
                {
                    if( e.Cell.Text.CompareTo( e.Cell.Value ) != 0 )
                    {
                        e.Cell.Value = e.Cell.Text;
                    }
                }
            }
        }

        private void gri_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_BeforeRowsDeleted");
            // disable deletion-warning
            e.DisplayPromptMsg = false;
        }

        private void gri_AfterRowsDeleted(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_AfterRowsDeleted");
            ToggleRemoveButtonEnabled();
        }

        private void gri_AfterRowActivate(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_AfterRowActivate");
            ToggleRemoveButtonEnabled();
        }

        private void gri_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "gri_ClickCellButton");
            Datasets.DSROUTING.CRIRow cri = GetCRIRow( e.Cell.Row );
            if( cri == null )
            {
                return;
            }
            // Only the value column has a cell button, and RefillValueList gives one only to date
            // and date-time cells.
            if( e.Cell.Column.Key == COL_Value )
            {
                UICommon.Filtering.GridColumn col = m_SelectableColumns[cri.CRI_PROPERTY_ID];

                bool useEmptyData = false;
                try
                {
                    // A CRI_VALUE that parses as a date is passed to the editor as text; an empty
                    // or other non-date value, for example a relative-date description, makes the
                    // encoded object value be decoded and passed instead.
                    Convert.ToDateTime(cri.CRI_VALUE);
                }
                catch
                {
                    useEmptyData = true;
                }

                ICloneable input = useEmptyData ? Enterprise.RouterAdmin.Helper.TaskConditionHelper.FromBase64(cri.CRI_OBJECT_VALUE) : cri.CRI_VALUE;
                FrmDateTimeEditor dteDlg = new FrmDateTimeEditor();
				dteDlg.DateTimePropType = input;
                // The editor works in date-only mode for DATE and with time for DATETIME.
                dteDlg.IsDateType = (col.Datatype == Common.Enums.enGridColumnDataTypes.DATE);
                if(dteDlg.ShowDialog(this)== DialogResult.OK)
                {
                    // On OK both stored forms are updated, the encoded object and its display
                    // text, and edit mode is left; on Cancel the row is unchanged.
                    string encodedObjectValue = Enterprise.RouterAdmin.Helper.TaskConditionHelper.ToBase64( dteDlg.DateTimePropType );
                    cri.CRI_OBJECT_VALUE = encodedObjectValue;
                    cri.CRI_VALUE = Enterprise.RouterAdmin.Helper.TaskConditionHelper.GetConditionValueText(dteDlg.DateTimePropType);
                    gri.PerformAction(UltraGridAction.ExitEditMode);
                }
            }
        }

        private void HideEditControls()
        {
            Trace.LogEnter("FrmCriteriaEditor", "HideEditControls");
            // Hides the overlay and resets the per-edit flags; called from key handling, after
            // validation and before showing the overlay again.
            chklsEdit.Hide();
            m_bIsEditingCanceledWithESCKey  = false;
            m_bIsDateEditingDeleted         = false;
        }

        private void ClearEditControls()
        {
            Trace.LogEnter("FrmCriteriaEditor", "ClearEditControls");
            // Removes all overlay entries so DisplayEditControl can refill them for the current
            // property.
            chklsEdit.Items.Clear();
        }

        private bool DisplayEditControl(UltraGridCell oCell, UICommon.Filtering.GridColumn col, string sNewValue)
        {
            Trace.LogEnter("FrmCriteriaEditor", "DisplayEditControl", "{0}", sNewValue);

            // Returns true on every path, which gri_BeforeEnterEditMode uses to cancel the grid's
            // own edit mode, even when the cell or its UI element is missing.
            if ( oCell == null )
            {
                return true;
            }
            CellUIElement oCellUIElement = (CellUIElement) oCell.GetUIElement( this.gri.ActiveRowScrollRegion, this.gri.ActiveColScrollRegion );
            if ( oCellUIElement == null )
            {
                return true;
            }

            // The overlay is a child of the form, so the cell's position inside the grid is
            // shifted by the grid's offset in the group box and the group box's offset in the
            // form.
            int x = oCellUIElement.RectInsideBorders.Location.X + this.gri.Location.X + this.grpCriteria.Location.X;
            int y = oCellUIElement.RectInsideBorders.Location.Y + this.gri.Location.Y + this.grpCriteria.Location.Y;
            int w = oCellUIElement.RectInsideBorders.Width;
            int wSaved = w;
            int h = oCellUIElement.RectInsideBorders.Height;

            System.Windows.Forms.Control      oControl = null;
            HideEditControls();
            ClearEditControls();

            if(sNewValue == null)
            {
                sNewValue = string.Empty;
            }
            if( col.Datatype == Common.Enums.enGridColumnDataTypes.MULTIENUM )
            {
                // multiple selectable checkbox -> checkedListbox
                w = wSaved;
                chklsEdit.Items.Clear();
                bool Checked = false;
                // Entries in the column's saved selection start checked; with no saved IDs every
                // entry starts unchecked.
                IdList savedIDs = col.SelectedEnumIDs;
                bool isInitial = savedIDs.Count > 0;
                foreach (EnumValue enumVal in col.EnumValues)
                {
                    if (isInitial) { Checked = savedIDs.contains(enumVal.Value); }
                    chklsEdit.Items.Add(enumVal, Checked);
                }
                chklsEdit.ValueMember = "Value";
                chklsEdit.DisplayMember = "Text";
                // Height is min(max(grid rows, 3), items) rows minus 1 pixel. Example: 2 grid
                // rows, 5 items and a 20-pixel row height give min(3, 5) * 20 - 1 = 59 pixels.
                chklsEdit.SetBounds(x, y, w, System.Math.Min(System.Math.Max(gri.Rows.Count, 3), chklsEdit.Items.Count) * gri.DisplayLayout.Override.DefaultRowHeight - 1);
                chklsEdit.Show();
                chklsEdit.Focus();
                chklsEdit.BringToFront();
            }



            if( oControl != null )
            {
                oControl.SetBounds( x, y, w, h );
                oControl.Visible = true;
                oControl.Focus();
                oControl.BringToFront();
            }

            return true;
        }

        private void GenericKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "GenericKeyDown");
            // Escape marks the edit as canceled before hiding the overlay; Enter hides it without
            // that mark, so the checked entries are kept.
            if( e.KeyCode == System.Windows.Forms.Keys.Escape )
            {
                m_bIsEditingCanceledWithESCKey = true;
                HideEditControls();
                e.Handled = true;
                return;
            }
            if(  e.KeyCode == System.Windows.Forms.Keys.Enter  )
            {
                HideEditControls();
                e.Handled = true;
                return;
            }
        }

        private void GenericValidated(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "GenericValidated");
            // Once the overlay has passed validation and lost focus it is hidden and its flags
            // reset.
            HideEditControls();
        }

        private void chklsEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmCriteriaEditor", "chklsEdit_Validating");
            Datasets.DSROUTING.CRIRow cri = GetCRIRow( this.gri.ActiveRow );
            if( cri == null )
            {
                return;
            }
            // After Escape the checked entries are discarded and the previous selection stays.
            if( ! m_bIsEditingCanceledWithESCKey )
            {
                UICommon.Filtering.GridColumn col = m_SelectableColumns[cri.CRI_PROPERTY_ID];
				IdList selEnumVals = new IdList();
                // Collects the Value of each checked entry; with none checked the result is an
                // empty list.
                if(chklsEdit.CheckedIndices.Count > 0)
                {
                    foreach (int i in chklsEdit.CheckedIndices)
                    {
						selEnumVals.add(((ValdeZa.SpeechExec.Common.Property.EnumValue)chklsEdit.Items[i]).Value);
                    }
                }

                if( col != null )
                {
                    // The selection is stored on the column object taken from m_SelectableColumns,
                    // not on the CRI row, and RefillValueList then rebuilds the cell text from it.
                    col.SelectedEnumIDs = selEnumVals;
                    EnumValueCollection values = col.EnumValues;
                    RefillValueList( this.gri.ActiveRow, col );
                }
            }
        }
        protected override void Dispose( bool disposing )
        {
            // The components container owns the tool tip manager created with it, so disposing the
            // container releases it too.
            if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region Vom Windows Form Designer generierter Code
        /// <summary>
        ///    Erforderliche Methode für die Designerunterstützung. 
        ///    Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCriteriaEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("CRI", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COL_ColumnID);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COL_Text);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COL_Operator);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COL_OperatorName);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COL_Value);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_CRITERIA_TEXT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_OBJECT_VALUE");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.grpCriteria = new Infragistics.Win.Misc.UltraGroupBox();
            this.radOR = new System.Windows.Forms.RadioButton();
            this.radAND = new System.Windows.Forms.RadioButton();
            this.btnClear = new Infragistics.Win.Misc.UltraButton();
            this.btnRemoveCondition = new Infragistics.Win.Misc.UltraButton();
            this.btnAddNewCondition = new Infragistics.Win.Misc.UltraButton();
            this.gri = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.m_dsConditions = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets.DSROUTING();
            this.chklsEdit = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblLogicalOperator = new Infragistics.Win.Misc.UltraLabel();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpCriteria)).BeginInit();
            this.grpCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dsConditions)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCriteria
            // 
            resources.ApplyResources(this.grpCriteria, "grpCriteria");
            this.grpCriteria.Controls.Add(this.lblLogicalOperator);
            this.grpCriteria.Controls.Add(this.radOR);
            this.grpCriteria.Controls.Add(this.radAND);
            this.grpCriteria.Controls.Add(this.btnClear);
            this.grpCriteria.Controls.Add(this.btnRemoveCondition);
            this.grpCriteria.Controls.Add(this.btnAddNewCondition);
            this.grpCriteria.Controls.Add(this.gri);
            this.grpCriteria.Name = "grpCriteria";
            this.grpCriteria.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // radOR
            // 
            resources.ApplyResources(this.radOR, "radOR");
            this.radOR.BackColor = System.Drawing.Color.Transparent;
            this.radOR.Name = "radOR";
            this.radOR.UseVisualStyleBackColor = false;
            // 
            // radAND
            // 
            resources.ApplyResources(this.radAND, "radAND");
            this.radAND.BackColor = System.Drawing.Color.Transparent;
            this.radAND.Checked = true;
            this.radAND.Name = "radAND";
            this.radAND.TabStop = true;
            this.radAND.UseVisualStyleBackColor = false;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.Appearance = appearance1;
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRemoveCondition
            // 
            resources.ApplyResources(this.btnRemoveCondition, "btnRemoveCondition");
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveCondition.Appearance = appearance4;
            this.btnRemoveCondition.Name = "btnRemoveCondition";
            this.btnRemoveCondition.Click += new System.EventHandler(this.btnRemoveCondition_Click);
            // 
            // btnAddNewCondition
            // 
            resources.ApplyResources(this.btnAddNewCondition, "btnAddNewCondition");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.btnAddNewCondition.Appearance = appearance2;
            this.btnAddNewCondition.Name = "btnAddNewCondition";
            this.btnAddNewCondition.Click += new System.EventHandler(this.btnAddNewCondition_Click);
            // 
            // gri
            // 
            resources.ApplyResources(this.gri, "gri");
            this.gri.DataMember = "CRI";
            this.gri.DataSource = this.m_dsConditions;
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            this.gri.DisplayLayout.Appearance = appearance3;
            ultraGridColumn57.Header.VisiblePosition = 0;
            ultraGridColumn57.Hidden = true;
            ultraGridColumn58.Header.VisiblePosition = 1;
            ultraGridColumn58.Width = 126;
            ultraGridColumn59.Header.VisiblePosition = 2;
            ultraGridColumn59.Hidden = true;
            ultraGridColumn59.Width = 82;
            ultraGridColumn60.Header.VisiblePosition = 3;
            ultraGridColumn60.Width = 109;
            ultraGridColumn61.Header.VisiblePosition = 4;
            ultraGridColumn61.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn61.Width = 164;
            ultraGridColumn62.Header.VisiblePosition = 5;
            ultraGridColumn62.Hidden = true;
            ultraGridColumn63.Header.VisiblePosition = 6;
            ultraGridColumn63.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn61,
            ultraGridColumn62,
            ultraGridColumn63});
            ultraGridBand1.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            ultraGridBand1.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridBand1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            ultraGridBand1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridBand1.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.gri.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gri.Name = "gri";
            this.gri.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gri_AfterCellUpdate);
            this.gri.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gri_InitializeRow);
            this.gri.AfterRowActivate += new System.EventHandler(this.gri_AfterRowActivate);
            this.gri.AfterRowsDeleted += new System.EventHandler(this.gri_AfterRowsDeleted);
            this.gri.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.gri_BeforeRowActivate);
            this.gri.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gri_ClickCellButton);
            this.gri.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gri_AfterCellListCloseUp);
            this.gri.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.gri_BeforeEnterEditMode);
            this.gri.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.gri_BeforeRowsDeleted);
            // 
            // m_dsConditions
            // 
            this.m_dsConditions.DataSetName = "DSROUTING";
            this.m_dsConditions.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // chklsEdit
            // 
            this.chklsEdit.CheckOnClick = true;
            resources.ApplyResources(this.chklsEdit, "chklsEdit");
            this.chklsEdit.Name = "chklsEdit";
            this.chklsEdit.TabStop = false;
            this.chklsEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GenericKeyDown);
            this.chklsEdit.Validating += new System.ComponentModel.CancelEventHandler(this.chklsEdit_Validating);
            this.chklsEdit.Validated += new System.EventHandler(this.GenericValidated);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // lblLogicalOperator
            // 
            resources.ApplyResources(this.lblLogicalOperator, "lblLogicalOperator");
            appearance5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.lblLogicalOperator.Appearance = appearance5;
            this.lblLogicalOperator.Name = "lblLogicalOperator";
            // 
            // toolTipManager
            // 
            this.toolTipManager.ContainingControl = this;
            // 
            // FrmCriteriaEditor
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chklsEdit);
            this.Controls.Add(this.grpCriteria);
            this.Name = "FrmCriteriaEditor";
            this.Load += new System.EventHandler(this.FrmCriteriaEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpCriteria)).EndInit();
            this.grpCriteria.ResumeLayout(false);
            this.grpCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dsConditions)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
