/*
 * A WinForms user control that edits one filter condition as three parts: a column name combo, an
 * operator combo and a value editor, plus an "x" button that raises RemoveClicked. A filter item
 * handed to the constructor is held until the Load event and then pushed into the sub-controls
 * through the FilterItem setter. Choosing a column reconfigures the value editor's type and list
 * and rebuilds the operator list for that column's data type. During that rebuild the nameChanging
 * flag mutes the operator and value change handlers, so a single ValueChanged is raised at the
 * end. AdjustWidth sizes the control so that a row of sibling criteria controls fits the parent's
 * width, and the FilterItem getter needs SelectableColumns assigned beforehand because it looks up
 * the column's data type there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using Infragistics.Win;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
    /// <summary>User control for managing a single filter criteria.</summary>
    public class FilterCriteriaControl : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Upper width of the name panel, applied as its MaximumSize in InitializeComponent so the
        /// splitter cannot drag it wider than this.
        /// </summary>
        private const int MaxNameWidth = 200;
        /// <summary>
        /// Upper width of the operator panel, applied as its MaximumSize in InitializeComponent.
        /// </summary>
        private const int MaxOperatorWidth = 150;
        /// <summary>
        /// Holds the item passed to the constructor until Load applies it; the FilterItem getter
        /// also overwrites it with each newly built item.
        /// </summary>
        private GridFilterItem filterItem = null;
        /// <summary>
        /// Private copy of the columns bound to cbName; the FilterItem getter indexes it by
        /// UniqueID to find the column's Datatype, so it is null until SelectableColumns is
        /// assigned.
        /// </summary>
        private ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection selectableColumns = null;
        /// <summary>
        /// Backing field for Locked.
        /// </summary>
        private bool locked = false;
        /// <summary>
        /// True only while cbName_SelectionChanged rebuilds the editor and operator list; the
        /// operator and value handlers check it so that one column change raises exactly one
        /// ValueChanged, from its finally block.
        /// </summary>
        private bool nameChanging = false;

        private System.ComponentModel.IContainer components;
        private CustomComboBox cbName;
        private CustomComboBox cbOperator;
        private CustomEditControl edValue;
        private Infragistics.Win.Misc.UltraButton btnExit;
        private Panel panName;
        private Panel panOperator;
        private Panel panValue;
        private Splitter splitter1;
        private Splitter splitter2;
        #endregion

        #region Construction/Destruction
        /// <summary>Creates a new instance of FilterCriteriaControl.</summary>
        public FilterCriteriaControl()
        {
            Trace.LogEnter("FilterCriteriaControl", "FilterCriteriaControl");

            //set up component
            InitializeComponent();
            // Runs after InitializeComponent because btnExit exists only once that method has
            // created it.
            TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnExit, false);
        }

        /// <summary>Creates a new instance of FilterCriteriaControl.</summary>
        public FilterCriteriaControl(GridFilterItem filterItem) : this()
        {
            // The chained parameterless constructor has already built the sub-controls, but they
            // are not yet bound to any columns, so the item is only stored here.
            Trace.LogEnter("FilterCriteriaControl", "FilterCriteriaControl");

            //keep filter item. Setting properties will not work until FilterCriteriaControl_Load.
            this.filterItem = filterItem;
        }
        #endregion

        #region Properties
        /// <summary>Gets the name of the filter column.</summary>
        public string FilterColumnName
        {
            get
            {
                // When the user has typed text that matches no list item, SelectedItem is null and
                // the raw combo text is returned instead.
                if (this.cbName.SelectedItem != null)
                    //show current item text
                    return this.cbName.SelectedItem.DisplayText;
                else
                    //editing new text (not in item list)
                    return this.cbName.Text;
            }
        }

        /// <summary>Gets or sets the id of the filter column.</summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string FilterColumnId
        {
            get
            {
                // The combo's ValueMember is "UniqueID", so this is the selected column's id; the
                // as-cast yields null when nothing is selected or the value is not a string.
                return this.cbName.Value as String;
            }
            set
            {
                this.cbName.Value = value;
            }
        }

        /// <summary>Gets or sets the filter operator enum.</summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public FilterOperatorEnum FilterOperator
        {
            get
            {
                // Operator list values are ExecId objects built in UpdateOperatorList from the
                // enum's integer; the Id is cast back, so an ExecId whose Id equals (int)EQUALS
                // gives EQUALS.
                return (FilterOperatorEnum)((ExecId)this.cbOperator.Value).Id;
            }
            set
            {
                // Wraps the enum's integer in an ExecId, the same form UpdateOperatorList stores
                // as each item's value.
                this.cbOperator.Value = new ExecId((int) value);
            }
        }

        /// <summary>Gets or sets the filter comparison value.</summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public object FilterComparisonValue
        {
            get
            {
                return this.edValue.Value;
            }
            set
            {
                this.edValue.Value = value;
            }
        }

        /// <summary>Gets or sets the filter item, including the name, operator and value.</summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public GridFilterItem FilterItem
        {
            get
            {
                //create item to return
                this.filterItem = new GridFilterItem(this.FilterColumnId, this.FilterColumnName, this.FilterOperator, FilterComparisonValue.ToString());
                // The combos hold no data type, so it is fetched from selectableColumns by the
                // item's id; this needs SelectableColumns to have been assigned and to contain
                // that id.
                filterItem.Datatype = selectableColumns[filterItem.UniqueID].Datatype;
                // The newly built item is also kept in the field, replacing whatever item the
                // constructor stored.
                return this.filterItem;
            }
            set
            {
                // A null item is ignored and the current selections stay as they are.
                if (value != null)
                {
                    //assign properties
                    this.FilterColumnId = value.UniqueID;
                    this.FilterOperator = value.Operator;
                    this.FilterComparisonValue = value.Value;
                }
            }
        }

        /// <summary>Sets the selectable columns.</summary>
        public ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection SelectableColumns
        {
            set
            {
                //assign columns
                this.selectableColumns = new ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection();
                // Items are copied into a new collection, so later changes to the passed
                // collection do not alter the combo's binding.
                foreach (GridColumn column in value)
                {
                    this.selectableColumns.Add(column);
                }

                //set name control data source
                this.cbName.DataSource = this.selectableColumns;
            }
        }

        /// <summary>Gets or sets a flag indicating whether the control should be locked.</summary>
        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always)
        ]
        public bool Locked
        {
            get
            {
                return this.locked;
            }
            set
            {
                // Locking disables the remove button and, in one chained assignment, makes all
                // three editors read-only.
                this.locked = value;
                this.btnExit.Enabled = !this.locked;
                this.cbName.ReadOnly = this.cbOperator.ReadOnly = this.edValue.ReadOnly = this.locked;
            }
        }
        #endregion

        #region Methods
        /// <summary>Load the list of filter columns.</summary>
        public void DropDownNameList()
        {
            Trace.LogEnter("FilterCriteriaControl", "DropDownNameList");

            //drop down the name list on activate
            this.cbName.DoDropDown();
        }

        /// <summary>Load the list of filter operators.</summary>
        public void DropDownOperatorList()
        {
            Trace.LogEnter("FilterCriteriaControl", "DropDownOperatorList");

            //drop down the operator list on activate
            this.cbOperator.DoDropDown();
        }

        /// <summary> Close any combo boxes that might be in drop down state. </summary>
        public void CloseDropDown()
        {
            Trace.LogEnter("FilterCriteriaControl", "CloseDropDown");

            //close drop down on selections
            this.cbName.CloseDropDown(true);
            this.cbOperator.CloseDropDown(true);
        }

        /// <summary>Resizes a row of filter criteria controls to fill its parent.</summary>
        /// <returns>Returns the resulting width or 0 if there is no parent.</returns>
        public int AdjustWidth()
        {
            Trace.LogEnter("FilterCriteriaControl", "AdjustWidth");

            // Zero asks the overload below to compute the width from the parent.
            return this.AdjustWidth(0);
        }

        /// <summary>Resizes a row of filter criteria controls to fill its parent.</summary>
        /// <param name="width">Pass -1 to use the minimum sized control to calculate how many criteria controls will fit on one line. Pass 0 to calculate width of all. Pass any other value to assign width to all.</param>
        /// <returns>Returns the resulting width or 0 if there is no parent.</returns>
        public int AdjustWidth(int width)
        {
            Trace.LogEnter("FilterCriteriaControl", "AdjustWidth", "{0}", width);

            //cannot calculate width without a parent
            if (this.Parent == null)
                return 0;

            // Stays 0 unless a width is computed, so passing any nonzero width returns 0.
            int columnCount = 0;
            // Only 0 triggers the calculation; any other value is assigned to Width as given.
            // Example: parent client width 1000 and minimum width 320 give (1000-15)/(320+5) = 3
            // columns.
            if (width == 0) {
                //on only width parameter, calculate how big each column should be
                columnCount = (this.Parent.ClientRectangle.Width - 15)/(this.MinimumSize.Width + 5);
                // The column count is capped at the number of sibling controls, so with only 2
                // children the example above drops to 2 columns.
                if (columnCount > this.Parent.Controls.Count)
                {
                    columnCount = this.Parent.Controls.Count;
                }

                //calculate the width based on the number of columns
                width = columnCount > 1 ? (((this.Parent.ClientRectangle.Width - 10)/columnCount) - (columnCount + 1) * 5) : (this.Parent.ClientRectangle.Width - 20);
            }

            //assign the width (when different)
            if (this.Width != width)
                this.Width = width;

            // Returns the computed column count rather than the width, or 0 when a width was
            // passed in.
            return columnCount;
        }

        /// <summary>Refresh tooltips, useful when window is resized.</summary>
        public void RefreshTooltips()
        {
            Trace.LogEnter("FilterCriteriaControl", "RefreshTooltips");

            cbName.RefreshTooltip();
            cbOperator.RefreshTooltip();
        }

        /// <summary>Clears the filter comparison value without firing an event.</summary>
        public void ClearValue()
        {
            Trace.LogEnter("FilterCriteriaControl", "ClearValue");

            // Clears through the editor's own Clear method, leaving the name and operator
            // selections unchanged.
            this.edValue.Clear();
        }
        #endregion

        #region Event Handlers
        private void FilterCriteriaControl_MouseMove(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "FilterCriteriaControl_MouseMove");

            //entering a filter element, display comparison text
            cbName.ShowTextOnly();
            cbOperator.ShowTextOnly();
        }

        private void FilterCriteriaControl_Load(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "FilterCriteriaControl_Load");

            //assign filter item properties on control load
            if (this.filterItem != null)
            {
                // Re-assigning through the setter pushes id, operator and value into the
                // sub-controls now that the control is loading.
                this.FilterItem = this.filterItem;
            }
        }
        #region SubControl Events

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "btnExit_Click");

            //fire external event
            if (RemoveClicked != null)
            {
                // The event is raised only when someone has subscribed; the handler's sender is
                // this control.
                RemoveClicked(this, EventArgs.Empty);
            }
        }

        #region cbName Events
        private void cbName_SelectionChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "cbName_SelectionChanged");

            // when name changes update valueList and operatorList
            GridColumn column = cbName.SelectedItem?.ListObject as GridColumn;

            if (column != null)
            {
                try
                {
                    // Set before any editor or operator changes so their change handlers stay
                    // silent during the rebuild.
                    nameChanging = true;
                    // Fills or binds the editor's list for the new column before the edit type
                    // below is chosen.
                    UpdateEditValueList(column.EnumValues, column.Datatype);

                    // Maps the column type to an editor kind: numbers get numeric editors, ENUM
                    // and BOOLEAN a single-choice list, MULTIENUM a checked list, dates a date or
                    // date-time editor.
                    switch (column.Datatype)
                    {
                        case enGridColumnDataTypes.FLOAT:
                            edValue.EditType = EditType.Double;
                            break;
                        case enGridColumnDataTypes.INTEGER:
                            edValue.EditType = EditType.Int;
                            break;
                        case enGridColumnDataTypes.ENUM:
                        case enGridColumnDataTypes.BOOLEAN:
                            edValue.EditType = EditType.List;
                            break;

                        case enGridColumnDataTypes.MULTIENUM:
                            edValue.EditType = EditType.CheckedList;
                            break;

                        case enGridColumnDataTypes.DATE:
                            edValue.EditType = EditType.Date;
                            break;
                        case enGridColumnDataTypes.DATETIME:
                            edValue.EditType = EditType.DateTime;
                            break;
                        case enGridColumnDataTypes.STRING:
                        default:
                            // STRING and any unlisted type land here: with enum values the editor
                            // becomes a list filled with their texts by UpdateEditValueList;
                            // without them it stays a plain text box.
                            edValue.EditType = column.EnumValues == null ? EditType.Text : EditType.List;
                            break;
                    }

                    // Rebuilt after the editor so the operator choices match the new column's
                    // type.
                    UpdateOperatorList(column.Datatype);
                }
                finally
                {
                    // Reset in finally so that an exception during the rebuild does not leave
                    // later change events muted; ValueChanged is raised here even then.
                    nameChanging = false;

                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region cbOperator Events
        private void cbOperator_SelectionChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "cbOperator_SelectionChanged");

            // Suppressed while a column change is rebuilding this list, since
            // cbName_SelectionChanged raises the event itself.
            if (!nameChanging && ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region edValue Events
        private void edValue_ValueChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "edValue_ValueChanged");

            // Same suppression as for the operator combo: edits made during a column change do not
            // raise their own event.
            if (!nameChanging && ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        private void edValue_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "edValue_KeyDown");

            // Only Return is forwarded to this control's OnKeyDown, so KeyDown subscribers of the
            // whole control see Enter pressed in the value editor.
            if (e.KeyCode == Keys.Return)
            {
                this.OnKeyDown(e);
            }
        }
        #endregion

        #region Helper Methods
        private void UpdateEditValueList(EnumValueCollection enumValues, enGridColumnDataTypes dataType)
        {
            Trace.LogEnter("FilterCriteriaControl", "UpdateEditValueList");

            // ENUM and BOOLEAN bind the enum collection directly as the editor's list source.
            if (dataType == enGridColumnDataTypes.ENUM || dataType == enGridColumnDataTypes.BOOLEAN)
            {
                edValue.ListDataSource = enumValues;
                edValue.ListDropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            }
            else if (dataType == enGridColumnDataTypes.STRING && enumValues != null)
            {
                // A string column with fixed values drops any bound source and fills the list with
                // plain item texts instead.
                edValue.ListDataSource = null;
                edValue.ListItems.Clear();
                foreach (EnumValue item in enumValues)
                {
                    // we need to reference enumValue.Text since we are using FilterComparisonValue that returns value as a text
                    // and text could differ from item that is currently displayed in gui (which is enumValue.ListText)
                    edValue.ListItems.Add(item.Text);
                }
            }
            else if (dataType == enGridColumnDataTypes.MULTIENUM)
            {
                // erase displayed text which is out of sync with comparison text
                // why is it out of sync?
                // because when columns are being changed (thus teging updated edit value types and boxes) combobox is emptied
                // and because of that comparison box is cleared in SetValue(null) method from CustomEditControl.cs. Before adding items
                // to datasource box text is set to empty string and that in turn raises TextChanged() event that sets comparison text.
                edValue.Text = "";
                // MULTIENUM rebuilds the checked list from the EnumValue objects; other types
                // leave the editor's lists untouched.
                edValue.CheckedListItems.Clear();
                foreach (EnumValue item in enumValues)
                {
                    edValue.CheckedListItems.Add(item);
                }
            }
        }

        private void UpdateOperatorList(enGridColumnDataTypes dataType)
        {
            Trace.LogEnter("FilterCriteriaControl", "UpdateOperatorList");

            // Stays null for any type not listed below, in which case the current operator list is
            // left unchanged.
            FilterOperatorEnum[] operatorToList = null;
            switch (dataType)
            {
                case enGridColumnDataTypes.MULTIENUM:
                    operatorToList = new FilterOperatorEnum[]
                    {
                        FilterOperatorEnum.CONTAINS,
                        FilterOperatorEnum.EQUALS,
                        FilterOperatorEnum.NULL
                    };
                    break;
                case enGridColumnDataTypes.DATE:
                case enGridColumnDataTypes.DATETIME:
                case enGridColumnDataTypes.FLOAT:
                case enGridColumnDataTypes.INTEGER:
                    operatorToList = new FilterOperatorEnum[]
                    {
						FilterOperatorEnum.GREATER,
						FilterOperatorEnum.GREATER_OR_EQUALS,
						FilterOperatorEnum.EQUALS,
						FilterOperatorEnum.LESS,
						FilterOperatorEnum.LESS_OR_EQUALS,
						FilterOperatorEnum.NULL
                    };
                    break;
                case enGridColumnDataTypes.BOOLEAN:
                case enGridColumnDataTypes.ENUM:
                    operatorToList = new FilterOperatorEnum[]
                    {
						FilterOperatorEnum.EQUALS,
						FilterOperatorEnum.NULL
                    };
                    break;
                case enGridColumnDataTypes.STRING:
                    //customize list of operators for each data type
                    operatorToList = new FilterOperatorEnum[]
                    {
						FilterOperatorEnum.CONTAINS,
						FilterOperatorEnum.STARTS_WITH,
						FilterOperatorEnum.GREATER,
						FilterOperatorEnum.GREATER_OR_EQUALS,
						FilterOperatorEnum.EQUALS,
						FilterOperatorEnum.LESS,
						FilterOperatorEnum.LESS_OR_EQUALS,
						FilterOperatorEnum.NULL,
						FilterOperatorEnum.ENDS_WITH,
						FilterOperatorEnum.NOT_EQUALS
                    };
                    break;
            }

            if (operatorToList != null && operatorToList.Length > 0)
            {
                //remember what operator was selected so that it will be selected after we change datasource
                ValueListItem item = this.cbOperator.SelectedItem;
                ExecId selectedValue = null;
                // The current operator is remembered by its displayed text and matched against the
                // localized text of each new operator.
                string selectedText = item != null ? item.DisplayText : "";

                //create collection and fill in basic options
                EnumValueCollection values = new EnumValueCollection();
                ExecId execId;
                string operatorText;

                foreach (FilterOperatorEnum filterOperatorEnum in operatorToList)
                {
                    //create exec id from operator
                    execId = new ExecId((Int32) filterOperatorEnum);
                    operatorText = UICommon.FilteringHelper.getFilterOperatorStringLocalized(filterOperatorEnum);
                    //add EnumValue and filter enum id pair to list
                    values.Add(new EnumValue(execId, operatorText));
                    // Only the first matching operator is remembered. Example: EQUALS chosen on an
                    // integer column stays selected after switching to a string column, because
                    // both lists contain it.
                    if (selectedValue == null && selectedText == operatorText)
                    {
                        selectedValue = execId;
                    }
                }
                cbOperator.DataSource = values;

                // value list gets updated while items are being deselected, item in selectedItem is deselected to improve performance
                // if this is not done item can be selected and displayed but is not logicaly selected
                cbOperator.SelectedItem = null;

                //set default selected value
                if (selectedValue != null)
                {
                    cbOperator.Value = selectedValue;
                }
                else
                {
                    // No match, for example CONTAINS when switching to an integer column, selects
                    // index 0, the first operator in operatorToList, here GREATER.
                    cbOperator.SelectedIndex = 0;
                }
            }
        }
        #endregion
        #endregion
        #endregion

        #region Events
        /// <summary>Occurs when the remove button is clicked.</summary>
        [Browsable(true),
        Category("Property changed"),
        Description("Occurs when remove label (x) is clicked.")
        ]
        public event EventHandler RemoveClicked;

        /// <summary>Occurs when the filter criteria changes.</summary>
        [Browsable(true),
        Category("Property changed"),
        Description("Occurs when value changed.")
        ]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Raises ValueChanged directly, without the nameChanging check used by the other handlers.
        /// </summary>
        private void EditorValueChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "EditorValueChanged");

            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        private void FilterCriteriaControl_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FilterCriteriaControl", "FilterCriteriaControl_SizeChanged");
        }
        #endregion

        #region Component Designer generated code
        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer's component container only for explicit disposal, then lets
            // the base class release the control.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Docked controls are laid out in reverse order of being added, so panName sits leftmost,
        /// then splitter1, panOperator, splitter2, and panValue fills the rest; the minimum widths
        /// 80+5+70+5+100 = 260 stay below the control's 320 minimum.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.btnExit = new Infragistics.Win.Misc.UltraButton();
            this.panName = new System.Windows.Forms.Panel();
            this.cbName = new ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter.CustomComboBox();
            this.panOperator = new System.Windows.Forms.Panel();
            this.cbOperator = new ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter.CustomComboBox();
            this.panValue = new System.Windows.Forms.Panel();
            this.edValue = new ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter.CustomEditControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panName.SuspendLayout();
            this.panOperator.SuspendLayout();
            this.panValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            appearance11.TextHAlignAsString = "Center";
            appearance11.TextVAlignAsString = "Middle";
            this.btnExit.Appearance = appearance11;
            this.btnExit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnExit.Location = new System.Drawing.Point(119, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(12, 16);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "x";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panName
            // 
            this.panName.Controls.Add(this.cbName);
            this.panName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panName.Location = new System.Drawing.Point(0, 0);
            this.panName.MaximumSize = new System.Drawing.Size(MaxNameWidth, 0);
            this.panName.MinimumSize = new System.Drawing.Size(80, 0);
            this.panName.Name = "panName";
            this.panName.Size = new System.Drawing.Size(95, 24);
            this.panName.TabIndex = 4;
            // 
            // cbName
            // 
            this.cbName.DataSource = null;
            this.cbName.DisplayMember = "Text";
            this.cbName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cbName.Location = new System.Drawing.Point(0, 3);
            this.cbName.Name = "cbName";
            this.cbName.Size = new System.Drawing.Size(95, 21);
            this.cbName.TabIndex = 0;
            this.cbName.ValueMember = "UniqueID";
            this.cbName.SelectionChanged += new System.EventHandler(this.cbName_SelectionChanged);
            // 
            // panOperator
            // 
            this.panOperator.Controls.Add(this.cbOperator);
            this.panOperator.Dock = System.Windows.Forms.DockStyle.Left;
            this.panOperator.Location = new System.Drawing.Point(100, 0);
            this.panOperator.MaximumSize = new System.Drawing.Size(MaxOperatorWidth, 0);
            this.panOperator.MinimumSize = new System.Drawing.Size(70, 0);
            this.panOperator.Name = "panOperator";
            this.panOperator.Size = new System.Drawing.Size(82, 24);
            this.panOperator.TabIndex = 5;
            // 
            // cbOperator
            // 
            this.cbOperator.DataSource = null;
            this.cbOperator.DisplayMember = "Text";
            this.cbOperator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbOperator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cbOperator.Location = new System.Drawing.Point(0, 3);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(82, 21);
            this.cbOperator.TabIndex = 1;
            this.cbOperator.ToolTipActive = false;
            this.cbOperator.ValueMember = "Value";
            this.cbOperator.SelectionChanged += new System.EventHandler(this.cbOperator_SelectionChanged);
            // 
            // panValue
            // 
            this.panValue.Controls.Add(this.edValue);
            this.panValue.Controls.Add(this.btnExit);
            this.panValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panValue.Location = new System.Drawing.Point(187, 0);
            this.panValue.MinimumSize = new System.Drawing.Size(100, 0);
            this.panValue.Name = "panValue";
            this.panValue.Size = new System.Drawing.Size(133, 24);
            this.panValue.TabIndex = 6;
            // 
            // edValue
            // 
            this.edValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edValue.ListDataSource = null;
            this.edValue.ListDisplayMember = "Text";
            this.edValue.ListValueMember = "Value";
            this.edValue.Location = new System.Drawing.Point(3, 2);
            this.edValue.Name = "edValue";
            this.edValue.Size = new System.Drawing.Size(115, 21);
            this.edValue.TabIndex = 2;
            this.edValue.ValueChanged += new System.EventHandler(this.edValue_ValueChanged);
            this.edValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edValue_KeyDown);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(95, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 24);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(182, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(5, 24);
            this.splitter2.TabIndex = 8;
            this.splitter2.TabStop = false;
            // 
            // FilterCriteriaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panValue);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panOperator);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panName);
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.MinimumSize = new System.Drawing.Size(320, 24);
            this.Name = "FilterCriteriaControl";
            this.Size = new System.Drawing.Size(320, 24);
            this.Load += new System.EventHandler(this.FilterCriteriaControl_Load);
            this.SizeChanged += new System.EventHandler(this.FilterCriteriaControl_SizeChanged);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FilterCriteriaControl_MouseMove);
            this.panName.ResumeLayout(false);
            this.panOperator.ResumeLayout(false);
            this.panValue.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
