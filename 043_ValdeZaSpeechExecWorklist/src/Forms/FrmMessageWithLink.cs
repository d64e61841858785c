/*
 * A message dialog like MessageBox that can add a clickable link line under the text. Callers set
 * Text, Icon, Message, LinkText and MessageBoxButtons and subscribe LinkCallback before
 * ShowDialog. Setting MessageBoxButtons rebuilds the button row, and each button closes the form
 * with its own DialogResult. ShowErrorWithTroubleshootingLink wires these together for an error
 * whose link closes the dialog and runs the given action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// A message box with a link under the message (a help topic, the settings page that solves the problem): the
    /// link runs <see cref="LinkCallback"/>.
    /// </summary>
    internal class FrmMessageWithLink : FrmBase
    {
        private readonly PictureBox picIcon;
        private readonly Label lblMessage;
        private readonly LinkLabel lnkLink;
        private readonly FlowLayoutPanel pnlButtons;
        /// <summary>
        /// Stays OK until set, so the constructor's setButtons call gives a lone OK button.
        /// </summary>
        private MessageBoxButtons m_buttons = MessageBoxButtons.OK;

        internal FrmMessageWithLink()
        {
            ClientSize = new Size(420, 160);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            picIcon = new PictureBox { Name = "picIcon", Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.StretchImage };
            lblMessage = new Label { Name = "lblMessage", Location = new Point(56, 12), Size = new Size(352, 80) };
            lnkLink = new LinkLabel { Name = "lnkLink", Location = new Point(56, 96), Size = new Size(352, 20), Visible = false };
            // The link only raises the event. With no subscriber a click does nothing, and the
            // dialog stays open unless a handler closes it.
            lnkLink.LinkClicked += (s, e) => LinkCallback?.Invoke();
            pnlButtons = new FlowLayoutPanel { Name = "pnlButtons", FlowDirection = FlowDirection.RightToLeft, Location = new Point(12, 122), Size = new Size(396, 32) };
            Controls.AddRange(new Control[] { picIcon, lblMessage, lnkLink, pnlButtons });
            setButtons();
        }

        /// <summary>Runs when the user clicks the link.</summary>
        internal event Action LinkCallback;

        internal string Message
        {
            get => lblMessage.Text;
            set => lblMessage.Text = value;
        }

        /// <summary>The link's text; no link is shown while it is empty.</summary>
        internal string LinkText
        {
            get => lnkLink.Text;
            set
            {
                lnkLink.Text = value ?? "";
                // Null or "" hides the link line; any other text shows it.
                lnkLink.Visible = lnkLink.Text.Length > 0;
            }
        }

        /// <summary>
        /// Hides the form's Icon so that setting it also fills the picture box. A null icon clears
        /// the picture.
        /// </summary>
        internal new Icon Icon
        {
            get => base.Icon;
            set
            {
                base.Icon = value;
                picIcon.Image = value?.ToBitmap();
            }
        }

        internal MessageBoxButtons MessageBoxButtons
        {
            get => m_buttons;
            set
            {
                m_buttons = value;
                setButtons();
            }
        }

        private void setButtons()
        {
            // Old buttons are removed first, so each assignment of MessageBoxButtons leaves only
            // the new set.
            pnlButtons.Controls.Clear();
            DialogResult[] results;
            switch (m_buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.Cancel, DialogResult.OK }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.No, DialogResult.Yes }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Cancel, DialogResult.Retry }; break;
                // Any other value, such as AbortRetryIgnore or OK, shows a single OK button.
                default: results = new[] { DialogResult.OK }; break;
            }
            // With right-to-left flow the first button added sits rightmost, so OKCancel shows OK
            // to the left of Cancel.
            foreach (DialogResult result in results)
            {
                // The caption is the enum name, for example "Yes", and the control name follows
                // it, for example "btnYes".
                var button = new Button { Name = "btn" + result, Text = result.ToString(), DialogResult = result, Size = new Size(76, 26) };
                pnlButtons.Controls.Add(button);
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    AcceptButton = button;
                }
                // A lone button is both accept and cancel, so Esc closes a single-OK dialog. Where
                // several buttons match, the last one added wins; for YesNoCancel that is No.
                if (result == DialogResult.Cancel || result == DialogResult.No || results.Length == 1)
                {
                    CancelButton = button;
                }
            }
        }

        /// <summary>Opens the help topic.</summary>
        internal void ShowHelp(int helpID)
        {
            // Passes the ID straight to Help.I.Help.
            Help.I.Help(helpID);
        }

        /// <summary>An error message whose link leads to the recognition troubleshooting settings.</summary>
        internal static void ShowErrorWithTroubleshootingLink(object message, IWin32Window owner, Action linkAction)
        {
            Trace.LogEnter(nameof(FrmMessageWithLink), nameof(ShowErrorWithTroubleshootingLink));
            using (var dialog = new FrmMessageWithLink())
            {
                dialog.Text = SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE;
                dialog.Icon = SystemIcons.Error;
                // Convert.ToString turns any message object, such as an exception, into text; null
                // gives an empty message.
                dialog.Message = Convert.ToString(message);
                dialog.LinkText = Worklist.Resources.WLStrings.LINK_TROUBLESHOOTING_SETTINGS;
                // The handler closes the dialog and then runs linkAction. A null linkAction only
                // closes it.
                dialog.LinkCallback += () =>
                {
                    dialog.Close();
                    linkAction?.Invoke();
                };
                // Blocks until the dialog closes; the using block then disposes it.
                dialog.ShowDialog(owner);
            }
        }
    }
}
