/*
 * Shows upload progress in a dialog and lets the user cancel the upload. The bar stays
 * indeterminate until SetLimits gives it a range; IncreaseProgress then moves it forward.
 * Cancelling disables the button and signals a CancellationTokenSource that the caller passed in
 * and still holds. DialogResult is set by the uploader to end the dialog.
 */
using System.Threading;
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Describes the file upload progress view state and commands.
    /// </summary>
    class FileUploadProgressViewModel : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// Shared with the upload task, which polls its token. Cancelling here only sets the token;
        /// it does not stop work already in progress.
        /// </summary>
        private CancellationTokenSource _UploadCancellationTokenSource;

        public FileUploadProgressViewModel(CancellationTokenSource cts)
        {
            _UploadCancellationTokenSource = cts;
            // Stays indeterminate until the uploader knows the resume offset and file length and
            // calls SetLimits.
            ShowIndeterminateState = true;
            
            IsCancelUploadEnabled = true;
            CancelUploadCommand = new RelayCommand(CancelUpload);
        }

        private bool _storageof_ShowIndeterminateState = default(bool);
        public bool ShowIndeterminateState { get { return _storageof_ShowIndeterminateState; } set { SetValue(ref _storageof_ShowIndeterminateState, value, "ShowIndeterminateState"); } }

        private double _storageof_MinimumProgress = default(double);
        public double MinimumProgress { get { return _storageof_MinimumProgress; } private set { SetValue(ref _storageof_MinimumProgress, value, "MinimumProgress"); } }

        private double _storageof_MaximumProgress = default(double);
        public double MaximumProgress { get { return _storageof_MaximumProgress; } private set { SetValue(ref _storageof_MaximumProgress, value, "MaximumProgress"); } }

        private double _storageof_CurrentProgress = default(double);
        public double CurrentProgress { get { return _storageof_CurrentProgress; } private set { SetValue(ref _storageof_CurrentProgress, value, "CurrentProgress"); } }

        /// <summary>
        /// Starts both the minimum and the current value at the resume offset, so a resumed upload
        /// does not count from zero. For example, SetLimits(524288, 1200000) shows the bar already
        /// at about 44 percent.
        /// </summary>
        public void SetLimits(long minumum, long maximum)
        {
            ShowIndeterminateState = false;
            MinimumProgress = CurrentProgress = minumum;
            MaximumProgress = maximum;
        }

        /// <summary>
        /// Called once for each chunk the server accepts, with that chunk's byte count. After the
        /// last chunk, the value reaches MaximumProgress.
        /// </summary>
        public void IncreaseProgress(int diff)
        {
            CurrentProgress += diff;
        }

        /// <summary>
        /// Set to true by the uploader's finally block on every exit path, including cancellation,
        /// early return and failure.
        /// </summary>
        private bool? _storageof_DialogResult = default(bool?);
        public bool? DialogResult { get { return _storageof_DialogResult; } set { SetValue(ref _storageof_DialogResult, value, "DialogResult"); } }

        private bool _storageof_IsCancelUploadEnabled = default(bool);
        public bool IsCancelUploadEnabled { get { return _storageof_IsCancelUploadEnabled; } private set { SetValue(ref _storageof_IsCancelUploadEnabled, value, "IsCancelUploadEnabled"); } }

        public RelayCommand CancelUploadCommand { get; private set; }

        /// <summary>
        /// Disables the button first, so the command signals the token only once per dialog.
        /// </summary>
        private void CancelUpload()
        {
            IsCancelUploadEnabled = false;
            _UploadCancellationTokenSource.Cancel();
        }
    }
}
