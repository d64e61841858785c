/*
 * Dialog that shows an exception's message at the top, its full text in a scrolling read-only box,
 * and an OK button that closes it. SetException fills both texts and also handles a null
 * exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Shows an error that can't be recovered: its message, and the full exception text for the log or the support.
    /// </summary>
    public class ErrorForm : FormBase
    {
        private readonly Label _MessageLabel = new Label { Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
        private readonly TextBox _DetailsText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly Button _CloseButton = new Button { Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public ErrorForm()
        {
            Text = Res.MessageBoxCaption;
            ClientSize = new Size(520, 320);
            _CloseButton.Text = "OK";
            // Docked controls lay out from the last added to the first, so adding the fill box
            // first lets it take the space the label and button leave.
            Controls.Add(_DetailsText);
            Controls.Add(_MessageLabel);
            Controls.Add(_CloseButton);
            AcceptButton = _CloseButton;
        }

        public void SetException(Exception exception)
        {
            // A null exception shows the generic resource message with empty details.
            _MessageLabel.Text = exception?.Message ?? Res.ERROR_RemoteDeviceManagementException;
            _DetailsText.Text = exception?.ToString() ?? string.Empty;
        }
    }
}
