/*
 * A modal WinForms dialog that lists the steps of a background job in a grid and lets the user
 * cancel that job. The job reports through IStepProgressCallback: AddNewStep adds a row to the
 * StepProgress table bound to griProgress and returns a StepProgressItem handle, whose setters
 * push text, state, progress and errors into that row on the UI thread. Every call from the job
 * waits on the base class's InitSynchEvent and then uses the synchronous Invoke. On each row
 * change the grid's InitializeRow handler redraws the progress cell as an activity indicator,
 * progress bar, tick or cross. Cancel clicks and system-menu closes set a shared ManualResetEvent
 * that the job polls; DoEnd then turns Cancel into Close or closes the dialog, and
 * ShowDialogWithBackgroundTask ties Begin, the job and End to a Task around ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using Infragistics.Win;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using SpeechExec.Core.UI.WinForms.Styling;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace ValdeZa.SpeechExec.UICommon.Forms.ProgressForms {
    public partial class StepProgress: FrmBeginEndCallbackBase, IStepProgressCallback
    {
        /// <summary>
        /// Handle for one step given to the job. Each setter blocks first on InitSynchEvent and
        /// then on Invoke, so the calling thread continues only after the UI thread has written the
        /// change into the row.
        /// </summary>
        class StepProgressItem: IStepProgress
        {
            /// <summary>
            /// Set only by Dispose. It makes later Dispose calls return at once, and IsFinished
            /// exposes it.
            /// </summary>
            private bool _finished;
            private Data.DSData.StepProgressRow _data;
            /// <summary>
            /// The owning form, used both as the Invoke target and as the source of InitSynchEvent.
            /// </summary>
            private StepProgress _syncObject;

            public StepProgressItem(StepProgress syncObject, Data.DSData.StepProgressRow row)
            {
                _syncObject = syncObject;
                _finished = false;
                _data = row;
            }
            /// <summary>
            /// Optional text that replaces DisplayText once the step leaves InProgress. Only the
            /// two-text AddNewStep sets it.
            /// </summary>
            public string FinalText { get; internal set; }
            /// <summary>
            /// A step still InProgress when disposed is marked Failed, so a using block left
            /// without SetState, for example through an exception, shows a red cross. Example:
            /// AddNewStep("Copying", "Copied"), then dispose without SetState, gives state Failed
            /// and text "Copied". Steps that are already Success or Failed keep their state.
            /// </summary>
            void IDisposable.Dispose()
            {
                // A second Dispose neither waits nor invokes.
                if(_finished)
                {
                   return;
                }
                _syncObject.InitSynchEvent.WaitOne();
                _syncObject.Invoke(new Action(() =>
                {
                    if(_data.StepState== StepState.InProgress)
                    {
                        _data.StepState = StepState.Failed;
                        if (string.IsNullOrEmpty(FinalText) == false)
                        {
                            _data.DisplayText = FinalText;
                        }
                    }
                }));

                // Set after Invoke returns, so IsFinished turns true only after the row was
                // updated.
                _finished = true;
            }
            bool IStepProgress.IsFinished => _finished;
            
            /// <summary>
            /// Formats the text with StringHelper.ToFormattedText, as AddNewStep does, so all
            /// DisplayText values pass through the same formatting.
            /// </summary>
            void IStepProgress.SetDisplayText(string text)
            {
                _syncObject.InitSynchEvent.WaitOne();
                _syncObject.Invoke(new Action<string>
                    (displayText => _data.DisplayText = StringHelper.ToFormattedText(displayText)), text);
            }

            /// <summary>
            /// For any state other than InProgress, a non-empty FinalText replaces the display
            /// text. Setting InProgress again leaves the current text in place.
            /// </summary>
            void IStepProgress.SetState(StepState state)
            {
                _syncObject.InitSynchEvent.WaitOne();
                _syncObject.Invoke(new Action<StepState>
                (stepState =>
                    {
                        _data.StepState = state;
                        if (string.IsNullOrEmpty(FinalText) == false && stepState != StepState.InProgress)
                        {
                            _data.DisplayText = FinalText;
                        }
                    }), state);
            }

            /// <summary>
            /// The value is stored without clamping. While the step is InProgress,
            /// UpdateRowAppearance reads 0 as an animated indicator, 100 as a tick and any other
            /// value as a progress bar.
            /// </summary>
            void IStepProgress.SetProgress(int progress)
            {
                _syncObject.InitSynchEvent.WaitOne();
                _syncObject.Invoke(new Action<int>
                    (progressValue => _data.Progress = progressValue), progress);
            }

            /// <summary>
            /// A null or empty error is ignored after the wait and is never invoked. A stored
            /// RowError is appended to the text in red-orange once the step is Failed.
            /// </summary>
            void IStepProgress.SetError(string error)
            {
                _syncObject.InitSynchEvent.WaitOne();
                if (string.IsNullOrEmpty(error) == false)
                {
                    _syncObject.Invoke(new Action<string>
                        (errorMessage => _data.RowError = StringHelper.ToFormattedText(errorMessage)), error);
                }
            }
        }

        /// <summary>
        /// Construct this step progress form
        /// </summary>
        public StepProgress()
        {
            Trace.LogEnter("FrmStepProgress", "FrmStepProgress");
            // InitializeGrid has to run after InitializeComponent, because it configures
            // griProgress and the bands bound to the _ds that InitializeComponent creates.
            InitializeComponent();
            InitializeGrid();
        }

        #region Variables
        /// <summary>
        /// Manual reset, so once set it stays set. IsCancellationRequested polls it with a zero
        /// timeout, and nothing in this class resets it.
        /// </summary>
        private readonly ManualResetEvent _abortEvent = new ManualResetEvent(false);
        /// <summary>
        /// Gate for closing: OnClosing cancels every close while this is false. It becomes true in
        /// DoEnd or on WM_QUERYENDSESSION, and btnCancel_Click uses it to choose between Close and
        /// Cancel.
        /// </summary>
        private bool _canClose;
        private Data.DSData _ds;
        /// <summary>
        /// Cell that currently shows the animated activity indicator and is repainted on each timer
        /// tick. Only one cell is tracked, and every other branch of UpdateRowAppearance resets it
        /// to null.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridCell _cellToRefresh;
        /// <summary>
        /// These editors are created once in InitializeGrid and shared by every progress cell that
        /// uses them.
        /// </summary>
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
        private Infragistics.Win.UltraWinEditors.UltraControlContainerEditor activityIndicatorContainer;
        private Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator activityIndicator;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets the message to show
        /// </summary>
        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        /// <summary>
        /// When true, DoEnd closes the dialog with OK, but only if no step ended as Failed.
        /// </summary>
        public bool CloseDialogIfSucceeded { get; set; }

        /// <summary>
        /// Gets whether cancellation was requested.
        /// </summary>
        public bool IsCancellationRequested => _abortEvent.WaitOne(0);

        /// <summary>
        /// Meant to be polled by the job between steps. Once cancel has been signaled, it throws
        /// OperationCanceledException.
        /// </summary>
        void ICancelableCallback.ThrowIfCancellationRequested()
        {
            Trace.LogEnter("FrmStepProgress", nameof(ICancelableCallback.ThrowIfCancellationRequested));
            if (IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Invoke runs the lambda on the UI thread and returns its result, which is cast back to
        /// IStepProgress. The new row lands in the bound table, so the grid shows it and fires
        /// InitializeRow.
        /// </summary>
        IStepProgress IStepProgressCallback.AddNewStep(string displayText)
        {
            Trace.LogEnter("FrmStepProgress", nameof(IStepProgressCallback.AddNewStep),
                "displayText = {0}", displayText);
            InitSynchEvent.WaitOne();
            return Invoke(
                new Func<string, IStepProgress>
                (
                    text =>
                   {
                       var row = _ds.StepProgress.AddStep(StringHelper.ToFormattedText(text));
                       return new StepProgressItem(this, row);
                   }
                ), displayText) as IStepProgress;
        }

        /// <summary>
        /// Same as the one-text overload, but it also stores a formatted FinalText on the handle
        /// for SetState and Dispose to use.
        /// </summary>
        IStepProgress IStepProgressCallback.AddNewStep(string inProgressText, string finalText)
        {
            Trace.LogEnter("FrmStepProgress", nameof(IStepProgressCallback.AddNewStep),
                "inProgressText = {0}, finalText = {1}", inProgressText, finalText);
            InitSynchEvent.WaitOne();
            return Invoke(
                new Func<string, string, IStepProgress>
                (
                    (inProgress, final) =>
                   {
                       var row = _ds.StepProgress.AddStep(StringHelper.ToFormattedText(inProgress));
                       return new StepProgressItem(this, row)
                       {
                           FinalText = StringHelper.ToFormattedText(final)
                       };
                   }
                ), inProgressText, finalText) as IStepProgress;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        private void InitializeGrid()
        {
            Trace.LogEnter("FrmStepProgress", nameof(InitializeGrid));
            TemplateFormWrapper.InitGridAppearance(griProgress);
            griProgress.StyleLibraryName = StyleConstants.NEWSTYLESET;
            griProgress.StyleSetName = StyleConstants.ULTRAGRID;
            griProgress.DrawFilter = new UIHelper.InfragisticsControlNoFocusRectDrawFilter();

            // Hides the Id and State columns and gives the Progress column a fixed width of 75
            // pixels. Cell activation is disabled for the Progress column, so users cannot edit
            // it.
            var layout = griProgress.DisplayLayout;
            layout.Override.AllowAddNew = AllowAddNew.No;
            layout.Override.AllowDelete = DefaultableBoolean.False;
            layout.Override.SelectTypeRow = SelectType.None;
            // AutoFree row sizing together with multi-line cells lets PerformAutoSize in
            // griProgress_InitializeRow grow a row to fit longer text.
            layout.Override.RowSizing = RowSizing.AutoFree;
            layout.Override.CellMultiLine = DefaultableBoolean.True;
            layout.Override.RowAlternateAppearance.BackColor = Color.AliceBlue;

            layout.Bands[_ds.StepProgress.TableName].Columns[_ds.StepProgress.IdColumn.ColumnName].Hidden = true;
            layout.Bands[_ds.StepProgress.TableName].Columns[_ds.StepProgress.ProgressColumn.ColumnName].CellActivation = Activation.Disabled;
            layout.Bands[_ds.StepProgress.TableName].Columns[_ds.StepProgress.ProgressColumn.ColumnName].MinWidth = 75;
            layout.Bands[_ds.StepProgress.TableName].Columns[_ds.StepProgress.ProgressColumn.ColumnName].MaxWidth = 75;
            layout.Bands[_ds.StepProgress.TableName].Columns[_ds.StepProgress.StateColumn.ColumnName].Hidden = true;
            // HTML rendering lets the <br/> and span markup that UpdateRowAppearance adds for
            // failed steps show as formatted text.
            layout.Bands[_ds.StepProgress.TableName].Columns[_ds.StepProgress.DisplayTextColumn.ColumnName].Style = ColumnStyle.HTMLUIElement;

            activityIndicator = new Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator();
            activityIndicator.Appearance.BackColor = Color.Transparent;
            activityIndicator.Appearance.BackColor2 = Color.Transparent;
            activityIndicator.BorderStyle = UIElementBorderStyle.None;
            activityIndicator.CausesValidation = false;
            activityIndicator.TabStop = false;
            // The activity indicator is wrapped in a control container editor so it can serve as a
            // cell's EditorComponent. The progress bar is assigned directly.
            activityIndicatorContainer = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor();
            activityIndicatorContainer.RenderingControl = activityIndicator;
            progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            progressBar.BorderStyle = UIElementBorderStyle.None;
            progressBar.CausesValidation = false;
            //make sure it looks the same as the activity indicator
            progressBar.Height = griProgress.DisplayLayout.Override.DefaultRowHeight; 
            progressBar.FillAppearance.ImageBackground = Properties.Resources.ProgressBarFill;
            progressBar.UseOsThemes = DefaultableBoolean.False;
        }

        /// <summary>
        /// Set the cancel button enabled state over in the right thread
        /// </summary>
        private void SetCancelCloseButtonEnabled(bool enabled)
        {
            // While disabled, the button also shows a wait cursor. Cancel disables it, and DoBegin
            // and DoEnd enable it again.
            Trace.LogEnter(nameof(TransparentProgress), nameof(SetCancelCloseButtonEnabled), "enabled = {0}", enabled);
            btnCancel.Enabled = enabled;
            btnCancel.Cursor = enabled ? Cursors.Default : Cursors.WaitCursor;
        }
        
        /// <summary>
        /// Sets a row's appearance based on various user setting options.
        /// </summary>
        /// <param name="row"></param>
        private void UpdateRowAppearance(UltraGridRow row)
        {
            Trace.LogEnter("FrmStepProgress", nameof(UpdateRowAppearance));
            // Rows that are not backed by a DataRowView are left unchanged.
            var rowView = row.ListObject as DataRowView;
            if (rowView != null)
            {
                var progressCell = row.Cells[_ds.StepProgress.ProgressColumn.ColumnName];
                var toUpdate = rowView.Row as Data.DSData.StepProgressRow;
                // A fresh picture-style ValueList whose only item has the current Progress value,
                // so the cell draws its icon in place of the number. Example: Success with
                // Progress 40 adds item 40 with the green tick.
                var valueList = new ValueList
                {
                    DisplayStyle = ValueListDisplayStyle.Picture,
                    Appearance = {ImageVAlign = VAlign.Top, ImageHAlign = HAlign.Center}
                };
                // States not matched here leave the cell as it is.
                switch (toUpdate.StepState)
                {
                    case StepState.InProgress:
                        // Progress 0 while InProgress means the amount is unknown, so the cell
                        // shows the animated indicator and is stored for the timer to repaint.
                        if (toUpdate.Progress == 0)
                        {
                            activityIndicator.Height = griProgress.DisplayLayout.Override.DefaultRowHeight; //make sure it looks the same as the progress bar
                            activityIndicator.AnimationEnabled = true;
                            progressCell.EditorComponent = activityIndicatorContainer;
                            progressCell.Appearance.ThemedElementAlpha = Alpha.Default;
                            progressCell.Appearance.TextHAlign = HAlign.Center;
                            progressCell.Appearance.TextVAlign = VAlign.Middle;
                            _cellToRefresh = progressCell;
                            break;
                        }
                        // Progress 100 already shows the tick, before the job calls SetState.
                        if (toUpdate.Progress == 100)
                        {
                            var item = valueList.ValueListItems.Add(toUpdate.Progress);
                            item.Appearance.Image = Properties.Resources.GreenTick;
                            item.Appearance.ImageVAlign = VAlign.Middle;
                            item.Appearance.ImageHAlign = HAlign.Center;
                            progressCell.EditorComponent = null;
                            progressCell.ValueList = valueList;
                            _cellToRefresh = null;
                            break;
                        }

                        // Any other value, including values below 0 or above 100, is shown with
                        // the shared progress bar editor.
                        progressCell.EditorComponent = progressBar;
                        progressCell.Appearance.ThemedElementAlpha = Alpha.Opaque;
                        progressCell.Appearance.TextHAlign = HAlign.Center;
                        progressCell.Appearance.TextVAlign = VAlign.Middle;
                        _cellToRefresh = null;
                        break;
                    case StepState.Success:
                    
                        var item1 = valueList.ValueListItems.Add(toUpdate.Progress);
                        item1.Appearance.Image = Properties.Resources.GreenTick;
                        item1.Appearance.ImageVAlign = VAlign.Middle;
                        item1.Appearance.ImageHAlign = HAlign.Center;
                        progressCell.EditorComponent = null;
                        progressCell.ValueList = valueList;
                        _cellToRefresh = null;
                        break;

                    case StepState.Failed:
                        var item2 = valueList.ValueListItems.Add(toUpdate.Progress);
                        item2.Appearance.Image = Properties.Resources.ErrorCross16x16;
                        item2.Appearance.ImageVAlign = VAlign.Middle;
                        item2.Appearance.ImageHAlign = HAlign.Center;
                        progressCell.EditorComponent = null;
                        progressCell.ValueList = valueList;
                        // Assigning DisplayText fires InitializeRow again, so the EndsWith check
                        // keeps the markup from being appended on every pass. Example: RowError
                        // "Disk full" adds "<br/><span …>Disk full</span>" exactly once. With an
                        // empty RowError nothing is appended.
                        var errorMarkup = "<br/><span style=\"color:DarkOrange;font-weight:bold;\">" + toUpdate.RowError + "</span>";
                        if (string.IsNullOrEmpty(toUpdate.RowError) == false && toUpdate.DisplayText.EndsWith(errorMarkup) == false)
                        {
                            toUpdate.DisplayText = toUpdate.DisplayText + errorMarkup;
                        }
                        _cellToRefresh = null;
                        break;
                }
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Fires for new rows and again after a bound value changes, in which case e.ReInitialize
        /// is true.
        /// </summary>
        private void griProgress_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            UpdateRowAppearance(e.Row);
            if (e.ReInitialize)
            {
                e.Row.PerformAutoSize(); //makes sure text is fully displayed after a change
            }

            // Scrolls every initialized row into view, so the newest or last changed step stays
            // visible.
            griProgress.ActiveRowScrollRegion.ScrollRowIntoView(e.Row);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmStepProgress", nameof(btnCancel_Click));
            // After the job has ended the button acts as Close and ends the dialog with OK. Before
            // that, it only requests cancellation.
            if (_canClose)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            SignalCancel();
        }

        // Just set the signal event & update btn; actual closing (DialogResult) is the
        // responsibility of the thread it was started in.
        private void SignalCancel()
        {
            Trace.LogEnter("FrmStepProgress", nameof(SignalCancel));
            // When called from another thread, this re-runs itself on the UI thread through the
            // blocking Invoke.
            if (InvokeRequired)
            {
                Invoke((Action) SignalCancel);
                return;
            }

            // The event is set first so the job can see the request, then the button shows the
            // canceling text and is disabled to block repeated cancels.
            _abortEvent.Set();
            btnCancel.Text = UICommonStrings.TEXT_CANCELING;
            SetCancelCloseButtonEnabled(false);
        }

        private void RefreshInProgressTick(object sender, EventArgs e)
        {
            // Repaints only the activity indicator cell so its animation keeps moving. It does
            // nothing when no cell is tracked.
            _cellToRefresh?.Refresh();
        }

        private bool CheckIfAllStepSucceeded()
        {
            Trace.LogEnter("FrmStepProgress", nameof(SignalCancel));
            // Returns false on the first Failed row. An empty table counts as success.
            foreach (var stepProgressRow in _ds.StepProgress)
            {
                if (stepProgressRow.StepState == StepState.Failed)
                {
                    return false;
                }
            }

            return true;
        }


        #endregion
        #region overrides
        /// <summary>
        /// Called on the worker thread when the job starts.
        /// </summary>
        protected override void DoBegin()
        {
            Trace.LogEnter("FrmStepProgress", nameof(DoBegin));
            // Enables Cancel and starts the refresh timer, which has no interval set and so ticks
            // at the Timer default.
            base.DoBegin();
            SetCancelCloseButtonEnabled(true);
            timerRefresh.Start();
        }

        /// <summary>
        /// Called on the worker thread when the job ends.
        /// </summary>
        protected override void DoEnd()
        {
            Trace.LogEnter("FrmStepProgress", nameof(DoEnd));
            base.DoEnd();
            // After a cancel, _canClose is set before DialogResult so that OnClosing allows the
            // close, and the dialog ends with Cancel.
            if (IsCancellationRequested)
            {
                _canClose = true;
                DialogResult = DialogResult.Cancel;
                return;
            }
            // On a normal end the button becomes an enabled Close, and the dialog stays open for
            // the user to read the results unless it closes on success.
            _canClose = true;
            btnCancel.Text = Common.Resources.CommonStrings.CLOSE;
            SetCancelCloseButtonEnabled(true);
            if(CloseDialogIfSucceeded&&CheckIfAllStepSucceeded())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// WM_QUERYENDSESSION allows closing so a Windows logoff or shutdown is not blocked by
        /// OnClosing. While the job runs, a system-menu or keyboard close (SC_CLOSE) is treated like
        /// pressing Cancel: it requests cancellation and keeps the window open. After the job has
        /// ended it closes the window.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_QUERYENDSESSION = 0x11;
            const int WM_SYSCOMMAND = 0x112;
            const int SC_CLOSE = 0xF060;
            // Allows closing so that OnClosing does not cancel a logoff or shutdown.
            if (m.Msg == WM_QUERYENDSESSION)
            {
                Trace.LogDebug("FrmStepProgress.WndProc({0})", m.Msg);
                _canClose = true;
            }
            if (m.Msg == WM_SYSCOMMAND)
            {
                // SC_CLOSE while the job runs is turned into a cancel request. The message still
                // reaches base.WndProc, and the close it starts is then refused by OnClosing.
                if (m.WParam.ToInt32() == SC_CLOSE && !_canClose)
                {
                    Trace.LogDebug("FrmStepProgress.WndProc({0})", m.Msg);
                    _canClose = false;
                    SignalCancel();
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// if user closes window by alt-F4 or otherwise then ignore it.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(OnClosing));
            // Closing is refused until _canClose is true, whatever the close was requested
            // through.
            e.Cancel = !_canClose;
            base.OnClosing(e);
        }

        //Disable the close button of the window
        protected override CreateParams CreateParams
        {
            get
            {
                const int CS_NOCLOSE = 0x200;
                CreateParams cp = base.CreateParams;
                // CS_NOCLOSE disables the title-bar close box. System-menu and Alt+F4 closes are
                // still handled through WndProc and OnClosing.
                cp.ClassStyle = cp.ClassStyle | CS_NOCLOSE;  // Disable close button
                return cp;
            }
        }

        #endregion

        /// <summary>
        /// In a more generic method this is a way to run something
        /// </summary>
        /// <param name="parent"> The parent form so that you can control the modality of this form</param>
        /// <param name="action">The task to execute(this can be a simple method initialization or something more complicated</param>
        /// <param name="state">A state that you want to pass to the task</param>
        /// <param name="exceptionHandling">A function to handle exceptions</param>
        /// <returns></returns>
        public DialogResult ShowDialogWithBackgroundTask<T>(Form parent, Action<T> action, T state, Func<Exception, bool> exceptionHandling)
        {
            Trace.LogEnter(nameof(TransparentProgress), nameof(ShowDialogWithBackgroundTask));
            Task t = new Task(objState =>
                              {
                                  // The worker thread gets the application's UI culture, so
                                  // resource strings looked up by the job match the dialog, and
                                  // Begin runs before the action.
                                  Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                                  Begin();
                                  action((T)objState);
                              },state);
            
            // The continuation runs however the action ended, so End is always called. Exceptions
            // for which exceptionHandling returns false are rethrown by Handle inside this
            // continuation, and with a null handler they are not examined here.
            t.ContinueWith(task =>
                           {
                               End();
                               if (task.Exception != null && exceptionHandling != null)
                               {
                                   task.Exception.Handle(exceptionHandling);
                               }
                           });
            // The task starts before the window exists. Calls from the job block on InitSynchEvent
            // until it is signaled, instead of invoking right away.
            t.Start();
            // Blocks until DialogResult is set: OK after success or Close, and Cancel after a
            // cancellation.
            return ShowDialog(parent);
        }
    }
}
