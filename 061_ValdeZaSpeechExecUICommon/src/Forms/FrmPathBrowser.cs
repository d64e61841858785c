using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ValdeZa.SpeechExec.UICommon.Forms.Data;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI.Resources;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Dialog to enter or browse a file or folder path, using system path variables.
    /// </summary>
    public partial class FrmPathBrowser : FrmBase
    {
        #region Attributes
        /// <summary>
        /// Type of browse panel. If true: file path, else: folder path.
        /// </summary>
        private bool m_browseForFile;

        /// <summary>
        /// Event to retrieves the User Settings
        /// </summary>
        public event EventHandler<CommonBrowseDialogEventArgs> getUserSettingsEvent;
        #endregion Attributes

        #region Methods
        /// <summary>
        /// Always used since there is the designer code.
        /// </summary>
        public FrmPathBrowser()
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(FrmPathBrowser));

            InitializeComponent();
            BackColor = StyleConstants.DefaultWindowBackgroundColor;

            // The grid is bound to dsData before Variables is assigned below.
            InitializeGrid();

            dsData.Variables = DirectoryHelper.FolderVariables;
        }

        /// <summary>
        /// Used if there is not a designer default call.
        /// </summary>
        /// <param name="browseForFile">Browse for file or for a folder.</param>
        public FrmPathBrowser(bool browseForFile)
            : this()
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(FrmPathBrowser), "{0}", browseForFile);

            // The parameterless constructor has already run through this(). Without this
            // assignment, m_browseForFile stays false, which means folder mode.
            m_browseForFile = browseForFile;
        }

        /// <summary>
        /// Sets up the system variables grid.
        /// </summary>
        private void InitializeGrid()
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(InitializeGrid));

            griSystemVariables.StyleLibraryName = StyleConstants.NEWSTYLESET;
            griSystemVariables.StyleSetName = StyleConstants.ULTRAGRID;

            griSystemVariables.DataMember = "Variable";
            griSystemVariables.DataSource = dsData;

            // The band is looked up by table name, so DataMember "Variable" must name the same
            // table.
            UltraGridBand band = griSystemVariables.DisplayLayout.Bands[dsData.Variable.TableName];

            UltraGridColumn colId = band.Columns[dsData.Variable.IDColumn.ColumnName];
            UltraGridColumn colPath = band.Columns[dsData.Variable.ValueColumn.ColumnName];
            UltraGridColumn colType = band.Columns[dsData.Variable.TypeColumn.ColumnName];

            Infragistics.Win.Appearance rowColor = new Infragistics.Win.Appearance();

            colId.ButtonDisplayStyle = ButtonDisplayStyle.Always;
            // The button style is what makes ClickCellButton fire for the ID column. NoEdit keeps
            // the cells read-only.
            colId.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            colId.CellActivation = Activation.NoEdit;
            colId.Header.VisiblePosition = 0;
            colId.Width = 160;
            colId.Header.Caption = UICommonStrings.DBCOL_SYSVAR_NAME;

            colPath.CellActivation = Activation.NoEdit;
            colPath.Header.VisiblePosition = 1;
            colPath.Width = 240;
            colPath.Header.Caption = UICommonStrings.DBCOL_SYSVAR_VALUE + " (" + UICommonStrings.TEXT_EXAMPLE + ")";

            // Type stays in the data so that AddSelectedVariable can read it, but it is not shown.
            colType.Hidden = true;
            band.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            rowColor.BorderColor = System.Drawing.SystemColors.Control;

            /* set attributes of the UltraGrid */
            griSystemVariables.DisplayLayout.Override.RowAppearance = rowColor;
            griSystemVariables.GridLinesVisible = true;
            // Limits the grid to one column and one row scroll region, so the user cannot split
            // it.
            griSystemVariables.DisplayLayout.MaxColScrollRegions = 1;
            griSystemVariables.DisplayLayout.MaxRowScrollRegions = 1;

        }

        #endregion Methods

        #region Properties
        /// <summary>
        /// Property to get or set the full path.
        /// </summary>
        public string FullPath
        {
            get { return txtPath.Text; }
            set { txtPath.Text = value; }
        }

        /// <summary>
        /// Property to set or get the browse type.
        /// </summary>
        public bool BrowseForFile
        {
            get { return m_browseForFile; }
            set { m_browseForFile = value; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Adds the given variable to the path.
        /// </summary>
        /// <param name="row">The variable row</param>
        /// <param name="addID">If true the variable ID is added, else its value</param>
        private void AddSelectedVariable(DSData.VariableRow row, bool addID)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(AddSelectedVariable), "{0}", addID);

            if (row == null)
            {
                return;
            }

            string toBeAdded = addID ? row.ID : row.Value;

            if (string.IsNullOrEmpty(toBeAdded))
            {
                return;
            }

            // Types other than Path and String leave the path unchanged.
            switch ((VariableType)row.Type)
            {
                /* if source type is directory then replace existing text in path with selected data */
                case VariableType.Path:
                    if (BrowseForFile)
                    {
                        // In file mode, only the file name of the current text is kept and placed
                        // under the variable. For example, "C:\Old\a.txt" becomes
                        // Path.Combine(variable, "a.txt"). On .NET Framework 4.8, Path.GetFileName
                        // throws ArgumentException on invalid path characters, and the path is
                        // then left as it was.
                        try
                        {
                            txtPath.Text = Path.Combine(toBeAdded, Path.GetFileName(txtPath.Text));
                        }
                        catch (ArgumentException)
                        {
                        }
                    }
                    else
                    {
                        // In folder mode, the variable replaces the whole path.
                        txtPath.Text = toBeAdded;
                    }
                    break;
                /* if source type is anything else then just add into end of path */
                case VariableType.String:
                    // Assigning txtPath.Text raises TextChanged, which refreshes the resolved
                    // path.
                    txtPath.Text += toBeAdded;
                    break;
            }
        }
        #endregion Methods

        #region Events

        /// <summary>
        /// Clear the path edit box.
        /// </summary>
        private void llClearPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(llClearPath_LinkClicked));

            // Clearing raises TextChanged, which also clears the resolved path.
            txtPath.Text = "";
        }

        /// <summary>
        /// On change of path event. Updating the resolved full path to the edit box.
        /// </summary>
        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(txtPath_TextChanged));

            // resolvePath is skipped for an empty path, and the resolved box is cleared to match.
            if (txtPath.Text != "")
                txtPathResolved.Text = DirectoryHelper.resolvePath(txtPath.Text);
            else
                txtPathResolved.Text = "";
        }

        /// <summary>
        /// Selected a variable by clicking in the system variables grid.
        /// </summary>
        private void griSystemVariables_ClickCellButton(object sender, CellEventArgs e)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(griSystemVariables_ClickCellButton));

            AddVariableOfCell(e.Cell);
        }

        /// <summary>
        /// Selected a variable by double clicking in the system variables grid.
        /// </summary>
        private void griSystemVariables_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(griSystemVariables_DoubleClickCell));

            try
            {
                // Only the Value column reacts to a double click. The ID column is handled by its
                // cell button. Any exception is swallowed, so a failed insert leaves the path as
                // it was.
                if (griSystemVariables.IsValidDoubleClick && (e.Cell.Column.Key == dsData.Variable.ValueColumn.ColumnName))
                {
                    AddVariableOfCell(e.Cell);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On closing the form check whether source path exists. If yes, close form, else sends an error.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(btnOK_Click));

            // The raw text, which may contain variables, is validated rather than the resolved
            // path. The dialog closes only through this line, because btnOK has no DialogResult of
            // its own. Since btnOK is the AcceptButton, Enter also goes through this check.
            if (DirectoryHelper.validateUNCPath(txtPath.Text, DirectoryHelper.FolderVariables))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, UICommonStrings.ERROR_DIR_OR_FILE_PATH_IS_INVALID,
                                Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //-----------------------------------------------------------------------------
        // Browser button
        //-----------------------------------------------------------------------------
        /// <summary>
        /// If the user selects a file via a dialog, or a folder via a file/folder dialog, the
        /// full path gets assembled.
        /// </summary>
        /// <param name="sender">btnBrowse</param>
        /// <param name="e">Event arguments</param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(btnBrowse_Click));

            CommonBrowseDialogEventArgs eventArgs = new CommonBrowseDialogEventArgs();
            // The helpers get the args' UserSettings whether or not anyone handles the event.
            getUserSettingsEvent?.Invoke(this, eventArgs);

            // browse files
            if (m_browseForFile)
            {
                CommonFileDialogHelper fileDialogHelper = new CommonFileDialogHelper(eventArgs.UserSettings);
                OpenFileDialog openFileDialog = fileDialogHelper.getOpenFileDialog();
                // Seeded with the resolved path, because the system dialog cannot interpret
                // variables.
                openFileDialog.FileName = txtPathResolved.Text;

                if (openFileDialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // A file chosen in the dialog is stored as an absolute path and is not
                    // tokenized.
                    txtPath.Text = openFileDialog.FileName;

                    try
                    {
                        fileDialogHelper.SaveLastBrowsedPath(openFileDialog.FileName);
                    }
                    catch (Exception exp)
                    {
                        Trace.LogDebug(exp);
                    }
                }
            }
            // browse folders
            else
            {
                CommonFolderDialogHelper folderDialogHelper = new CommonFolderDialogHelper(eventArgs.UserSettings);

                // folder browser dialog for folders
                global::SpeechExec.Core.UI.WinForms.Dialogs.FolderSelectDialog folderDialog = folderDialogHelper.getFolderBrowserdialog(txtPathResolved.Text);

                if (folderDialog.ShowDialog(FindForm()))
                {
                    string absolutePath = folderDialog.SelectedPath;
                    string tokenizeAbsolutePath = tokenizeAbsolutePathWithPathVariables(absolutePath);

                    // The tokenized form is used when there is one, otherwise the selected
                    // absolute path.
                    txtPath.Text = DirectoryHelper.addMissingBackslash(string.IsNullOrEmpty(tokenizeAbsolutePath) ? absolutePath : tokenizeAbsolutePath);

                    try
                    {
                        // The untokenized absolute path is stored. A failure here is only logged,
                        // because the path has already been set.
                        folderDialogHelper.SaveLastBrowsedPath(absolutePath);
                    }
                    catch (Exception exp)
                    {
                        Trace.LogDebug(exp);
                    }
                }
            }
        }

        #endregion Events

        #region Helpers
        /// <summary>
        /// Adds the selected Folder Variable
        /// </summary>
        /// <param name="cell">The relevant grid cell</param>
        private void AddVariableOfCell(UltraGridCell cell)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(griSystemVariables_ClickCellButton));

            // extract reference to data source
            System.Data.DataRowView drv = cell.Row.ListObject as System.Data.DataRowView;

            // A row that is not a VariableRow becomes null, and AddSelectedVariable ignores it.
            // Grid actions always insert the ID, never the value.
            AddSelectedVariable(drv.Row as DSData.VariableRow, true);
        }

        /// <summary>
        /// Tokenize an absolute Path with one of the Path variables
        /// </summary>
        /// <param name="absolutePath">The absolute path</param>
        /// <returns>The same path, where maybe a root was tokenized with the PathVariable</returns>
        private string tokenizeAbsolutePathWithPathVariables(string absolutePath)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(tokenizeAbsolutePathWithPathVariables), "{0}", absolutePath);

            if (string.IsNullOrEmpty(absolutePath))
            {
                // Null or empty input is returned unchanged. The caller then falls back to the
                // absolute path.
                return absolutePath;
            }

            // This is the return value
            string tokenizedPath = absolutePath.Trim();

            // Tokenize path
            SystemVariable[] arrFolderSystemVars = DirectoryHelper.FolderVariables;

            if (null != arrFolderSystemVars && arrFolderSystemVars.Length != 0)
            {
                arrFolderSystemVars = getNonEmptyFolderVariables(arrFolderSystemVars);                

                Dictionary<string, SystemVariableWithLowerCaseValue> lowerCaseVariables = createLowerCaseFolderSystemVariables(arrFolderSystemVars);

                string lowercaseAbsolutePath = absolutePath.ToLower();

                foreach (var item in lowerCaseVariables ?? new Dictionary<string, SystemVariableWithLowerCaseValue>())
                {
                    // The path is lowercased so that it can be compared with keys built from
                    // ValueAsLowercase.
                    if (lowercaseAbsolutePath.StartsWith(item.Key))
                    {
                        string restOfPath = null;

                        try
                        {
                            // The suffix is cut from the trimmed path by the key's length. If this
                            // throws, restOfPath stays null and the path is left as it was.
                            restOfPath = tokenizedPath.Substring(item.Key.Length);
                        }
                        catch 
                        {
                        }

                        if (null != restOfPath)
                        {
                            // Each matching variable overwrites the previous result, so when
                            // several values are prefixes of the path, the one enumerated last
                            // wins. For example, with a value "C:\Users\Me", the path
                            // "C:\Users\Me\Docs" becomes that variable's ID followed by "\Docs".
                            tokenizedPath = item.Value.SysVar.ID + restOfPath;
                        }                        
                    }
                }
            }

            return tokenizedPath;
        }

        /// <summary>
        /// Create a dictionary of system variables with lower case value
        /// </summary>
        /// <param name="arrFolderSystemVariables">The folder system variables</param>
        /// <returns>The variables keyed by their lower case value</returns>
        private Dictionary<string, SystemVariableWithLowerCaseValue> createLowerCaseFolderSystemVariables(SystemVariable[] arrFolderSystemVariables)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(createLowerCaseFolderSystemVariables));

            if (arrFolderSystemVariables == null || arrFolderSystemVariables.Length == 0)
            {
                // Returns null rather than an empty dictionary when the input is null or empty.
                return null;
            }

            Dictionary<string, SystemVariableWithLowerCaseValue> result = new Dictionary<string, SystemVariableWithLowerCaseValue>();
            SystemVariableWithLowerCaseValue lc_SysValue = null;
            foreach (SystemVariable sysVar in arrFolderSystemVariables)
            {
                lc_SysValue = new SystemVariableWithLowerCaseValue(sysVar);
                // Variables whose lowercase values are equal share one key, so the later variable
                // replaces the earlier one.
                result[lc_SysValue.ValueAsLowercase] = lc_SysValue;
                lc_SysValue = null;
            }
            return result;
        }

        /// <summary>
        /// Reduce the list of System Folder Variables to that one's which have a path assigned
        /// </summary>
        /// <param name="arrSystemVariables">List of system variables</param>
        /// <returns>Reduced list of system variables</returns>
        private SystemVariable[] getNonEmptyFolderVariables(SystemVariable[] arrSystemVariables)
        {
            Trace.LogEnter(nameof(FrmPathBrowser), nameof(getNonEmptyFolderVariables));

            SystemVariable[] result = new SystemVariable[0];

            // Check input argument
            if (null == arrSystemVariables || arrSystemVariables.Length == 0)
            {
                return result;
            }

            // Create a list, eventually bigger that used
            List<SystemVariable> nonEmptyFolderVariables = new List<SystemVariable>(5);

            // Extract every non empty items
            foreach (SystemVariable sysVar in arrSystemVariables)
            {
                // Select
                if (sysVar.Type == VariableType.Path && !string.IsNullOrEmpty(sysVar.Value))
                {
                    // Only Directory variables with a non-empty value are kept. The result is
                    // never null.
                    nonEmptyFolderVariables.Add(sysVar);
                }
            }

            // Convert the list into an array
            result = nonEmptyFolderVariables.ToArray();

            return result;
        }
        #endregion Helpers
    }
}
