/*
 * Wraps a BackgroundWorker so a progress dialog can bind to its state. The caller attaches work to
 * Worker and then calls Start, which runs it with the argument given to the constructor. Each
 * progress report updates the bindable title, value and text properties. A report is either a
 * ProgressReport in UserState, carrying text, an optional value and an error, or a bare
 * percentage. On completion Result is stored and the view is asked to close through
 * CloseRequested. The exception is when StayOpenWhenFinishedWithError is set and an error text is
 * showing: then the Cancel button is swapped for a Close button and the dialog stays open.
 */
using System;
using System.Windows;
using System.ComponentModel;
using GALNENIA.Common.UI;
using System.Diagnostics;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class ProgressViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IClosableViewModel
    {
        object _WorkerArgument;
        bool _CancelEnabled;
        string _ErrorText;
        Visibility _ErrorTextVisibility;

        private Visibility _CancelVisibility;
        public Visibility CancelVisibility
        {
            get { return _CancelVisibility; }
            set
            {
                SetValue(ref _CancelVisibility, value);
            }
        }

        private Visibility _CloseVisibility;
        public Visibility CloseVisibility
        {
            get { return _CloseVisibility; }
            set
            {
                SetValue(ref _CloseVisibility, value);
            }
        }

        public ProgressViewModel(object workerArgument)
        {
            // DoWork and Result must be specified in Worker by the caller
            _WorkerArgument = workerArgument;
            // Both flags are required, because BackgroundWorker throws InvalidOperationException
            // from ReportProgress or CancelAsync when the matching flag is false.
            this.Worker = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // Both handlers run on the thread that called Start when that thread has a
            // synchronization context, such as the UI thread, so the bound properties are set
            // there.
            this.Worker.ProgressChanged += Worker_ProgressChanged;
            this.Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

            // The button is disabled first so it cannot be pressed again. CancelAsync only sets
            // CancellationPending, so nothing stops until the work checks that flag and sets
            // Cancel.
            this.CancelCommand = new RelayCommand(() => { CancelEnabled = false; Worker.CancelAsync(); });
            // Closing by hand reports false to the view, which the view gets as its dialog result.
            this.CloseCommand = new RelayCommand(() =>
            {
                if (this.CloseRequested != null)
                    this.CloseRequested(false);                
            });

            // Starting state: only Cancel is visible and enabled. The Close button appears only on
            // the stay-open error path.
            this.CancelVisibility = Visibility.Visible;
            this.CloseVisibility = Visibility.Collapsed;
            CancelEnabled = true;
            ErrorText = null;
            this.StayOpenWhenFinishedWithError = false; // this is the default
        }

        /// <summary>
        /// Call once, after the work has been attached. RunWorkerAsync throws
        /// InvalidOperationException while the worker is still busy.
        /// </summary>
        public void Start()
        {
            Worker.RunWorkerAsync(_WorkerArgument);
        }

        #region Title
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { SetValue(ref _Title, value); }
        }
        #endregion

        #region ProgressValue
        private double _ProgressValue;
        public double ProgressValue
        {
            get { return _ProgressValue; }
            set { SetValue(ref _ProgressValue, value); }
        }
        #endregion

        #region ProgressIsIndeterminate
        private bool _ProgressIsIndeterminate;
        public bool ProgressIsIndeterminate
        {
            get { return _ProgressIsIndeterminate; }
            set { SetValue(ref _ProgressIsIndeterminate, value); }
        }
        #endregion

        #region DisplayText
        private string _DisplayText;
        public string DisplayText
        {
            get { return _DisplayText; }
            set { SetValue(ref _DisplayText, value); }
        }
        #endregion

        #region Worker
        public BackgroundWorker Worker { get; private set; }
        #endregion

        #region Worker_ProgressChanged
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Example: ReportProgress(0, new ProgressReport { DisplayText = "x" }) has a null
            // ProgressValue, so the bar turns indeterminate and the 0 percentage is ignored.
            var progressReport = e.UserState as ProgressReport;
            if (progressReport != null)
            {
                // Set the fields based on the ProgressReport (DisplayText and ProgressValue can be null - but assume that this is the way the Worker wants it)
                if (progressReport.ProgressValue != null)
                {
                    ProgressIsIndeterminate = false;
                    ProgressValue = (double)progressReport.ProgressValue;
                }
                else
                    ProgressIsIndeterminate = true;

                // Both texts are overwritten by every report, so a later report without ErrorText
                // clears an earlier error before completion checks it.
                DisplayText = progressReport.DisplayText;
                ErrorText = progressReport.ErrorText;
            }
            else
            {
                // Just nudge the ProgressValue, set DisplayText to null
                ProgressIsIndeterminate = false;
                // Example: ReportProgress(42) gives ProgressValue 42 on a 0 to 100 scale and
                // clears DisplayText, but leaves ErrorText as it was.
                ProgressValue = e.ProgressPercentage;
                DisplayText = null;
            }
        }
        #endregion

        #region Worker_RunWorkerCompleted
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run always yields a null Result, whatever the work stored.
            Result = e.Cancelled ? null : e.Result;

            // The only error checked here is the ErrorText sent through progress reports.
            if (StayOpenWhenFinishedWithError && !string.IsNullOrEmpty(ErrorText))
            {
                // buttons cannot be enabled / disabled anymore, so adjust their visibility
                CancelVisibility = Visibility.Collapsed;
                CloseVisibility = Visibility.Visible;
                return;
            }

            // A normal finish reports true to the view and a cancelled one reports false.
            if (CloseRequested != null)
                CloseRequested(e.Cancelled != true);
        }

        public object Result { get; private set; }
        #endregion

        #region CancelCommand
        public RelayCommand CancelCommand { get; private set; }
        #endregion
        #region CancelEnabled
        public bool CancelEnabled
        {
            get { return _CancelEnabled; }
            set { SetValue(ref _CancelEnabled, value); }
        }
        #endregion

        #region ErrorText
        public string ErrorText
        {
            get { return _ErrorText; }
            set
            {
                if (SetValue(ref _ErrorText, value))
                {
                    ErrorTextVisibility = string.IsNullOrEmpty(ErrorText) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
        #endregion
        #region ErrorTextVisibility
        public Visibility ErrorTextVisibility
        {
            get { return _ErrorTextVisibility; }
            set { SetValue(ref _ErrorTextVisibility, value); }
        }
        #endregion

        /// <summary>
        /// The view subscribes to this and closes with the given value as its dialog result.
        /// </summary>
        public event Action<bool?> CloseRequested;

        public bool StayOpenWhenFinishedWithError { get; set; }

        #region CloseCommand
        public RelayCommand CloseCommand { get; private set; }
        #endregion

        [DebuggerDisplay("Progress={ProgressValue}; DisplayText={DisplayText}; ErrorText={ErrorText}")]
        public class ProgressReport
        {
            /// <summary>
            /// Null switches the bar to indeterminate mode. A value is taken on the same 0 to 100
            /// scale as a plain percentage.
            /// </summary>
            public double? ProgressValue { get; set; }
            public string DisplayText { get; set; }
            public string ErrorText { get; set; }
        }
    }
}
