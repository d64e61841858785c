/*
 * Lets a user edit the named items and integer values of one enum in a two-column grid, and writes
 * them back into a shared DSPropConfig.EnumDataTable. SetEnumData assigns the name, which raises
 * comboName_TextChanged to load the grid; IsMultiEnum filters names in SetEnumData and EditEnabled
 * is read while filling, so both take effect on that load only if set before it. Changing the name
 * in the combo box first stores the grid under the previous name, then reloads from the table. OK
 * validates and stores the current name, and ValidateInput also computes m_iLastValue, from which
 * Add derives the next value. A fixed set of predefined names gets hidden, read-only values, no
 * Add button and permitted negative values.
 */
using GALNENIA = ValdeZa;
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using Infragistics.Win.UltraWinDataSource;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Types;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms.Datasets;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Resources;
using SpeechExec.Core.UI.WinForms.Dialogs;
using System.IO;
using System.Text;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Properties;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms
{
    /// <summary>
    /// Summary description for EnumValueRangeDlg.
    /// </summary>
    public class EnumValueRangeDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column keys shared by the data source band and the grid band; every cell lookup in this
        /// form goes through these two names.
        /// </summary>
        private static readonly string ms_sColumnItem = "Text";
        private static readonly string ms_sColumnValue = "Value";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor nupdEnumValue;
        private Infragistics.Win.Misc.UltraGroupBox grpItems;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceItems;
        private System.Windows.Forms.ComboBox comboName;
        // holds some preedefined enum names
        private StringCollection m_collPredefinedEnums;

        // holds the enum values 
        private DSPropConfig.EnumDataTable m_enumTable;
        /// <summary>
        /// Selects the power-of-two rules in buttonAdd_Click and ValidateInput and the name filter
        /// in SetEnumData.
        /// </summary>
        private bool m_bIsMultiEnum;
        /// <summary>
        /// Largest value found by the last ValidateInput run, 0 for an empty grid; buttonAdd_Click
        /// derives the next value from it and buttonOK_Click treats 0 as no item entered yet.
        /// </summary>
        private int m_iLastValue;
        private Infragistics.Win.Misc.UltraLabel label1;
        private Infragistics.Win.Misc.UltraButton buttonRemove;
        private Infragistics.Win.Misc.UltraButton buttonAdd;
        private Infragistics.Win.Misc.UltraButton buttonOK;
        private Infragistics.Win.Misc.UltraButton buttonCancel;
        private Infragistics.Win.Misc.UltraButton buttonExport;
        private Infragistics.Win.Misc.UltraButton buttonCopy;
        /// <summary>
        /// Set by edits, name changes, adds, removes and moves; cleared at the end of SetEnumData
        /// and by Cancel.
        /// </summary>
        private bool m_bValueChanged;
        private Infragistics.Win.Misc.UltraButton buttonMoveDown;
        private Infragistics.Win.Misc.UltraButton buttonMoveUp;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
        /// <summary>
        /// Name whose items the grid currently shows; comboName_TextChanged stores the grid under
        /// this name before loading the newly typed or selected one.
        /// </summary>
        private string m_sPreviousEnumName = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public EnumValueRangeDlg()
        {
            Trace.LogEnter("EnumValueRangeDlg", "EnumValueRangeDlg");
            InitializeComponent();

            // Columns are rebuilt here so their keys match ms_sColumnItem and ms_sColumnValue; the
            // grid layout lookups below fail if these columns do not exist.
            ultraDataSourceItems.Band.Columns.Clear();
            ultraDataSourceItems.Band.Columns.Add(ms_sColumnItem, typeof(string));
            ultraDataSourceItems.Band.Columns.Add(ms_sColumnValue, typeof(int));

            ultraGrid.DisplayLayout.Bands[0].Columns[ms_sColumnItem].Width = 125;
            ultraGrid.DisplayLayout.Bands[0].Columns[ms_sColumnItem].Header.Caption = ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Resources.Strings.COLUMN_ENUM_TEXT;

            ultraGrid.DisplayLayout.Bands[0].Columns[ms_sColumnValue].Width = 50;
            ultraGrid.DisplayLayout.Bands[0].Columns[ms_sColumnValue].Header.Caption = ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Resources.Strings.COLUMN_ENUM_VALUE;
            ultraDataSourceItems.Rows.Clear();

            ultraGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

            // Value cells edit through the numeric editor so typed values stay numeric.
            ultraGrid.DisplayLayout.Bands[0].Columns[ms_sColumnValue].EditorComponent = nupdEnumValue;
            // Remove stays off until ultraGrid_AfterSelectChange sees a selection.
            buttonRemove.Enabled = false;

            // These names get special handling: FillGridWithEnumItems hides their values and
            // blocks edits (TWorkTypes excepted), EditEnabled keeps Add off for them, and
            // ValidateInput lets them have negative values.
            m_collPredefinedEnums = new StringCollection();
            m_collPredefinedEnums.Add("TStatusItems");
            m_collPredefinedEnums.Add("TNotificationStates");
            m_collPredefinedEnums.Add("TWorkTypes");
            m_collPredefinedEnums.Add("TRecordingSources");
            m_collPredefinedEnums.Add("TReadOnlySimpleEditStrings");

            toolTipManager.SetUltraToolTip(buttonExport, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipTextFormatted = Resources.Strings.TOOLTIP_EXPORT_ENUMVALUES_TO_FILE });
            toolTipManager.SetUltraToolTip(buttonCopy, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipTextFormatted = Resources.Strings.TOOLTIP_COPY_ENUMVALUES_TO_CLIPBOARD });
            toolTipManager.SetUltraToolTip(buttonMoveDown, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipTextFormatted = Resources.Strings.TOOLTIP_MOVE_ENUMVALUE_DOWN });
            toolTipManager.SetUltraToolTip(buttonMoveUp, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipTextFormatted = Resources.Strings.TOOLTIP_MOVE_ENUMVALUE_UP });
        }

        /// <summary>
        /// Sets the data for the EnumValueRange-dialog.
        /// </summary>
        /// <param name="dtEnum">the data table with enum descriptions</param>
        /// <param name="enumName">the identifier of the enum to edit</param>
        public void SetEnumData (DSPropConfig.EnumDataTable dtEnum, string enumName)
        {
            Trace.LogEnter("EnumValueRangeDlg", "SetEnumData", "{0}", enumName);
            // The caller's table is kept, not copied; UpdateEnumInTable writes straight into it,
            // including on name switches before OK.
            m_enumTable = dtEnum;
            // Assigning a different text raises comboName_TextChanged; with m_sPreviousEnumName
            // still empty, that handler fills the grid from the table and records the name.
            comboName.Text = enumName;
            m_sPreviousEnumName  = enumName;

            foreach (DSPropConfig.EnumRow row in dtEnum.Rows)
            {
                // For a simple enum every identifier is offered, for a multi enum only multi-enum
                // rows; TReadOnlySimpleEditStrings is never offered.
                if ((false == IsMultiEnum || (IsMultiEnum == row.MultiEnum))
                    && (row.EnumIdentifier != "TReadOnlySimpleEditStrings"))
                {
                    comboName.Items.Add(row.EnumIdentifier);
                }
            }

            // An empty grid means the name had no items in the table, so the name is cleared.
            // Clearing the text raises the change handler again, which can set m_bValueChanged.
            if (0 == ultraDataSourceItems.Rows.Count)
            {
                comboName.Text = string.Empty;
                m_sPreviousEnumName = string.Empty;
            }
            // Reset last so the change handler runs triggered above do not count as user edits.
            m_bValueChanged = false;
        }
        
        protected override void Dispose( bool disposing )
        {
            Trace.LogEnter("EnumValueRangeDlg", "Dispose", "{0}", disposing);
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Gets the identifier of the enum from the enum textbox.
        /// </summary>
        public string EnumName
        {
            // Returns the typed text, not the selection, so a new name the user typed is returned
            // too.
            get { return comboName.Text; }
        }

        /// <summary>
        /// Gets the enum identifiers and values that was entered in the EnumValueRange-dialog.
        /// </summary>
        public GALNENIA.SpeechExec.DictController.IEnumDescription[] EnumItems
        {
            get
            {
                // Rows whose value cell is DBNull are left out, so the array can be shorter than
                // the grid; an unset text cell gives an empty identifier through ToString.
                ArrayList enumValues = new ArrayList(ultraDataSourceItems.Rows.Count);
                foreach (Infragistics.Win.UltraWinDataSource.UltraDataRow row in ultraDataSourceItems.Rows)
                {
                    EnumItem enumItem = new EnumItem();
                    enumItem.Identifier = row[ms_sColumnItem].ToString();
                    if (row[ms_sColumnValue] != System.DBNull.Value)
                    {
                        enumItem.Value = Convert.ToInt32(row[ms_sColumnValue]);
                        enumValues.Add(enumItem);
                    }
                }
                return (GALNENIA.SpeechExec.DictController.IEnumDescription[])enumValues.ToArray(typeof(GALNENIA.SpeechExec.DictController.IEnumDescription));
            }
        }

        /// <summary>
        /// Enables or disables the editing of the enums.
        /// </summary>
        public bool EditEnabled
        {
            get
            {
                return comboName.Enabled;
            }
            set
            {
                comboName.Enabled = value;
                // Add stays disabled for predefined names even when editing is enabled; Remove is
                // only forced off here and is turned on again by ultraGrid_AfterSelectChange.
                buttonAdd.Enabled = m_collPredefinedEnums.Contains(EnumName) ? false : value;
                if (false == value)
                {
                    buttonRemove.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Gets the information if a multi enum or a simple enum is currently edited  
        /// </summary>
        public bool IsMultiEnum
        {
            get { return m_bIsMultiEnum; }
            set { m_bIsMultiEnum = value; }
        }

        /// <summary>
        /// Gets the information if the user has changed a value 
        /// </summary>
        public bool ValueChanged
        {
            get { return m_bValueChanged; }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnumValueRangeDlg));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSourceItems = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.nupdEnumValue = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.grpItems = new Infragistics.Win.Misc.UltraGroupBox();
            this.buttonMoveDown = new Infragistics.Win.Misc.UltraButton();
            this.buttonMoveUp = new Infragistics.Win.Misc.UltraButton();
            this.buttonExport = new Infragistics.Win.Misc.UltraButton();
            this.buttonCopy = new Infragistics.Win.Misc.UltraButton();
            this.buttonRemove = new Infragistics.Win.Misc.UltraButton();
            this.buttonAdd = new Infragistics.Win.Misc.UltraButton();
            this.comboName = new System.Windows.Forms.ComboBox();
            this.label1 = new Infragistics.Win.Misc.UltraLabel();
            this.buttonOK = new Infragistics.Win.Misc.UltraButton();
            this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdEnumValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpItems)).BeginInit();
            this.grpItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGrid
            // 
            resources.ApplyResources(this.ultraGrid, "ultraGrid");
            this.ultraGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGrid.DataSource = this.ultraDataSourceItems;
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraGrid.DisplayLayout.Appearance = appearance1;
            this.ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid.Name = "ultraGrid";
            this.ultraGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid_AfterCellUpdate);
            this.ultraGrid.AfterEnterEditMode += new System.EventHandler(this.ultraGrid_AfterEnterEditMode);
            this.ultraGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid_AfterSelectChange);
            this.ultraGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid_BeforeRowsDeleted);
            // 
            // nupdEnumValue
            // 
            resources.ApplyResources(this.nupdEnumValue, "nupdEnumValue");
            this.nupdEnumValue.Name = "nupdEnumValue";
            // 
            // grpItems
            // 
            resources.ApplyResources(this.grpItems, "grpItems");
            this.grpItems.Controls.Add(this.buttonMoveDown);
            this.grpItems.Controls.Add(this.buttonMoveUp);
            this.grpItems.Controls.Add(this.buttonExport);
            this.grpItems.Controls.Add(this.buttonCopy);
            this.grpItems.Controls.Add(this.buttonRemove);
            this.grpItems.Controls.Add(this.buttonAdd);
            this.grpItems.Controls.Add(this.ultraGrid);
            this.grpItems.Name = "grpItems";
            this.grpItems.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // buttonMoveDown
            // 
            appearance3.Image = global::ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Properties.Resources.Down;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.buttonMoveDown.Appearance = appearance3;
            resources.ApplyResources(this.buttonMoveDown, "buttonMoveDown");
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // buttonMoveUp
            // 
            appearance2.Image = global::ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Properties.Resources.Up;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.buttonMoveUp.Appearance = appearance2;
            resources.ApplyResources(this.buttonMoveUp, "buttonMoveUp");
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // comboName
            // 
            resources.ApplyResources(this.comboName, "comboName");
            this.comboName.Name = "comboName";
            this.comboName.SelectedValueChanged += new System.EventHandler(this.comboName_TextChanged);
            this.comboName.TextChanged += new System.EventHandler(this.comboName_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // toolTipManager
            // 
            this.toolTipManager.ContainingControl = this;
            // 
            // EnumValueRangeDlg
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboName);
            this.Controls.Add(this.grpItems);
            this.Controls.Add(this.nupdEnumValue);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnumValueRangeDlg";
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EnumValueRangeDlg_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EnumValueRangeDlg_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdEnumValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpItems)).EndInit();
            this.grpItems.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Adds a new enum item with the next free value and starts editing its text.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("EnumValueRangeDlg", "buttonAdd_Click");
            // ValidateInput must run first: it refreshes m_iLastValue, and an invalid grid gets no
            // further row.
            if (ValidateInput() == false)
            {
                return;
            }
            Infragistics.Win.UltraWinGrid.UltraGridRow newRow = ultraGrid.DisplayLayout.Bands[0].AddNew();
            // Multi example: values 1, 2, 8 give 16. Simple example: values 0, 3 give 4. An empty
            // grid gives 1 in both cases.
            if (m_bIsMultiEnum)
            {
                // multi enums need powers of 2
                newRow.Cells[ms_sColumnValue].Value = (m_iLastValue == 0) ? 1 : m_iLastValue * 2;
            }
            else
            {
                newRow.Cells[ms_sColumnValue].Value = m_iLastValue + 1;
            }
            // Activating the new row's text cell in edit mode lets the user type the identifier at
            // once.
            ultraGrid.Refresh();
            ultraGrid.Select();
            ultraGrid.ActiveCell = newRow.Cells[ms_sColumnItem];
            ultraGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
            m_bValueChanged = true;
        }

        /// <summary>
        /// Removes the selected enum items.
        /// </summary>
        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("EnumValueRangeDlg", "buttonRemove_Click");
            // Passing false skips the grid's delete prompt, so ultraGrid_BeforeRowsDeleted does
            // not cancel this deletion.
            ultraGrid.DeleteSelectedRows(false);
            m_bValueChanged = true;
        }

        /// <summary>
        /// Closes the dialog and discards the changes.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("EnumValueRangeDlg", "buttonCancel_Click");
            // Only the flag and result are reset; rows that comboName_TextChanged already wrote
            // into m_enumTable stay there.
            m_bValueChanged = false;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the OK click: validates the input and commits the enum to the table.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("EnumValueRangeDlg", "buttonOK_Click");
            // With editing disabled the grid is neither validated nor stored; OK just closes.
            if (EditEnabled && ValidateInput() == false)
            {
                return;
            }
            // no item entered yet: add a new one
            if (EditEnabled && m_iLastValue == 0)
            {
                buttonAdd.PerformClick();
                return;
            }
            if (EditEnabled)
            {
                // Stores under the current name; a name not yet in the table gets a new row there
                // and in the combo list.
                UpdateEnumInTable(EnumName, EnumItems, IsMultiEnum);
            }
            DialogResult = DialogResult.OK;
        }

        private void EnumValueRangeDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set, so the form sees Enter before the focused control does.
            Trace.LogEnter("EnumValueRangeDlg", "EnumValueRangeDlg_KeyDown");
            if ( e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
            {
                // in the Grid, the enter-key has to move the focus to the next cell
                if (this.ActiveControl == ultraGrid)
                {
                    // Enter in a value cell confirms the dialog; elsewhere in the grid it
                    // activates the row's text cell and leaves edit mode, which commits the
                    // pending text and can trigger the re-sort in ultraGrid_AfterCellUpdate.
                    if (ultraGrid.ActiveCell != null && ultraGrid.ActiveCell.Column.Key == ms_sColumnValue)
                    {
                        buttonOK.PerformClick();
                        return;        
                    }
                    if (ultraGrid.ActiveRow != null)
                    {
                        ultraGrid.ActiveRow.Cells[ms_sColumnItem].Activate();
                        ultraGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                    }
                }
                else
                {
                    // Enter anywhere outside the grid acts as OK.
                    buttonOK.PerformClick();
                }
            }
        }

        private void comboName_TextChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("EnumValueRangeDlg", "comboName_TextChanged");
            // Any difference from the name currently shown counts as a change, including text
            // assigned by SetEnumData.
            if ((m_bValueChanged == false) && (m_sPreviousEnumName != EnumName))
            {
                m_bValueChanged = true;
            }
            // First load: the grid holds nothing to store, so it is only filled.
            if (m_sPreviousEnumName == string.Empty)
            {
                // if the previous name was empty we fill the grid with the current enum
                if (EnumName != string.Empty)
                {
                    FillGridWithEnumItems();
                    m_sPreviousEnumName = EnumName;
                }
                return;
            }
            // Switching names: the grid is stored under the old name, then reloaded for the new
            // one. An empty grid is not stored, so the old name keeps its table values. The
            // handler is wired to both TextChanged and SelectedValueChanged, so one selection can
            // run it twice; the second run stores and reloads the same name.
            GALNENIA.SpeechExec.DictController.IEnumDescription[] enumValues = EnumItems;
            if (enumValues.Length > 0)
            {
                UpdateEnumInTable(m_sPreviousEnumName, enumValues, IsMultiEnum);
            }
            FillGridWithEnumItems();
            m_sPreviousEnumName = EnumName;
        }

        private void EnumValueRangeDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Trace.LogEnter("EnumValueRangeDlg", "EnumValueRangeDlg_HelpRequested");
            // The enum list's topic (HelpIDs) is the one this dialog has in either help file.
            GALNENIA.SpeechExec.DictationPropertyConfigurationTool.Help.I.Show(HelpIDs.IDH_SPEECHEXEC_CUSTOM_PROPERTY_ENUM);
            // Marking the event handled keeps it from being raised on the parent as well.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// This function checks if the input is OK
        /// </summary>
        /// <returns>true if OK or false otherwise</returns>
        private bool ValidateInput()
        {
            // Checks every row in order and stops at the first failure, putting that cell in edit
            // mode; text failures show a message, value failures only move the focus.
            Trace.LogEnter("EnumValueRangeDlg", "ValidateInput");
            if (comboName.Text == string.Empty)
            {
                comboName.Focus();
                return false;
            }
            int i = 0;
            // Reset so the loop recomputes the maximum from scratch.
            m_iLastValue = 0;
            // Commits the cell being edited into the data source so the loop sees what the user
            // typed.
            ultraGrid.UpdateData();
            foreach (Infragistics.Win.UltraWinDataSource.UltraDataRow row in ultraDataSourceItems.Rows)
            {
                EnumItem enumItem = new EnumItem();
                // Empty identifiers pass only for TWorkTypes and TReadOnlySimpleEditStrings.
                enumItem.Identifier = row[ms_sColumnItem].ToString();

                //stop on empty entry
                if((enumItem.Identifier == "") && (comboName.Text !="TWorkTypes") && (comboName.Text!= "TReadOnlySimpleEditStrings"))
                {
                    ultraGrid.ActiveCell = ultraGrid.Rows[i].Cells[0];
                    ultraGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
                    MessageBox.Show(CommonStrings.MESSAGE_ENTER_A_VALUE, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // check for existing enum value
                for (int j = 0; j < row.Index; j++)
                {
                    // Duplicates are checked against earlier rows only, with an exact,
                    // case-sensitive comparison.
                    if (ultraDataSourceItems.Rows[j][ms_sColumnItem].ToString() == enumItem.Identifier)
                    {
                        ultraGrid.ActiveCell = ultraGrid.Rows[i].Cells[0];
                        ultraGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
                        MessageBox.Show(CommonErrorStrings.ERROR_ALREADY_USED_VALUE, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }

                // Every value failure ends in the catch below; an empty value cell (DBNull) fails
                // too, because Convert.ToInt32 throws on it.
                try
                {
                    enumItem.Value = Convert.ToInt32(row[ms_sColumnValue]);

                    //special case: predefined enums can have negative values
                    if(m_collPredefinedEnums.Contains(EnumName) == false)
                    {
                        if(enumItem.Value < 0)
                        {
                            throw new Exception();
                        }
                    }

                    //check for already existing enum value
                    for (int j = 0; j < row.Index; j++)
                    {
                        if (Convert.ToInt32(ultraDataSourceItems.Rows[j][ms_sColumnValue]) == enumItem.Value)
                        {
                            throw new Exception();
                        }
                    }

                    // powers of 2 are needed for multi enums
                    if (m_bIsMultiEnum == true)
                    {
                        // Example: multi-enum values 1, 2, 6 pass up to 6, which fails this test.
                        if (IsNumberPowerOf2(enumItem.Value) == false)
                        {
                            throw new Exception();
                        }
                    }

                    // Keeps the running maximum, not the last row's value; values 4, 1 leave 4.
                    if (m_iLastValue < enumItem.Value)
                    {
                        m_iLastValue = enumItem.Value;
                    }
                }
                catch
                {
                    ultraGrid.ActiveCell = ultraGrid.Rows[i].Cells[1];
                    ultraGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
                    return false;
                }

                // i follows the row position and picks the cell to focus on failure.
                i++;
            }
            return true;
        }

        /// <summary>
        /// This function fills the grid with enum items from the table
        /// </summary>
        private void FillGridWithEnumItems()
        {
            Trace.LogEnter("EnumValueRangeDlg", "FillGridWithEnumItems");
            // Cleared first so an unknown name or a missing table leaves an empty grid.
            ultraDataSourceItems.Rows.Clear();

            if (m_enumTable != null)
            {
                DSPropConfig.EnumRow row = m_enumTable.FindByEnumIdentifier(EnumName);

                if (row != null)
                {
                    foreach (GALNENIA.SpeechExec.DictController.IEnumDescription enumDescription in row.EnumValues)
                    {                        
                        Infragistics.Win.UltraWinDataSource.UltraDataRow ultraRow = ultraDataSourceItems.Rows.Add();
                        ultraRow[ms_sColumnItem] = enumDescription.Identifier;
                        ultraRow[ms_sColumnValue] = enumDescription.Value;
                    }
                    // if an enum is selected we set it remove false as default
                    buttonRemove.Enabled = false;
                }
            }

            // Read-only mode: values are hidden, Add is off and every row is NoEdit. TWorkTypes
            // stays editable unless editing is disabled.
            if ((m_collPredefinedEnums.Contains(EnumName) && EnumName!= "TWorkTypes") || (EditEnabled == false))
            {
                ultraGrid.Rows.Band.Columns[ms_sColumnValue].Hidden = true;
                buttonAdd.Enabled = false;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid.Rows)
                {
                    row.Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                }
            }
            else
            {
                // Editable mode restores the value column and Add, because a previous name may
                // have hidden them.
                ultraGrid.Rows.Band.Columns[ms_sColumnValue].Hidden = false;
                buttonAdd.Enabled = true;
            }
        }

        /// <summary>
        /// Checks if a number is a power of two.
        /// </summary>
        /// <param name="iNum">the number</param>
        /// <returns>true if the number is a power of 2 or false otherwise</returns>
        private bool IsNumberPowerOf2(int iNum)
        {
            // Divides by two recursively. 8 gives 4, 2, 1; 1 has remainder 1 but is not above 1
            // and its quotient is 0, so it returns true. 6 gives 3, whose remainder 1 with 3 above
            // 1 returns false. 0 and negatives return false at once.
            Trace.LogEnter("EnumValueRangeDlg", "IsNumberPowerOf2", "{0}", iNum);
            int intRemainder, intResult;
            intResult = Math.DivRem(iNum, 2, out intRemainder);
            if ((intRemainder == 1 && iNum > 1) || iNum < 1)
            {
                return false;
            }
            if (intResult == 0)
            {
                return true;
            }
            return IsNumberPowerOf2(intResult);
        }

        /// <summary>
        /// Updates the enum with the given name in the table
        /// </summary>
        private void UpdateEnumInTable(string enumName, GALNENIA.SpeechExec.DictController.IEnumDescription[] enumValues, bool multiEnum)
        {
            // Filters the items, then replaces the enum's values in the table. A missing table
            // makes it a no-op.
            Trace.LogEnter("EnumValueRangeDlg", "UpdateEnumInTable", "{0}, {1}", enumName, multiEnum);
            if (m_enumTable == null)
            {
                return;
            }

            bool bEmptyEntry = false;
            List<GALNENIA.SpeechExec.DictController.IEnumDescription> enumDescriptions = new List<GALNENIA.SpeechExec.DictController.IEnumDescription>();
            for (int i = 0; i < enumValues.Length; i++)
            {
                GALNENIA.SpeechExec.DictController.IEnumDescription enumValue = enumValues[i];
                
                //for TWorkTypes exception is made, so that empty entries are allowed ...
                if ((enumValue.Identifier == string.Empty) && (enumName != "TWorkTypes"))
                {
                    continue;
                }

                // Only the first identifier flagged by
                // StringHelper.IsStringNotEmptyButConsistsOfWhiteSpaceCharsOnly is kept; later
                // flagged ones are dropped. Example for TWorkTypes: "A", " ", "  " keeps "A" and "
                // ".
                if (StringHelper.IsStringNotEmptyButConsistsOfWhiteSpaceCharsOnly(enumValue.Identifier) && bEmptyEntry)
                {
                    //... as long only one empty entry is made!
                    continue;
                }

                enumDescriptions.Add(enumValue);
                if (StringHelper.IsStringNotEmptyButConsistsOfWhiteSpaceCharsOnly(enumValue.Identifier))
                {
                    bEmptyEntry = true;
                }
            }

            // With nothing left the table is untouched: an existing enum keeps its old values and
            // a new name gets no row.
            if (enumDescriptions.Count == 0)
            {
                return;
            }

            DSPropConfig.EnumRow row = m_enumTable.FindByEnumIdentifier(enumName);

            if (row == null)
            {
                // A new row takes the multi flag passed in, and the combo list gains the name so
                // it can be selected again.
                row = m_enumTable.AddEnumRow(enumName, multiEnum);
                comboName.Items.Add(enumName);
            }
            // The whole array is replaced, so the grid's row order becomes the stored order.
            row.EnumValues = enumDescriptions.ToArray();
        }

        /// <summary>
        /// Takes a snapshot of the current contents of the enum dialog data
        /// and sends them to the clipboard.
        /// </summary>
        private void buttonCopy_Click(object sender, System.EventArgs e)
        {
            // Identifiers only, one per line, the same text the export writes.
            DataObject dataObject = new DataObject();
            dataObject.SetData(DataFormats.UnicodeText, true, ConvertEnumsIDsToString());
            
            try
            {
                // Passing true keeps the data on the clipboard after the application exits; any
                // exception from the clipboard call is swallowed, so a failed copy shows nothing.
                Clipboard.SetDataObject(dataObject, true);
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// Takes a snapshot of the current contents of the enum dialog data
        /// and exports them to a user-chosen file.
        /// </summary>
        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            using (SaveFileDialog dialog = FileDialogHelper.getSaveFileDialog(string.Empty, Strings.TEXT_FILE_EXTENSION_FILTER_NAME + "|*.txt"))
            {
                dialog.OverwritePrompt = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string filename = dialog.FileName;
                // TrimEnd with an empty array trims trailing white space, and the check ignores
                // case: "list.TXT" is kept, "list" becomes "list.txt".
                if (!filename.ToLower().TrimEnd(new char[0]).EndsWith(".txt"))
                {
                    filename += ".txt";
                }

                // FileMode.Create overwrites an existing file; Encoding.Unicode writes UTF-16 with
                // a byte order mark.
                using (FileStream fileStreamSave = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(fileStreamSave, Encoding.Unicode))
                    {
                        streamWriter.Write(ConvertEnumsIDsToString());
                    }
                }
            }
        }

        /// <summary>
        /// Moves the currently selected enum record down
        /// </summary>
        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            // Uses the first selected row; ultraGrid_AfterSelectChange enables this button only
            // with exactly one selected row that has a row below it.
            int index = ultraGrid.Selected.Rows[0].Index;
            int swapIndex = (index + 1);
            SwapTwoGridRowValue(index, swapIndex);
            m_bValueChanged = true;
        }

        /// <summary>
        /// Moves the currently selected enum record up
        /// </summary>
        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            // Enabled by ultraGrid_AfterSelectChange only with exactly one selected row that is
            // not the first.
            int index = ultraGrid.Selected.Rows[0].Index;
            int swapIndex = (index - 1);
            SwapTwoGridRowValue(index, swapIndex);
            m_bValueChanged = true;
        }

        /// <summary>
        /// Swaps cell contents, not rows, so text and value travel together: (A,1),(B,2) become
        /// (B,2),(A,1). The neighbour's cells are read before the first write, so a bad index or a
        /// value that is not an int throws before anything changes, and the catch leaves the grid
        /// as it was.
        /// </summary>
        private void SwapTwoGridRowValue(int index, int swapIndex)
        {
            try
            {
                int storedValue = (int)ultraDataSourceItems.Rows[index].GetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnValue]);
                string storedText = ultraDataSourceItems.Rows[index].GetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnItem]) as string;

                //assign swap index values to selected
                ultraDataSourceItems.Rows[index].SetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnValue], ultraDataSourceItems.Rows[swapIndex].GetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnValue]));
                ultraDataSourceItems.Rows[index].SetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnItem], ultraDataSourceItems.Rows[swapIndex].GetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnItem]));
                //assign selected index values to swap
                ultraDataSourceItems.Rows[swapIndex].SetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnValue], storedValue);
                ultraDataSourceItems.Rows[swapIndex].SetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnItem], storedText);

                // Moves the selection along with the item so repeated clicks keep moving it.
                ultraGrid.Selected.Rows.All = new Infragistics.Win.UltraWinGrid.UltraGridRow[] { ultraGrid.Rows[swapIndex] };

            }
            catch
            {
                // ignored.
            }
        }

        /// <summary>
        /// Returns the identifiers of the current enum items, one per line.
        /// </summary>
        private string ConvertEnumsIDsToString()
        {
            // Reads EnumItems, so rows without a value are omitted; each identifier ends with a
            // line break.
            StringBuilder builder = new StringBuilder();
            foreach (GALNENIA.SpeechExec.DictController.IEnumDescription enumDescription in EnumItems)
            {
                builder.AppendLine(enumDescription.Identifier);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Key is the value cell at the edited row's old position, Value the value cell at the
        /// position the item was sorted to; ultraGrid_AfterEnterEditMode uses the pair once to
        /// follow the moved item.
        /// </summary>
        private KeyValuePair<Infragistics.Win.UltraWinGrid.UltraGridCell, Infragistics.Win.UltraWinGrid.UltraGridCell>? m_cellEditReplace;

        /// <summary>
        /// Gets called after a successful data change in a cell of the grid.
        /// </summary>
        private void ultraGrid_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Trace.LogEnter("EnumValueRangeDlg", "ultraGrid_AfterCellUpdate");
            // Any commit that differs from the cell's original value marks the dialog changed.
            if ((m_bValueChanged == false) && (e.Cell.OriginalValue != e.Cell.Value))
            {
                m_bValueChanged = true;
            }

            // Only text edits re-sort the rows; value edits do not.
            if (e.Cell.Column.Key == ms_sColumnItem)
            {
                // The edited item is found again by its value in EnumItems and removed, leaving
                // the others in their grid order.
                int iEnumValue = (int)e.Cell.Row.Cells[ms_sColumnValue].Value;
                List<GALNENIA.SpeechExec.DictController.IEnumDescription> sortedEnumValues = new List<GALNENIA.SpeechExec.DictController.IEnumDescription>();
                GALNENIA.SpeechExec.DictController.IEnumDescription enumValueChanged = null;
                foreach (GALNENIA.SpeechExec.DictController.IEnumDescription enumValue in EnumItems)
                {
                    if (enumValue.Value == iEnumValue)
                    {
                        enumValueChanged = enumValue;
                    }
                    else
                    {
                        sortedEnumValues.Add(enumValue);
                    }
                }

                if (enumValueChanged != null)
                {
                    // An empty identifier is left where it is, without re-sorting.
                    if (string.IsNullOrEmpty(enumValueChanged.Identifier))
                    {
                        return;
                    }

                    int i = 0;
                    // Walks past entries that sort at or before the edited text, ignoring case,
                    // and stops at the first blank entry, so equal names go after existing ones
                    // and blank items stay at the end. Example: "Alpha", "Delta", " " with edited
                    // "beta" gives i = 1 and order Alpha, beta, Delta, " ".
                    if (!string.IsNullOrWhiteSpace(enumValueChanged.Identifier))
                    {
                        // search list for the right place
                        while ((i < sortedEnumValues.Count) && (!string.IsNullOrWhiteSpace(sortedEnumValues[i].Identifier) && (string.Compare(enumValueChanged.Identifier, sortedEnumValues[i].Identifier, true) >= 0)))
                        {
                            i++;
                        }
                    }
                    else
                    {
                        // A white-space identifier goes to the end.
                        i = sortedEnumValues.Count;
                    }
                    if (i > sortedEnumValues.Count)
                    {  
                        i= sortedEnumValues.Count;
                    }
                    sortedEnumValues.Insert(i, enumValueChanged);

                    //assign new sorted values to row data source  
                    for (int j = 0; j < sortedEnumValues.Count; j++)
                    {
                        // Rows are overwritten by position with the sorted items.
                        GALNENIA.SpeechExec.DictController.IEnumDescription enumValue = sortedEnumValues[j];
                        ultraDataSourceItems.Rows[j].SetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnItem], enumValue.Identifier);
                        ultraDataSourceItems.Rows[j].SetCellValue(ultraDataSourceItems.Band.Columns[ms_sColumnValue], enumValue.Value);
                    }

                    //in case of renaming enum item, it then has to be further selected, so it has to be remembered where it was moved to
                    if (e.Cell.Row.Index != i)
                    {
                        // After the commit the grid can enter edit mode on the old row's value
                        // cell, which now holds a different item; this pair redirects that to the
                        // moved item's value cell.
                        m_cellEditReplace = new KeyValuePair<Infragistics.Win.UltraWinGrid.UltraGridCell, Infragistics.Win.UltraWinGrid.UltraGridCell>(ultraGrid.Rows[e.Cell.Row.Index].Cells[ms_sColumnValue], ultraGrid.Rows[i].Cells[ms_sColumnValue]);
                    }
                    else
                    {
                        m_cellEditReplace = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets called after the grid has a new active cell which is in edit mode.
        /// </summary>
        private void ultraGrid_AfterEnterEditMode(object sender, System.EventArgs e)
        {
            // Redirects one pending edit after a re-sort, then clears the pair.
            if (m_cellEditReplace.HasValue)
            {
                // the cell editor was recreated after the cell update, adjust the values manually
                if (m_cellEditReplace.Value.Key == ultraGrid.ActiveCell)
                {
                    // The pair is cleared before entering edit mode again, because that raises
                    // this handler once more and would otherwise redirect in a loop.
                    ultraGrid.ActiveCell = m_cellEditReplace.Value.Value;
                    ultraGrid.Selected.Cells.All = new Infragistics.Win.UltraWinGrid.UltraGridCell[] { m_cellEditReplace.Value.Value };
                    m_cellEditReplace = null;
                    ultraGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
                }
                else
                {
                    // Any other cell entering edit mode drops the pending redirect.
                    m_cellEditReplace = null;
                }
            }
        }

        private void ultraGrid_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            // Deletions the grid would confirm with a prompt are cancelled; buttonRemove_Click
            // passes false for the prompt and therefore gets through.
            if (e.DisplayPromptMsg)
            {
                e.Cancel = true;
            }
        }

        private void ultraGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("EnumValueRangeDlg", "ultraGrid_AfterSelectChange");
            // For predefined names other than TWorkTypes Remove keeps its current state; otherwise
            // it needs a selection and an enabled Add button.
            if (false == m_collPredefinedEnums.Contains(EnumName)
                || EnumName == "TWorkTypes")
            {
                this.buttonRemove.Enabled = ((ultraGrid.Selected.Rows.Count > 0) && buttonAdd.Enabled);
            }
            // Move down needs one selected row with non-blank text, not TStatusItems, and a row
            // below it; if the last row is blank, the row must be at least two above the end so
            // the blank row stays last. Example: A, B, " " with B selected gives index 1, which is
            // not below 1, so the button is disabled.
            this.buttonMoveDown.Enabled = (ultraGrid.Selected.Rows.Count == 1
                                            && EnumName != "TStatusItems"
                                            && string.IsNullOrWhiteSpace(ultraGrid.Selected.Rows[0].Cells[ms_sColumnItem].Text) == false 
                                            && ultraGrid.Rows.Count > 1
                                            && ultraGrid.Selected.Rows[0].Index < ultraGrid.Rows.Count - 1
                                            && (string.IsNullOrWhiteSpace(ultraGrid.Rows[ultraGrid.Rows.Count - 1].Cells[ms_sColumnItem].Text) == false 
                                                || ultraGrid.Selected.Rows[0].Index < ultraGrid.Rows.Count - 2));
            // Move up needs one selected, non-blank row that is not the first, outside
            // TStatusItems.
            this.buttonMoveUp.Enabled = (ultraGrid.Selected.Rows.Count == 1 
                                            && EnumName != "TStatusItems"
                                            && ultraGrid.Selected.Rows[0].Index > 0 
                                            && string.IsNullOrWhiteSpace(ultraGrid.Selected.Rows[0].Cells[ms_sColumnItem].Text) == false);
        }

    }
}
