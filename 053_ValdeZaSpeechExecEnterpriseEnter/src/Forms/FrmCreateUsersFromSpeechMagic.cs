/*
 * Runs a three-page wizard (Welcome, SelectUsers, Result) whose state lives in an
 * ImportSpeechMagicUsersVM: button state, panel visibility, the selected page and the group combo
 * are bound to view-model properties, and Next only calls the view model. The grid shows the view
 * model's UserToImport table; each row with a note gets a disabled, empty import cell and Tag
 * false, and every other row gets a checkbox and Tag true. Grid and button handlers write the
 * import flag or default context into the selected rows, then call UpdateDataSet. The form is also
 * the view model's progress and cancel callback: progress calls are marshalled onto the UI thread,
 * and RequestClose sets the cancel event on every close attempt, refusing the close while users
 * are being queried or created and letting TaskFinished close the form afterwards.
 */
using SpeechExec.Core.UI.WinForms.Styling;
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Enterprise.LicenseManager;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using SpeechExec.Core.UI.WinForms.Extensions;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using Infragistics.Shared;
using Resources = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    public partial class FrmCreateUsersFromSpeechMagic : FrmBase, IBasicProgressCallback, ICancelableCallback
    {
        #region Fields
        private const string LegendColumnState = "State";
        private const string LegendColumnShowState = "Show";
        /// <summary>
        /// Owns the data set, wizard state and commands; the constructor registers this form with
        /// it as its progress callback.
        /// </summary>
        private ImportSpeechMagicUsersVM _importSpeechMagicUsersVM;
        /// <summary>
        /// Signalled by RequestClose and never reset in this class, so once a close has been
        /// attempted, cancellation stays requested for the rest of the form's life.
        /// </summary>
        private ManualResetEvent _cancelEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set by a checkbox click on a row that is already selected, so the grid's next selection
        /// change is cancelled once and the multi-row selection survives the click.
        /// </summary>
        private bool _keepRowSelection;
        /// <summary>
        /// One value list, shared by every row that has a note: its only item maps false to empty
        /// text. A non-null ValueList on the import cell is also the marker that the other handlers
        /// test to skip rows that cannot be imported.
        /// </summary>
        private ValueList _emptyImportUserCell;
        #endregion

        public FrmCreateUsersFromSpeechMagic(ImportSpeechMagicUsersVM vm)
        {
            Trace.LogEnter("FrmCreateUsersFromSpeechMagic", "FrmCreateUsersFromSpeechMagic");
            // Must run before any control is touched, since it creates every control used below.
            InitializeComponent();

            RestorePositionInFirstPaint = true;
            RestoreSizeInFirstPaint = true;
            HelpID = 19;
            _importSpeechMagicUsersVM = vm;
            _importSpeechMagicUsersVM.ProgressCallback = this;
            // A close refused during a query or creation leaves the cancel event set; when the
            // worker reports completion, this handler closes the form. A normal finish without a
            // close attempt leaves it open.
            _importSpeechMagicUsersVM.TaskFinished += () =>
            {
                if (IsCancellationRequested)
                {
                    Close();
                }
            };

            float scale = DpiHelper.GetScaleFactor(true);
            // Keeps the status icons at 16 logical pixels, e.g. a scale factor of 1.5 gives 24 x
            // 24.
            Size iconSize = new Size((int)(16f * scale), (int)(16f * scale));

            lblSuccess.Appearance.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.GreenTick;
            lblSuccess.ImageSize = iconSize;

            lblFailed.Appearance.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.ErrorCross16x16;
            lblFailed.ImageSize = iconSize;

            lblNoSpeechMagicUser.Appearance.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.ErrorCross16x16;
            lblNoSpeechMagicUser.ImageSize = iconSize;

            lblWarningRepositoryWillBeLocked.Appearance.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            lblWarningRepositoryWillBeLocked.ImageSize = iconSize;
            lblWarningRepositoryWillBeLocked.Appearance.ImageVAlign = Infragistics.Win.VAlign.Top;

            TemplateFormWrapper.I.InitLinkButtonAppearance(btnChangeDefaultContext);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnSelectAllForImporting);

            // set progressbar color
            this.progressBarCreateUsers.Appearance.ForeColor = StyleConstants.DefaultForeColor;

            // The grid is bound to the data set before the bindings are made, so the SelectedPage
            // binding can focus an already-populated grid.
            InitializeGrid();
            BindControlsToViewModel();
        }

        /// <summary>
        /// Gets or sets the selected page.
        /// </summary>
        /// <value>
        /// The selected page.
        /// </value>
        public ImportSpeechMagicUsersWizardPages SelectedPage
        {
            get
            {
                // Tab keys "Welcome", "SelectUsers" and "Result" come from the designer and must
                // match the enum member names exactly, or Enum.Parse throws.
                return (ImportSpeechMagicUsersWizardPages)Enum.Parse(typeof(ImportSpeechMagicUsersWizardPages), tabControl.SelectedTab.Key);
            }
            set
            {
                // Called through the binding whenever the view model's CurrentPage changes, so
                // page navigation is driven only by the view model.
                tabControl.SelectedTab = tabControl.Tabs[value.ToString()];
                if (value == ImportSpeechMagicUsersWizardPages.SelectUsers)
                {
                    gridSpeechMagicUsers.Focus();
                }
            }
        }

        public Exception ExceptionDuringCreation
        {
            get
            {
                return _importSpeechMagicUsersVM.ExceptionDuringCreation;
            }
        }

        /// <summary>
        /// Bound to IsNotCreatingUsers; every edit handler checks it, so the grid cannot be changed
        /// while users are being created.
        /// </summary>
        public bool IsGridEditable
        {
            get;
            set;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closing"/> event before the form is closed.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(OnClosing));
            // Every close path (Cancel button, title bar, TaskFinished) passes through
            // RequestClose; a false result keeps the form open.
            e.Cancel = !RequestClose();
            base.OnClosing(e);
        }

        /// <summary>
        /// First paint of the form. Set the user settings here, because dialog box must be already available.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFirstPaint(PaintEventArgs e)
        {
            // Restores stored form attributes only when a preferences manager exists; otherwise
            // the designer layout stays.
            if (LocalPreferencesManager.I != null)
            {
                LocalPreferencesManager.I.loadFormAttributes(this);
            }

            base.OnFirstPaint(e);
        }

        /// <summary>
        /// Called when form is about to be closed.
        /// </summary>
        /// <returns></returns>
        private bool RequestClose()
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(RequestClose));
            // Signalled before the state checks, so even a refused close tells the running worker
            // to stop.
            _cancelEvent.Set();

            if (_importSpeechMagicUsersVM.IsQueryingUsers)
            {
                // we cancel the import operation by pressing cancel button
                btnCancel.DataBindings.Clear();
                btnCancel.Text = Resources.TEXT_CANCELING;
                SetCancelCloseButtonEnabled(false);
                return false;
            }

            // Same handling as the query case, for the user-creation phase.
            if (_importSpeechMagicUsersVM.IsCreatingUsers)
            {
                // we cancel the creation operation by pressing cancel button
                btnCancel.DataBindings.Clear();
                btnCancel.Text = Resources.TEXT_CANCELING;
                SetCancelCloseButtonEnabled(false);
                return false;
            }

            // Reached only when no query or creation is running, so the close goes ahead.
            return true;
        }

        private void BindControlsToViewModel()
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(BindControlsToViewModel));
            // Buttons
            btnNext.BindOneWay(x => x.Enabled, _importSpeechMagicUsersVM, x => x.IsNextEnabled);
            btnNext.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsNextVisible);
            btnNext.BindOneWay(x => x.Text, _importSpeechMagicUsersVM, x => x.NextButtonText);
            btnCancel.BindOneWay(x => x.Enabled, _importSpeechMagicUsersVM, x => x.IsCancelEnabled);
            btnCancel.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsCancelVisible);
            btnCancel.BindOneWay(x => x.Text, _importSpeechMagicUsersVM, x => x.CancelButtonText);

            // tabControl
            this.BindOneWay(x => x.SelectedPage, _importSpeechMagicUsersVM, x => x.CurrentPage);

            // Labels
            this.BindOneWay(x => x.IsGridEditable, _importSpeechMagicUsersVM, x => x.IsNotCreatingUsers);
            // The group choice and the query indicator swap visibility, so only one of the two
            // panels shows at a time.
            panGroupName.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsNotQueryingUsers);
            panQueryingUsers.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsQueryingUsers);

            lblSuccess.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsOperationFinishedSuccessfully);
            lblFailed.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsOperationFailed);
            lblNoSpeechMagicUser.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsOperationFinishedButHasNoUser);

            // The selection buttons and the progress panel swap in the same way while users are
            // being created.
            panSelectUsersControls.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsNotCreatingUsers);
            panSavingChanges.BindOneWay(x => x.Visible, _importSpeechMagicUsersVM, x => x.IsCreatingUsers);

            // Group dropdown
            cbGroupName.DataSource = _importSpeechMagicUsersVM.Groups;
            // Display and value members come from property names, so renaming GroupItem members
            // keeps them in step.
            cbGroupName.DisplayMember = ObjectExtension.GetPropertyName((SpExec.Enterprise.ADSync.GroupItem x) => x.Name);
            cbGroupName.ValueMember = ObjectExtension.GetPropertyName((SpExec.Enterprise.ADSync.GroupItem x) => x.ID);
            // Two-way binding, so the user's group choice flows back into SelectedGroupId.
            cbGroupName.BindTwoWay(x => x.SelectedValue, _importSpeechMagicUsersVM, x => x.SelectedGroupId);
        }

        private void InitializeGrid()
        {
            Trace.LogEnter(nameof(FrmCreateADMemberships), nameof(InitializeGrid));
            TemplateFormWrapper.InitGridAppearance(gridSpeechMagicUsers);
            gridSpeechMagicUsers.StyleLibraryName = StyleConstants.NEWSTYLESET;
            gridSpeechMagicUsers.StyleSetName = StyleConstants.ULTRAGRID;

            DSSpeechMagic dataSet = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet;

            gridSpeechMagicUsers.DataSource = dataSet;
            // DataMember must be the table name so the grid band key matches the TableName lookups
            // used below.
            gridSpeechMagicUsers.DataMember = dataSet.UserToImport.TableName;
            // Column captions come from resources whose keys start with "ImportUser_".
            gridSpeechMagicUsers.setGridDBColumnCaptions(ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.EMStrings.ResourceManager, "ImportUser_");

            UltraGridLayout layout = gridSpeechMagicUsers.DisplayLayout;
            layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            layout.GroupByBox.Hidden = true;

            #region Appearance

            layout.Override.ActiveRowAppearance.Reset();     // since ExecUltraGrid Appearance is needed, there is no point to keep this blue color
            layout.Override.ActiveCellAppearance.Reset();    // since ExecUltraGrid Appearance is needed, there is no point to keep this blue color
            layout.Override.AllowAddNew = AllowAddNew.No;
            layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            layout.Override.AllowDelete = DefaultableBoolean.False;
            layout.Override.HeaderAppearance.TextHAlign = HAlign.Center;
            layout.Override.RowAlternateAppearance.BackColor = Color.AliceBlue;
            layout.Override.RowSizing = RowSizing.Synchronized;
            layout.Override.CellMultiLine = DefaultableBoolean.True;
            // Fits two text lines per row, e.g. a measured "Wg" height of 15 gives 15 * 2 + 1 = 31
            // pixels.
            layout.Override.DefaultRowHeight = this.MeasureDefaultGridRowHeight() * 2 + 1; // Because cell Multiline is true, it is possible to show multiple lines. (Context is multi lined)

            #endregion
            #region Checkbox

            var checkboxColumn = layout.Bands[dataSet.UserToImport.TableName].Columns[dataSet.UserToImport.ImportUserColumn.ColumnName];
            // The extra "w" adds a little margin to the header caption width; the result is
            // rounded up by MeasureTextWidth.
            int checkboxWidth = MeasureTextWidth(this.gridSpeechMagicUsers.Font, checkboxColumn.Header.Caption + "w");
            checkboxColumn.Header.VisiblePosition = 0;
            checkboxColumn.MinWidth = checkboxWidth;
            checkboxColumn.MaxWidth = checkboxWidth;
            // Equal min and max widths with auto-size off keep ResizeAllColumns from stretching
            // the checkbox column.
            checkboxColumn.AutoSizeMode = ColumnAutoSizeMode.None;

            #endregion

            #region Note

            // Note text is shown in red in a fixed 120-pixel column.
            layout.Bands[dataSet.UserToImport.TableName].Columns[dataSet.UserToImport.NoteColumn.ColumnName].CellAppearance.ForeColor = Color.Red;
            layout.Bands[dataSet.UserToImport.TableName].Columns[dataSet.UserToImport.NoteColumn.ColumnName].MinWidth = 120;
            layout.Bands[dataSet.UserToImport.TableName].Columns[dataSet.UserToImport.NoteColumn.ColumnName].MaxWidth = 120;

            #endregion
            #region Contexts

            // Multi-line context lists are trimmed with an ellipsis once they exceed the row's
            // lines; the full text is given as a tooltip.
            layout.Bands[dataSet.UserToImport.TableName].Columns[dataSet.UserToImport.ContextsColumn.ColumnName].CellAppearance.TextTrimming = TextTrimming.EllipsisCharacterWithLineLimit;

            #endregion
            #region Checkbox Editor with no cell in it. (because no checkbox should be in, when there is a note)

            // Built once here and reused by UpdateRowAppearance for each row that has a note.
            _emptyImportUserCell = new ValueList();
            _emptyImportUserCell.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
            _emptyImportUserCell.ValueListItems.Add(false, string.Empty);

            #endregion
        }

        /// <summary>
        /// Runs from InitializeRow for each row the grid creates; rows whose list object is not a
        /// UserToImportRow keep their defaults and no Tag.
        /// </summary>
        private void UpdateRowAppearance(UltraGridRow row)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(UpdateRowAppearance));

            var rowView = row.ListObject as DataRowView;
            if (rowView == null) { return; }

            var rowInfo = rowView.Row as DSSpeechMagic.UserToImportRow;
            if (rowInfo == null) { return; }

            DSSpeechMagic dataSet = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet;

            // A note marks a user that cannot be imported: the cell is disabled, shows the empty
            // value list instead of a checkbox, and Tag false keeps the row from enabling the
            // selection buttons.
            if (!rowInfo.IsNoteNull())
            {
                // Set empty cell with empty value list in it
                row.Cells[dataSet.UserToImport.ImportUserColumn.ColumnName].Activation = Activation.Disabled;
                row.Cells[dataSet.UserToImport.ImportUserColumn.ColumnName].ValueList = _emptyImportUserCell;
                row.Cells[dataSet.UserToImport.ImportUserColumn.ColumnName].Editor = null;
                row.Tag = false;
            }
            else
            {
                // Importable rows get a fresh checkbox editor aligned to the top, matching the
                // two-line row height.
                row.Cells[dataSet.UserToImport.ImportUserColumn.ColumnName].Editor = new CheckEditor() { CheckAlign = System.Drawing.ContentAlignment.TopCenter };
                // UpdateButtonsState casts Tag to bool, so each selectable row must have passed
                // through here.
                row.Tag = true;
            }

            // Tooltips show full values that the fixed widths and ellipsis may cut off.
            row.Cells[dataSet.UserToImport.FullNameColumn.ColumnName].ToolTipText = rowInfo.FullName;
            row.Cells[dataSet.UserToImport.ContextsColumn.ColumnName].ToolTipText = rowInfo.Contexts;
        }

        private void SetCancelCloseButtonEnabled(bool enabled)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(SetCancelCloseButtonEnabled), "enabled = {0}", enabled);
            btnCancel.Enabled = enabled;
            // A wait cursor shows while the button is disabled during a cancel.
            btnCancel.Cursor = enabled ? Cursors.Default : Cursors.WaitCursor;
        }

        private int MeasureTextWidth(Font font, string text)
        {
            // Rounded up so the measured text is never clipped.
            return (int)Math.Ceiling(CreateGraphics().MeasureString(text, font).Width);
        }

        private int MeasureDefaultGridRowHeight()
        {
            Font fontToMeasure = this.gridSpeechMagicUsers.Font;

            // "Wg" covers both a capital and a descender, giving the full line height.
            int height = (int)Math.Ceiling(CreateGraphics().MeasureString("Wg", fontToMeasure).Height);
            return height;
        }

        #region Event Handling

        private void btnNext_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(btnNext_Click));
            // The view model decides the next page and whether to query or create users.
            _importSpeechMagicUsersVM.Next();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(btnBack_Click));
            _importSpeechMagicUsersVM.Back();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(btnCancel_Click));
            Close();
        }

        private void lblFailed_VisibleChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), "FrmCreateUsersFromSpeechMagic_FormClosing");
            // Runs when the failure label becomes visible and an exception was recorded; otherwise
            // the designer text stays.
            if (lblFailed.Visible && _importSpeechMagicUsersVM.ExceptionDuringCreation != null)
            {
                var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCreateUsersFromSpeechMagic));
                var sb = new System.Text.StringBuilder();
                // The base text is read from resources, not from lblFailed.Text, so showing the
                // label again does not append the error twice.
                sb.AppendLine(resources.GetString("lblFailed.Text"));
                // AppendLine followed by another newline leaves a blank line between the heading
                // and the error message.
                sb.Append(Environment.NewLine);
                sb.Append(ErrorHelper.GetErrorMessage(_importSpeechMagicUsersVM.ExceptionDuringCreation));
                lblFailed.Text = sb.ToString();
            }
        }

        private void gridSpeechMagicUsers_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            this.UpdateRowAppearance(e.Row);
        }

        private void gridSpeechMagicUsers_KeyDown(object sender, KeyEventArgs e)
        {
            // Only plain Ctrl+A selects all rows; combinations with Alt or Shift are ignored.
            if (e.KeyCode == Keys.A && e.Control && !e.Alt && !e.Shift)
            {
                this.gridSpeechMagicUsers.Selected.Rows.AddRange((UltraGridRow[])gridSpeechMagicUsers.Rows.All);
            }
        }

        private void gridSpeechMagicUsers_LeftMouseDown(object sender, MouseEventArgs e)
        {
            CellUIElement cellUIElement = gridSpeechMagicUsers.getCellUIElementFromPoint(e);
            // Clicks outside a cell or outside a data row are ignored.
            if (null == cellUIElement || null == cellUIElement.Row)
            {
                return;
            }

            // This is a workarround to make selection and editing the checkbox. This is a complete mess.
            string importUser = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet.UserToImport.ImportUserColumn.ColumnName;
            // Acts only on import cells without a value list, that is on rows without a note.
            if (cellUIElement.Column.Key == importUser && cellUIElement.Row.Cells[importUser].ValueList == null)
            {
                // The new value is the opposite of the clicked cell's current value and is used
                // for every row changed below.
                bool newCheckboxValue = !(bool)cellUIElement.Row.Cells[importUser].Value;

                if (!cellUIElement.Row.Selected)
                {
                    // Clicking an unselected row replaces the selection with just that row before
                    // toggling it.
                    this.gridSpeechMagicUsers.Selected.Rows.All = new object[] { cellUIElement.Row };

                    if (IsGridEditable && cellUIElement.Row.Cells[importUser].ValueList == null)
                    {
                        cellUIElement.Row.Cells[importUser].Value = newCheckboxValue;
                        _importSpeechMagicUsersVM.UpdateDataSet();
                    }
                }
                else
                {
                    // Clicking a selected row applies the clicked row's toggled value to all
                    // selected importable rows, e.g. with three rows selected and the clicked one
                    // unchecked, all three become checked.
                    UpdateSeledtedRowsImportvalue(newCheckboxValue);
                    // Without this, the grid's own click handling would collapse the
                    // multi-selection to the clicked row.
                    _keepRowSelection = true;
                }
            }
        }

        private void gridSpeechMagicUsers_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            // Cancels a single selection change after a checkbox click, then clears the flag so
            // later clicks select normally.
            e.Cancel = _keepRowSelection;
            _keepRowSelection = false;
        }

        private void gridSpeechMagicUsers_AfterRowActivate(object sender, EventArgs e)
        {
            UpdateButtonsState();
        }

        private void gridSpeechMagicUsers_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            UpdateButtonsState();
        }

        private void UpdateButtonsState()
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(UpdateButtonsState));
            bool enableButtons = false;

            foreach (UltraGridRow row in gridSpeechMagicUsers.Selected.Rows)
            {
                // Any selected importable row is enough; an empty selection or only note rows
                // leaves both buttons disabled.
                if ((bool)row.Tag)
                {
                    enableButtons = true;
                    break;
                }
            }

            btnSelectAllForImporting.Enabled = enableButtons;
            btnChangeDefaultContext.Enabled = enableButtons;
        }

        private void UserSelectionButtonSizeChanged(object sender, EventArgs e)
        {
            // Right-aligns the buttons to the grid, e.g. grid right 500 and widths 120 and 100
            // give lefts 380 and 274, a 6-pixel gap.
            btnChangeDefaultContext.Left = gridSpeechMagicUsers.Right - btnChangeDefaultContext.Width;
            btnSelectAllForImporting.Left = btnChangeDefaultContext.Left - btnSelectAllForImporting.Width - 6;
        }

        private void btnSelectAllForImporting_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(btnSelectAllForImporting_Click));

            // Marks only the selected importable rows, not every row in the grid.
            UpdateSeledtedRowsImportvalue(true);
        }

        private void btnChangeDefaultContext_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(btnChangeDefaultContext_Click));
            // No menu is shown while users are being created.
            if (!IsGridEditable)
                return;

            // A new menu is built on each click from the view model's current contexts; each
            // item's Text is the name later written as the default context.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.ForeColor = StyleConstants.DefaultForeColor;
            foreach (var context in _importSpeechMagicUsersVM.AvailableContexts)
            {
                var menuItem = new ToolStripMenuItem();
                menuItem.Click += ChangeDefaultContextMenuItemClick;
                menuItem.Image = DrawLanguageCodeImage(this.Font, context.Language);
                menuItem.Text = context.Name;
                menu.Items.Add(menuItem);
            }

            // Opens upward and to the right from the button's top-left corner.
            menu.Show(btnChangeDefaultContext, new Point(0, -1), ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// Draws a language code into a 16 x 16 icon; null means the menu item gets no image.
        /// </summary>
        private Bitmap DrawLanguageCodeImage(Font font, LanguageId language)
        {
            try
            {
                string text = language.ToString();

                Font currentFont = font;
                Bitmap output = new Bitmap(16, 16);
                Graphics graphics = Graphics.FromImage(output);

                // This while loop adjust the size of the font relative to the width and height of the image
                while (true)
                {
                    // Shrinks the font by 0.25 points per pass until the text fits both
                    // dimensions, e.g. 9, 8.75, 8.5 and so on.
                    Size fontSize = TextRenderer.MeasureText(text, currentFont);
                    if (fontSize.Height <= output.Height && fontSize.Width <= output.Width)
                    {
                        // Centres the text, e.g. a 12 x 14 measure is drawn at (2, 1).
                        TextRenderer.DrawText(graphics, text, currentFont, new Point((16 - fontSize.Width) / 2, (16 - fontSize.Height) / 2), StyleConstants.DefaultForeColor);
                        break;
                    }

                    // If the text still does not fit once the font is below 6 points, no image is
                    // produced.
                    if (currentFont.Size < 6f)
                    {
                        // If the font size is too small (fixing for huge system font setting) we stop here.
                        return null;
                    }

                    currentFont = new Font(currentFont.FontFamily, currentFont.Size - 0.25f, currentFont.Style);
                }

                return output;
            }
            catch
            {
                // Any drawing failure also yields a menu item without an image.
                return null;
            }
        }

        private void ChangeDefaultContextMenuItemClick(object sender, EventArgs e)
        {
            if (!IsGridEditable)
                return;

            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                foreach (UltraGridRow row in this.gridSpeechMagicUsers.Selected.Rows)
                {
                    // Rows that cannot take the chosen context stay unchanged; the data set is
                    // updated once after the loop.
                    SetDefaultContextIfApplicable(row, menuItem.Text);
                }

                _importSpeechMagicUsersVM.UpdateDataSet();
            }
        }

        private void SetDefaultContextIfApplicable(UltraGridRow row, string defaultContext)
        {
            string importUserColumn = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet.UserToImport.ImportUserColumn.ColumnName;
            string defaultContextColumn = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet.UserToImport.DefaultContextColumn.ColumnName;
            string contextsColumn = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet.UserToImport.ContextsColumn.ColumnName;

            // The context must match one line of the row's Contexts cell exactly, e.g. Contexts
            // "A" and "B" on separate lines accept "B" but not "C". Rows with a note are skipped.
            if (row.Cells[importUserColumn].ValueList == null && row.Cells[contextsColumn].Value.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Any(x => x == defaultContext))
            {
                row.Cells[defaultContextColumn].Value = defaultContext;
            }
        }

        private void UpdateSeledtedRowsImportvalue(bool import)
        {
            // Covers both the select-all button and checkbox clicks on selected rows.
            if (!IsGridEditable)
                return;

            string importUserColumn = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet.UserToImport.ImportUserColumn.ColumnName;
            string contextsColumn = _importSpeechMagicUsersVM.SpeechMagicUsersDataSet.UserToImport.ContextsColumn.ColumnName;

            foreach (UltraGridRow selectedRow in gridSpeechMagicUsers.Selected.Rows)
            {
                // Selecting all on an empty row does not work
                if (selectedRow.Cells[importUserColumn].ValueList == null)
                {
                    selectedRow.Cells[importUserColumn].Value = import;
                }
            }

            // Called once after all rows are set, so the view model sees the whole change at once.
            _importSpeechMagicUsersVM.UpdateDataSet();
        }

        private void tpSelectUsers_VisibleChanged(object sender, EventArgs e)
        {
            // When the page shows and rows exist, the first row is selected, which also updates
            // the button state through AfterSelectChange.
            if (this.tpSelectUsers.Tab.Visible && this.gridSpeechMagicUsers.Rows.Count > 0)
            {
                this.gridSpeechMagicUsers.Selected.Rows.All = new object[] { this.gridSpeechMagicUsers.Rows[0] };
            }
        }

        #endregion

        #region IBasicProgressCallback Members

        private bool IsCancellationRequested
        {
            // WaitOne with a zero timeout only polls, so worker threads can check it without
            // blocking.
            get { return _cancelEvent.WaitOne(0, false); }
        }

        bool ICancelableCallback.IsCancellationRequested
        {
            get { return IsCancellationRequested; }
        }

        void ICancelableCallback.ThrowIfCancellationRequested()
        {
            if (IsCancellationRequested)
            {
                // Lets a worker stop from inside its loop; the exception is meant to end the
                // running operation.
                throw new OperationCanceledException();
            }
        }

        void IBasicProgressCallback.SetRange(int minimum, int maximum)
        {
            // Calls made after the form is disposing or disposed are dropped.
            if (!Disposing && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    try
                    {
                        // The delegate binds to the private overload, because explicit interface
                        // members cannot be called by simple name. Invoke blocks the worker until
                        // the UI thread has applied the call.
                        Invoke(new Action<int, int>(SetRange), minimum, maximum);
                    }
                    catch { }
                }
                else
                {
                    SetRange(minimum, maximum);
                }
            }
        }

        private void SetRange(int minimum, int maximum)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(SetRange), "minimum = {0}, maximum = {1}", minimum, maximum);
            this.progressBarCreateUsers.Minimum = minimum;
            this.progressBarCreateUsers.Maximum = maximum;
        }

        void IBasicProgressCallback.SetProgressLabel(string progressLabel)
        {
            if (!Disposing && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    try
                    {
                        // Same marshalling and disposal checks as SetRange.
                        Invoke(new Action<string>(SetProgressLabel), progressLabel);
                    }
                    catch { }
                }
                else
                {
                    SetProgressLabel(progressLabel);
                }
            }
        }

        private void SetProgressLabel(string progressLabel)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(SetProgressLabel), "progressLabel = {0}", progressLabel);
            // The label text is drawn on the progress bar itself.
            this.progressBarCreateUsers.Text = progressLabel;
        }

        void IBasicProgressCallback.StepTo(int progress)
        {
            if (!Disposing && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    try
                    {
                        // Same marshalling and disposal checks as SetRange.
                        Invoke(new Action<int>(StepTo), progress);
                    }
                    catch { }
                }
                else
                {
                    StepTo(progress);
                }
            }
        }

        private void StepTo(int progress)
        {
            Trace.LogEnter(nameof(FrmCreateUsersFromSpeechMagic), nameof(StepTo), "progress = {0}", progress);
            this.progressBarCreateUsers.Value = progress;
        }
        #endregion
    }
}
