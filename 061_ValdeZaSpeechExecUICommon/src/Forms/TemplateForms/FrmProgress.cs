using System;
using System.Drawing;
using System.Windows.Forms;

using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms.TemplateForms
{
    /// <summary>
    /// A small modal "please wait" dialog: a text, a progress bar (marquee or steps) and a Cancel button, each
    /// shown or hidden by the caller. The caller's work usually starts on SecondPaint and closes the dialog.
    /// </summary>
    public class FrmProgress : FrmBase
    {
        private readonly Label lblProgressText;
        private readonly ProgressBar progressBar;
        private readonly Button btnCancel;

        public FrmProgress()
        {
            lblProgressText = new Label { Location = new Point(12, 12), Size = new Size(360, 34), ForeColor = StyleConstants.DefaultForeColor };
            progressBar = new ProgressBar { Location = new Point(12, 50), Size = new Size(360, 18) };
            btnCancel = new Button { Location = new Point(282, 78), Size = new Size(90, 26), Text = Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblProgressText, progressBar, btnCancel });
            CancelButton = btnCancel;
            ClientSize = new Size(384, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            BackColor = StyleConstants.DefaultWindowBackgroundColor;
            btnCancel.Click += (sender, e) => CancelButtonClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when the user presses Cancel.</summary>
        public event EventHandler CancelButtonClicked;

        public string ProgressText
        {
            get { return lblProgressText.Text; }
            set { lblProgressText.Text = value; }
        }

        public bool IsProgressTextVisible
        {
            get { return lblProgressText.Visible; }
            set { lblProgressText.Visible = value; }
        }

        public bool IsProgressVisible
        {
            get { return progressBar.Visible; }
            set { progressBar.Visible = value; }
        }

        public bool IsProgressMarquee
        {
            get { return progressBar.Style == ProgressBarStyle.Marquee; }
            set { progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        }

        /// <summary>The bar's position, 0 to 100, when it is not a marquee.</summary>
        public int ProgressValue
        {
            get { return progressBar.Value; }
            set { progressBar.Value = value; }
        }

        public bool IsCancelVisible
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }
    }
}
