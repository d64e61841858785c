/*
 * Edits a property configuration file in a WinForms window. LoadConfiguration reads the file into
 * a PropertyConfigurationData, and FillGrid copies its properties into the DSPropConfig Property
 * table that the UltraGrid is bound to. Every action (add, remove, move, type, string edit, value
 * range) first pulls grid edits back into the property objects with TakeOverGridValues, then
 * changes the objects and rebuilds the table with FillGrid. The m_bFilling and m_bShowing flags
 * keep that rebuild, and the refresh of the side controls, from marking the data dirty or
 * re-entering the change handlers. Opening, saving and closing go through AskToSavePendingChanges,
 * which reads the IsDirty flag of the loaded data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using SpeechExec.Core.UI.WinForms.Dialogs;
using ValdeZa.SpeechExec.Common.Forms;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms.Datasets;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Helper;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Resources;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Types;
using ValdeZa.SpeechExec.Shared;
using Columns = ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms.Datasets.DSPropConfig.PropertyDataTable;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms
{
    /// <summary>
    /// Main window of the dictation property configuration tool: lists the properties of a configuration
    /// file in a grid (labels, access rights, DPM mappings, custom properties and value ranges), creates,
    /// removes and orders custom properties, opens the value range dialogs for the selected property and
    /// saves the file. Without menu it is the editor the Enterprise Manager opens for a configuration.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Window caption; once a file loads, " - " and its path are appended to it.
        /// </summary>
        private const string TITLE = "Dictation Property Configuration";

        /// <summary>The grid columns each activity tab shows, besides the property name.</summary>
        private static readonly string[][] ActivityColumns =
        {
            new[] { Columns.Label },
            new[] { Columns.AuthorEdit, Columns.AuthorInput, Columns.TransEdit, Columns.TransInput },
            new[] { Columns.DPMMapping },
            new[] { Columns.Label, Columns.Type, Columns.ValueRange, Columns.StringEdit },
        };

        /// <summary>The types a custom property can have.</summary>
        private static readonly enBasicTypes[] CustomTypes =
        {
            enBasicTypes.STRING, enBasicTypes.INTEGER, enBasicTypes.FLOAT, enBasicTypes.BOOL, enBasicTypes.DATE,
            enBasicTypes.DATETIME, enBasicTypes.ENUM, enBasicTypes.MULTIENUM
        };

        /// <summary>
        /// Backs the grid. The Property table holds one row per shown property, with the property
        /// object itself in the Item column. The Enum table holds every enum list, and the enum
        /// dialog edits it directly.
        /// </summary>
        private readonly DSPropConfig m_dsPropConfig = new DSPropConfig();
        /// <summary>
        /// The loaded configuration. It is null until a file has loaded, and every action that
        /// needs it returns early on null.
        /// </summary>
        private PropertyConfigurationData m_data;
        /// <summary>
        /// An empty string means no file; OnLoad and OpenFile test for it.
        /// </summary>
        private string m_sFileName = "";
        /// <summary>
        /// True while FillGrid rebuilds the table. It stops the ColumnChanged handler from marking
        /// the data dirty and stops row activation from refreshing the side controls midway.
        /// </summary>
        private bool m_bFilling;
        /// <summary>
        /// True while ShowSelectedProperty sets the combos in code, so their SelectedIndexChanged
        /// handlers don't apply that value back to the property.
        /// </summary>
        private bool m_bShowing;

        private MenuStrip menuMain;
        private TabControl tabActivities;
        private Panel panelEdit;
        private UltraGrid gridProperties;
        private UltraButton buttonAdd, buttonRemove, buttonMoveUp, buttonMoveDown, buttonValueRange;
        private ComboBox comboType, comboStringEdit;

        /// <summary>
        /// noMenu hides the File and Help menus; the file to show then comes from
        /// DictPropertyConfFileName.
        /// </summary>
        public FrmMain(bool noMenu)
        {
            Trace.LogEnter("FrmMain", "FrmMain", "{0}", noMenu);
            InitializeComponent();
            menuMain.Visible = !noMenu;
            // Any change to a cell of the Property table marks the loaded data dirty, except the
            // rows FillGrid writes itself.
            m_dsPropConfig.Property.ColumnChanged += (s, e) => { if (!m_bFilling && m_data != null) m_data.IsDirty = true; };
        }

        /// <summary>
        /// The configuration file: set before the form shows, it is opened when the form loads.
        /// </summary>
        public string DictPropertyConfFileName
        {
            get { return m_sFileName; }
            // Null is stored as an empty string, which the rest of the form reads as no file.
            set { m_sFileName = value ?? ""; }
        }

        /// <summary>
        /// Builds the controls in code. The grid and a right-hand button panel share panelEdit, a
        /// single control that is moved into whichever tab is selected, so all four tabs show the
        /// same grid with different columns.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = TITLE;
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            menuMain = new MenuStrip { Name = "menuMain" };
            var menuFile = new ToolStripMenuItem(Strings.MNU_FILE);
            menuFile.DropDownItems.Add(new ToolStripMenuItem(Strings.MNU_FILE_OPEN, null, (s, e) => OpenFile()) { Name = "menuFileOpen" });
            menuFile.DropDownItems.Add(new ToolStripMenuItem(Strings.MNU_FILE_SAVE, null, (s, e) => SaveFile()) { Name = "menuFileSave" });
            menuFile.DropDownItems.Add(new ToolStripMenuItem(Strings.MNU_FILE_SAVE_AS, null, (s, e) => SaveFileAs()) { Name = "menuFileSaveAs" });
            menuFile.DropDownItems.Add(new ToolStripMenuItem(Strings.MNU_FILE_EXIT, null, (s, e) => Close()) { Name = "menuFileExit" });
            var menuHelp = new ToolStripMenuItem(Strings.MNU_HELP);
            menuHelp.DropDownItems.Add(new ToolStripMenuItem(Strings.MNU_HELP_HELP, null, (s, e) => Help.I.Show(HelpIDs.IDH_SPEECHEXEC_WELCOME)));
            menuHelp.DropDownItems.Add(new ToolStripMenuItem(Strings.MNU_HELP_ABOUT, null, (s, e) => { using (var about = new FrmAboutBoxBase()) about.ShowDialog(this); }));
            menuMain.Items.AddRange(new ToolStripItem[] { menuFile, menuHelp });

            gridProperties = new UltraGrid { Name = "gridProperties", Dock = DockStyle.Fill, DataSource = m_dsPropConfig.Property };
            gridProperties.AfterRowActivate += (s, e) => ShowSelectedProperty();
            gridProperties.DoubleClickCell += (s, e) => { if (e.Cell.Column.Key == Columns.ValueRange) EditValueRange(); };

            buttonAdd = NewButton("buttonAdd", Strings.ADD_BUTTON_CAPTION, 0, (s, e) => AddCustomProperty());
            buttonRemove = NewButton("buttonRemove", "Remove", 1, (s, e) => RemoveCustomProperty());
            buttonMoveUp = NewButton("buttonMoveUp", "", 2, (s, e) => MoveSelectedProperty(-1));
            buttonMoveUp.Appearance.Image = Properties.Resources.Up;
            buttonMoveDown = NewButton("buttonMoveDown", "", 3, (s, e) => MoveSelectedProperty(+1));
            buttonMoveDown.Appearance.Image = Properties.Resources.Down;
            buttonValueRange = NewButton("buttonValueRange", Strings.COLUMN_VALUERANGE + "...", 4, (s, e) => EditValueRange());
            comboType = new ComboBox { Name = "comboType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 190), Width = 140 };
            comboType.Items.AddRange(CustomTypes.Cast<object>().ToArray());
            comboType.SelectedIndexChanged += (s, e) => ChangeSelectedProperty(item => SetType(item, (enBasicTypes)comboType.SelectedItem));
            comboStringEdit = new ComboBox { Name = "comboStringEdit", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 250), Width = 140 };
            comboStringEdit.Items.AddRange(new object[] { Strings.StringEditTypeSimple, Strings.StringEditTypeEditableList, Strings.StringEditTypeReadOnlyList });
            comboStringEdit.SelectedIndexChanged += (s, e) => ChangeSelectedProperty(item => SetStringEdit(item, (enStringEditTypes)comboStringEdit.SelectedIndex));
            var panelButtons = new Panel { Dock = DockStyle.Right, Width = 160 };
            panelButtons.Controls.AddRange(new Control[]
            {
                buttonAdd, buttonRemove, buttonMoveUp, buttonMoveDown, buttonValueRange,
                new Label { Text = Strings.COLUMN_TYPE, Location = new Point(8, 170), AutoSize = true }, comboType,
                new Label { Text = Strings.COLUMN_STRING_SIMPLEEDIT, Location = new Point(8, 230), AutoSize = true }, comboStringEdit
            });
            panelEdit = new Panel { Dock = DockStyle.Fill };
            panelEdit.Controls.Add(gridProperties);
            panelEdit.Controls.Add(panelButtons);

            tabActivities = new TabControl { Name = "tabActivities", Dock = DockStyle.Fill };
            foreach (string activity in new[] { Strings.ACTIVITY_LABELS, Strings.ACTIVITY_RIGHTS, Strings.ACTIVITY_MAPPINGS, Strings.ACTIVITY_CUSTOM })
            {
                tabActivities.TabPages.Add(new TabPage(activity));
            }
            tabActivities.SelectedIndexChanged += (s, e) => ShowActivity();
            tabActivities.SelectedTab.Controls.Add(panelEdit);

            Controls.Add(tabActivities);
            Controls.Add(menuMain);
            MainMenuStrip = menuMain;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Stacks buttons 32 pixels apart from y = 8: position 0 sits at 8 and position 4 (the
        /// value range button) at 136, leaving room for the type and string edit labels and combos
        /// from 170 down.
        /// </summary>
        private static UltraButton NewButton(string name, string text, int position, EventHandler click)
        {
            var button = new UltraButton { Name = name, Text = text, Location = new Point(8, 8 + position * 32), Size = new Size(140, 26) };
            button.Click += click;
            return button;
        }

        #region Form events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Places panelEdit in the selected tab and sets up that tab's columns before any file
            // is loaded.
            ShowActivity();
            // An empty name leaves the form blank until a file is opened from the menu.
            if (m_sFileName != "")
            {
                LoadConfiguration(m_sFileName);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Keeps a cancel already set by the base class or other handlers, and adds one when
            // the user cancels the save question or saving fails.
            e.Cancel = e.Cancel || !AskToSavePendingChanges();
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // F1 always shows the same help topic; Handled stops the event from going further.
            Help.I.Show(HelpIDs.IDH_SPEECHEXEC_WELCOME);
            hevent.Handled = true;
        }

        #endregion

        #region File

        /// <summary>
        /// Reads a configuration file and shows its properties; a file that can't be read is reported and the
        /// configuration shown before stays.
        /// </summary>
        internal bool LoadConfiguration(string sFileName)
        {
            Trace.LogEnter("FrmMain", "LoadConfiguration", "{0}", sFileName);
            // Loads into a new object, so a failing Load leaves m_data, the file name and the grid
            // as they were.
            var data = new PropertyConfigurationData();
            try
            {
                data.Load(sFileName);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(this, string.Format(Strings.MSG_ERROR_BAD_DICT_PROP_CONFIG_FILE, sFileName, ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Only now does the new data replace the old; FillGrid(null) then selects the first
            // row.
            m_data = data;
            m_sFileName = sFileName;
            Text = TITLE + " - " + sFileName;
            FillGrid(null);
            return true;
        }

        private void OpenFile()
        {
            // Pending changes are settled first; Cancel, or a failed save, leaves the current file
            // open.
            if (!AskToSavePendingChanges())
            {
                return;
            }
            // The dialog starts in the current file's folder, or with no folder when none is
            // loaded.
            using (OpenFileDialog dialog = FileDialogHelper.getOpenFileDialog(m_sFileName == "" ? "" : Path.GetDirectoryName(m_sFileName), Strings.TEXT_FILE_EXTENSION_FILTER_NAME + " (*.xml)|*.xml"))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadConfiguration(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the shown configuration to its file.
        /// </summary>
        internal bool SaveFile()
        {
            Trace.LogEnter("FrmMain", "SaveFile");
            // With nothing loaded there is nothing to save, and false is returned as for a failed
            // save.
            if (m_data == null)
            {
                return false;
            }
            try
            {
                // Grid edits still only in the table are copied into the property objects first,
                // or Save would write the values from before them. An invalid custom name is
                // reverted here and the rest is still saved.
                TakeOverGridValues();
                m_data.Save();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            MessageBox.Show(this, Strings.MSG_SAVE_SUCCESS, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        /// <summary>
        /// Writes the shown configuration to another file, which is then the one shown: the file is copied
        /// there and the properties, their order and the DPM mappings are saved into the copy.
        /// </summary>
        private void SaveFileAs()
        {
            if (m_data == null)
            {
                return;
            }
            using (SaveFileDialog dialog = FileDialogHelper.getSaveFileDialog(Path.GetDirectoryName(m_sFileName), Strings.TEXT_FILE_EXTENSION_FILTER_NAME + " (*.xml)|*.xml"))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                TakeOverGridValues();
                PropertyConfigurationData current = m_data;
                // Full paths are compared case-insensitively, so choosing the current file under
                // another spelling just saves it in place.
                if (!string.Equals(Path.GetFullPath(dialog.FileName), Path.GetFullPath(m_sFileName), StringComparison.OrdinalIgnoreCase))
                {
                    // The copy starts from the file as it is on disk and overwrites the target.
                    // The order and mappings held in memory by current are then applied to the
                    // copy.
                    File.Copy(m_sFileName, dialog.FileName, true);
                    var copy = new PropertyConfigurationData();
                    copy.Load(dialog.FileName);
                    // The current order is handed over as an ArrayList of current's property
                    // objects.
                    copy.ReorderProperties(new ArrayList(current.Properties));
                    // The copy's mappings are cleared, and each pair from current is created again
                    // in it.
                    copy.ClearDPM2Mappings();
                    foreach (IDPM2MappingInfo mapping in current.Mappings)
                    {
                        copy.CreateDPM2Map(mapping.sNonDPM2Property, mapping.sMappedDPM2Property);
                    }
                    // m_data, the file name and the caption switch to the copy before SaveFile
                    // below writes it.
                    m_data = copy;
                    m_sFileName = dialog.FileName;
                    Text = TITLE + " - " + m_sFileName;
                }
                SaveFile();
            }
        }

        /// <summary>
        /// Asks whether pending changes are saved first; false when the user cancels (or saving fails).
        /// </summary>
        private bool AskToSavePendingChanges()
        {
            // When nothing is loaded or nothing has changed, no question is needed.
            if (m_data == null || !m_data.IsDirty)
            {
                return true;
            }
            switch (MessageBox.Show(this, Strings.MSG_SAVE_CHANGES_QUESTION, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    // Yes lets the caller go on only if the save succeeds.
                    return SaveFile();
                case DialogResult.No:
                    // No clears the dirty mark so the same changes are not asked about again; the
                    // edits themselves stay in memory.
                    m_data.IsDirty = false;
                    return true;
                default:
                    // Cancel, or closing the box, stops the calling action.
                    return false;
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Shows the configuration's properties (those always hidden left out) in their order, with the
        /// enum lists in the table the enum dialog edits, and selects the given property.
        /// </summary>
        private void FillGrid(IDictationPropertyInformation select)
        {
            // Set for the whole rebuild, so the handlers keyed to it stay quiet; the finally block
            // resets it even when a row throws.
            m_bFilling = true;
            try
            {
                m_dsPropConfig.Property.Clear();
                m_dsPropConfig.Enum.Clear();
                foreach (IDictationPropertyInformation item in m_data.Properties)
                {
                    // Each enum identifier is added once, from the first property that uses it.
                    // This happens before the hidden check, so lists of always-hidden properties
                    // still reach the enum dialog. A null value list becomes an empty one.
                    if (!string.IsNullOrEmpty(item.EnumIdentifier) && m_dsPropConfig.Enum.FindByEnumIdentifier(item.EnumIdentifier) == null)
                    {
                        m_dsPropConfig.Enum.AddEnumRow(item.EnumIdentifier, item.Type == enBasicTypes.MULTIENUM).EnumValues = item.EnumValues ?? new IEnumDescription[0];
                    }
                    if (DictPropHelper.AlwaysHiddenPropertyIDs.Contains(item.PropertyIdentifier))
                    {
                        continue;
                    }
                    // All DPM names mapped to this property are collected; two mappings, for
                    // example, show as "A, B".
                    string[] mappedTo = m_data.Mappings.Where(m => m.sNonDPM2Property == item.PropertyIdentifier).Select(m => m.sMappedDPM2Property).ToArray();
                    // Values go in by position and must follow the column order of the Property
                    // table. The string edit text is the combo item at the enum's numeric value,
                    // and the property object itself goes last, into the Item column.
                    m_dsPropConfig.Property.Rows.Add(item.PropertyIdentifier, item.DisplayName, item.Type.ToString(), GetValueRangeText(item),
                        item.Type == enBasicTypes.STRING ? comboStringEdit.Items[(int)item.StringSimpleEdit].ToString() : "",
                        item.EditableByAuthor, item.RequiredByAuthor, item.EditableByTranscriptionist, item.RequiredByTranscriptionist,
                        string.Join(", ", mappedTo), item);
                }
                // Cell locks belong to rows, so they are set again on the new rows.
                LockCells();
                // Rows are matched by reference to the given property. With no match, or with
                // null, the first row is chosen; with no rows, none is.
                UltraGridRow selected = gridProperties.Rows.Find(r => r.Cells[Columns.Item].Value == select) ?? (gridProperties.Rows.Count > 0 ? gridProperties.Rows[0] : null);
                selected?.Activate();
            }
            finally
            {
                m_bFilling = false;
            }
            // Called once after the flag is off, since that flag made it ignore the Activate
            // above.
            ShowSelectedProperty();
        }

        /// <summary>
        /// Shows the columns of the selected activity tab; only names, labels and rights are edited in the grid.
        /// </summary>
        private void ShowActivity()
        {
            // Moves the one shared panel into the newly selected tab page.
            tabActivities.SelectedTab.Controls.Add(panelEdit);
            // Until the table's columns are bound there is nothing to lay out.
            if (gridProperties.DisplayLayout.Bands.Count == 0)
            {
                return;
            }
            // SelectedIndex is -1 when no tab is selected, and Math.Max then falls back to the
            // first tab's columns. The tab order matches ActivityColumns: labels, rights,
            // mappings, custom.
            string[] shown = ActivityColumns[Math.Max(0, tabActivities.SelectedIndex)];
            foreach (UltraGridColumn column in gridProperties.DisplayLayout.Bands[0].Columns)
            {
                // The name column is always shown; the Item column, which is in no list, stays
                // hidden.
                column.Hidden = column.Key != Columns.Identifier && !shown.Contains(column.Key);
                // The rights columns get 130 pixels and all others 200.
                column.Width = ActivityColumns[1].Contains(column.Key) ? 130 : 200;
                column.Header.Caption = ColumnCaption(column.Key);
                // Type, value range, string edit and mapping cells are not edited in the grid;
                // type, string edit and value range change through the side controls and dialogs.
                bool editable = column.Key == Columns.Identifier || column.Key == Columns.Label || ActivityColumns[1].Contains(column.Key);
                column.CellActivation = editable ? Activation.AllowEdit : Activation.NoEdit;
            }
            // Column settings come first, then the per-row locks are applied again.
            LockCells();
        }

        /// <summary>
        /// Only custom properties are renamed, and the rights of some properties are fixed.
        /// </summary>
        private void LockCells()
        {
            // Each row holds its property object in the Item column, and that object's
            // CustomProperty flag decides whether the name cell can be edited.
            foreach (UltraGridRow row in gridProperties.Rows)
            {
                var item = (IDictationPropertyInformation)row.Cells[Columns.Item].Value;
                row.Cells[Columns.Identifier].Activation = item.CustomProperty ? Activation.AllowEdit : Activation.NoEdit;
                // For the IDs in AlwaysLockedRightsPropertyIDs, all four rights cells are
                // read-only whichever tab shows them.
                if (DictPropHelper.AlwaysLockedRightsPropertyIDs.Contains(item.PropertyIdentifier))
                {
                    foreach (string column in ActivityColumns[1])
                    {
                        row.Cells[column].Activation = Activation.NoEdit;
                    }
                }
            }
        }

        /// <summary>
        /// Unknown keys, such as Item, keep the key itself as the caption.
        /// </summary>
        private static string ColumnCaption(string key)
        {
            switch (key)
            {
                case Columns.Identifier: return Strings.COLUMN_SPEECHEXEC_PROPERTY_NAME;
                case Columns.Label: return Strings.COLUMN_LABEL;
                case Columns.Type: return Strings.COLUMN_TYPE;
                case Columns.ValueRange: return Strings.COLUMN_VALUERANGE;
                case Columns.StringEdit: return Strings.COLUMN_STRING_SIMPLEEDIT;
                case Columns.AuthorEdit: return Strings.COLUMN_AUTHOREDIT;
                case Columns.AuthorInput: return Strings.COLUMN_AUTHORINPUT;
                case Columns.TransEdit: return Strings.COLUMN_TRANSEDIT;
                case Columns.TransInput: return Strings.COLUMN_TRANSINPUT;
                case Columns.DPMMapping: return Strings.COLUMN_DPM_PROPERTY_NAME;
                default: return key;
            }
        }

        /// <summary>
        /// Null when no row is active or the active row's Item cell holds no property.
        /// </summary>
        private IDictationPropertyInformation SelectedProperty
        {
            get { return gridProperties.ActiveRow?.Cells[Columns.Item].Value as IDictationPropertyInformation; }
        }

        /// <summary>
        /// Enables what the selected property allows: removing, type and string edit of custom properties.
        /// </summary>
        private void ShowSelectedProperty()
        {
            // FillGrid calls this once at its end; row activations during the rebuild are skipped.
            if (m_bFilling)
            {
                return;
            }
            IDictationPropertyInformation item = SelectedProperty;
            bool custom = item != null && item.CustomProperty;
            // Setting SelectedItem and SelectedIndex below raises the combos' change events;
            // m_bShowing makes ChangeSelectedProperty ignore them.
            m_bShowing = true;
            buttonRemove.Enabled = custom;
            comboType.Enabled = custom;
            // A type not in CustomTypes leaves the combo empty rather than showing some other
            // type.
            comboType.SelectedItem = item == null || !CustomTypes.Contains(item.Type) ? null : (object)item.Type;
            comboStringEdit.Enabled = custom && item.Type == enBasicTypes.STRING;
            // The index is the enStringEditTypes value, matching the item order of
            // comboStringEdit; -1 clears the combo for non-string properties.
            comboStringEdit.SelectedIndex = item != null && item.Type == enBasicTypes.STRING ? (int)item.StringSimpleEdit : -1;
            // Any selected property can open the value range action; EditValueRange reports the
            // types that have no range.
            buttonValueRange.Enabled = item != null;
            m_bShowing = false;
        }

        /// <summary>
        /// Hands what was edited in the grid (names of custom properties, labels, rights) to the properties;
        /// a custom property's name that is empty, taken or holds an underscore or a hyphen is refused.
        /// </summary>
        private void TakeOverGridValues()
        {
            // Commits the cell being edited to the table, so its value is read too.
            gridProperties.UpdateData();
            foreach (DataRowView view in m_dsPropConfig.Property.DefaultView)
            {
                var item = (IDictationPropertyInformation)view[Columns.Item];
                // A missing name becomes "", and surrounding spaces are trimmed.
                string identifier = ((view[Columns.Identifier] as string) ?? "").Trim();
                if (item.CustomProperty && identifier != item.PropertyIdentifier)
                {
                    // For example, renaming a custom property to "My-Field", or to the name of any
                    // existing property, shows the message and restores the old name in the cell.
                    // The other values of that row are still taken over.
                    if (identifier == "" || identifier.IndexOfAny(new[] { '_', '-' }) >= 0 || m_data.GetProperty(identifier) != null)
                    {
                        MessageBox.Show(this, string.Format(Strings.MSG_INVALID_CUSTOM_PROPERTY, identifier), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        view[Columns.Identifier] = item.PropertyIdentifier;
                    }
                    else
                    {
                        item.PropertyIdentifier = identifier;
                    }
                }
                // Labels and rights are taken from every row, whether the property is custom or
                // not.
                item.DisplayName = view[Columns.Label] as string ?? "";
                item.EditableByAuthor = (bool)view[Columns.AuthorEdit];
                item.RequiredByAuthor = (bool)view[Columns.AuthorInput];
                item.EditableByTranscriptionist = (bool)view[Columns.TransEdit];
                item.RequiredByTranscriptionist = (bool)view[Columns.TransInput];
            }
        }

        /// <summary>
        /// Applies a change to the selected property and shows the result.
        /// </summary>
        private void ChangeSelectedProperty(Action<IDictationPropertyInformation> change)
        {
            IDictationPropertyInformation item = SelectedProperty;
            // Does nothing when no row is selected or while ShowSelectedProperty is setting the
            // combos.
            if (item == null || m_bShowing)
            {
                return;
            }
            // Grid edits are stored in the objects before FillGrid rebuilds the table from those
            // objects, which would otherwise drop them.
            TakeOverGridValues();
            change(item);
            m_data.IsDirty = true;
            // The rebuild reselects the changed property and refreshes its side controls.
            FillGrid(item);
        }

        #endregion

        #region Custom properties and order

        /// <summary>
        /// Creates a custom string property with the first free default name and selects it.
        /// </summary>
        private void AddCustomProperty()
        {
            if (m_data == null)
            {
                return;
            }
            TakeOverGridValues();
            // Tries the resource strings DEF_NAME_1 to DEF_NAME_38 in order, using each label
            // without spaces as the identifier. The first identifier not yet used is taken; if all
            // are used, nothing is added.
            for (int i = 1; i <= 38; i++)
            {
                string label = Strings.ResourceManager.GetString("DEF_NAME_" + i, Strings.Culture);
                string identifier = label.Replace(" ", "");
                if (m_data.GetProperty(identifier) != null)
                {
                    continue;
                }
                // The new property starts as a simple string with no enum list and no range,
                // editable by both author and transcriptionist.
                IDictationPropertyInformation item = m_data.CreateCustomProperty(identifier);
                item.DisplayName = label;
                item.CustomProperty = true;
                item.Type = enBasicTypes.STRING;
                item.StringSimpleEdit = enStringEditTypes.Simple;
                item.EnumIdentifier = "";
                item.Min = double.NaN;
                item.Max = double.NaN;
                item.EditableByAuthor = true;
                item.EditableByTranscriptionist = true;
                item.DisplayedDirectly = true;
                m_data.IsDirty = true;
                // The grid is rebuilt with the new property selected.
                FillGrid(item);
                return;
            }
        }

        private void RemoveCustomProperty()
        {
            IDictationPropertyInformation item = SelectedProperty;
            // Only a selected custom property is removed, and only after the user answers Yes.
            if (item == null || !item.CustomProperty
                || MessageBox.Show(this, string.Format(Strings.MSG_DELETE_QUESTION, item.PropertyIdentifier, item.DisplayName), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // Grid edits are taken over before deleting, so edits in other rows survive the
            // rebuild.
            TakeOverGridValues();
            m_data.DeleteCustomProperty(item.PropertyIdentifier);
            m_data.IsDirty = true;
            FillGrid(null);
        }

        /// <summary>
        /// Moves the selected property before (-1) or after (+1) its shown neighbour; the properties that are
        /// always hidden keep their places.
        /// </summary>
        private void MoveSelectedProperty(int step)
        {
            IDictationPropertyInformation item = SelectedProperty;
            if (item == null)
            {
                return;
            }
            TakeOverGridValues();
            // Works on the full property list, hidden properties included, since the grid rows
            // leave those out.
            List<IDictationPropertyInformation> order = m_data.Properties.ToList();
            int index = order.IndexOf(item);
            int other = index + step;
            // Hidden properties are stepped over. With [A, H, B] and H always hidden, moving B up
            // (-1) checks index 1, skips H to reach index 0 and swaps A and B, giving [B, H, A].
            while (other >= 0 && other < order.Count && DictPropHelper.AlwaysHiddenPropertyIDs.Contains(order[other].PropertyIdentifier))
            {
                other += step;
            }
            // If there is no visible neighbour in that direction, the order stays unchanged.
            if (other < 0 || other >= order.Count)
            {
                return;
            }
            // Only the two properties swap places.
            order[index] = order[other];
            order[other] = item;
            m_data.ReorderProperties(new ArrayList(order));
            m_data.IsDirty = true;
            FillGrid(item);
        }

        private static void SetType(IDictationPropertyInformation item, enBasicTypes type)
        {
            // Selecting the current type again keeps the value range and enum list.
            if (item.Type == type)
            {
                return;
            }
            item.Type = type;
            // Any other type drops what belonged to the old one: the string edit kind, the enum
            // list and the min and max.
            item.StringSimpleEdit = enStringEditTypes.Simple;
            item.EnumIdentifier = "";
            item.EnumValues = null;
            item.Min = double.NaN;
            item.Max = double.NaN;
        }

        private static void SetStringEdit(IDictationPropertyInformation item, enStringEditTypes edit)
        {
            // Any change of edit kind drops the enum list and Max; Min is left as it was.
            item.StringSimpleEdit = edit;
            item.EnumIdentifier = "";
            item.EnumValues = null;
            item.Max = double.NaN;
        }

        #endregion

        #region Value ranges

        /// <summary>
        /// Gives the text of the value range cell: the enum identifier for list types, the min and
        /// max for types DictPropHelper enables a range for, or a string's maximum length.
        /// </summary>
        private static string GetValueRangeText(IDictationPropertyInformation item)
        {
            if (HasEnumList(item))
            {
                return item.EnumIdentifier;
            }
            if (DictPropHelper.IsValueRangeEnabled(item.Type))
            {
                // Either bound may be NaN. For example, Min 1 and Max NaN hand "1" and "" on, and
                // with both NaN the cell is empty.
                return double.IsNaN(item.Min) && double.IsNaN(item.Max) ? "" : DictPropHelper.GetValueRangeText(RangeText(item.Min), RangeText(item.Max));
            }
            // int.MinValue marks a string without a maximum length and shows as empty; a maximum
            // of 40 shows as "40".
            return item.Type == enBasicTypes.STRING && item.StringMaxLength != int.MinValue ? item.StringMaxLength.ToString() : "";
        }

        private static string RangeText(double value)
        {
            // NaN, which means no bound, becomes empty text.
            return double.IsNaN(value) ? "" : value.ToString();
        }

        private static bool HasEnumList(IDictationPropertyInformation item)
        {
            // Strings edited through a list, editable or read-only, use an enum list just like
            // ENUM and MULTIENUM.
            return item.Type == enBasicTypes.ENUM || item.Type == enBasicTypes.MULTIENUM
                || (item.Type == enBasicTypes.STRING && item.StringSimpleEdit != enStringEditTypes.Simple);
        }

        /// <summary>
        /// Opens the range dialog of the selected property's type: the enum list, the minimum and maximum of
        /// a number, or the maximum length of a string.
        /// </summary>
        private void EditValueRange()
        {
            IDictationPropertyInformation item = SelectedProperty;
            if (item == null)
            {
                return;
            }
            // Pending grid edits are taken over before the dialog opens, since a change ends in
            // FillGrid.
            TakeOverGridValues();
            bool changed;
            // The enum check comes first, so a string with a list edit kind opens the enum dialog
            // rather than the length dialog.
            if (HasEnumList(item))
            {
                changed = EditEnumRange(item);
            }
            else if (DictPropHelper.IsValueRangeEnabled(item.Type))
            {
                changed = EditNumberRange(item);
            }
            else if (item.Type == enBasicTypes.STRING)
            {
                changed = EditStringRange(item);
            }
            else
            {
                MessageBox.Show(this, string.Format(Strings.MSG_RANGE_NOT_AVAILABLE, item.DisplayName), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A cancelled or unchanged dialog leaves the dirty flag and the grid as they are.
            if (changed)
            {
                m_data.IsDirty = true;
                FillGrid(item);
            }
        }

        /// <summary>
        /// The enum dialog edits the table of all enum lists; the list chosen there becomes the property's,
        /// and every property with that list gets its new items.
        /// </summary>
        private bool EditEnumRange(IDictationPropertyInformation item)
        {
            using (var dialog = new EnumValueRangeDlg())
            {
                dialog.IsMultiEnum = item.Type == enBasicTypes.MULTIENUM;
                // The dialog works on the shared Enum table, starting at the property's list; a
                // null identifier is passed as empty.
                dialog.SetEnumData(m_dsPropConfig.Enum, item.EnumIdentifier ?? "");
                dialog.EditEnabled = true;
                // Cancel, or OK without changes, leaves the property untouched.
                if (dialog.ShowDialog(this) != DialogResult.OK || !dialog.ValueChanged)
                {
                    return false;
                }
                item.EnumIdentifier = dialog.EnumName;
                // The dialog may have changed any list in the table, so each list's values go to
                // every property using it, hidden ones included.
                foreach (DSPropConfig.EnumRow row in m_dsPropConfig.Enum.Rows)
                {
                    foreach (IDictationPropertyInformation property in m_data.Properties.Where(p => p.EnumIdentifier == row.EnumIdentifier))
                    {
                        property.EnumValues = row.EnumValues;
                    }
                }
                return true;
            }
        }

        private bool EditNumberRange(IDictationPropertyInformation item)
        {
            // The bounds are shown as text, empty for NaN.
            using (var dialog = new IntegerValueRangeDlg { Min = RangeText(item.Min), Max = RangeText(item.Max) })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                // An empty field means no bound and is stored as NaN; any other text is converted
                // with Convert.ToInt32.
                item.Min = dialog.Min == "" ? double.NaN : Convert.ToInt32(dialog.Min);
                item.Max = dialog.Max == "" ? double.NaN : Convert.ToInt32(dialog.Max);
                return true;
            }
        }

        /// <summary>
        /// The string dialog takes any text: it stays open until its maximum length is empty (no limit) or a
        /// number not below zero.
        /// </summary>
        private bool EditStringRange(IDictationPropertyInformation item)
        {
            // int.MinValue, meaning no limit, is shown as an empty field.
            using (var dialog = new StringValueRangeDlg { MaxLength = item.StringMaxLength == int.MinValue ? "" : item.StringMaxLength.ToString() })
            {
                dialog.FormClosing += (s, e) =>
                {
                    int length;
                    // Only an OK close is checked; a cancelled dialog closes whatever it holds.
                    // For example, "-3" or "abc" shows the message and keeps the dialog open,
                    // while "" or "0" lets it close.
                    if (dialog.DialogResult == DialogResult.OK && dialog.MaxLength != "" && (!int.TryParse(dialog.MaxLength, out length) || length < 0))
                    {
                        MessageBox.Show(dialog, Common.Resources.CommonStrings.MESSAGE_ENTER_A_VALUE, dialog.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        e.Cancel = true;
                    }
                };
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                // The text passed the check above, so it is either empty, stored as int.MinValue,
                // or parses to a length of zero or more.
                item.StringMaxLength = dialog.MaxLength == "" ? int.MinValue : int.Parse(dialog.MaxLength);
                return true;
            }
        }

        #endregion
    }
}
