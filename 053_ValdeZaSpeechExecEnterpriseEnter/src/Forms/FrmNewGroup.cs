/*
 * Collects a new group's name and a value for the %SE_CENTRAL_DICT_ROOT% variable in a modal
 * dialog. The constructor builds a one-row dataset, binds it to the grid and adds two unbound
 * image columns: an error indicator and a folder-browse button. Add is enabled only while the
 * trimmed name is non-blank and the root path is empty or passes the UNC check. Name edits,
 * value-cell edits and folder picks all re-run that check. On Add, an existing group name keeps
 * the dialog open; otherwise the caller reads NewGroupName and CentralDictRootPath.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using SpeechExec.Core.UI.WinForms.Dialogs;
using SpeechExec.Core.UI.WinForms.Graphics;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.Data;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Worklist.Forms.Admin;
using Resources = ValdeZa.SpeechExec.UICommon.Properties.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmNewGroup : FrmBase
    {
        #region Constants

        /// <summary>
        /// Keys of the unbound columns added on top of the dataset's columns; InitializeRow and
        /// MouseUp test for these keys to recognise them.
        /// </summary>
        const string COL_KEY_FOLDER_BROWSE = "COL_KEY_FOLDER_BROWSE";
        const string COL_KEY_ERROR = "COL_KEY_ERROR";

        #endregion

        #region Private Fields

        /// <summary>
        /// Bound to the grid as its data source; it must exist before InitializeGrid runs, because
        /// the band and column lookups use its table and column names.
        /// </summary>
        private DSData _ds;

        #endregion

        #region Construction

        /// <summary>
        /// Order matters: the grid binds to the dataset, so the dataset comes first, and validation
        /// runs last so Add starts enabled or disabled according to the default path.
        /// </summary>
        internal FrmNewGroup(string defaultSeCentralDictRootPath)
        {
            Trace.LogEnter(GetType().Name, "FrmNewGroup");

            InitializeComponent();
            InitializeDataSet(defaultSeCentralDictRootPath);
            InitializeGrid();
            ValidateInputFields();
        }

        private void InitializeDataSet(string defaultSeCentralDictRootPath)
        {
            Trace.LogEnter(GetType().Name, "InitializeDataSet");

            _ds = new DSData();

            // Adds the only row the grid shows. Its ID literal is matched by plain string
            // comparison in several methods, so every copy must stay identical.
            _ds.Variable.AddVariableRow("%SE_CENTRAL_DICT_ROOT%", defaultSeCentralDictRootPath, 1);
        }

        private void InitializeGrid()
        {
            Trace.LogEnter(GetType().Name, "InitializeGrid");

            griOptions.StyleLibraryName = StyleConstants.NEWSTYLESET;
            griOptions.StyleSetName = StyleConstants.ULTRAGRID;

            griOptions.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
            griOptions.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            griOptions.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            griOptions.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            griOptions.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            griOptions.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            griOptions.DisplayLayout.Override.CellClickAction = CellClickAction.Edit;

            griOptions.DataSource = _ds;
            griOptions.DataMember = _ds.Variable.TableName;

            // The band is found by the table name set as DataMember, and its columns by the
            // dataset's column names.
            var band = griOptions.DisplayLayout.Bands[_ds.Variable.TableName];
            var variableColumn = band.Columns[_ds.Variable.IDColumn.ColumnName];
            var valueColumn = band.Columns[_ds.Variable.ValueColumn.ColumnName];
            var typeColumn = band.Columns[_ds.Variable.TypeColumn.ColumnName];

            // Add image column.
            AddErrorColumn();

            // ActivateOnly lets the variable name be focused and selected but not edited; only the
            // value column accepts input.
            variableColumn.CellActivation = Activation.ActivateOnly;
            variableColumn.Header.VisiblePosition = 1;
            variableColumn.MinWidth = 50;
            variableColumn.Width = 180;
            variableColumn.Header.Caption = UICommonStrings.DBCOL_SYSVAR_NAME;

            valueColumn.CellActivation = Activation.AllowEdit;
            valueColumn.CellClickAction = CellClickAction.Edit;
            valueColumn.Header.VisiblePosition = 2;
            valueColumn.MinWidth = 50;
            valueColumn.Width = 200;
            valueColumn.Header.Caption = UICommonStrings.DBCOL_SYSVAR_VALUE;
            valueColumn.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;

            // The type value stays in the dataset but is never shown.
            typeColumn.Hidden = true;

            // Add button for folder browse.
            AddFolderBrowseColumn();

            band.Override.RowSelectors = DefaultableBoolean.False;

            // Set the default behavior.
            var rowAppearance = new Infragistics.Win.Appearance
            {
                BorderColor = SystemColors.Control
            };
            griOptions.DisplayLayout.Override.RowAppearance = rowAppearance;
            griOptions.GridLinesVisible = true;

            // Limiting scroll regions to one stops the user from splitting the grid into extra
            // panes.
            griOptions.DisplayLayout.MaxColScrollRegions = 1;
            griOptions.DisplayLayout.MaxRowScrollRegions = 1;

            // Columns stretch to fill the grid width; the two image columns keep their size
            // because their Min and Max widths are pinned.
            griOptions.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        }

        private void AddErrorColumn()
        {
            Trace.LogEnter(GetType().Name, "AddErrorColumn");

            var colKeyErrorColumn = griOptions.Columns.Add(COL_KEY_ERROR, string.Empty);
            colKeyErrorColumn.Header.VisiblePosition = 0;
            colKeyErrorColumn.CellActivation = Activation.ActivateOnly;

            // Set fixed width.
            try
            {
                // The width is the icon width times 2.3, truncated; a 16 px image gives (int)36.8
                // = 36. Any failure while reading the image is swallowed, so the column keeps its
                // default width.
                colKeyErrorColumn.Width = colKeyErrorColumn.MinWidth = colKeyErrorColumn.MaxWidth = (int)((Resources.Error_16x16.Width) * 2.3f);
            }
            catch
            {
            }

            // Create the error value list
            var errorValueList = new ValueList();

            // Valid
            var item = errorValueList.ValueListItems.Add(true);
            // The value list turns the boolean written by ValidateCentralDictRootRow into a
            // picture: true shows the help icon, false shows the error icon.
            item.Appearance.Image = Resources.helpicon_14x14;
            item.Appearance.ImageHAlign = HAlign.Center;

            // Invalid
            item = errorValueList.ValueListItems.Add(false);
            item.Appearance.Image = Resources.Error_16x16;
            item.Appearance.ImageHAlign = HAlign.Center;

            errorValueList.DisplayStyle = ValueListDisplayStyle.Picture;
            colKeyErrorColumn.ValueList = errorValueList;
        }

        private void AddFolderBrowseColumn()
        {
            Trace.LogEnter(GetType().Name, "AddFolderBrowseColumn");

            var colKeyFolderBrowse = griOptions.Columns.Add(COL_KEY_FOLDER_BROWSE, string.Empty);
            colKeyFolderBrowse.Header.VisiblePosition = 3;
            colKeyFolderBrowse.CellActivation = Activation.ActivateOnly;

            // Set fixed width.
            try
            {
                // Same sizing rule plus 5 px; a 20 px image gives 46 + 5 = 51.
                colKeyFolderBrowse.Width = colKeyFolderBrowse.MinWidth = colKeyFolderBrowse.MaxWidth = (int)((Resources.browse_for_folder_normal_20x20.Width) * 2.3f) + 5;
            }
            catch
            {
            }

            // Create the button value list
            var buttonValueList = new ValueList();

            // False
            var item = buttonValueList.ValueListItems.Add(false);
            // False has no image, so rows other than the root row show an empty cell instead of a
            // button.
            item.Appearance.Image = null;

            // True
            item = buttonValueList.ValueListItems.Add(true);
            item.Appearance.Image = Resources.browse_for_folder_normal_20x20;
            item.Appearance.ImageHAlign = HAlign.Center;

            buttonValueList.DisplayStyle = ValueListDisplayStyle.Picture;
            colKeyFolderBrowse.ValueList = buttonValueList;
        }

        #endregion

        #region Control Events

        private void FrmNewGroup_Shown(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, "FrmNewGroup_Shown");

            // Puts the caret in the name box as soon as the dialog appears.
            ActiveControl = txtNewGroupName;
        }

        private void txtNewGroupName_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, "txtNewGroupName_TextChanged");

            // Re-runs validation on every keystroke so the Add button tracks the name.
            ValidateInputFields();
        }

        private void lblMoreGroupsFromAD_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter(GetType().Name, "lblMoreGroupsFromAD_LinkClicked");

            try
            {
                // The wait cursor covers the AD group lookup; the finally block restores it even
                // if the lookup or the dialog throws.
                Cursor = Cursors.WaitCursor;

                using (var frm = new FrmADGroupsTree())
                {
                    // Groups are loaded before the dialog opens. Only a non-empty selection
                    // replaces the name, and that assignment raises TextChanged, which
                    // revalidates.
                    frm.getADDomainGroups();
                    if (frm.ShowDialog(this) == DialogResult.OK &&
                        !string.IsNullOrEmpty(frm.SelectedGroup))
                    {
                        txtNewGroupName.Text = frm.SelectedGroup;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void griOptions_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Trace.LogEnter(GetType().Name, "griOptions_InitializeRow");

            // The Exists checks keep this handler from failing if rows initialise before the
            // unbound columns have been added.
            if (e.Row.Band.Columns.Exists(COL_KEY_ERROR))
            {
                // Set Error Value.
                ValidateCentralDictRootRow(e.Row);
            }

            if (e.Row.Band.Columns.Exists(COL_KEY_FOLDER_BROWSE))
            {
                // Hide the button for folder if it is not the central dict root.
                var columnKeyValue = e.Row.Cells[_ds.Variable.IDColumn.ColumnName].Value as string;
                // Sets the button cell to true only for the root-variable row, which is the only
                // case the value list gives an image.
                e.Row.Cells[COL_KEY_FOLDER_BROWSE].Value = (columnKeyValue == "%SE_CENTRAL_DICT_ROOT%");
            }
        }

        private void griOptions_CellChange(object sender, CellEventArgs e)
        {
            Trace.LogEnter(GetType().Name, "griOptions_CellChange");

            // Only edits in the value column can change the root path's validity, so other columns
            // skip the check.
            if (e.Cell.Column.Key == _ds.Variable.ValueColumn.ColumnName)
            {
                // Validate Input Fields.
                ValidateInputFields();
            }
        }

        private void griOptions_MouseUp(object sender, MouseEventArgs e)
        {
            Trace.LogEnter(GetType().Name, "griOptions_MouseUp");

            // Only a left-button release can trigger the folder dialog.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Get the UIElement at the given point
            var element = griOptions.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
            if (element == null)
            {
                return;
            }

            // Get the clicked cell.
            var clickedCell = element.GetContext(typeof(UltraGridCell), true) as UltraGridCell;
            if (clickedCell == null)
            {
                return;
            }

            if (clickedCell.Column.Key != COL_KEY_FOLDER_BROWSE)
            {
                return;
            }

            // Get the source folder.
            var stringValue = clickedCell.Value as string;
            // The cell value is compared with "true" case-insensitively, so only a button cell
            // that reads as true opens the folder dialog.
            if (!string.IsNullOrWhiteSpace(stringValue) && stringValue.ToLower() == bool.TrueString.ToLower())
            {
                // Select Folder.
                BrowseFolderPath(clickedCell.Row.Cells[_ds.Variable.ValueColumn.ColumnName]);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, "btnAdd_Click");

            // The check uses the trimmed name. Because btnAdd carries DialogResult OK, resetting
            // it to None cancels the close and leaves the dialog open for a different name.
            if (EMSystemManagementCenter.I.GroupManager.IsGroupNameExisting(NewGroupName))
            {
                ErrorHelper.ShowError(this, string.Format(EMStrings.ERROR_GROUP_NAME_ALREADY_EXISTS, NewGroupName));
                DialogResult = DialogResult.None;
            }
        }

        #endregion

        #region Private Helper Functions

        private void ValidateInputFields()
        {
            Trace.LogEnter(GetType().Name, "ValidateInputFields");

            // Root-path validation is the left operand, so it runs on every call and keeps the
            // row's icon and tooltip current even when the name is blank.
            btnAdd.Enabled = ValidateCentralDictRootFolderPath() &&
                !string.IsNullOrWhiteSpace(txtNewGroupName.Text);
        }

        private void BrowseFolderPath(UltraGridCell valueCell)
        {
            Trace.LogEnter(GetType().Name, "BrowseFolderPath");

            // Without a value cell there is nowhere to store a path, so nothing is shown.
            if (valueCell == null)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                // Show browse for folder dialog.
                using (var folderBrowse = FolderDialogHelper.getFolderBrowserdialog())
                {
                    // set start directory for the dialog
                    var fileDirectory = valueCell.Value as string;
                    // The current value becomes the start folder only if it passes the UNC check
                    // and exists within the helper's timeout; any other value, such as a local
                    // path, falls back to the user's Documents folder.
                    if (DirectoryHelper.validateUNCPath(fileDirectory) && DirectoryHelper.directoryExistsWithTimeout(fileDirectory))
                    {
                        folderBrowse.InitialDirectory = fileDirectory;
                    }
                    else
                    {
                        folderBrowse.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    // Only a confirmed choice overwrites the cell; validation then refreshes the
                    // icon and the Add button for the new path.
                    if (folderBrowse.ShowDialog(this))
                    {
                        valueCell.Value = folderBrowse.SelectedPath;
                        ValidateInputFields();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private bool ValidateCentralDictRootFolderPath()
        {
            Trace.LogEnter(GetType().Name, "ValidateCentralDictRootFolderPath");

            // When no root row is found the result is false, which keeps Add disabled.
            return ValidateCentralDictRootRow(GetCentralDictRootRow());
        }

        private bool IsValidCentralDictRootFolderPath(string path)
        {
            Trace.LogEnter(GetType().Name, "IsValidCentralDictRootFolderPath");

            // Allow empty string for central dict root.
            return string.IsNullOrEmpty(path) || DirectoryHelper.validateUNCPath(path);
        }

        private bool ValidateCentralDictRootRow(UltraGridRow row)
        {
            Trace.LogEnter(GetType().Name, "ValidateCentralDictRootRow");

            // Rows other than the root row return false and leave their error cell untouched.
            if (row != null && row.Cells[_ds.Variable.IDColumn.ColumnName].Value as string == "%SE_CENTRAL_DICT_ROOT%")
            {
                // Reads Text rather than Value, which in this grid reflects text still being typed
                // in the cell editor during CellChange.
                var folderPath = row.Cells[_ds.Variable.ValueColumn.ColumnName].Text;
                var isValid = IsValidCentralDictRootFolderPath(folderPath);
                // Writing the boolean picks the icon through the error column's value list; the
                // tooltip explains either where the variable is used or that the path is invalid.
                row.Cells[COL_KEY_ERROR].Value = isValid;
                row.Cells[COL_KEY_ERROR].ToolTipText = isValid ?
                    string.Format(UICommonStrings.INFO_SE_CENTRAL_DICT_ROOT_SYS_VAR_SET_PLACE, "%SE_CENTRAL_DICT_ROOT%") :
                    UICommonStrings.ERROR_DIR_OR_FILE_PATH_IS_INVALID;
                return isValid;
            }

            return false;
        }

        private UltraGridRow GetCentralDictRootRow()
        {
            Trace.LogEnter(GetType().Name, "GetCentralDictRootRow");

            // Returns the first top-level row whose ID matches, or null if none does.
            foreach (UltraGridRow row in griOptions.Rows)
            {
                if (row != null && row.Cells[_ds.Variable.IDColumn.ColumnName].Value as string == "%SE_CENTRAL_DICT_ROOT%")
                {
                    return row;
                }
            }

            return null;
        }

        private string GetCentralDictRootPath()
        {
            Trace.LogEnter(GetType().Name, "GetCentralDictRootPath");

            var row = GetCentralDictRootRow();
            if (row == null)
            {
                // A missing row yields an empty path, the same value the validation already
                // accepts.
                return string.Empty;
            }

            return row.Cells[_ds.Variable.ValueColumn.ColumnName].Text;
        }

        #endregion

        #region Passthrough Properties

        internal string NewGroupName
        {
            get
            {
                // Trimmed, so "  Sales " becomes "Sales"; the duplicate check and the caller both
                // see the trimmed form.
                return txtNewGroupName.Text.Trim();
            }
        }

        internal string CentralDictRootPath
        {
            get
            {
                // Reads the cell text live, so it returns whatever the grid shows when the caller
                // asks.
                return GetCentralDictRootPath();
            }
        }

        #endregion

        public override void ShowHelp()
        {
            Trace.LogEnter(this.GetType().Name, "ShowHelp");

            // Sets the help topic id before the base class opens help.
            HelpID = 9;
            base.ShowHelp();
        }
    }
}
