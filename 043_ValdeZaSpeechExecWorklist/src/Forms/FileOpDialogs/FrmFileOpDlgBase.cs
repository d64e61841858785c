/*
 * Builds the overwrite question in code and maps each button to an enFileOpDialogResult and a
 * matching DialogResult. Callers set DialogMessageText, the button visibility and AutoDismissTime
 * before showing. OnShown starts a one-second timer whose ticks count AutoDismissTime down and
 * close with NO at zero. A click and the timeout both go through close, which stops the timer
 * first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.AutoDismiss;

namespace ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs
{
    /// <summary>
    /// The question before a file job overwrites a dictation: Yes / No, for a batch also Yes to all, No to all and
    /// Cancel. With an AutoDismissTime the dialog answers No when that many seconds have passed.
    /// </summary>
    internal class FrmFileOpDlgBase : FrmAutoDismissBase
    {
        private readonly Label lblMessage;
        private readonly FlowLayoutPanel panButtons;
        private readonly Button btnYes, btnYesAll, btnNo, btnNoAll, btnCancel;
        /// <summary>
        /// One tick per second, so the countdown works in whole seconds.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 1000 };
        private int m_secondsLeft;

        public FrmFileOpDlgBase()
        {
            lblMessage = new Label { Dock = DockStyle.Fill, Padding = new Padding(12), Name = "lblMessage" };
            panButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Name = "panButtons" };
            // With right-to-left flow the first button added sits at the right, so the row reads
            // Yes, Yes to all, No, No to all, Cancel from left to right.
            btnCancel = AddButton("btnCancel", "Cancel", enFileOpDialogResult.CANCEL);
            btnNoAll = AddButton("btnNoAll", "No to all", enFileOpDialogResult.NO_ALL);
            btnNo = AddButton("btnNo", "No", enFileOpDialogResult.NO);
            btnYesAll = AddButton("btnYesAll", "Yes to all", enFileOpDialogResult.YES_ALL);
            btnYes = AddButton("btnYes", "Yes", enFileOpDialogResult.YES);
            // The fill label is added before the bottom-docked panel, so docking places the panel
            // first and the label takes the remaining space.
            Controls.Add(lblMessage);
            Controls.Add(panButtons);
            ClientSize = new Size(460, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoDismissDialogResult = DialogResult.No;
            timer.Tick += onTimerTick;
        }

        /// <summary>
        /// Stays CANCEL when the form closes without a button or timeout, for example through the
        /// title bar, since only close sets it.
        /// </summary>
        internal enFileOpDialogResult FileOpDialogResult { get; private set; } = enFileOpDialogResult.CANCEL;

        internal string DialogMessageText
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        internal bool YesNoAllButtonsVisible
        {
            // Write-only: visibility is set before showing and is never read back here.
            set { btnYesAll.Visible = btnNoAll.Visible = value; }
        }

        internal bool CancelButtonVisible
        {
            set { btnCancel.Visible = value; }
        }

        /// <summary>Seconds after which the dialog answers No by itself; 0 waits for the user.</summary>
        internal int AutoDismissTime { get; set; }

        private Button AddButton(string name, string text, enFileOpDialogResult result)
        {
            var button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += (s, e) => close(result);
            panButtons.Controls.Add(button);
            return button;
        }

        private void close(enFileOpDialogResult result)
        {
            // Stops the countdown first, so a tick after a click cannot replace the user's answer.
            timer.Stop();
            FileOpDialogResult = result;
            // YES and YES_ALL map to Yes, NO and NO_ALL to No, and CANCEL to Cancel; setting
            // DialogResult closes a modal form.
            DialogResult = result == enFileOpDialogResult.CANCEL ? DialogResult.Cancel
                : (result == enFileOpDialogResult.YES || result == enFileOpDialogResult.YES_ALL ? DialogResult.Yes : DialogResult.No);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The countdown restarts from AutoDismissTime on each show; zero or a negative value
            // never starts the timer.
            m_secondsLeft = AutoDismissTime;
            if (m_secondsLeft > 0)
            {
                timer.Start();
            }
        }

        private void onTimerTick(object sender, EventArgs e)
        {
            // With AutoDismissTime 3 the count goes 2, 1, 0, and the third tick, about three
            // seconds after showing, answers NO.
            if (--m_secondsLeft <= 0)
            {
                close(enFileOpDialogResult.NO);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not in a components container, so it is disposed here.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
