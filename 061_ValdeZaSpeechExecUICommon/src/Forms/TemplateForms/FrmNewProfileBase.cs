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
            lblExplanation = new ExecUltraLabelCommonStyle { Name = "lblExplanation" };
            lblName = new ExecUltraLabelCommonStyle { Name = "lblName" };
            txtName = new ExecUltraTextEditorCommonStyle { Name = "txtName" };
            btnOK = new UltraButton { Name = "btnOK" };
            btnCancel = new UltraButton { Name = "btnCancel", DialogResult = DialogResult.Cancel };
            btnHelp = new UltraButton { Name = "btnHelp" };
            btnOK.Click += btnOK_Click;
            btnHelp.Click += (sender, e) => ShowHelp();
            Controls.AddRange(new Control[] { lblExplanation, lblName, txtName, btnOK, btnCancel, btnHelp });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The name typed in, trimmed.</summary>
        public string ProfileName
        {
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmNewProfileBase", "btnOK_Click");
            if (ProfileName.Length == 0)
            {
                DialogResult = DialogResult.None;
                txtName.Focus();
                return;
            }
            var args = new CancelAddProfileEventArgs(false) { Name = ProfileName };
            OKButtonClick?.Invoke(args);
            DialogResult = args.Cancel ? DialogResult.None : DialogResult.OK;
        }
    }
}
