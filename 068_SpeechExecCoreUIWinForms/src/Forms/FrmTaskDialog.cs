using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Property;

namespace SpeechExec.Core.UI.WinForms.Forms
{
    /// <summary>
    /// A task dialog: a title, a message and one command button for each option, each with a title
    /// and a description. ShowDialog returns the result number of the option pressed; a cancelable
    /// dialog closed without a choice returns CANCEL_RESULT. An optional list (number of speakers or
    /// recognition language) and a "do not show again" check box can be shown under the options.
    /// </summary>
    public class FrmTaskDialog : FrmCoreBase
    {
        /// <summary>The result of a cancelable dialog closed without pressing an option.</summary>
        public const int CANCEL_RESULT = 999;

        private sealed class ButtonOption
        {
            public string Title;
            public string Description;
            public string Highlight;
            public int Result;
            public Image Image;
        }

        private readonly SortedDictionary<int, ButtonOption> options = new SortedDictionary<int, ButtonOption>();
        private readonly PictureBox picIcon = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(32, 32), Margin = new Padding(12) };
        private readonly Label lblTitle = new Label { AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(3, 12, 12, 6) };
        private readonly Label lblMessage = new Label { AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(3, 0, 12, 6) };
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Margin = new Padding(12, 6, 12, 6) };
        private readonly Label lblOptions = new Label { AutoSize = true, Visible = false, Margin = new Padding(12, 6, 3, 3) };
        private readonly ComboBox cmbOptions = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, Visible = false, Margin = new Padding(12, 0, 12, 6) };
        private readonly CheckBox chkDoNotShow = new CheckBox { AutoSize = true, Visible = false, Margin = new Padding(12, 6, 12, 12) };
        private readonly Button btnHelp = new Button { Text = "?", Width = 24, Visible = false, Margin = new Padding(12, 6, 12, 12) };
        private readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();
        private int selectedButton = -1;
        private bool optionPressed;
        private bool isCancelable;

        public FrmTaskDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            lblTitle.Font = new Font(Font.FontFamily, Font.Size * 1.25f, FontStyle.Bold);

            var text = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            text.Controls.Add(lblTitle);
            text.Controls.Add(lblMessage);
            var header = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true, WrapContents = false };
            header.Controls.Add(picIcon);
            header.Controls.Add(text);
            var footer = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true, WrapContents = false };
            footer.Controls.Add(chkDoNotShow);
            footer.Controls.Add(btnHelp);
            var main = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Dock = DockStyle.Fill };
            main.Controls.AddRange(new Control[] { header, pnlButtons, lblOptions, cmbOptions, footer });
            Controls.Add(main);
            btnHelp.Click += (s, e) => ShowHelp();
            DialogResult = CANCEL_RESULT;
        }

        /// <summary>The caption of the dialog and the heading above the message.</summary>
        public string Title
        {
            get => lblTitle.Text;
            set { lblTitle.Text = value ?? ""; Text = value ?? ""; }
        }

        public string Message
        {
            get => lblMessage.Text;
            set { lblMessage.Text = value ?? ""; lblMessage.Visible = !string.IsNullOrEmpty(value); }
        }

        /// <summary>The icon shown beside the message.</summary>
        public new Icon Icon
        {
            get => base.Icon;
            set { base.Icon = value; picIcon.Image = value?.ToBitmap(); }
        }

        public Image IconAsImage
        {
            get => picIcon.Image;
            set => picIcon.Image = value;
        }

        /// <summary>Whether the dialog may be closed (close box, Escape) without pressing an option.</summary>
        public bool IsCancelable
        {
            get => isCancelable;
            set { isCancelable = value; ControlBox = value; }
        }

        /// <summary>Options that need administrator rights; kept for the caller, elevation is not asked here.</summary>
        public bool NeedAdminPrivileges { get; set; }

        /// <summary>The result number of the option pressed, CANCEL_RESULT when none was.</summary>
        public new int DialogResult { get; set; }

        public string DoNotShowCheckBoxText
        {
            get => chkDoNotShow.Text;
            set { chkDoNotShow.Text = value ?? ""; chkDoNotShow.Visible = !string.IsNullOrEmpty(value); }
        }

        public bool DoNotShowAgain => chkDoNotShow.Checked;

        /// <summary>The label of the list shown under the options (number of speakers or language).</summary>
        public string NumberOfSpeakersText
        {
            get => lblOptions.Text;
            set { lblOptions.Text = value ?? ""; lblOptions.Visible = !string.IsNullOrEmpty(value); }
        }

        public void SetButtonOptions(int index, string title, string description, int result)
        {
            SetButtonOptions(index, title, description, null, result, null);
        }

        public void SetButtonOptions(int index, string title, string description, int result, Image image)
        {
            SetButtonOptions(index, title, description, null, result, image);
        }

        /// <summary>Sets the option at a place; the options show in the order of their places.</summary>
        public void SetButtonOptions(int index, string title, string description, string highlight, int result, Image image)
        {
            options[index] = new ButtonOption { Title = title ?? "", Description = description ?? "", Highlight = highlight ?? "", Result = result, Image = image };
            BuildButtons();
        }

        /// <summary>Makes the option at the place the default one.</summary>
        public void SelectButton(int index)
        {
            selectedButton = index;
            Button b;
            if (buttons.TryGetValue(index, out b)) AcceptButton = b;
        }

        /// <summary>Fills the list with the numbers of speakers to choose from, the first one chosen.</summary>
        public void SetNumberOfSpeakers(EnumValueCollection numberOfSpeakersOptions)
        {
            cmbOptions.Items.Clear();
            foreach (EnumValue v in numberOfSpeakersOptions) cmbOptions.Items.Add(new ListOption(v.Value.Id.ToString(), v.Text));
            ShowList();
        }

        /// <summary>The number (the enum value) of the chosen number of speakers.</summary>
        public int SelectedNumberOfSpeakersOption
        {
            get { int n; return cmbOptions.SelectedItem is ListOption o && int.TryParse(o.Key, out n) ? n : 0; }
        }

        public void SetVoiceRecognitionLanguages(List<ISeparatorComboBoxItem> languages, int selectedIndex)
        {
            cmbOptions.Items.Clear();
            foreach (var l in languages) cmbOptions.Items.Add(new ListOption(l.Key, l.DisplayedValue));
            ShowList();
            cmbOptions.SelectedIndex = selectedIndex < cmbOptions.Items.Count ? selectedIndex : -1;
        }

        /// <summary>The key of the chosen language; setting a key not in the list keeps the choice.</summary>
        public string SelectedVoiceRecLanguageOption
        {
            get => (cmbOptions.SelectedItem as ListOption)?.Key;
            set
            {
                for (int i = 0; i < cmbOptions.Items.Count; i++)
                    if (string.Equals(((ListOption)cmbOptions.Items[i]).Key, value, StringComparison.OrdinalIgnoreCase)) { cmbOptions.SelectedIndex = i; return; }
            }
        }

        public new int ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>Shows the dialog and returns the result number of the option pressed.</summary>
        public new int ShowDialog(IWin32Window owner)
        {
            DialogResult = CANCEL_RESULT;
            optionPressed = false;
            btnHelp.Visible = HelpWrapperObject != null && HelpID != 0;
            base.ShowDialog(owner);
            return DialogResult;
        }

        private void ShowList()
        {
            cmbOptions.Visible = true;
            if (cmbOptions.Items.Count > 0) cmbOptions.SelectedIndex = 0;
        }

        private void BuildButtons()
        {
            pnlButtons.Controls.Clear();
            buttons.Clear();
            foreach (var kv in options)
            {
                var o = kv.Value;
                string text = o.Title;
                if (o.Highlight.Length > 0) text += Environment.NewLine + o.Highlight;
                if (o.Description.Length > 0) text += Environment.NewLine + o.Description;
                var b = new Button
                {
                    Text = text,
                    TextAlign = ContentAlignment.MiddleLeft,
                    AutoSize = true,
                    MinimumSize = new Size(360, 0),
                    MaximumSize = new Size(460, 0),
                    Image = o.Image,
                    ImageAlign = ContentAlignment.MiddleLeft,
                    TextImageRelation = o.Image != null ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay,
                    Tag = o.Result,
                };
                b.Click += OnOptionClick;
                buttons[kv.Key] = b;
                pnlButtons.Controls.Add(b);
            }
            if (selectedButton >= 0) SelectButton(selectedButton);
        }

        private void OnOptionClick(object sender, EventArgs e)
        {
            DialogResult = (int)((Button)sender).Tag;
            optionPressed = true;
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Button b;
            if (buttons.TryGetValue(selectedButton, out b)) b.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && isCancelable)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Without an option pressed only a cancelable dialog may be closed by the user.
            if (!optionPressed && !isCancelable && e.CloseReason == CloseReason.UserClosing) e.Cancel = true;
            base.OnFormClosing(e);
        }

        private sealed class ListOption
        {
            public ListOption(string key, string text) { Key = key; Text = text; }
            public string Key { get; }
            public string Text { get; }
            public override string ToString() { return Text; }
        }
    }
}
