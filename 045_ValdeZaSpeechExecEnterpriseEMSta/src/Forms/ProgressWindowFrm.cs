/*
 * Shows the progress of work running on another thread and records a cancel request. Worker calls
 * go through OnUI, which posts the change to the UI thread once the window has a handle and runs
 * it directly before that. Cancel only sets _cancelled, which the worker must poll; the window
 * never stops the work. _ended lets End arrive before the window is shown: OnShown then closes it
 * at once.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Forms;
using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    /// <summary>
    /// A progress window for work that runs on another thread: a text, a progress bar and Cancel. The work reports
    /// through <see cref="IProgressCallback"/> (from any thread); <see cref="End"/> closes the window. The Enterprise
    /// Manager's FrmProgressWindow is this window.
    /// </summary>
    public class ProgressWindowFrm : FrmCoreBase, IProgressCallback
    {
        private readonly Label _label = new Label { Dock = DockStyle.Top, Height = 36, Padding = new Padding(8) };
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 22 };
        private readonly Button _btnCancel = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Width = 90 };
        /// <summary>
        /// 0 until Cancel is clicked, then 1. Nothing shown here sets it back to 0, and Begin does
        /// not clear it.
        /// </summary>
        private int _cancelled;
        /// <summary>
        /// Set to 1 by End and back to 0 by Begin; OnShown reads it.
        /// </summary>
        private int _ended;

        public ProgressWindowFrm()
        {
            // Set before the button is placed, because its location is derived from this size:
            // (420 - 100, 110 - 34) = (320, 76).
            this.ClientSize = new Size(420, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the user cannot close the window from the title bar, so it
            // closes through End.
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this._btnCancel.Text = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_CANCEL;
            this._btnCancel.Location = new Point(this.ClientSize.Width - 100, this.ClientSize.Height - 34);
            // Only records the request; the window stays open until the worker reacts and calls
            // End.
            this._btnCancel.Click += (s, e) => Interlocked.Exchange(ref this._cancelled, 1);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._label);
        }

        public ProgressBarStyle ProgressBarStyle
        {
            get { return this._progressBar.Style; }
            set { this._progressBar.Style = value; }
        }

        public bool CancelButtonEnabled
        {
            get { return this._btnCancel.Enabled; }
            set { this._btnCancel.Enabled = value; }
        }

        public int ProgressValue
        {
            get { return this._progressBar.Value; }
        }

        public bool IsAborting
        {
            get { return this.IsCancellationRequested; }
        }

        public bool IsCancellationRequested
        {
            get { return this._cancelled != 0; }
        }

        /// <summary>
        /// Lets the worker unwind with OperationCanceledException at a check point it chooses.
        /// </summary>
        public void ThrowIfCancellationRequested()
        {
            if (this.IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
        }

        public void Begin()
        {
            // Clears only the end flag; the range, the value and the cancel flag stay as they are.
            Interlocked.Exchange(ref this._ended, 0);
        }

        public void Begin(int minimum, int maximum)
        {
            this.Begin();
            this.SetRange(minimum, maximum);
        }

        /// <summary>
        /// Closes the window, at once or as soon as it is shown.
        /// </summary>
        public void End()
        {
            // Set before closing, so that if the window is not shown yet, OnShown closes it as
            // soon as it appears.
            Interlocked.Exchange(ref this._ended, 1);
            this.OnUI(() => this.Close());
        }

        public void SetRange(int minimum, int maximum)
        {
            this.OnUI(() =>
            {
                this._progressBar.Minimum = minimum;
                // The maximum is never below the minimum, e.g. SetRange(10, 5) gives a 10..10
                // range with value 10.
                this._progressBar.Maximum = Math.Max(minimum, maximum);
                this._progressBar.Value = minimum;
            });
        }

        public void SetProgressLabel(string progressLabel)
        {
            this.OnUI(() => this._label.Text = progressLabel);
        }

        public void StepTo(int val)
        {
            // Clamped into the current range, e.g. with 0..100, StepTo(150) gives 100 and
            // StepTo(-5) gives 0.
            this.OnUI(() => this._progressBar.Value = Math.Max(this._progressBar.Minimum, Math.Min(this._progressBar.Maximum, val)));
        }

        public void StepToMax()
        {
            this.OnUI(() => this._progressBar.Value = this._progressBar.Maximum);
        }

        public void Increment(int val)
        {
            // Capped at Maximum, e.g. value 95 and Increment(10) with maximum 100 gives 100.
            this.OnUI(() => this._progressBar.Value = Math.Min(this._progressBar.Maximum, this._progressBar.Value + val));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // End ran before the window was shown, so close now rather than stay open.
            if (this._ended != 0)
            {
                this.Close();
            }
        }

        private void OnUI(Action action)
        {
            // Late calls from the worker after the window is disposed are dropped instead of
            // touching disposed controls.
            if (this.IsDisposed)
            {
                return;
            }

            // Without a handle there is nothing to marshal to, so the change is applied on the
            // calling thread.
            if (!this.IsHandleCreated)
            {
                action();
                return;
            }

            if (this.InvokeRequired)
            {
                // Posts without waiting, so the worker is not blocked by the UI thread.
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
