/*
 * A fixed-size dialog whose texts are all given by the caller through its properties. Each button
 * carries its own DialogResult, so a click closes the modal form, and the caller reads which of
 * the three was chosen from the result of ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Tells why an extension can't be enabled with the present encryption or archiving settings and
    /// offers the way to each: the first button closes with OK (encryption settings), the second with
    /// Yes (archiving settings), the last with Cancel.
    /// </summary>
    public class FrmExtensionEncryptionWarning : FrmBase
    {
        private readonly Label lblContent1;
        private readonly Label lblContent2;
        private readonly Button btnAccept1;
        private readonly Button btnAccept2;
        private readonly Button btnCancel;

        public FrmExtensionEncryptionWarning()
        {
            lblContent1 = new Label { Location = new Point(12, 12), Size = new Size(420, 60) };
            lblContent2 = new Label { Location = new Point(12, 76), Size = new Size(420, 60) };
            btnAccept1 = new Button { Location = new Point(12, 146), Size = new Size(150, 26), DialogResult = DialogResult.OK };
            btnAccept2 = new Button { Location = new Point(168, 146), Size = new Size(150, 26), DialogResult = DialogResult.Yes };
            btnCancel = new Button { Location = new Point(342, 146), Size = new Size(90, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblContent1, lblContent2, btnAccept1, btnAccept2, btnCancel });
            // Escape and closing through the title bar also end with Cancel, so the caller can't
            // tell them apart from the cancel button.
            CancelButton = btnCancel;
            ClientSize = new Size(444, 184);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // No AcceptButton is set, so Enter presses whichever button has focus.
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Title is the form's caption; the other properties write straight into the labels and
        /// buttons, so they can be set before or after the form is shown.
        /// </summary>
        public string Title { get { return Text; } set { Text = value; } }
        public string Content1 { get { return lblContent1.Text; } set { lblContent1.Text = value; } }
        public string Content2 { get { return lblContent2.Text; } set { lblContent2.Text = value; } }
        public string AcceptButton1Text { get { return btnAccept1.Text; } set { btnAccept1.Text = value; } }
        public string AcceptButton2Text { get { return btnAccept2.Text; } set { btnAccept2.Text = value; } }
        public string CancelButtonText { get { return btnCancel.Text; } set { btnCancel.Text = value; } }
    }
}
