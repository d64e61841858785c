using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// The results of the training question of FrmAdvancedMessageBox (SettingsPanel's Dragon source creation).
    /// </summary>
    public static class ButtonPressed
    {
        public const int btnCancel = -1;
        public const int btnClickTrainingNow = 0;
        public const int btnClickTrainingLater = 1;
    }

    /// <summary>
    /// A question with a few large answer buttons, each a caption with a description below it, an
    /// optional "don't show again" box and an optional Cancel. ShowDialog gives the result value of
    /// the answer chosen, or ButtonPressed.btnCancel. Where an answer needs administrator rights that
    /// the user lacks (NeedAdminPrivileges), the answer buttons other than the last stay disabled.
    /// </summary>
    public class FrmAdvancedMessageBox : FrmBase
    {
        private readonly Label lblMessage;
        private readonly PictureBox picIcon;
        private readonly FlowLayoutPanel panButtons;
        private readonly CheckBox chkDoNotShow;
        private readonly Button btnCancel;
        private readonly SortedDictionary<int, UltraButton> m_buttons = new SortedDictionary<int, UltraButton>();
        private int m_result = ButtonPressed.btnCancel;
        private int m_selectedIndex = -1;

        public FrmAdvancedMessageBox()
        {
            picIcon = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32) };
            lblMessage = new Label { Location = new Point(56, 12), Size = new Size(380, 48) };
            panButtons = new FlowLayoutPanel { Location = new Point(56, 64), Size = new Size(380, 130), FlowDirection = FlowDirection.TopDown };
            chkDoNotShow = new CheckBox { Location = new Point(12, 200), Size = new Size(300, 24), Visible = false };
            btnCancel = new Button { Location = new Point(346, 200), Size = new Size(90, 26), Text = CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Visible = false };
            Controls.AddRange(new Control[] { picIcon, lblMessage, panButtons, chkDoNotShow, btnCancel });
            ClientSize = new Size(448, 236);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public new Icon Icon
        {
            get { return base.Icon; }
            set
            {
                base.Icon = value;
                picIcon.Image = value == null ? null : value.ToBitmap();
            }
        }

        public bool IsCancelable
        {
            get { return btnCancel.Visible; }
            set
            {
                btnCancel.Visible = value;
                ControlBox = value;
                CancelButton = value ? btnCancel : null;
            }
        }

        public bool NeedAdminPrivileges { get; set; }

        public string DoNotShowCheckBoxText
        {
            get { return chkDoNotShow.Text; }
            set
            {
                chkDoNotShow.Text = value;
                chkDoNotShow.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public bool DoNotShowAgain
        {
            get { return chkDoNotShow.Checked; }
        }

        /// <summary>The answer at the position: its caption, the description below it and the value ShowDialog gives for it.</summary>
        public void SetButtonOptions(int index, string caption, string description, int result)
        {
            UltraButton button;
            if (!m_buttons.TryGetValue(index, out button))
            {
                button = new UltraButton { Size = new Size(370, 40), TextAlign = ContentAlignment.MiddleLeft };
                button.Click += (sender, e) =>
                {
                    m_result = (int)((Control)sender).Tag;
                    DialogResult = DialogResult.OK;
                };
                m_buttons.Add(index, button);
                panButtons.Controls.Clear();
                panButtons.Controls.AddRange(new List<UltraButton>(m_buttons.Values).ToArray());
            }
            button.Text = string.IsNullOrEmpty(description) ? caption : caption + Environment.NewLine + description;
            button.Tag = result;
        }

        /// <summary>The answer that has the focus when the box opens.</summary>
        public void SelectButton(int index)
        {
            m_selectedIndex = index;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (NeedAdminPrivileges)
            {
                int last = -1;
                foreach (int index in m_buttons.Keys)
                {
                    last = index;
                }
                foreach (KeyValuePair<int, UltraButton> pair in m_buttons)
                {
                    pair.Value.Enabled = pair.Key == last;
                }
            }
            UltraButton selected;
            if (m_buttons.TryGetValue(m_selectedIndex, out selected) && selected.Enabled)
            {
                selected.Focus();
            }
        }

        public new int ShowDialog()
        {
            m_result = ButtonPressed.btnCancel;
            base.ShowDialog();
            return m_result;
        }

        public new int ShowDialog(IWin32Window owner)
        {
            m_result = ButtonPressed.btnCancel;
            base.ShowDialog(owner);
            return m_result;
        }
    }
}
