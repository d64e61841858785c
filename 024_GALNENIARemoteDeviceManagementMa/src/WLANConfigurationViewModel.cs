/*
 * View model for the WLAN list page. It exposes a view over the WLAN table of the shared
 * configuration, sorted by SSID, and rebuilds it on every configuration refresh. Adding and
 * editing go through a modal editor whose saved changes are merged into the local dataset.
 * Deleting sends a one-row dataset, with that row marked deleted, to the server. After the server
 * call completes, it removes the row locally.
 */
using GALNENIA.Common.UI;
using GALNENIA.Common.Logger;
using System;
using System.Linq;
using System.Windows;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.RemoteDeviceManagement.Common;
using System.ComponentModel;
using System.Data;
using System.Windows.Data;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    class WLANConfigurationViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        public WLANConfigurationViewModel()
        {
            Trace.LogEnter("WLANConfigurationViewModel", "WLANConfigurationViewModel");

            AddWLANCommand = new RelayCommand(() => AddOrEditWLAN(null));
            // Add passes null to the editor to mean a new entry; edit and delete require a
            // selection.
            EditWLANCommand = new RelayCommand(() => AddOrEditWLAN(SelectedWLAN), () => SelectedWLAN != null);
            DeleteWLANCommand = new RelayCommand(DeleteWLAN, () => SelectedWLAN != null);

            ConfigurationPage.ConfigManager.Refreshed += this.Configuration_Refreshed;
        }

        private void Configuration_Refreshed()
        {
            Trace.LogEnter("WLANConfigurationViewModel", "Configuration_Refreshed");
            WLANListView = CollectionViewSource.GetDefaultView(ConfigurationManager.ConfigDS.WLAN);
            WLANListView.SortDescriptions.Add(new SortDescription("SSID", ListSortDirection.Ascending));
            // Clearing the selection after each reload disables edit and delete until the user
            // picks a row again.
            SelectedWLAN = null;
        }

        private ICollectionView _storageof_WLANListView;
        public ICollectionView WLANListView
        {
            get { return _storageof_WLANListView; }
            set { SetValue(ref _storageof_WLANListView, value); }
        }

        public WLANRow SelectedWLAN
        {
            // Derived from the view's current item; null when there is no view or no WLAN row is
            // current.
            get { return (WLANListView?.CurrentItem as DataRowView)?.Row as WLANRow; }
            set { WLANListView.MoveCurrentTo(value); }
        }

        public RelayCommand AddWLANCommand { get; private set; }
        public RelayCommand EditWLANCommand { get; private set; }
        public RelayCommand DeleteWLANCommand { get; private set; }

        private static void AddOrEditWLAN(WLANRow currentRow)
        {
            Trace.LogEnter("WLANConfigurationViewModel", "AddOrEditWLAN");

            var viewModel = new WLANEditorViewModel(currentRow);

            var dialogResult = new WLANEditorWindow { DataContext = viewModel }.ShowDialog(Application.Current.MainWindow);

            // Changes are merged only when the dialog returns true and the editor produced a
            // result.
            if (dialogResult == true && viewModel.SavedChanges != null)
            {
                // Merge Settings so the row will be updated (same row)
                ConfigurationManager.ConfigDS.Merge(viewModel.SavedChanges);
            }
        }
        private async void DeleteWLAN()
        {
            Trace.LogEnter("WLANConfigurationViewModel", "DeleteWLAN");

            // Guards against the selection being cleared between the command check and execution.
            if (SelectedWLAN == null)
            {
                return;
            }

            // Confirm
            if (GALNENIA.Common.UI.Helpers.ShowMessageBox(string.Format(Res.WLANConfigurationPage_DeleteWLANConfirmation, SelectedWLAN.SSID), MessageBoxImage.Question, MessageBoxButton.YesNo, MessageBoxResult.No) != MessageBoxResult.Yes)
            {
                return;
            }

            // The deletion is sent as a separate dataset of the same schema, so no other local
            // changes are included.
            var config = new GALNENIA.RemoteDeviceManagement.Common.PRDM2Config();
            // Merge deleted row to a new DataSet (based on configuration previously used)
            config.Merge(new DataRow[] { SelectedWLAN });

            // Get the row
            var deletedRow = config.WLAN.Single();
            // Deleted the row
            var oldId = deletedRow.Id;
            // The Id is read before Delete because a deleted row's current values can no longer be
            // read.
            deletedRow.Delete();

            // Send the change
            await BlockingProgress.BlockMainWindow(WebServiceClient.CallAsync<GALNENIA.RemoteDeviceManagement.Common.PRDM2Config, GALNENIA.RemoteDeviceManagement.Common.PRDM2Config>("api/ManagementConsole/SaveWLAN", config, true));
            // Remove the row from the local configuration
            ConfigurationManager.ConfigDS.WLAN.FindById(oldId).Delete();
            // Commits the deletion so the row leaves the table. This also commits any other
            // pending changes in the WLAN table.
            ConfigurationManager.ConfigDS.WLAN.AcceptChanges();
        }
    }
}
