/*
 * Builds the shared layout in code and leaves only the texts and the name check to subclasses and
 * callers. OK has no DialogResult of its own, so its click handler decides whether the modal
 * dialog closes, while Cancel closes directly with Cancel. Enter triggers the same OK handler
 * through AcceptButton.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.UICommon.Controls;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Base of the dialogs that ask for the name of a new profile (FrmNewMailProfile, FrmNewFTPProfile):
    /// an explanation, the name field and OK/Cancel/Help. OK hands the trimmed name to the OKButtonClick
    /// handlers, which may cancel it (e.g. a name that exists), and closes the dialog otherwise.
    /// </summary>
    public class FrmNewProfileBase : FrmBase
    {
        protected ExecUltraLabelCommonStyle lblExplanation;
        protected ExecUltraLabelCommonStyle lblName;
        protected ExecUltraTextEditorCommonStyle txtName;
        protected UltraButton btnOK;
        protected UltraButton btnCancel;
        protected UltraButton btnHelp;

        public event CancelableAddProfileEventHandler OKButtonClick;

        public FrmNewProfileBase()
        {
            lblExplanation = new ExecUltraLabelCommonStyle { Name = "lblExplanation", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(420, 36) };
            lblName = new ExecUltraLabelCommonStyle { Name = "lblName", Location = new System.Drawing.Point(12, 54), Size = new System.Drawing.Size(420, 20) };
            txtName = new ExecUltraTextEditorCommonStyle { Name = "txtName", Location = new System.Drawing.Point(12, 76), Size = new System.Drawing.Size(420, 24) };
            btnOK = new UltraButton { Name = "btnOK", Text = "OK", Location = new System.Drawing.Point(126, 112), Size = new System.Drawing.Size(96, 26) };
            btnCancel = new UltraButton { Name = "btnCancel", Text = Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(228, 112), Size = new System.Drawing.Size(96, 26) };
            btnHelp = new UltraButton { Name = "btnHelp", Text = "?", Location = new System.Drawing.Point(336, 112), Size = new System.Drawing.Size(96, 26) };
            btnOK.Click += btnOK_Click;
            btnHelp.Click += (sender, e) => ShowHelp();
            Controls.AddRange(new Control[] { lblExplanation, lblName, txtName, btnOK, btnCancel, btnHelp });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(444, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The name typed in, trimmed.</summary>
        public string ProfileName
        {
            // Only the getter trims, so a name set with spaces shows them in the field but is read
            // back without them.
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmNewProfileBase", "btnOK_Click");
            // A name of only spaces counts as empty: the dialog stays open, the field gets focus
            // and no handler is called.
            if (ProfileName.Length == 0)
            {
                DialogResult = DialogResult.None;
                txtName.Focus();
                return;
            }
            var args = new CancelAddProfileEventArgs(false) { Name = ProfileName };
            // All handlers share one args object, so the value the last of them leaves in Cancel
            // decides; with no handlers the dialog closes with OK.
            OKButtonClick?.Invoke(args);
            DialogResult = args.Cancel ? DialogResult.None : DialogResult.OK;
        }
    }
}
