/*
 * A borderless, semi-transparent modal form that shows a text label, with an optional progress
 * bar, spinning wheel image and cancel label, while work runs on another thread. Worker calls such
 * as Begin, Increment and the single-argument SetRange, StepTo and SetProgressLabel first wait on
 * the base class's InitSynchEvent. They then marshal onto the UI thread with Invoke and discard
 * any exception from it. Clicking the cancel label or using the window's close command sets
 * abortEvent and cancels a CancellationTokenSource. Workers see this through IsAborting,
 * ICancelableCallback or CancellationToken. The form refuses to close until DoEnd or a session-end
 * query sets m_bCanClose, and ShowDialogWithBackgroundTask shows it modally while a Task runs the
 * action.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using Infragistics.Win;
using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.UICommon.Forms.ProgressForms
{
    public class TransparentProgress : FrmBeginEndCallbackBase, IProgressCallback,
        ICancelableCallback
    {
        /// <summary>
        /// Windows message codes checked in WndProc: the session-end query, the system command, and
        /// the system-command value for closing the window.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x0011;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        private string titleRoot = "";

        /// <summary>
        /// Gate for OnClosing: while it is false, every close attempt is cancelled. DoEnd and
        /// WM_QUERYENDSESSION set it true, and SC_CLOSE sets it false.
        /// </summary>
        private bool m_bCanClose;
        /// <summary>
        /// Stored by CancelButtonEnabled and applied only when DoBegin runs, so it must be set
        /// before the work begins to affect the cancel label.
        /// </summary>
        private bool m_bCancelButtonEnabled = true;

        /// <summary>
        /// Pixel amounts added to or removed from the form height when the cancel label or progress
        /// bar is shown or hidden; the constructor captures them from the designer layout.
        /// </summary>
        private int _cancelButtonHeightAdjustingFactor;
        private bool _cancelButtonVisibility = true;
        private int _progressBarHeightAdjustingFactor;
        private bool _progressBarVisibility = true;
        private bool _progressWheelVisibility = true;

        /// <summary>
        /// Manual-reset, so once AbortWork sets it, IsAborting keeps returning true; this class
        /// never resets it.
        /// </summary>
        private readonly ManualResetEvent abortEvent = new ManualResetEvent(false);
        private string _cancelButtonText;

        /// <summary>
        /// Cancelled together with abortEvent in AbortWork and exposed through CancellationToken
        /// for task-based workers.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource;
        private System.ComponentModel.IContainer components;
        private PictureBox picRotatingWheel;
        public Label lblProgressText;
        private Infragistics.Win.Misc.UltraPanel upanClientArea;
        public Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
        public Infragistics.Win.Misc.UltraLabel ulblCancel;

        public TransparentProgress()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(TransparentProgress));
            InitializeComponent();

            progressBar.Text = "[Formatted]";
            RestoreSizeInFirstPaint = false;
            StartPosition = FormStartPosition.CenterParent;

            // Replaces the designer BackColor; together with 70% opacity the form appears as a
            // translucent overlay.
            BackColor = Color.FromArgb(191, 223, 246);
            Opacity = 0.7f;

            progressBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            lblProgressText.ForeColor = StyleConstants.DefaultForeColor;
            picRotatingWheel.Image = Properties.Resources.ProgressWheel;
            Cursor = Cursors.WaitCursor;

            // Visits only the form's direct children. The cancel label's cursor is set by
            // setCancelingControlsEnabled instead.
            foreach (Control control in Controls)
            {
                if (control != ulblCancel)
                    control.Cursor = Cursors.WaitCursor;
            }

            // Example: with a designer height of 20 for ulblCancel and 18 for progressBar, hiding
            // them later shrinks the form by 20 and 23 pixels.
            _cancelButtonHeightAdjustingFactor = ulblCancel.Height;
            _progressBarHeightAdjustingFactor = progressBar.Height + 5;
            _cancelButtonText = ulblCancel.Text;

            RestorePositionInFirstPaint = false;
            StartPosition = FormStartPosition.CenterParent;

            _cancellationTokenSource = new CancellationTokenSource();
        }

        #region IProgressCallback Members

        public void Begin(int minimum, int maximum)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(Begin), "{0}, {1}", minimum, maximum);
            // Blocks the calling thread until InitSynchEvent is signalled, then runs DoBegin
            // synchronously on the UI thread; an exception from Invoke, such as one after
            // disposal, is discarded.
            InitSynchEvent.WaitOne();

            try
            {
                Invoke(new RangeInvoker(DoBegin), new object[] { minimum, maximum });
            }
            catch { }
        }

        public void SetRange(int minimum, int maximum)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(SetRange), "{0}, {1}", minimum, maximum);
            SetRange(minimum, maximum, true);
        }

        /// <summary>
        /// With checkInitialization false there is no wait for InitSynchEvent, and a caller already
        /// on the UI thread runs DoSetRange directly.
        /// </summary>
        public void SetRange(int minimum, int maximum, bool checkInitialization)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(SetRange), "{0}, {1}, {2}", minimum, maximum, checkInitialization);
            if (checkInitialization)
            {
                InitSynchEvent.WaitOne();
                try { Invoke(new RangeInvoker(DoSetRange), new object[] { minimum, maximum }); }
                catch
                {
                }
            }
            else
            {
                if (InvokeRequired)
                {
                    try { Invoke(new RangeInvoker(DoSetRange), new object[] { minimum, maximum }); }
                    catch
                    {
                    }
                }
                else
                {
                    DoSetRange(minimum, maximum);
                }
            }
        }

        public void SetProgressLabel(string text)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(SetProgressLabel), "{0}", text);
            SetProgressLabel(text, true);
        }

        public void SetProgressLabel(string text, bool checkInitialization)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(SetProgressLabel), "{0}, {1}", text, checkInitialization);
            if (checkInitialization)
            {
                InitSynchEvent.WaitOne();

                // Skips the marshalled call once the form is disposing or disposed, since Invoke
                // would throw there.
                if (!Disposing && !IsDisposed)
                {
                    try
                    {
                        try { Invoke(new SetLabelInvoker(DoSetText), new object[] { text }); }
                        catch { }
                    }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }
                    catch (NullReferenceException)
                    {
                        Trace.LogError($"{nameof(TransparentProgress)}.{nameof(SetProgressLabel)}: null ref.");
                    }
                }
            }
            else
            {
                try
                {
                    // Marshals only when called off the UI thread. Errors from a disposed form are
                    // ignored, and a null reference is logged.
                    if (InvokeRequired)
                        try { Invoke(new SetLabelInvoker(DoSetText), new object[] { text }); }
                        catch { }
                    else
                        DoSetText(text);
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
                catch (NullReferenceException)
                {
                    Trace.LogError($"{nameof(TransparentProgress)}.{nameof(SetProgressLabel)}: null ref.");
                }
            }
        }

        public void Increment(int val)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(Increment), "{0}", val);
            // Always waits for InitSynchEvent; DoIncrement then adds val to the current bar value
            // on the UI thread.
            InitSynchEvent.WaitOne();
            try { Invoke(new IncrementInvoker(DoIncrement), new object[] { val }); }
            catch
            {
            }
        }

        public void StepTo(int val)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(StepTo), "{0}", val);
            StepTo(val, true);
        }

        public void StepTo(int val, bool checkInitialization)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(StepTo), "{0}, {1}", val, checkInitialization);
            // Waits only when asked, but always goes through Invoke. On the UI thread, Invoke runs
            // the delegate directly.
            if (checkInitialization)
                InitSynchEvent.WaitOne();
            try
            {
                Invoke(new StepToInvoker(DoStepTo), new object[] { val });
            }
            catch { }
        }

        public void StepToMax()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(StepToMax));
            // Goes through StepTo(val), so it also waits for InitSynchEvent; Maximum is the last
            // value set by DoSetRange or the designer.
            StepTo(progressBar.Maximum);
        }

        #endregion IProgressCallback Members

        #region public members

        /// <summary>
        /// A zero timeout makes WaitOne a non-blocking test of whether abortEvent is set.
        /// </summary>
        public bool IsAborting => abortEvent.WaitOne(0, false);

        public int ProgressValue => progressBar.Value;

        public bool CancelButtonEnabled
        {
            set => m_bCancelButtonEnabled = value;
        }

        public bool CancelButtonVisible
        {
            set
            {
                // Marshals to the UI thread because DoCancelButtonVisible changes the form's
                // Height.
                if (InvokeRequired)
                {
                    Invoke(new Action<bool>(DoCancelButtonVisible), value);
                }
                else
                {
                    DoCancelButtonVisible(value);
                }
            }
        }

        /// <summary>
        /// Only stored; the label text is replaced with it the next time
        /// setCancelingControlsEnabled runs, for example in DoBegin, DoEnd or AbortWork.
        /// </summary>
        public string CancelButtonText
        {
            set => _cancelButtonText = value;
        }

        public bool ProgressBarVisible
        {
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<bool>(DoProgressBarVisible), value);
                }
                else
                {
                    DoProgressBarVisible(value);
                }
            }
        }

        public bool ProgressWheelVisible
        {
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<bool>(DoProgressWheelVisible), value);
                }
                else
                {
                    DoProgressWheelVisible(value);
                }
            }
        }

        #endregion public members

        #region Protected members

        /// <summary>
        /// These explicit ICancelableCallback members report the same abortEvent state as
        /// IsAborting.
        /// </summary>
        bool ICancelableCallback.IsCancellationRequested => IsAborting;

        void ICancelableCallback.ThrowIfCancellationRequested()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(ICancelableCallback.ThrowIfCancellationRequested));
            if (IsAborting)
            {
                // Lets a worker that polls through ICancelableCallback stop by exception after the
                // user cancels.
                throw new OperationCanceledException();
            }
        }

        #endregion Protected members

        #region Private members

        private void DoCancelButtonVisible(bool visible)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoCancelButtonVisible), "{0}", visible);
            // Comparing with the stored state keeps the height change from being applied twice, so
            // repeating the same value changes nothing.
            if (_cancelButtonVisibility != visible)
            {
                if (visible)
                {
                    Height += _cancelButtonHeightAdjustingFactor;
                }
                else
                {
                    Height -= _cancelButtonHeightAdjustingFactor;
                }

                _cancelButtonVisibility = visible;
                ulblCancel.Visible = _cancelButtonVisibility;
            }
        }

        private void DoProgressBarVisible(bool visible)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoProgressBarVisible), "{0}", visible);
            // Same guard as DoCancelButtonVisible; the factor includes the 5-pixel gap added in
            // the constructor.
            if (_progressBarVisibility != visible)
            {
                if (visible)
                {
                    Height += _progressBarHeightAdjustingFactor;
                }
                else
                {
                    Height -= _progressBarHeightAdjustingFactor;
                }

                _progressBarVisibility = visible;
                progressBar.Visible = _progressBarVisibility;
            }
        }

        private void DoProgressWheelVisible(bool visible)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoProgressWheelVisible), "{0}", visible);
            if (_progressWheelVisibility != visible)
            {
                // The label sits 11 pixels right of the wheel and ends where the bar ends.
                // Example: a 300-pixel bar at Left 10 with a 32-pixel wheel at x 10 gives Left 53
                // and Width 257, ending at 310.
                if (visible)
                {
                    lblProgressText.Width = progressBar.Width - picRotatingWheel.Width - 11;
                    lblProgressText.Left = picRotatingWheel.Right + 11;
                }
                else
                {
                    // Without the wheel, the label spans the bar's full horizontal extent.
                    lblProgressText.Left = progressBar.Left;
                    lblProgressText.Width = progressBar.Width;
                }

                _progressWheelVisibility = visible;
                picRotatingWheel.Visible = _progressWheelVisibility;
            }
        }

        private void DoSetText(string text)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoSetText), "{0}", text);
            lblProgressText.Text = text;
        }

        private void DoIncrement(int val)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoIncrement), "{0}", val);
            progressBar.IncrementValue(val);
        }

        private void DoStepTo(int val)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoStepTo), "{0}", val);
            progressBar.Value = val;
        }

        // method to handle the calls to DoBegin from the different thread
        private void DoBegin(int minimum, int maximum)
        {
            // Runs the base begin sequence and the cancel-label setup first, then resets the bar
            // to the new range.
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoBegin), "{0}, {1}", minimum, maximum);
            DoBegin();
            DoSetRange(minimum, maximum);
        }

        protected override void DoBegin()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoBegin));
            base.DoBegin();
            // Applies the flag stored by CancelButtonEnabled after the base begin logic.
            setCancelingControlsEnabled(m_bCancelButtonEnabled);
        }

        private void DoSetRange(int minimum, int maximum)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoSetRange), "{0}, {1}", minimum, maximum);
            progressBar.Minimum = minimum;
            progressBar.Maximum = maximum;
            // Each new range starts empty; for example, SetRange(0, 50) after the bar reached 80
            // leaves Value at 0.
            progressBar.Value = minimum;
            titleRoot = Text;
        }

        protected override void DoEnd()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(DoEnd));
            base.DoEnd();

            // Cancelling is disabled before closing, so a late click cannot signal an abort for
            // finished work.
            setCancelingControlsEnabled(false);
            m_bCanClose = true;
            // m_bCanClose must be set before DialogResult. Assigning DialogResult closes the modal
            // form, and OnClosing would otherwise cancel that close.
            DialogResult = DialogResult.OK;
        }

        protected override void OnLoad(EventArgs e)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(OnLoad));
            // Hides the caption buttons from load; setCancelingControlsEnabled turns them on only
            // while cancelling is enabled.
            ControlBox = false;
            base.OnLoad(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(OnClosing));
            // Any close that m_bCanClose does not allow is cancelled, so the user can only request
            // cancellation, and the form closes after DoEnd.
            e.Cancel = !m_bCanClose;
            base.OnClosing(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(btnCancel_Click));

            // Aborts only while cancelling is enabled, as set by setCancelingControlsEnabled.
            if (ulblCancel.Enabled)
            {
                AbortWork();
            }
        }

        #endregion Private members

        #region Callback members

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION)
            {
                Trace.LogDebug("TransparentProgress.WndProc({0})", m.Msg);
                // Lets the form close during a Windows logoff or shutdown, which OnClosing would
                // otherwise block.
                m_bCanClose = true;
            }

            // check for the close command
            if (m.Msg == WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == SC_CLOSE)
                {
                    Trace.LogDebug("TransparentProgress.WndProc({0})", m.Msg);
                    // A system close request becomes a cancellation. The work is signalled to
                    // abort, but the window stays open until the work ends and DoEnd runs.
                    m_bCanClose = false;
                    AbortWork();
                }
            }
            // call provided handler
            base.WndProc(ref m);
        }

        private void AbortWork()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(AbortWork));
            // Disabling first prevents repeated aborts. The event serves IsAborting and
            // ICancelableCallback pollers, and the token serves CancellationToken consumers.
            setCancelingControlsEnabled(false);
            abortEvent.Set();
            _cancellationTokenSource.Cancel();
        }

        #endregion Callback members

        #region Cancellation Token Members

        public CancellationToken CancellationToken => _cancellationTokenSource.Token;

        #endregion Cancellation Token Members

        #region virtual methods

        protected virtual void setCancelingControlsEnabled(bool bEnabled)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(setCancelingControlsEnabled), "{0}", bEnabled);
            ulblCancel.Enabled = bEnabled;
            // ControlBox follows the enabled state, so the window's close command is offered only
            // while cancelling is possible.
            ControlBox = bEnabled;
            ulblCancel.Cursor = bEnabled ? Cursors.Default : Cursors.WaitCursor;

            ulblCancel.Text = _cancelButtonText;
        }

        #endregion virtual methods

        public DialogResult ShowDialogWithBackgroundTask(Form parent, Action action, Func<Exception, bool> exceptionHandling)
        {
            // Copies the parent's caption and icon before the dialog is shown.
            Text = parent.Text;
            Icon = parent.Icon;
            return ShowDialogWithBackgroundTaskInner(parent, action, exceptionHandling);
        }

        public DialogResult ShowDialogWithBackgroundTask(IWindow parent, Action action, Func<Exception, bool> exceptionHandling)
        {
            Text = parent.Title;
            Icon = parent.IconDrawing;
            // The IWindow must also implement IWin32Window; otherwise the cast throws
            // InvalidCastException.
            return ShowDialogWithBackgroundTaskInner((IWin32Window)parent, action, exceptionHandling);
        }

        /// <summary>
        /// The task runs the action and its continuation always calls End, which closes the dialog.
        /// ShowDialog blocks until then. End runs before the exception handler, so the dialog
        /// closes even if the handler rethrows.
        /// </summary>
        private DialogResult ShowDialogWithBackgroundTaskInner(IWin32Window parent, Action action, Func<Exception, bool> exceptionHandling)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(ShowDialogWithBackgroundTaskInner));
            Task thread = new Task(() =>
            {
                // The worker thread takes the application's UI culture, so resources it loads
                // match the UI language.
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;

                Begin();
                action.Invoke();
                return;
            });

            // The continuation runs whether the action completed or faulted.
            thread.ContinueWith(t =>
            {
                End();

                if (t.Exception != null && exceptionHandling != null)
                {
                    // AggregateException.Handle calls the handler for each inner exception. Those
                    // it returns false for are rethrown inside the continuation, not to the caller
                    // of ShowDialogWithBackgroundTask.
                    t.Exception.Handle(exceptionHandling);
                }

                return;
            });

            thread.Start();
            return ShowDialog(parent);
        }

        public DialogResult ShowDialogWithBackgroundTask<T>(Form parent, Action<T> action, T state, Func<Exception, bool> exceptionHandling)
        {
            Text = parent.Text;
            Icon = parent.Icon;
            return ShowDialogWithBackgroundTaskInner(parent, action, state, exceptionHandling);
        }

        public DialogResult ShowDialogWithBackgroundTask<T>(IWindow parent, Action<T> action, T state, Func<Exception, bool> exceptionHandling)
        {
            Text = parent.Title;
            Icon = parent.IconDrawing;
            return ShowDialogWithBackgroundTaskInner((IWin32Window)parent, action, state, exceptionHandling);
        }

        /// <summary>
        /// Same flow as the overload without state.
        /// </summary>
        private DialogResult ShowDialogWithBackgroundTaskInner<T>(IWin32Window parent, Action<T> action, T state,
            Func<Exception, bool> exceptionHandling)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(ShowDialogWithBackgroundTaskInner));
            // The state travels as the Task's object state and is cast back to T inside the
            // worker.
            Task thread = new Task(objState =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;

                Begin();
                action.Invoke((T)objState);
                return;
            }, state);

            thread.ContinueWith(t =>
            {
                End();

                if (t.Exception != null && exceptionHandling != null)
                {
                    t.Exception.Handle(exceptionHandling);
                }

                return;
            });

            thread.Start();
            return ShowDialog(parent);
        }

        #region Initialize form to show Transparent progress functionality

        /// <summary>
        /// Each preset changes only what differs from the current state, because the visibility
        /// setters skip unchanged values. From the default layout, this one shrinks the form by
        /// both factors and widens the label across the bar.
        /// </summary>
        public void InitializeFormToShowTextOnly()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(InitializeFormToShowTextOnly));
            // Cancel Button must be hidden and so must be the progress bar
            CancelButtonEnabled = false;
            CancelButtonVisible = false;
            ProgressBarVisible = false;
            ProgressWheelVisible = false;
        }

        public void InitializeFormToShowTextAndProgressBar()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(InitializeFormToShowTextAndProgressBar));

            CancelButtonEnabled = false;
            CancelButtonVisible = false;
            ProgressBarVisible = true;
            ProgressWheelVisible = false;
        }

        /// <summary>
        /// Sets the enabled flag, which DoBegin applies, so it must be called before the work
        /// begins for the cancel label to become active.
        /// </summary>
        public void InitializeFormToShowTextProgressWheelAndCancelButton()
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(InitializeFormToShowTextProgressWheelAndCancelButton));
            ProgressBarVisible = false;
            ProgressWheelVisible = true;
            CancelButtonEnabled = true;
            CancelButtonVisible = true;
        }

        #endregion Initialize form to show Transparent progress functionality

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Disposes the token source created in the constructor; errors from that are
                    // ignored so component disposal still runs.
                    _cancellationTokenSource.Dispose();
                }
                catch
                {
                    //Ignoring dispose error, not a harmful error
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout; the constructor later replaces the BackColor set here and applies the
        /// runtime cursors, image and border.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransparentProgress));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();

            lblProgressText = new System.Windows.Forms.Label();
            upanClientArea = new Infragistics.Win.Misc.UltraPanel();
            ulblCancel = new Infragistics.Win.Misc.UltraLabel();
            progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            picRotatingWheel = new System.Windows.Forms.PictureBox();
            upanClientArea.ClientArea.SuspendLayout();
            upanClientArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picRotatingWheel)).BeginInit();
            SuspendLayout();
            // 
            // lblProgressText
            // 
            lblProgressText.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblProgressText, "lblProgressText");
            lblProgressText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            lblProgressText.Name = "lblProgressText";
            // 
            // upanClientArea
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            upanClientArea.Appearance = appearance1;
            upanClientArea.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // upanClientArea.ClientArea
            // 
            upanClientArea.ClientArea.Controls.Add(ulblCancel);
            upanClientArea.ClientArea.Controls.Add(progressBar);
            upanClientArea.ClientArea.Controls.Add(picRotatingWheel);
            upanClientArea.ClientArea.Controls.Add(lblProgressText);
            resources.ApplyResources(upanClientArea, "upanClientArea");
            upanClientArea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            upanClientArea.Name = "upanClientArea";

            resources.ApplyResources(ulblCancel, "ulblCancel");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            ulblCancel.Appearance = appearance4;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            ulblCancel.HotTrackAppearance = appearance5;
            ulblCancel.Name = "ulblCancel";
            ulblCancel.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            ulblCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            progressBar.Appearance = appearance2;
            progressBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedSolid;
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            progressBar.FillAppearance = appearance3;
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.Name = "progressBar";
            progressBar.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            progressBar.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // picRotatingWheel
            // 
            resources.ApplyResources(picRotatingWheel, "picRotatingWheel");
            picRotatingWheel.Name = "picRotatingWheel";
            picRotatingWheel.TabStop = false;
            // 
            // TransparentProgress
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.LightCoral;
            Controls.Add(upanClientArea);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "TransparentProgress";
            Text = UICommonStrings.DBCOL_NAME_FLDR_ROLE;
            upanClientArea.ClientArea.ResumeLayout(false);
            upanClientArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(picRotatingWheel)).EndInit();
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #endregion Designer generated code

        /// <summary>
        /// Typed delegates passed to Invoke to marshal worker calls onto the UI thread.
        /// </summary>
        internal delegate void IncrementInvoker(int val);

        internal delegate void RangeInvoker(int minimum, int maximum);

        internal delegate void SetLabelInvoker(string progressLabel);

        internal delegate void StepToInvoker(int val);
    }
}
