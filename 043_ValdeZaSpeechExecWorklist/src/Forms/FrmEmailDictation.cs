/*
 * Asks how a recognized document is sent by mail, in the body or as an attachment, and whether to
 * remember that answer. The caller sets EmailDocumentOption and RememberDecision before showing
 * the form and reads them after it closes. Both are read straight from the controls.
 */
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// "E-mail the recognized document": whether the text goes into the mail's body or the document is attached,
    /// and whether the choice is kept for the next time.
    /// </summary>
    internal class FrmEmailDictation : FrmBase
    {
        private readonly RadioButton rbInsertIntoBody;
        private readonly RadioButton rbAttach;
        private readonly CheckBox chkRemember;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        internal FrmEmailDictation()
        {
            Text = WLStrings.FORM_TITLE_EMAIL_DOCUMENT;
            ClientSize = new Size(320, 150);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // Body insertion is the default, so a fresh form reports InsertIntoBody.
            rbInsertIntoBody = new RadioButton { Name = "rbInsertIntoBody", Text = WLStrings.LABEL_EMAIL_DOCUMENT_INSERT_INTO_BODY, Location = new Point(12, 12), Size = new Size(296, 22), Checked = true };
            rbAttach = new RadioButton { Name = "rbAttach", Text = WLStrings.LABEL_EMAIL_DOCUMENT_ATTACH, Location = new Point(12, 38), Size = new Size(296, 22) };
            chkRemember = new CheckBox { Name = "chkRemember", Text = WLStrings.LABEL_REMEMBER_DECISION, Location = new Point(12, 74), Size = new Size(296, 22) };
            // OK and Cancel only close the form; the choice is taken from the properties
            // afterwards.
            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 114), Size = new Size(76, 26) };
            btnCancel = new Button { Name = "btnCancel", Text = ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(236, 114), Size = new Size(76, 26) };
            Controls.AddRange(new Control[] { rbInsertIntoBody, rbAttach, chkRemember, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal EmailDocumentOption EmailDocumentOption
        {
            // Only the attach button is read, so any state where it is unchecked reports
            // InsertIntoBody.
            get => rbAttach.Checked ? EmailDocumentOption.Attach : EmailDocumentOption.InsertIntoBody;
            set
            {
                // Any value other than Attach selects insert-into-body. Both buttons are set
                // explicitly so that the pair always ends with exactly one checked.
                rbAttach.Checked = value == EmailDocumentOption.Attach;
                rbInsertIntoBody.Checked = !rbAttach.Checked;
            }
        }

        internal bool RememberDecision
        {
            get => chkRemember.Checked;
            set => chkRemember.Checked = value;
        }
    }
}
