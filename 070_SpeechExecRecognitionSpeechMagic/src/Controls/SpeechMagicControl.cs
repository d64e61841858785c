/*
 * Builds the SpeechMagic editor view in code: a top tool strip, a hidden property panel, an
 * RtfEditorBox filling the rest and a zoom control at the bottom. Setting DataContext rebinds
 * everything. The save and jump point buttons and the property panel apply only to an autotext
 * editor model, whose AutotextProperties are bound to the name, context and phonetic fields. Zoom
 * is kept in step by hand: DataContext copies the model's factor to the zoom control and editor,
 * and zoom control changes go to the editor and back to the model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.UI.Properties;
using SpeechExec.Recognition.SpeechMagic.UI.ViewModels;
using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.SpeechMagic.UI.Controls
{
    /// <summary>
    /// The content of a SpeechMagic editor window: the toolbar (save and insert jump point for an
    /// autotext, close), the zoom, the autotext's properties (name, context, phonetic transcription)
    /// when the model shows them, and the text editor the session writes into.
    /// </summary>
    public class SpeechMagicControl : UserControl
    {
        private readonly ToolStrip _toolStrip;
        private readonly ToolStripButton _btnSave;
        private readonly ToolStripButton _btnJumpPoint;
        private readonly ToolStripButton _btnClose;
        private readonly ZoomControl _zoomControl;
        private readonly TableLayoutPanel _propertiesPanel;
        private readonly TextBox _txtName;
        private readonly ComboBox _cmbContext;
        private readonly TextBox _txtPhonetic;
        private readonly RtfEditorBox _editor;
        private SpeechMagicEditorVMBase _dataContext;

        public SpeechMagicControl()
        {
            _btnSave = new ToolStripButton(Resources.ToolSave) { Name = "btnSave" };
            _btnJumpPoint = new ToolStripButton(Resources.ToolInsertJumpPoint) { Name = "btnJumpPoint" };
            _btnClose = new ToolStripButton(Resources.ToolClose) { Name = "btnClose" };
            _toolStrip = new ToolStrip(_btnSave, _btnJumpPoint, new ToolStripSeparator(), _btnClose) { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            _btnSave.Click += (s, e) => Save();
            // Only an autotext editor has jump points; with any other model, or none, the click
            // does nothing.
            _btnJumpPoint.Click += (s, e) => (_dataContext as SpeechMagicAutotextEditorVM)?.InsertJumpPoint();
            // Closing is left to the model's Close command; the control itself closes nothing.
            _btnClose.Click += (s, e) => _dataContext?.ExecuteCommand(Command.Close, false);

            _zoomControl = new ZoomControl { Dock = DockStyle.Bottom };
            // Applies the zoom the user picks to the editor and, when a model is set, stores it
            // there too.
            _zoomControl.ZoomFactorChanged += (s, e) =>
            {
                _editor.ZoomFactor = (float)_zoomControl.ZoomFactor;
                if (_dataContext != null) _dataContext.RtfZoomFactor = _zoomControl.ZoomFactor;
            };

            _txtName = new TextBox { Name = "txtName", Dock = DockStyle.Fill };
            _cmbContext = new ComboBox { Name = "cmbContext", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            _txtPhonetic = new TextBox { Name = "txtPhonetic", Dock = DockStyle.Fill };
            // Stays hidden until DataContext gets an autotext editor whose model wants the panel;
            // AutoSize lets the three rows set its height.
            _propertiesPanel = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, RowCount = 3, AutoSize = true, Visible = false };
            _propertiesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _propertiesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Rows 0 to 2 hold name, context and phonetic transcription. Each label sits in the
            // auto-sized column 0 and each field in column 1, which takes the rest of the width.
            AddRow(Resources.LabelAutotextName, _txtName, 0);
            AddRow(Resources.LabelAutotextContext, _cmbContext, 1);
            AddRow(Resources.LabelPhoneticTranscription, _txtPhonetic, 2);

            _editor = new RtfEditorBox { Name = "editor", Dock = DockStyle.Fill, AcceptsTab = true };

            // Docked controls added later are laid out first. The tool strip therefore takes the
            // top edge and the zoom control the bottom, the panel sits under the tool strip, and
            // the editor fills the rest.
            Controls.Add(_editor);
            Controls.Add(_propertiesPanel);
            Controls.Add(_zoomControl);
            Controls.Add(_toolStrip);
            Size = new Size(600, 420);
        }

        /// <summary>The editor the session writes the document into.</summary>
        public IRtfEditor RtfEditor => _editor;

        public SpeechMagicEditorVMBase DataContext
        {
            get => _dataContext;
            set
            {
                // Old bindings are cleared first so the fields do not stay tied to the previous
                // model's properties. Setting null also hides save and jump point but leaves the
                // panel and zoom as they were.
                _txtName.DataBindings.Clear();
                _cmbContext.DataBindings.Clear();
                _txtPhonetic.DataBindings.Clear();
                _dataContext = value;
                var autotextEditor = value as SpeechMagicAutotextEditorVM;
                _btnSave.Visible = _btnJumpPoint.Visible = autotextEditor != null;
                if (value == null) return;

                // The zoom control takes the model's factor first and the editor copies the
                // control's value, so both show the same factor.
                _zoomControl.ZoomFactor = value.RtfZoomFactor;
                _editor.ZoomFactor = (float)_zoomControl.ZoomFactor;
                _propertiesPanel.Visible = autotextEditor != null && value.IsDictationPropertyPanelVisible;
                if (autotextEditor != null)
                {
                    var properties = autotextEditor.AutotextProperties;
                    // The items are reloaded before SelectedItem is bound, so the binding can
                    // select the model's ContextName among them.
                    _cmbContext.Items.Clear();
                    _cmbContext.Items.AddRange(properties.Contexts);
                    // OnPropertyChanged writes each edit to the properties as it is typed or
                    // picked, not only when the field loses focus.
                    _txtName.DataBindings.Add(nameof(TextBox.Text), properties, nameof(properties.Name), false, DataSourceUpdateMode.OnPropertyChanged);
                    _cmbContext.DataBindings.Add(nameof(ComboBox.SelectedItem), properties, nameof(properties.ContextName), false, DataSourceUpdateMode.OnPropertyChanged);
                    _txtPhonetic.DataBindings.Add(nameof(TextBox.Text), properties, nameof(properties.PhoneticTranscription), false, DataSourceUpdateMode.OnPropertyChanged);
                }
            }
        }

        public void ApplyToolTips(IToolTipProvider toolTipProvider)
        {
            // The tool tips are the buttons' own texts; the provider is only passed on to the zoom
            // control.
            _btnSave.ToolTipText = Resources.ToolSave;
            _btnJumpPoint.ToolTipText = Resources.ToolInsertJumpPoint;
            _btnClose.ToolTipText = Resources.ToolClose;
            _zoomControl.ApplyToolTips(toolTipProvider);
        }

        private void Save()
        {
            var autotextEditor = _dataContext as SpeechMagicAutotextEditorVM;
            // A false return from Save means the save failed. The warning shows the model's
            // LastError, takes the form's caption as its title and is owned by the form.
            if (autotextEditor != null && !autotextEditor.Save())
            {
                MessageBox.Show(FindForm(), autotextEditor.LastError, FindForm()?.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void AddRow(string label, Control control, int row)
        {
            // Anchoring only to the left with AutoSize keeps each label at its own width and
            // centred vertically in its row.
            _propertiesPanel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            _propertiesPanel.Controls.Add(control, 1, row);
        }
    }
}
