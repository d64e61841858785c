/*
 * View model for a confirmation dialog that enables AD synchronization. Both confirmations start
 * false. The command can run only while ImportConfirmed and BackupConfirmed are both true. Running
 * it only raises CloseRequested with true; the view model performs no synchronization itself.
 */
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using System;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    class EnableADSynchronizationViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IClosableViewModel
    {
        public EnableADSynchronizationViewModel()
        {
            Trace.LogEnter(nameof(EnableADSynchronizationViewModel), nameof(EnableADSynchronizationViewModel));

            ImportConfirmed = BackupConfirmed = false;

            // The can-execute predicate reads both flags on each query, so ticking either box
            // alone leaves the command disabled.
            EnableADSynchronizationCommand = new RelayCommand(
            EnableADSynchronizationAndCloseWindow, () =>
            { return ImportConfirmed && BackupConfirmed; });
        }

        #region Properties

        bool _storageof_ImportConfirmed;
        public bool ImportConfirmed
        {
            get
            {
                return _storageof_ImportConfirmed;
            }
            set
            {
                SetValue(ref _storageof_ImportConfirmed, value);
            }
        }

        bool _storageof_BackupConfirmed;
        public bool BackupConfirmed
        {
            get
            {
                return _storageof_BackupConfirmed;
            }
            set
            {
                SetValue(ref _storageof_BackupConfirmed, value);
            }
        }

        #endregion Properties

        /// <summary>
        /// The argument is the dialog result; this class only ever passes true.
        /// </summary>
        public event Action<bool?> CloseRequested;

        #region Commands

        public RelayCommand EnableADSynchronizationCommand { get; private set; }

        #endregion Commands

        #region Command Actions

        private void EnableADSynchronizationAndCloseWindow()
        {
            Trace.LogEnter(nameof(EnableADSynchronizationViewModel), nameof(EnableADSynchronizationAndCloseWindow));

            // If no handler is attached, nothing happens and the dialog stays open.
            CloseRequested?.Invoke(true);
        }

        #endregion Command Actions
    }
}
