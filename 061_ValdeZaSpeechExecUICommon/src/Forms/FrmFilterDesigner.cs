/*
 * Runs a modal dialog for building a filter from condition rows, each a field, an operator and a
 * value, joined by AND or OR. A DSFILTER FILTERROWS table holds the rows and is bound to the grid.
 * On load, prepareGrid binds an empty table, sets up the layout and drop-down lists, and shows any
 * filter passed to the constructor. Picking a field rebuilds that row's operator and value choices
 * for the column's data type. Date and multi-enum values are edited in a DateTimePicker or checked
 * list laid over the cell. createGridFilter turns the rows into a GridFilter after checking the
 * name, OK also checks the rows for warnings, and Load and Save move filters to and from files.
 */
namespace ValdeZa.SpeechExec.UICommon.Forms
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using ValdeZa.SpeechExec.Common.Enums;
	using ValdeZa.SpeechExec.Common.Filtering;
	using ValdeZa.SpeechExec.Common.IDs;
	using ValdeZa.SpeechExec.Common.Property;
	using ValdeZa.SpeechExec.Common.SystemSettings;
	using ValdeZa.SpeechExec.Common.Utility;
	using ValdeZa.SpeechExec.UICommon.UserSettings;
	using System.Windows.Forms;
	using ValdeZa.SpeechExec.UICommon.Controls;
	using ValdeZa.SpeechExec.UICommon.Filtering;
	using ValdeZa.SpeechExec.UICommon.Resources;
	using ValdeZa.SpeechExec.UICommon.UIHelper;
	using ValdeZa.SpeechExec.Shared.Exceptions;
	using ValdeZa.SpeechExec.UICommon.Exceptions;

	public class FrmFilterDesigner : FrmBase
	{
		private System.ComponentModel.Container components;
		private Infragistics.Win.Misc.UltraPanel panWindowFrame;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private ExecUltraLabelCommonStyle lblConditions;
		private Infragistics.Win.Misc.UltraButton btnOk;
		private ExecUltraGroupBoxCommonStyle grpFilterConditions;
		private Infragistics.Win.Misc.UltraButton btnRemoveCondition;
		private Infragistics.Win.Misc.UltraButton btnAddCondition;
		private ExecUltraLabelCommonStyle lblLogicalOperation;
		private ExecRadioButtonCommonStyle radAND;
		private ExecRadioButtonCommonStyle radOR;
		private Infragistics.Win.Misc.UltraButton btnSave;
		private Infragistics.Win.Misc.UltraButton btnLoad;
		private Infragistics.Win.Misc.UltraButton btnHelp;
		private Infragistics.Win.Misc.UltraButton btnClear;
		private ExecUltraGrid gri;
		private ExecCheckedListBoxCommonStyle chklsEdit;
		private DateTimePicker dtpEdit;
		private ExecUltraTextEditorCommonStyle txtFilterName;
		private ExecUltraLabelCommonStyle lblFilterName;
		private ExecUltraTextEditorCommonStyle txtFilterGuid;

		#region Member Constants
		/// <summary>
		/// Column keys of the FILTERROWS table; FIT_COLUMNID and FIT_OPERATOR keep the unique
		/// column ID and operator number, while FIT_TEXT and FIT_OPERATORNAME are the visible
		/// drop-down columns whose choices are copied into them.
		/// </summary>
		private const string COL_ColumnID = "FIT_COLUMNID";
		private const string COL_Text = "FIT_TEXT";
		private const string COL_Operator = "FIT_OPERATOR";
		private const string COL_OperatorName = "FIT_OPERATORNAME";
		private const string COL_Value = "FIT_VALUE";
		/// <summary>
		/// Keys under which the two shared value lists are registered in the grid layout;
		/// refillOperatorValueList finds the operator list again by VL_OPERATOR.
		/// </summary>
		private const string VL_OPERATOR = "VL_OPERATOR";
		private const string VL_COLUMNNAMES = "VL_COLUMNNAMES";
		/// <summary>
		/// Shown in the field column of rows whose column ID is not among the selectable columns,
		/// see disableUneditableRows.
		/// </summary>
		private readonly string UNKNOWN_FIELD_TEXT = UICommonStrings.FILTER_UNKNOWN_FIELD_TEXT;

		#endregion

		#region Member variables

		/// <summary>
		/// When true, the name, load and save controls are hidden and createGridFilter accepts an
		/// empty name.
		/// </summary>
		private bool m_bNotificationCriteria = false;
		/// <summary>
		/// The grid's data source; throughout the form a grid row index is used directly as an
		/// index into this table's Rows, so both must stay in the same order.
		/// </summary>
		private DSFILTER.FILTERROWSDataTable m_dtFilterRows = null;
		private DSFILTER m_dsFilters = null;
		/// <summary>
		/// Looked up both by position and by unique ID; several callers treat a null result of the
		/// unique-ID lookup as an unknown column.
		/// </summary>
		private GridColumnCollection m_SelectableColumns = null;
		/// <summary>
		/// Path of the last successfully loaded file, offered as the default name in both the load
		/// and save dialogs.
		/// </summary>
		private string m_sOrigFileName = "";
		/// <summary>
		/// Filter handed to the constructor; prepareGrid shows it once the form has loaded.
		/// </summary>
		private GridFilter m_EditedFilter = null;
		/// <summary>
		/// Chooses which GridFilterStringFactory method validateFilterItems uses to check the rows.
		/// </summary>
		private bool m_UseSQLSyntax = false;
		/// <summary>
		/// Set by Escape in an overlay editor so its Validating handler does not write back;
		/// hideEditControls clears it only after hiding the editors, so validation raised while
		/// they close still sees it.
		/// </summary>
		private bool m_bIsEditingCanceledWithESCKey = false;
		/// <summary>
		/// Set by Delete in the date picker so dtpEdit_Validating leaves the cell value as it was.
		/// </summary>
		private bool m_bIsDateEditingDeleted = false;

		/// <summary>
		/// List of filter names that the current user has access to (used for verification of unique filter names)
		/// </summary>
		private List<string> m_currentFiltersName;

		#endregion

		#region Constructor
		/// <summary>
		/// Stores the caller's name list and filter and, for notification criteria, hides the
		/// naming and file controls; the grid itself is built later in FrmFilterDesigner_Load.
		/// </summary>
		public FrmFilterDesigner(List<String> currentFiltersName, GridFilter filter, bool isNotificationCriteria)
		{
			Trace.LogEnter("FrmFilterDesigner", "FrmFilterDesigner", "{0}", isNotificationCriteria);

			// The controls must exist before the following lines change them.
			this.InitializeComponent();

			// Reset background color of window
			this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;
			
			// Ensure DialogResult is not automatically assigned by the Ok button
			this.btnOk.DialogResult = DialogResult.None;
			// The help topic depends on whether the application runs as admin.
			this.HelpID = AppType.I.IsAdmin ? 2 : 32;
			// Rows are one pixel taller than the checked list's designed height;
			// displayEditControl later sizes the checked list in multiples of this row height.
			this.gri.DisplayLayout.Override.DefaultRowHeight = chklsEdit.Height + 1;
			// createGridFilter compares the lowercased trimmed name against these entries, so only
			// lowercase entries can ever match.
			this.m_currentFiltersName = currentFiltersName;
			this.m_EditedFilter = filter;

			this.m_bNotificationCriteria = isNotificationCriteria;
			// In notification mode the group box moves up to where the name label starts and grows
			// down to the load button's bottom, filling the space of the hidden controls.
			if (this.m_bNotificationCriteria)
			{
				lblFilterName.Visible = txtFilterName.Visible = btnLoad.Visible = btnSave.Visible = false;				
				grpFilterConditions.Top = this.lblFilterName.Top;
				grpFilterConditions.Height = this.btnLoad.Bottom;
				
			}
		}
		#endregion

		#region Clean up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the container is disposed explicitly; controls added to the form are released
			// by the base class.
			Trace.LogEnter("FrmFilterDesigner", "Dispose", "{0}", disposing);

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFilterDesigner));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.dtpEdit = new System.Windows.Forms.DateTimePicker();
			this.chklsEdit = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckedListBoxCommonStyle();
			this.panWindowFrame = new Infragistics.Win.Misc.UltraPanel();
			this.lblFilterName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
			this.txtFilterName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
			this.btnHelp = new Infragistics.Win.Misc.UltraButton();
			this.btnSave = new Infragistics.Win.Misc.UltraButton();
			this.btnLoad = new Infragistics.Win.Misc.UltraButton();
			this.grpFilterConditions = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
			this.btnClear = new Infragistics.Win.Misc.UltraButton();
			this.radOR = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
			this.radAND = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
			this.lblLogicalOperation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
			this.btnRemoveCondition = new Infragistics.Win.Misc.UltraButton();
			this.btnAddCondition = new Infragistics.Win.Misc.UltraButton();
			this.gri = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.lblConditions = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
			this.btnOk = new Infragistics.Win.Misc.UltraButton();
			this.txtFilterGuid = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
			this.panWindowFrame.ClientArea.SuspendLayout();
			this.panWindowFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFilterName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFilterConditions)).BeginInit();
			this.grpFilterConditions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gri)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFilterGuid)).BeginInit();
			this.SuspendLayout();
			// 
			// dtpEdit
			// 
			this.dtpEdit.Checked = false;
			this.dtpEdit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			resources.ApplyResources(this.dtpEdit, "dtpEdit");
			this.dtpEdit.Name = "dtpEdit";
			this.dtpEdit.TabStop = false;
			this.dtpEdit.Validating += new System.ComponentModel.CancelEventHandler(this.dtpEdit_Validating);
			this.dtpEdit.Validated += new System.EventHandler(this.genericValidated);
			this.dtpEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpEdit_KeyDown);
			// 
			// chklsEdit
			// 
			this.chklsEdit.BackColor = System.Drawing.Color.White;
			this.chklsEdit.CheckOnClick = true;
			this.chklsEdit.ForeColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(42)))), ((System.Int32)(((System.Byte)(90)))), ((System.Int32)(((System.Byte)(125)))));
			resources.ApplyResources(this.chklsEdit, "chklsEdit");
			this.chklsEdit.Name = "chklsEdit";
			this.chklsEdit.TabStop = false;
			this.chklsEdit.Validating += new System.ComponentModel.CancelEventHandler(this.chklsEdit_Validating);
			this.chklsEdit.Validated += new System.EventHandler(this.genericValidated);
			this.chklsEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.genericKeyDown);
			// 
			// panWindowFrame
			// 
			// 
			// panWindowFrame.ClientArea
			// 
			this.panWindowFrame.ClientArea.Controls.Add(this.lblFilterName);
			this.panWindowFrame.ClientArea.Controls.Add(this.txtFilterName);
			this.panWindowFrame.ClientArea.Controls.Add(this.btnHelp);
			this.panWindowFrame.ClientArea.Controls.Add(this.btnSave);
			this.panWindowFrame.ClientArea.Controls.Add(this.btnLoad);
			this.panWindowFrame.ClientArea.Controls.Add(this.grpFilterConditions);
			this.panWindowFrame.ClientArea.Controls.Add(this.btnCancel);
			this.panWindowFrame.ClientArea.Controls.Add(this.lblConditions);
			this.panWindowFrame.ClientArea.Controls.Add(this.btnOk);
			resources.ApplyResources(this.panWindowFrame, "panWindowFrame");
			this.panWindowFrame.Name = "panWindowFrame";
			// 
			// lblFilterName
			// 
			resources.ApplyResources(this.lblFilterName, "lblFilterName");
			this.lblFilterName.Name = "lblFilterName";
			this.lblFilterName.StyleLibraryName = "NEWSTYLESET";
			this.lblFilterName.StyleSetName = "ULTRALABEL";
			// 
			// txtFilterName
			// 
			resources.ApplyResources(this.txtFilterName, "txtFilterName");
			this.txtFilterName.MaxLength = 50;
			this.txtFilterName.Name = "txtFilterName";
			this.txtFilterName.StyleLibraryName = "NEWSTYLESET";
			this.txtFilterName.StyleSetName = "ULTRATEXTEDITOR";
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnLoad
			// 
			resources.ApplyResources(this.btnLoad, "btnLoad");
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// grpFilterConditions
			// 
			resources.ApplyResources(this.grpFilterConditions, "grpFilterConditions");
			this.grpFilterConditions.Controls.Add(this.btnClear);
			this.grpFilterConditions.Controls.Add(this.radOR);
			this.grpFilterConditions.Controls.Add(this.radAND);
			this.grpFilterConditions.Controls.Add(this.lblLogicalOperation);
			this.grpFilterConditions.Controls.Add(this.btnRemoveCondition);
			this.grpFilterConditions.Controls.Add(this.btnAddCondition);
			this.grpFilterConditions.Controls.Add(this.gri);
			this.grpFilterConditions.Name = "grpFilterConditions";
			this.grpFilterConditions.StyleLibraryName = "NEWSTYLESET";
			this.grpFilterConditions.StyleSetName = "ULTRAGRPBOX";
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// radOR
			// 
			resources.ApplyResources(this.radOR, "radOR");
			this.radOR.BackColor = System.Drawing.Color.Transparent;
			this.radOR.ForeColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(42)))), ((System.Int32)(((System.Byte)(90)))), ((System.Int32)(((System.Byte)(125)))));
			this.radOR.Name = "radOR";
			this.radOR.UseVisualStyleBackColor = false;
			// 
			// radAND
			// 
			resources.ApplyResources(this.radAND, "radAND");
			this.radAND.BackColor = System.Drawing.Color.Transparent;
			this.radAND.Checked = true;
			this.radAND.ForeColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(42)))), ((System.Int32)(((System.Byte)(90)))), ((System.Int32)(((System.Byte)(125)))));
			this.radAND.Name = "radAND";
			this.radAND.TabStop = true;
			this.radAND.UseVisualStyleBackColor = false;
			// 
			// lblLogicalOperation
			// 
			resources.ApplyResources(this.lblLogicalOperation, "lblLogicalOperation");
			this.lblLogicalOperation.Name = "lblLogicalOperation";
			this.lblLogicalOperation.StyleLibraryName = "NEWSTYLESET";
			this.lblLogicalOperation.StyleSetName = "ULTRALABEL";
			// 
			// btnRemoveCondition
			// 
			resources.ApplyResources(this.btnRemoveCondition, "btnRemoveCondition");
			this.btnRemoveCondition.Name = "btnRemoveCondition";
			this.btnRemoveCondition.Click += new System.EventHandler(this.btnRemoveCondition_Click);
			// 
			// btnAddCondition
			// 
			resources.ApplyResources(this.btnAddCondition, "btnAddCondition");
			this.btnAddCondition.Name = "btnAddCondition";
			this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
			// 
			// gri
			// 
			resources.ApplyResources(this.gri, "gri");
			this.gri.AutoApplySorting = true;
			appearance1.BorderColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Override.RowAppearance = appearance1;
			this.gri.GridLinesVisible = true;
			this.gri.Name = "gri";
			this.gri.StyleLibraryName = "NEWSTYLESET";
			this.gri.StyleSetName = "ULTRAGRID";
			this.gri.AfterCellActivate += new System.EventHandler(this.griGrid_AfterRowActivate);
			this.gri.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gri_AfterCellUpdate);
			this.gri.AfterRowActivate += new System.EventHandler(this.griGrid_AfterRowActivate);
			this.gri.AfterRowsDeleted += new System.EventHandler(this.griGrid_AfterRowsDeleted);
			this.gri.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.gri_BeforeRowActivate);
			this.gri.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gri_AfterCellListCloseUp);
			this.gri.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gri_AfterSelectChange);
			this.gri.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.gri_BeforeEnterEditMode);
			this.gri.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.gri_BeforeCellUpdate);
			this.gri.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.griGrid_BeforeRowsDeleted);
			this.gri.Leave += new EventHandler(this.gri_Leave);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblConditions
			// 
			resources.ApplyResources(this.lblConditions, "lblConditions");
			this.lblConditions.Name = "lblConditions";
			this.lblConditions.StyleLibraryName = "NEWSTYLESET";
			this.lblConditions.StyleSetName = "ULTRALABEL";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// txtFilterGuid
			// 
			resources.ApplyResources(this.txtFilterGuid, "txtFilterGuid");
			this.txtFilterGuid.Name = "txtFilterGuid";
			this.txtFilterGuid.ReadOnly = true;
			this.txtFilterGuid.StyleLibraryName = "NEWSTYLESET";
			this.txtFilterGuid.StyleSetName = "ULTRATEXTEDITOR";
			// 
			// FrmFilterDesigner
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.panWindowFrame);
			this.Controls.Add(this.dtpEdit);
			this.Controls.Add(this.chklsEdit);
			this.Controls.Add(this.txtFilterGuid);
			this.Name = "FrmFilterDesigner";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmFilterDesigner_Closing);
			this.Load += new System.EventHandler(this.FrmFilterDesigner_Load);
			this.panWindowFrame.ClientArea.ResumeLayout(false);
			this.panWindowFrame.ClientArea.PerformLayout();
			this.panWindowFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFilterName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFilterConditions)).EndInit();
			this.grpFilterConditions.ResumeLayout(false);
			this.grpFilterConditions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gri)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFilterGuid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Member Properties

		/// <summary>
		/// Must be set before the form loads, because the field drop-down and the Add button are
		/// built from it in FrmFilterDesigner_Load.
		/// </summary>
		public GridColumnCollection SelectableColumns
		{
			get
			{
				return m_SelectableColumns;
			}
			set
			{
				// The setter builds a new collection holding the items of the given one; it reads
				// value.Count, so it expects a non-null collection.
				m_SelectableColumns = new GridColumnCollection();
				GridColumn oColumn;
				for (int iIndex = 0; iIndex < value.Count; iIndex++)
				{
					oColumn = value[iIndex];
					m_SelectableColumns.Add(oColumn);
				}
			}
		}//SelectableColumns

		/// <summary>
		/// Each read runs createGridFilter again, so it can show a message box and return null when
		/// the name is empty or already in use.
		/// </summary>
		public GridFilter Filter
		{
			get
			{
				return createGridFilter();
			}
		}

		public bool NotificationCriteria
		{
			get
			{
				return m_bNotificationCriteria;
			}
		}

		#endregion 

		#region "Event Handling"

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "btnHelp_Click");
		}//btnHelp_Click

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			// Selection is cleared before the rows are removed so the grid keeps no selected rows
			// that no longer exist.
			Trace.LogEnter("FrmFilterDesigner", "btnClear_Click");

			//Remove from grid and memory
			GridHelper.clearSelection(gri);
			m_dtFilterRows.Clear();
			toggleRemoveClearButtonEnabled();
		}//btnClear_Click

		private void btnAddCondition_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "btnAddCondition_Click");

			// The returned row index is not needed here.
			addNewFilterItemRow();
		}//btnAddCondition_Click

		private void btnRemoveCondition_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "btnRemoveCondition_Click");

			removeSelectedConditionRow();
		}//btnRemoveCondition_Click

		private void griGrid_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "griGrid_BeforeRowsDeleted");

			// Suppresses the grid's own confirmation prompt when rows are deleted.
			e.DisplayPromptMsg = false;
		}//griGrid_BeforeRowsDeleted

		private void griGrid_AfterRowsDeleted(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "griGrid_AfterRowsDeleted");

			//Update "Clear"- and "Remove"-Button-state
			toggleRemoveClearButtonEnabled();
		}//griGrid_AfterRowsDeleted

		private void griGrid_AfterRowActivate(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "griGrid_AfterRowActivate");

			//Update "Clear"- and "Remove"-Button-state
			toggleRemoveClearButtonEnabled();
		}//griGrid_AfterRowActivate

		private void gri_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "gri_AfterSelectChange");

			//Update "Clear"- and "Remove"-Button-state
			toggleRemoveClearButtonEnabled();
		}//gri_AfterSelectChange

		private void gri_BeforeCellUpdate(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "gri_BeforeCellUpdate");

			//In this Event we obtain the currently set Value as object and string even if the CellValue is not CellValueChanged
			if(e.Cell.Column.Key==COL_Text)
			{
				System.Console.WriteLine(e.NewValue);
				System.Console.WriteLine(e.Cell.Value);
				System.Console.WriteLine(e.Cell.Text);
			}
		}

		/// <summary>
		/// Reacts to a committed cell change; the field, operator and value columns each need their
		/// own follow-up.
		/// </summary>
		private void gri_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "gri_AfterCellUpdate");

			if (e.Cell.Column.Key == COL_Text)
			{
				// FIT_TEXT holds the data value of the chosen list item, which is the column's
				// UniqueID (see fillColumnNamesValueList), so copying it records the chosen field;
				// the row's operator and value choices are then rebuilt for the new data type.
				m_dtFilterRows.Rows[e.Cell.Row.Index][COL_ColumnID] = m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Text];
				String sUniqueID = m_dtFilterRows.Rows[e.Cell.Row.Index][COL_ColumnID] as String;
				GridColumn oColumn = m_SelectableColumns[sUniqueID];

				refillOperatorValueList(e.Cell.Row, oColumn.Datatype);
				refillValueList(e.Cell.Row, oColumn);
				return;
			}//if

			// Maps the chosen localized operator text back to its enum number in FIT_OPERATOR; for
			// example picking the EQUALS text stores (int)FilterOperatorEnum.EQUALS. Text that
			// matches no operator leaves FIT_OPERATOR unchanged.
			if (e.Cell.Column.Key == COL_OperatorName)
			{
				string sOperator = m_dtFilterRows.Rows[e.Cell.Row.Index][COL_OperatorName] as string;
				if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.CONTAINS))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.CONTAINS;
				}//if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.EQUALS))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.EQUALS;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.GREATER_OR_EQUALS))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.GREATER_OR_EQUALS;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.GREATER))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.GREATER;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.LESS_OR_EQUALS))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.LESS_OR_EQUALS;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.LESS))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.LESS;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.STARTS_WITH))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.STARTS_WITH;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.ONE_OF))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.ONE_OF;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.ALL_OF))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.ALL_OF;
				}//else if
				else if (sOperator == FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.MATCH_REGEX))
				{
					m_dtFilterRows.Rows[e.Cell.Row.Index][COL_Operator] = (int)FilterOperatorEnum.MATCH_REGEX;
				}//else if

				return;
			}//if

			// For string columns that offer enum values in an editable combo, the displayed text
			// replaces the stored value whenever they differ, so the row keeps the text rather
			// than an item Id.
			if (e.Cell.Column.Key == COL_Value)
			{
				String sUniqueID = m_dtFilterRows.Rows[e.Cell.Row.Index][COL_ColumnID] as String;
				GridColumn oColumn = m_SelectableColumns[sUniqueID];
				if (oColumn.Datatype == enGridColumnDataTypes.STRING && oColumn.EnumValues != null && e.Cell.Text.CompareTo(e.Cell.Value) != 0)
				{
					e.Cell.Value = e.Cell.Text;
				}//if
			}//if
		}//gri_AfterCellUpdate

		/// <summary>
		/// The form's OK button does not close the dialog by itself (its DialogResult is set to
		/// None in the constructor); this handler decides, and DialogResult.None keeps the dialog
		/// open.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "btnOk_Click");

			// Moving focus to the button lets an open overlay editor validate and write its value
			// into the grid before the rows are read.
			this.btnOk.Focus();

			DialogResult eResult = DialogResult.OK;
			String[] arErrors = null;
			GridFilter gridFilter = createGridFilter();

			// A null filter means createGridFilter has already shown its own message, so only the
			// dialog stays open here.
			if (gridFilter == null)
			{
				eResult = DialogResult.None;
			}//if
			else if (!validateFilterItems(ref arErrors, gridFilter))
			{
				eResult = DialogResult.None;

				if (arErrors == null || arErrors.Length == 0)
				{
					MessageBox.Show(this, "MESSAGE_FILTER_ITEMS_COULDNT_BE_APPLIED", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}//if
				else
				{
					//Display Warnings
					using (FrmWarningList oFrmWarningList = new FrmWarningList())
					{
						oFrmWarningList.textWarnings.Lines = arErrors;
						oFrmWarningList.ShowDialog(this);
					}//using
				}//else
			}//else if

			// OK closes the dialog; None leaves it open for corrections.
			this.DialogResult = eResult;

		}//btnOk_Click

		/// <summary>
		/// Builds the filter string only to collect its warnings; the string itself is discarded.
		/// Returns false for a null filter or any warning, and in the warning case fills arErrors,
		/// e.g. two warnings give an array of two lines.
		/// </summary>
		private bool validateFilterItems(ref String[] arErrors, GridFilter _filter)
		{
			Trace.LogEnter("FrmFilterDesigner", "validateFilterItems");

			// Determine passed filter instance
			StringCollection oWarnings = null;

			if (_filter == null)
			{
				return false;
			}//if

			// The plain and the SQL Server string builders may report different warnings for the
			// same items.
			if (m_UseSQLSyntax == false)
			{
				GridFilterStringFactory.createGridFilterString(_filter, m_SelectableColumns, ref oWarnings);
			}//if
			else
			{
				GridFilterStringFactory.createGridFilterStringForSQLServer(_filter, m_SelectableColumns, ref oWarnings);
			}//else

			if (oWarnings != null && oWarnings.Count > 0)
			{
				arErrors = new String[oWarnings.Count];
				oWarnings.CopyTo(arErrors, 0);
				return false;
			}//if

			return true;
		}//validateFilterItems

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "btnCancel_Click");

			this.btnCancel.Focus();
			// Closing through Cancel still runs FrmFilterDesigner_Closing, so column settings are
			// stored either way.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}//btnCancel_Click

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "btnLoad_Click");

			displayLoadDialog();
		}//btnLoad_Click

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "btnSave_Click");

			displaySaveDialog();
		}//btnSave_Click

		/// <summary>
		/// prepareGrid fills txtFilterGuid from an edited filter first, so the new GUID is only
		/// generated when no filter was given.
		/// </summary>
		private void FrmFilterDesigner_Load(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "FrmFilterDesigner_Load");

			prepareGrid();
			toggleAddButtonEnabled();
			txtFilterGuid.Text = txtFilterGuid.Text == "" ? Guid.NewGuid().ToString() : txtFilterGuid.Text;
		}//FrmFilterDesigner_Load

		/// <summary>
		/// Column settings are stored under the form's name and read back in prepareGridColumns the
		/// next time the dialog opens.
		/// </summary>
		private void FrmFilterDesigner_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "FrmFilterDesigner_Closing");

			// Store Grid settings
			LocalPreferencesManager.I.storeGridColumnSettings(gri, FormIdentifierName);
		}//FrmFilterDesigner_Closing

		/// <summary>
		/// The overlay editors are placed at cell positions computed in form coordinates, so after
		/// a resize they would sit in the wrong place and are hidden.
		/// </summary>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "OnSizeChanged");

			hideEditControls();

			base.OnSizeChanged(e);
		}//OnSizeChanged

		#endregion

		#region Methods

		#region Grid

		private void prepareGrid()
		{
			Trace.LogEnter("FrmFilterDesigner", "prepareGrid");

			//To avoid an exception when the user opens the category window twice,
			//it's better to do the preparation after the form is loaded, not in the
			//constructor.
			prepareEmptyGrid();
			// Layout and columns need band 0, which exists only after prepareEmptyGrid has bound
			// the table; the existing filter is shown last because it needs the value lists.
			prepareGridLayout();
			prepareGridColumns();

			if (m_EditedFilter != null)
			{
				displayExistingFilter(m_EditedFilter);
			}//if
		}//prepareGrid

		/// <summary>
		/// On a first call creates the data set; on later calls unbinds the grid before resetting
		/// the data set so the grid does not react to the table being cleared. The FILTERROWS table
		/// is then bound again.
		/// </summary>
		private void prepareEmptyGrid()
		{
			Trace.LogEnter("FrmFilterDesigner", "prepareEmptyGrid");

			if (m_dsFilters == null)
			{
				m_dsFilters = new DSFILTER();
			}//if
			else
			{
				GridHelper.clearSelection(gri);
				gri.DataSource=null;
				m_dsFilters.Reset();
			}//else

			// Accepting changes makes the empty table the unchanged starting state.
			m_dsFilters.AcceptChanges();
			m_dtFilterRows = m_dsFilters.FILTERROWS;
			gri.DataSource = m_dtFilterRows;
		}//prepareEmptyGrid

		private void prepareGridLayout()
		{
			Trace.LogEnter("FrmFilterDesigner", "prepareGridLayout");

			// Clicking a cell starts editing, rows can be multi-selected, cells one at a time and
			// columns not at all; a single scroll region of each kind leaves displayEditControl
			// only one region in which to locate a cell.
			UltraGridLayout oGridLayout = gri.DisplayLayout;
			oGridLayout.Override.AllowDelete = DefaultableBoolean.False;
			oGridLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
			oGridLayout.Override.RowSelectors = DefaultableBoolean.False;
			oGridLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			oGridLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
			oGridLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			oGridLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			oGridLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			oGridLayout.MaxColScrollRegions = 1;
			oGridLayout.MaxRowScrollRegions = 1;
		}//prepareGridLayout

		/// <summary>
		/// Applies captions and stored widths, hides the ID and operator number columns that are
		/// filled from the visible drop-downs, and attaches the value lists.
		/// </summary>
		private void prepareGridColumns()
		{
			Trace.LogEnter("FrmFilterDesigner", "prepareGridColumns");

			GridHelper.setGridDBColumnCaptions(gri, UICommonStrings.ResourceManager);
			
			//Lazy Instanciation - if LocalPreferencesManager isn't loaded, we load it
			//this is necessary to query information whether or not the stored column widths are consistent
			if(LocalPreferencesManager.I==null)
			{
				LocalPreferencesManager.create();
			}//if

            bool bStoredWidthConsistent = LocalPreferencesManager.I.loadGridColumnSettings(gri, FormIdentifierName);
			ColumnsCollection col_Column = gri.DisplayLayout.Bands[0].Columns;
			col_Column[COL_ColumnID].Hidden = true;		// ColumnID needs to be filled in editing mode, will be exposed as ColumnName
			col_Column[COL_Operator].Hidden = true;		// Operator needs to be filled in editing mode, will be exposed as OperatorName
			// A cleared value cell stores an empty string rather than a null.
			col_Column[COL_Value].Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;


			if (bStoredWidthConsistent == false)
			{
				setDefaultGridColumnWidths();
			}//if

			prepareGridColumnValueLists();
		}//prepareGridColumns

		/// <summary>
		/// The field and operator columns only accept list items, and their drop-down button shows
		/// only on the active cell.
		/// </summary>
		private void prepareGridColumnValueLists()
		{
			Trace.LogEnter("FrmFilterDesigner", "prepareGridColumnValueLists");

			ColumnsCollection col_Column = gri.DisplayLayout.Bands[0].Columns;
			col_Column[COL_Text].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
			col_Column[COL_Text].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
			col_Column[COL_Text].ValueList = fillColumnNamesValueList();
			col_Column[COL_OperatorName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
			col_Column[COL_OperatorName].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
			col_Column[COL_OperatorName].ValueList = fillOperatorValueList();
		}//prepareValueLists

		/// <summary>
		/// Registers one operator list holding all ten operators; every row's operator cell shares
		/// it, and refillOperatorValueList clears and refills it for whichever row becomes active.
		/// </summary>
		private Infragistics.Win.ValueList fillOperatorValueList()
		{
			Trace.LogEnter("FrmFilterDesigner", "fillOperatorValueList");

			//This function creates new Value lists for the gris Operator column for all possible selections
			
			//Operator Value List
			Infragistics.Win.ValueList vl_OperatorVL = gri.DisplayLayout.ValueLists.Add(VL_OPERATOR);
			ValueListItemsCollection vli = vl_OperatorVL.ValueListItems;
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.ONE_OF));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.ALL_OF));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.LESS));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.LESS_OR_EQUALS));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.EQUALS));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.GREATER_OR_EQUALS));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.GREATER));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.CONTAINS));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.STARTS_WITH));
			vli.Add(FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.MATCH_REGEX));
			return vl_OperatorVL;
		}//fillOperatorValueLists

		/// <summary>
		/// Each item carries the column's UniqueID as data value and its Text as display, so the
		/// grid shows the name while the cell stores the ID. Without selectable columns the list
		/// stays empty.
		/// </summary>
		private Infragistics.Win.ValueList fillColumnNamesValueList()
		{
			Trace.LogEnter("FrmFilterDesigner", "fillColumnNamesValueList");

			//This function creates a new Value list for the gris ColumnNames column 
			Infragistics.Win.ValueList vl_ColumnNameVL = gri.DisplayLayout.ValueLists.Add(VL_COLUMNNAMES);

			if (m_SelectableColumns != null)
			{
				GridColumn oColumn;
				for (int iIndex = 0; iIndex < m_SelectableColumns.Count; iIndex++)
				{
					oColumn = m_SelectableColumns[iIndex];
					vl_ColumnNameVL.ValueListItems.Add(oColumn.UniqueID, oColumn.Text);
				}//for
			}//if

			return vl_ColumnNameVL;
		}//fillColumnNamesValueList

		/// <summary>
		/// Falls back to the control's width when the visible width is not positive, then gives
		/// each of the three visible columns a third minus one pixel; for 600 pixels each column
		/// gets 199.
		/// </summary>
		private void setDefaultGridColumnWidths()
		{
			Trace.LogEnter("FrmFilterDesigner", "setDefaultGridColumnWidths");

			int iVisibleGridWidth = GridHelper.getVisibleGridWidth(gri);
			if (iVisibleGridWidth <= 0)
			{
				iVisibleGridWidth = gri.Width;
			}//if

			if (iVisibleGridWidth > 0)
			{
				//equally distribute the default columns widths over the visible grid width
				ColumnsCollection col_Column = gri.DisplayLayout.Bands[0].Columns;
				iVisibleGridWidth /= 3;

				col_Column[COL_Text].Width = iVisibleGridWidth - 1;
				col_Column[COL_OperatorName].Width = iVisibleGridWidth - 1;
				col_Column[COL_Value].Width = iVisibleGridWidth - 1;
			}//if 
		}//setDefaultGridColumnWidths

		/// <summary>
		/// Adds a row for the first selectable column with operator ONE_OF and an empty value, then
		/// opens its field drop-down; gri_BeforeRowActivate later swaps in the operators for that
		/// column's type and resets ONE_OF if the type does not offer it. Returns the new index, or
		/// -1 when no table is bound.
		/// </summary>
		private int addNewFilterItemRow()
		{
			Trace.LogEnter("FrmFilterDesigner", "addNewFilterItemRow");

			int iNewRowIndex = -1;

			if (m_dtFilterRows != null)
			{
				// Index 0 requires at least one selectable column; toggleAddButtonEnabled enables
				// the Add button only in that case.
				m_dtFilterRows.AddFILTERROWSRow(m_SelectableColumns[0].UniqueID,m_SelectableColumns[0].UniqueID,(int)FilterOperatorEnum.ONE_OF,FilteringHelper.getFilterOperatorStringLocalized(FilterOperatorEnum.ONE_OF),
                    "");

				// Select() returns the current rows, so with two rows already present the new row
				// gets index 2.
				iNewRowIndex = m_dtFilterRows.Select().Length - 1;
				dropDownColumnNameCombo(iNewRowIndex);
			}//if

			return iNewRowIndex;
		}//addNewFilterItemRow

		/// <summary>
		/// Selects and activates the field cell of the given row, then enters edit mode with its
		/// list opened so the user can pick a field at once.
		/// </summary>
		private void dropDownColumnNameCombo(int iRowIndex)
		{
			Trace.LogEnter("FrmFilterDesigner", "dropDownColumnNameCombo", "{0}", iRowIndex);

			gri.Rows[iRowIndex].Cells[COL_Text].Selected = true;
			gri.Rows[iRowIndex].Cells[COL_Text].Activate();

			gri.PerformAction(UltraGridAction.EnterEditModeAndDropdown, false, false);
		}//dropDownColumnNameCombo


		/// <summary>
		/// Clicking Remove takes focus from the grid, and gri_Leave then records the cell the user
		/// was on; that cell's row is removed, otherwise any selected rows are. Any exception is
		/// swallowed.
		/// </summary>
		private void removeSelectedConditionRow()
		{
			Trace.LogEnter("FrmFilterDesigner", "removeSelectedConditionRow");

			try
			{
				if (lastActiveCell != null)
				{
					int activeRow = -1;

					activeRow = lastActiveCell.Row.Index;

					// The cell is deactivated before its row is selected and deleted.
					lastActiveCell.Activated = false;

					gri.Rows[activeRow].Selected = true;
					gri.DeleteSelectedRows();
					GridHelper.clearSelection(gri);
					// Accepting changes removes the deleted rows from the table so its row indexes
					// match the grid's again.
					m_dtFilterRows.AcceptChanges();
				}//if
				else if (gri.Selected.Rows.Count > 0)
				{
					gri.DeleteSelectedRows();
					GridHelper.clearSelection(gri);
					m_dtFilterRows.AcceptChanges();
				}//else if
			}
			catch { }
			
		}//removeSelectedConditionRow

		private void toggleRemoveClearButtonEnabled()
		{
			Trace.LogEnter("FrmFilterDesigner", "toggleRemoveClearButtonEnabled");

			// Remove needs at least one row plus a selection or an active cell; Clear needs only
			// rows.
			btnRemoveCondition.Enabled = ((gri.Rows.Count > 0) && (((gri.Selected.Rows.Count > 0) || (gri.ActiveCell != null))));
			btnClear.Enabled = (gri.Rows.Count > 0);
		}//toggleRemoveClearButtonEnabled

		private void toggleAddButtonEnabled()
		{
			Trace.LogEnter("FrmFilterDesigner", "toggleAddButtonEnabled");

			// Adding needs a first selectable column to build the new row from.
			btnAddCondition.Enabled = (m_SelectableColumns != null && m_SelectableColumns.Count > 0);
		}//toggleAddButtonEnabled

		private FilterLogicalOperatorEnum getLogicalOperator()
		{
			Trace.LogEnter("FrmFilterDesigner", "getLogicalOperator");

			if (radAND.Checked)
			{
				return FilterLogicalOperatorEnum.AND;
			}//if
			else if (radOR.Checked)
			{
				return FilterLogicalOperatorEnum.OR;
			}//else if

			// AND is the result whenever neither button is checked.
			return FilterLogicalOperatorEnum.AND;
		}//getLogicalOperator

		private void displayLoadDialog()
		{
			Trace.LogEnter("FrmFilterDesigner", "displayLoadDialog");

			using (OpenFileDialog oDlg = new OpenFileDialog())
			{
				oDlg.Title = UICommonStrings.TITLE_OPEN_FILTER;
				// The dialog starts in the user's Personal folder and preselects the last loaded
				// file name.
				oDlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				oDlg.CheckPathExists = true;
				oDlg.DefaultExt = "fil";
				oDlg.FileName = m_sOrigFileName;
				oDlg.RestoreDirectory = true;
				oDlg.ShowHelp = false;
				try
				{
					// Assigning a malformed filter string to FileDialog.Filter throws
					// ArgumentException; on failure the dialog opens without a type filter.
					oDlg.Filter = UICommonStrings.FILE_FILTER_FILTER;
				}
				catch { }
				oDlg.ValidateNames = true;

				if (DialogResult.OK == oDlg.ShowDialog(this))
				{
					loadGridFilter(oDlg.FileName);
				}//if
			}//using
		}//displayLoadDialog

		private void displaySaveDialog()
		{
			Trace.LogEnter("FrmFilterDesigner", "displaySaveDialog");

			// The filter is built before the dialog opens, so a missing or duplicate name is
			// reported first and nothing is saved.
			GridFilter oFilter = createGridFilter();
			if (oFilter == null)
			{
				return;
			}//if

			using (SaveFileDialog oDlg = global::SpeechExec.Core.UI.WinForms.Dialogs.FileDialogHelper.getSaveFileDialog(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), UICommonStrings.FILE_FILTER_FILTER))
			{
				oDlg.Title = UICommonStrings.TITLE_SAVE_FILTER;
				oDlg.DefaultExt = "fil";
				oDlg.FileName = m_sOrigFileName;
				oDlg.ShowHelp = false;
				oDlg.ValidateNames = true;

				if (DialogResult.OK == oDlg.ShowDialog(this))
				{
					saveGridFilter(oFilter, oDlg.FileName);
				}//if
			}//using
		}//displaySaveDialog

		/// <summary>
		/// Turns the current rows into filter items with data types taken from the selectable
		/// columns, then checks the name: empty is refused unless in notification mode, and a name
		/// whose lowercase form is in the caller's list is refused; in both cases a message is
		/// shown and null returned.
		/// </summary>
		private GridFilter createGridFilter()
		{
			Trace.LogEnter("FrmFilterDesigner", "createGridFilter");

			GridFilterItem[] arrFilterItems = GridFilterManager.createGridFilterItems(m_dtFilterRows.Select());
			GridFilterManager.updateFilterItemDatatypes(arrFilterItems, m_SelectableColumns);
			String sFilterName = txtFilterName.Text.Trim();

			if (sFilterName == "" && !m_bNotificationCriteria)
			{
				MessageBox.Show(this, UICommonStrings.ERROR_FILTER_NAME_EMPTY, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
					 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtFilterName.Focus();
				return null;
			}//if

			// For example, " Urgent " is trimmed to "Urgent" and lowered to "urgent"; if the list
			// contains "urgent" the name is refused.
			if (m_currentFiltersName.Contains(sFilterName.ToLower()))
			{
				MessageBox.Show(this, UICommonStrings.ERROR_FILTER_NAME_NOT_UNIQUE, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtFilterName.SelectAll();
				txtFilterName.Focus();
				return null;
			}//if

			// A fresh GUID is made only when the GUID box is empty; otherwise the shown GUID is
			// kept.
			GridFilter filter = GridFilterManager.createGridFilter(getLogicalOperator(), arrFilterItems, sFilterName,
                txtFilterGuid.Text == "" ? Guid.NewGuid().ToString() : txtFilterGuid.Text);

			return filter;
		}//createGridFilter

		/// <summary>
		/// Clears the read-only attribute first so an existing read-only file can be overwritten.
		/// An ExIOError shows the read-only message; any other failure is logged and shown as a
		/// generic save error.
		/// </summary>
		private void saveGridFilter(GridFilter filter, String sFileName)
		{
			Trace.LogEnter("FrmFilterDesigner", "saveGridFilter", "{0}", sFileName);

			try
			{
				//if file exists and is read-only clear this attribute
				ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.clearReadOnlyFileAttribute(sFileName);

				GridFilterManager.saveGridFilter(filter, sFileName);
			}
			catch (ExIOError)
			{
				MessageBox.Show(String.Format(UICommonStrings.ERROR_CANT_OPEN_FILE_READ_ONLY, sFileName), UICommonStrings.TITLE_SAVE_FILTER,
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception e)
			{
				Trace.PublishException(e);
				MessageBox.Show(UICommonStrings.ERROR_CANT_SAVE_FILTER, UICommonStrings.TITLE_SAVE_FILTER,
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}//saveGridFilter

		/// <summary>
		/// Reads the file and replaces the rows with its filter; a bad file format and other
		/// failures get separate messages, the latter also logged.
		/// </summary>
		private void loadGridFilter(String sFileName)
		{
			Trace.LogEnter("FrmFilterDesigner", "loadGridFilter", "{0}", sFileName);

			try
			{
				GridFilter filter = GridFilterManager.loadGridFilter(sFileName);
				displayExistingFilter(filter);
                // Recorded only after the filter is shown, so a failed load keeps the previous
                // default file name.
                m_sOrigFileName = sFileName;
            }
			catch (ExIOError)
			{
				MessageBox.Show(String.Format(UICommonStrings.ERROR_CANT_OPEN_FILE_READ_ONLY, sFileName), UICommonStrings.TITLE_OPEN_FILTER,
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (ExCannotLoadDatasetFromXML)
			{
				MessageBox.Show(String.Format(UICommonStrings.ERROR_INCORRECT_FILTER_FILE, sFileName), UICommonStrings.TITLE_OPEN_FILTER,
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception e)
			{
				Trace.PublishException(e);
				MessageBox.Show(UICommonStrings.ERROR_CANT_OPEN_FILTER, UICommonStrings.TITLE_OPEN_FILTER,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}//loadGridFilter

		/// <summary>
		/// Replaces all rows with the given filter's items and sets the logical operator and name.
		/// The GUID is taken from the filter only when the GUID box is empty, so loading a file
		/// into a dialog that already shows a GUID keeps that GUID.
		/// </summary>
		private void displayExistingFilter(GridFilter filter)
		{
			Trace.LogEnter("FrmFilterDesigner", "displayExistingFilter");
			
			GridHelper.clearSelection(gri);
			m_dtFilterRows.Clear();
			toggleRemoveClearButtonEnabled();
			setLogicalOperatorRadioButton(filter.LogicalOperator);
			txtFilterName.Text = filter.Name;
			txtFilterGuid.Text = txtFilterGuid.Text == "" ? filter.Guid : txtFilterGuid.Text;

			//Add all filter items to grid and check whether it really was selected
			addFilterItems(filter.FilterItems);
			// Rows are accepted before the loop so grid and table indexes line up for the lookups
			// below.
			m_dtFilterRows.AcceptChanges();

			String sUniqueID;
			GridColumn oColumn;
			foreach (UltraGridRow oRow in gri.Rows)
			{
				sUniqueID = m_dtFilterRows.Rows[oRow.Index][COL_ColumnID] as String;
				oColumn = m_SelectableColumns[sUniqueID];
				if (oColumn != null)
				{
					// Enum, boolean and multi-enum rows need their value list or display text
					// rebuilt so the value cell shows names instead of raw IDs.
					if (oColumn.Datatype == enGridColumnDataTypes.ENUM ||
						oColumn.Datatype == enGridColumnDataTypes.BOOLEAN ||
						oColumn.Datatype == enGridColumnDataTypes.MULTIENUM)
					{
						refillValueList(oRow, oColumn);
					}//if
				}//if 
			}//foreach

			// Rows for fields the user cannot select are greyed out last, after their lists were
			// built.
			disableUneditableRows();
		}//displayExistingFilter

		/// <summary>
		/// Builds a table row for each item, replaces its field text with the column's display name
		/// and, for multi-enum columns, turns the stored flag number into selected enum IDs and
		/// display text. Items for unknown columns are added unchanged. A null or empty array adds
		/// nothing.
		/// </summary>
		private void addFilterItems(GridFilterItem[] filterItems)
		{
			Trace.LogEnter("FrmFilterDesigner", "addFilterItems");

			if (filterItems == null || filterItems.Length == 0)
			{
				return;
			}//if

			DSFILTER.FILTERROWSRow oRow;

			GridColumn oColumn;
			foreach (GridFilterItem filterItem in filterItems)
			{
				oRow = GridFilterManager.createFilterItemRow(filterItem, m_dtFilterRows);

				oColumn = m_SelectableColumns[filterItem.UniqueID];
				if (oColumn != null)
				{
					if (oColumn.Datatype == enGridColumnDataTypes.MULTIENUM)
					{
						try
						{
							// Each enum whose Id bits are all set in the value is selected; with
							// Ids 1, 2, 4 named A, B, C and a value of 5, 1 and 4 match and the
							// text becomes "A;C". An Id of 0 matches every value.
							int iValue = Convert.ToInt32(filterItem.Value);
							string sValue = "";
							foreach (EnumValue oEnum in oColumn.EnumValues)
							{
								if ((oEnum.Value.Id & iValue) == oEnum.Value.Id)
								{
									if (!oColumn.SelectedEnumIDs.contains(oEnum.Value))
									{
										oColumn.SelectedEnumIDs.add(oEnum.Value);
										if (sValue != "")
										{
											sValue += ";";
										}//if
										sValue += oEnum.Text;
									}//if
								}//if
							}//foreach
							oRow.FIT_VALUE = sValue;
						}
						catch
						{
							//invalid value, not convertable to Int32 ...
						}
					}//if

					oRow.FIT_TEXT = oColumn.Text;
				}//if

				m_dtFilterRows.AddFILTERROWSRow(oRow);
			}//foreach

			m_dtFilterRows.AcceptChanges();
		}//addFilterItems

		/// <summary>
		/// Greys out and relabels every row whose column ID is not among the selectable columns;
		/// the row's position in Select() is used as its grid row index.
		/// </summary>
		private void disableUneditableRows()
		{
			Trace.LogEnter("FrmFilterDesigner", "disableUneditableRows");

			if (m_dtFilterRows == null)
			{
				return;
			}//if

			DataRow[] arrRows = m_dtFilterRows.Select();
			DSFILTER.FILTERROWSRow oRow;
			String sUniqueID;
			for (int iIndex = 0; iIndex < arrRows.Length; iIndex++)
			{
				oRow = (DSFILTER.FILTERROWSRow)arrRows[iIndex];
				sUniqueID = oRow.FIT_COLUMNID;
				if (!m_SelectableColumns.UniqueIDExists(sUniqueID))
				{
					disableRow(iIndex);

					oRow.FIT_TEXT = UNKNOWN_FIELD_TEXT;
				}//if
			}//for
		}//disableUneditableRows

		/// <summary>
		/// Disables every cell, greys the text and disables the whole row so it can be neither
		/// activated nor edited.
		/// </summary>
		private void disableRow(int iRowIndex)
		{
			Trace.LogEnter("FrmFilterDesigner", "disableRow", "{0}", iRowIndex);

			UltraGridRow oGridRow = gri.Rows[iRowIndex];
			toggleRowCellsEditability(oGridRow, false);
			oGridRow.Appearance.ForeColor = SystemColors.GrayText;
			oGridRow.Activation = Activation.Disabled;
		}//disableRow

		private void toggleRowCellsEditability(UltraGridRow gridRow, bool bEditable)
		{
			Trace.LogEnter("FrmFilterDesigner", "toggleRowCellsEditability", "{0}", bEditable);

			//loop over all cells in current row
			CellsCollection cells = gridRow.Cells;
			for (int iCell = 0; iCell < cells.Count; iCell++)
			{
				cells[iCell].Activation = bEditable ? Activation.AllowEdit : Activation.Disabled;
			}//for
		}//toggleRowCellsEditability

		private void setLogicalOperatorRadioButton(FilterLogicalOperatorEnum logicalOperator)
		{
			Trace.LogEnter("FrmFilterDesigner", "setLogicalOperatorRadioButton");

			// Any value other than OR checks AND.
			if (logicalOperator == FilterLogicalOperatorEnum.OR)
			{
				radOR.Checked = true;
			}//if
			else
			{
				radAND.Checked = true;
			}//else
		}//setLogicalOperatorRadioButton

		#endregion

		#region Form Perparation

		/// <summary>
		/// The form's name serves as the key under which grid column settings are stored and
		/// loaded.
		/// </summary>
		private String FormIdentifierName
		{
			get
			{
				return this.Name;
			}//get
		}//FormIdentifierName

		#endregion

		/// <summary>
		/// Rebuilds the value cell of a row for the given column. Without enum values the cell
		/// loses its list, and date or date-time values are reformatted for display. With enum
		/// values, multi-enum cells get the text of the selected IDs, enum and boolean cells a
		/// fixed drop-down, and other types an editable one.
		/// </summary>
		private void refillValueList(UltraGridRow row, GridColumn col)
		{
			Trace.LogEnter("FrmFilterDesigner", "refillValueList");

			//Fills the Value-Column of the given Row depending on the Datatype of the concerning Column
			if (col.EnumValues == null)
			{
				//Fill defaults when no EnumValues exist
				row.Cells[COL_Value].ValueList = null;
				if (col.Datatype == enGridColumnDataTypes.DATE)
				{
					try
					{
						// A value that cannot be read as a date, such as an empty string, is
						// replaced with the current date; other data types keep their value as is.
						row.Cells[COL_Value].Value = DateHelper.dateTimeToDisplayedDateString(Convert.ToDateTime(row.Cells[COL_Value].Value));
					}
					catch
					{
						row.Cells[COL_Value].Value = DateHelper.dateTimeToDisplayedDateString(DateTime.Now);
					}
				}//if
				else if (col.Datatype == enGridColumnDataTypes.DATETIME)
				{
					try
					{
						row.Cells[COL_Value].Value = DateHelper.dateTimeToDisplayedDateTimeString(Convert.ToDateTime(row.Cells[COL_Value].Value));
					}
					catch
					{
						row.Cells[COL_Value].Value = DateHelper.dateTimeToDisplayedDateTimeString(DateTime.Now);
					}
				}//else if
			}//if
			else
			{
				if (col.Datatype == enGridColumnDataTypes.MULTIENUM)
				{
					string sDisplayValues;
					sDisplayValues = EnumHelper.createMultiEnumTextList(col.EnumValues, col.SelectedEnumIDs);
					row.Cells[COL_Value].Value = sDisplayValues;
				}//if
				else
				{
					bool bValid = false;
					Infragistics.Win.ValueList vl_Selectables = new Infragistics.Win.ValueList();
					vl_Selectables.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;
					foreach (ValdeZa.SpeechExec.Common.Property.EnumValue oEnumValue in col.EnumValues)
					{
						// Items carry the enum Id as data value and its text for display.
						vl_Selectables.ValueListItems.Add(oEnumValue.Value.Id, oEnumValue.Text);

						try
						{
							// The current value counts as valid when it equals an item's text or,
							// read as a number, its Id; for a value of "3" and Ids 1, 2 and 3 the
							// third item matches. Values that cannot be converted are skipped.
							if (oEnumValue.Text.CompareTo(row.Cells[COL_Value].Value) == 0 || oEnumValue.Value.Id == Convert.ToInt64(row.Cells[COL_Value].Value))
							{
								bValid = true;
							}//if
						}
						catch { }
					}//foreach

					if (col.Datatype == enGridColumnDataTypes.BOOLEAN ||
						col.Datatype == enGridColumnDataTypes.ENUM)
					{
						//combo
						row.Cells[COL_Value].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

						// Enum and boolean cells must hold a list entry, so an unmatched value
						// becomes the first enum's Id.
						if (bValid == false)
						{
							//Set default first value
							row.Cells[COL_Value].Value = col.EnumValues[0].Value.Id;
						}//if
					}//if
					else
					{
						//editabe combo
						row.Cells[COL_Value].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
					}//else

					row.Cells[COL_Value].ValueList = vl_Selectables;
				}//else
			}//else
		}//refillValueList

		/// <summary>
		/// Clears the shared operator list and fills it with the operators allowed for the data
		/// type; a type not in the switch leaves it empty. If the row's previous operator text is
		/// not among them, the row's operator is cleared and the cell gets the first allowed
		/// operator's text, e.g. an INTEGER row that had the STARTS_WITH text is reset to LESS.
		/// </summary>
		private void refillOperatorValueList(UltraGridRow row, enGridColumnDataTypes datatype)
		{
			Trace.LogEnter("FrmFilterDesigner", "refillOperatorValueList");

			//Fills the Operator-Column of the given Row depending on the Datatype of the concerning Column
			Infragistics.Win.ValueListItemsCollection vlics = gri.DisplayLayout.ValueLists[VL_OPERATOR].ValueListItems;
			vlics.Clear();

			FilterOperatorEnum[] arPossibleOperators = null;
			switch (datatype)
			{
				case enGridColumnDataTypes.MULTIENUM:
					arPossibleOperators = new FilterOperatorEnum[]{FilterOperatorEnum.ONE_OF,
																  FilterOperatorEnum.EQUALS,
																  FilterOperatorEnum.CONTAINS};
					break;

				case enGridColumnDataTypes.BOOLEAN:
				case enGridColumnDataTypes.ENUM:
					arPossibleOperators = new FilterOperatorEnum[]{FilterOperatorEnum.EQUALS,
																	 FilterOperatorEnum.CONTAINS};
					break;

				case enGridColumnDataTypes.INTEGER:
				case enGridColumnDataTypes.DATETIME:
				case enGridColumnDataTypes.DATE:
				case enGridColumnDataTypes.TIMESPAN:
					arPossibleOperators = new FilterOperatorEnum[]{FilterOperatorEnum.LESS,
																  FilterOperatorEnum.LESS_OR_EQUALS,
																  FilterOperatorEnum.EQUALS,
																  FilterOperatorEnum.GREATER_OR_EQUALS,
																  FilterOperatorEnum.GREATER,
																  FilterOperatorEnum.CONTAINS};
					break;

				case enGridColumnDataTypes.STRING:
					arPossibleOperators = new FilterOperatorEnum[]{FilterOperatorEnum.ONE_OF,
																	 FilterOperatorEnum.ALL_OF,
																	 FilterOperatorEnum.LESS,
																	 FilterOperatorEnum.LESS_OR_EQUALS,
																	 FilterOperatorEnum.EQUALS,
																	 FilterOperatorEnum.GREATER_OR_EQUALS,
																	 FilterOperatorEnum.GREATER,
																	 FilterOperatorEnum.CONTAINS,
																	 FilterOperatorEnum.STARTS_WITH,
																	 FilterOperatorEnum.MATCH_REGEX};
					break;
			}//switch

			bool bPrevOperatorFound = false;
			if (arPossibleOperators != null && arPossibleOperators.Length > 0)
			{
                //fill the combo for each row with every possible operator
                string sPrevOperator = m_dtFilterRows.Rows[row.Index][COL_OperatorName] as string;

                string sOperatorText = "";
				foreach (FilterOperatorEnum oEnum in arPossibleOperators)
				{
					sOperatorText = FilteringHelper.getFilterOperatorStringLocalized(oEnum);
					vlics.Add(sOperatorText);

					if (sPrevOperator != null && !bPrevOperatorFound)
					{
						bPrevOperatorFound = (sPrevOperator == sOperatorText);
					}//if
				}//foreach
			}//if

			if (!bPrevOperatorFound)
			{
				//Reset the column to first operator
				m_dtFilterRows.Rows[row.Index][COL_Operator] = DBNull.Value;
				m_dtFilterRows.Rows[row.Index][COL_OperatorName] = DBNull.Value;
				if (arPossibleOperators != null && arPossibleOperators.Length > 0)
				{
					row.Cells[COL_OperatorName].Value = FilteringHelper.getFilterOperatorStringLocalized(arPossibleOperators[0]);
					// Commits the new operator text to the bound table.
					row.Update();
				}//if
			}//if
		}//refillOperatorValueList

		#endregion

		#region Cell Value Edit Handling

		/// <summary>
		/// Runs before a row becomes active so the shared operator list and the row's value list
		/// match that row's field; rows with unknown columns keep their cells as they are.
		/// </summary>
		private void gri_BeforeRowActivate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "gri_BeforeRowActivate");

			//Update the row Operator and Value ValueLists depending on the selected Column
			String sUniqueID = m_dtFilterRows.Rows[e.Row.Index][COL_ColumnID] as String;
			GridColumn oColumn = m_SelectableColumns[sUniqueID];

			if (oColumn != null)
			{
				refillOperatorValueList(e.Row, oColumn.Datatype);
				refillValueList(e.Row, oColumn);
			}//if
		}//gri_BeforeRowActivate

		private void gri_AfterCellListCloseUp(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "gri_AfterCellListCloseUp");

			if (e.Cell.Column.Key == COL_Text)
			{
				// Commits the row right after a field is picked so the table that
				// gri_AfterCellUpdate reads holds the new field.
				e.Cell.Row.Update();
			}//if
		}//gri_AfterCellListCloseUp

		/// <summary>
		/// For value cells of date, date-time and multi-enum columns the grid's own editor is
		/// replaced by an overlay; displayEditControl returns true, which cancels the grid's edit
		/// mode. Other cells and types edit in the grid. Requires an active row.
		/// </summary>
		private void gri_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "gri_BeforeEnterEditMode");

			//Check which dropdownlist has to be opened : dataspecific e.g. Datepicker etc
			String sUniqueID = m_dtFilterRows.Rows[gri.ActiveRow.Index][COL_ColumnID] as String;
			GridColumn oColumn = m_SelectableColumns[sUniqueID];
			if (gri.ActiveCell.Column.Key == COL_Value)
			{
				switch (oColumn.Datatype)
				{
					case enGridColumnDataTypes.DATETIME:
					case enGridColumnDataTypes.DATE:
						e.Cancel = displayEditControl(gri.ActiveCell, oColumn, gri.ActiveCell.Text);
						break;
					case enGridColumnDataTypes.MULTIENUM:
						// The multi-enum editor takes its check states from the column's
						// SelectedEnumIDs, not from the cell text.
						e.Cancel = displayEditControl(gri.ActiveCell, oColumn, "");
						break;
				}//switch

				return;
			}//if
		}//gri_BeforeEnterEditMode

		/// <summary>
		/// Key handling of the checked list: Escape closes it without keeping the checks, Enter
		/// closes it so its Validating handler stores them.
		/// </summary>
		private void genericKeyDown(object sender, KeyEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "genericKeyDown");

			if (e.KeyCode == Keys.Escape)
			{
				m_bIsEditingCanceledWithESCKey = true;
				hideEditControls();
				e.Handled = true;
			}//if
			else if (e.KeyCode == Keys.Enter)
			{
				hideEditControls();
				e.Handled = true;
			}//else if
		}//genericKeyDown

		/// <summary>
		/// Once an overlay has validated, both editors are hidden and the edit flags reset.
		/// </summary>
		private void genericValidated(object sender, System.EventArgs e)
		{
			hideEditControls();
		}//genericValidated


		/// <summary>
		/// Writes the picker's date back to the active row's value cell unless editing was
		/// cancelled with Escape or cleared with Delete. The row comes from the active row, else
		/// from the cell recorded when the grid lost focus, and stays -1 if neither is available.
		/// </summary>
		private void dtpEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "dtpEdit_Validating");

			int iActiveRow = -1;
			try
			{
				iActiveRow = gri.ActiveRow != null ? gri.ActiveRow.Index : this.lastActiveCell.Row.Index;
			}
			catch
			{
				//An exception occurs if the lastActiveCell isn't correct set and iActiveRow unchanged
			}

			if (m_bIsEditingCanceledWithESCKey == false && iActiveRow > -1)
			{
				String sUniqueID = m_dtFilterRows.Rows[iActiveRow][COL_ColumnID] as String;
				GridColumn oColumn = m_SelectableColumns[sUniqueID];

				string sNewValue = string.Empty;
				string sDisplayValue = string.Empty;
				if (m_bIsDateEditingDeleted == false)
				{
					DateTime dtValue;
					if (oColumn.Datatype == enGridColumnDataTypes.DATETIME)
					{
						// Seconds and milliseconds are dropped for date-time columns, e.g.
						// 14:37:52 becomes 14:37:00; date columns use midnight.
						dtValue = new DateTime(this.dtpEdit.Value.Year, this.dtpEdit.Value.Month, this.dtpEdit.Value.Day, this.dtpEdit.Value.Hour, this.dtpEdit.Value.Minute, 0, 0);
					}//if
					else
					{
						//DATE
						dtValue = new DateTime(this.dtpEdit.Value.Year, this.dtpEdit.Value.Month, this.dtpEdit.Value.Day, 0, 0, 0, 0);
					}//else
					sNewValue = DateHelper.dateTimeToInnerString(dtValue);
					sDisplayValue = (oColumn.Datatype == enGridColumnDataTypes.DATETIME) ? DateHelper.dateTimeToDisplayedDateTimeString(dtValue) : DateHelper.dateTimeToDisplayedDateString(dtValue);

					// The cell receives the display string, which refillValueList can read back
					// with Convert.ToDateTime.
					gri.Rows[iActiveRow].Cells[COL_Value].Value = sDisplayValue;
				}//if
			}//if
		}//dtpEdit_Validating

		/// <summary>
		/// Escape cancels, Delete keeps the old cell value, and Enter accepts; each closes the
		/// picker.
		/// </summary>
		private void dtpEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "dtpEdit_KeyDown");

			switch (e.KeyCode)
			{
				case Keys.Escape:
					m_bIsEditingCanceledWithESCKey = true;
					hideEditControls();
					e.Handled = true;
					break;
				case Keys.Delete:
					m_bIsDateEditingDeleted = true;
					hideEditControls();
					e.Handled = true;
					break;
				case Keys.Enter:
					hideEditControls();
					e.Handled = true;
					break;
			}//switch
		}//dtpEdit_KeyDown

		/// <summary>
		/// Replaces the column's selected enum IDs with the values of the checked items, none if
		/// nothing is checked, and rebuilds the row's display text from them unless editing was
		/// cancelled with Escape.
		/// </summary>
		private void chklsEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "chklsEdit_Validating");

			if (m_bIsEditingCanceledWithESCKey == false)
			{
				//Save selected checkboxes to list of selected IDs
				String sUniqueID = m_dtFilterRows.Rows[gri.ActiveRow.Index][COL_ColumnID] as String;
				GridColumn oColumn = m_SelectableColumns[sUniqueID];
				IdList selectedIDs = new IdList();

				if (chklsEdit.CheckedIndices.Count > 0)
				{
					foreach (int iIndex in chklsEdit.CheckedIndices)
					{
						selectedIDs.add(((ValdeZa.SpeechExec.Common.Property.EnumValue)chklsEdit.Items[iIndex]).Value);
					}//foreach
				}//if

				if (oColumn != null)
				{
					oColumn.SelectedEnumIDs = selectedIDs;
					EnumValueCollection oEnumValues = oColumn.EnumValues;
					refillValueList(gri.Rows[gri.ActiveRow.Index], oColumn);
				}//if
			}//if
		}//chklsEdit_Validating

		/// <summary>
		/// Hides both overlay editors and resets the cancel and delete flags so the next edit
		/// starts clean.
		/// </summary>
		private void hideEditControls()
		{
			Trace.LogEnter("FrmFilterDesigner", "hideEditControls");

			if (dtpEdit != null)
			{
				dtpEdit.Hide();
			}//if

			if (chklsEdit != null)
			{
				chklsEdit.Hide();
			}//if
			m_bIsEditingCanceledWithESCKey = false;
			m_bIsDateEditingDeleted = false;
		}//hideEditControls

		/// <summary>
		/// Resets both editors before a new edit so values from an earlier cell do not show.
		/// </summary>
		private void clearEditControls()
		{
			Trace.LogEnter("FrmFilterDesigner", "clearEditControls");

			dtpEdit.Value = DateTime.Now;
			chklsEdit.Items.Clear();
		}//clearEditControls

		/// <summary>
		/// Places the editor for the cell's data type over the cell and focuses it. Always returns
		/// true, also when the cell or its UI element is missing, so the caller always cancels the
		/// grid's own edit mode.
		/// </summary>
		private bool displayEditControl(UltraGridCell oCell, GridColumn col, string sNewValue)
		{
			Trace.LogEnter("FrmFilterDesigner", "displayEditControl", "{0}", sNewValue);

			if (oCell == null)
			{
				return true;
			}//if

			CellUIElement cell_uie = (CellUIElement)oCell.GetUIElement(gri.ActiveRowScrollRegion, gri.ActiveColScrollRegion);
			if (cell_uie == null)
			{
				return true;
			}//if

			int iX, iY, iWidth, iMinWidth, iHeight;
			Control ctlShow=null;

			// The editors are children of the form, so the cell position is converted by adding
			// the offsets of panel, group box and grid; a cell at 150,25 in a grid at 8,20 inside
			// a group at 10,40 in a panel at 0,0 lands at 168,85.
			iX = this.panWindowFrame.Location.X + grpFilterConditions.Location.X + gri.Location.X + cell_uie.RectInsideBorders.Location.X;
			iY = this.panWindowFrame.Location.Y + grpFilterConditions.Location.Y + gri.Location.Y + cell_uie.RectInsideBorders.Location.Y;

			iWidth = iMinWidth = cell_uie.RectInsideBorders.Width;
			iHeight = cell_uie.RectInsideBorders.Height;

			hideEditControls();
			clearEditControls();

			if (sNewValue == null)
			{
				sNewValue = String.Empty;
			}//if

			switch (col.Datatype)
			{
				case enGridColumnDataTypes.MULTIENUM:
					{
						//call checkboxlist
						iWidth = iMinWidth;
						chklsEdit.Items.Clear();
						bool bChecked = false;
						IdList flagsList = col.SelectedEnumIDs;
						// With no IDs selected every item stays unchecked.
						bool bFlag = flagsList.Count > 0;

						foreach (EnumValue oEnumValue in col.EnumValues)
						{
							if (bFlag) bChecked = flagsList.contains(oEnumValue.Value);
							chklsEdit.Items.Add(oEnumValue, bChecked);
						}//foreach
						chklsEdit.ValueMember= "Value";
						chklsEdit.DisplayMember = "Text";
						// Height is the smaller of the item count and the row count (at least 3),
						// times the row height, minus one; with 2 rows, 5 items and 20-pixel rows
						// that gives 3 × 20 − 1 = 59.
						chklsEdit.SetBounds(iX, iY, iWidth, Math.Min(Math.Max(gri.Rows.Count, 3), chklsEdit.Items.Count) * gri.DisplayLayout.Override.DefaultRowHeight - 1);
						
						UltraGridRow oUltraRow = gri.ActiveRow;
						chklsEdit.Show();
						chklsEdit.Focus();
						chklsEdit.BringToFront();
						// Focusing the list can change the grid's active row, so the previously
						// active row is put back.
						gri.ActiveRow = oUltraRow;
					}
					break;
				case enGridColumnDataTypes.DATETIME:
				case enGridColumnDataTypes.DATE:
					//call datetimepicker
					dtpEdit.CustomFormat = (col.Datatype == enGridColumnDataTypes.DATETIME) ? DateHelper.SystemShortDateTimeFormat : DateHelper.SystemShortDateFormat;
					iWidth = iMinWidth;
					
					// An empty or unreadable cell text leaves the picker at the current time set
					// in clearEditControls or below.
					if (sNewValue != null && sNewValue != "")
					{
						try
						{
							dtpEdit.Value = Convert.ToDateTime(sNewValue);
						}
						catch
						{
							dtpEdit.Value = DateTime.Now;
						}//catch
					}//if
					ctlShow = dtpEdit;
					break;
			}//switch

			if (ctlShow != null)
			{
				ctlShow.SetBounds(iX, iY, iWidth, iHeight);
				ctlShow.Visible = true;
				ctlShow.Focus();
				ctlShow.BringToFront();
			}//if

			return true;
		}//displayEditControl

		#endregion

		#region ActiveRow Handling

		/// <summary>
		/// Cell that was active when the grid last lost focus; removeSelectedConditionRow and
		/// dtpEdit_Validating fall back to it once focus has moved to a button or editor.
		/// </summary>
		internal UltraGridCell lastActiveCell;

		private void gri_Leave(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmFilterDesigner", "gri_Leave");

			// When a button such as Remove is clicked, the grid loses focus and its active cell is
			// recorded here first.
			this.lastActiveCell = this.gri.ActiveCell;
		}//gri_Leave
		#endregion
	}//class
}//namespace
