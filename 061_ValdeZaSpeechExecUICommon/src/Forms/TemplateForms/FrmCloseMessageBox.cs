/*
 * A fixed-size dialog with a caption, a message and one button, all set by the caller through
 * properties. The button and Escape both close it with Cancel, the only result it gives.
 */
using System.Drawing;
using System.Windows.Forms;

using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms.TemplateForms
{
    /// <summary>
    /// A message with a single button that closes it, e.g. while a speech engine dialog is open.
    /// </summary>
    public class FrmCloseMessageBox : FrmBase
    {
        private readonly Label lblMessage;
        private readonly Button btnClose;

        public FrmCloseMessageBox()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(360, 60), ForeColor = StyleConstants.DefaultForeColor };
            // The button carries Cancel, matching CancelButton, so every way out returns the same
            // result.
            btnClose = new Button { Location = new Point(282, 80), Size = new Size(90, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblMessage, btnClose });
            CancelButton = btnClose;
            ClientSize = new Size(384, 116);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Colours come from StyleConstants, so the dialog uses the same default window and
            // text colours as the label above.
            BackColor = StyleConstants.DefaultWindowBackgroundColor;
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

        public string ButtonText
        {
            get { return btnClose.Text; }
            set { btnClose.Text = value; }
        }
    }
}
