using System;
using System.Linq;
using System.Collections.ObjectModel;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.Common.UI;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using System.Windows;
using System.Windows.Data;
using System.ComponentModel;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Edits a flat AuthorName/PIN list for one organisational unit. Rows are keyed on unit and
    /// PIN, so a changed PIN is saved as a delete of the old row plus an insert of the new one.
    /// </summary>
    public class OrgUnitAuthorPINLinkingViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IClosableViewModel
    {
        // Servis o szervezetnek kiadott AuthorId/PIN párosok sima listáját adja vissza, 
        // de a két mező külön nem update-elhető (mert egyediek a táblára nézve, márpedig a serverben ez a PK), tehát 
        // update csak törlés+insert-tel lehetséges, amit a ViewModel próbál normális update-elhetővé változtatni

        private int _OrganizationalUnitId;
        private string _Error;
        
        public OrgUnitAuthorPINLinkingViewModel(int organizationalUnitId)
        {
            _OrganizationalUnitId = organizationalUnitId;

            // The ObservableCollection that will be bound to the control representing the list of AuthorPINLinkingViewModel
            this.LinkingList = new ObservableCollection<AuthorPINLinkingViewModel>();
            // View source for the grid, to enable sorting, filtering and current item tracking
            this.LinkingListView = CollectionViewSource.GetDefaultView(this.LinkingList);

            this.AddCommand = new RelayCommand(
                () => this.AddAuthorPINLinking(),
                () => this.CanAddAuthorPINLinking());

            this.DeleteCommand = new RelayCommand(
                () => this.DeleteAuthorPINLinking(),
                () => this.CanDeleteAuthorPINLinking());

            this.SaveCommand = new RelayCommand(
                () => this.SaveList());

            this.SelectItemCommand = new RelayCommand<AuthorPINLinkingViewModel>(
                (itemToSelect) => this.SelectItem(itemToSelect));

            LoadList();
        }

        public ObservableCollection<AuthorPINLinkingViewModel> LinkingList { get; private set; }
        private ICollectionView LinkingListView { get; set; }

        public RelayCommand AddCommand { get; private set; }

        private bool CanAddAuthorPINLinking()
        {
            // Adding stops once the list holds 40 lines, and the command stays disabled from then
            // on.
            return this.LinkingList.Count < 40; 
        }

        private void AddAuthorPINLinking()
        {
            LinkingList.Add(new AuthorPINLinkingViewModel());
        }

        public RelayCommand DeleteCommand { get; private set; }

        private bool CanDeleteAuthorPINLinking()
        {
            // This checks the view's current item, but deletion removes the items flagged
            // IsSelected, so the two can differ.
            return LinkingListView.CurrentItem != null;
        }

        private void DeleteAuthorPINLinking()
        {
            var selectedItems = LinkingList.Where(i => i.IsSelected).ToArray();
            if(selectedItems.Length == 0)
                return;

            // The dialog result is compared with the button Id "yes". Closing the dialog any other
            // way returns the cancel button's Id, which leaves the list unchanged.
            string response = TaskWindow.Show(TaskWindows.ConfirmDeletingLinkings, Application.Current.MainWindow);
            if (response != "yes")
                return;

            // The selection is copied with ToArray first because removing items from LinkingList
            // while enumerating it would throw.
            foreach (var selectedItem in selectedItems)
                LinkingList.Remove(selectedItem);
        }

        public RelayCommand<AuthorPINLinkingViewModel> SelectItemCommand { get; private set; }

        private void SelectItem(AuthorPINLinkingViewModel itemToSelect)
        {
            // Gives single selection: every other item is deselected, and passing null clears the
            // whole selection.
            foreach (var item in LinkingList)
                item.IsSelected = item == itemToSelect;
        }

        public RelayCommand SaveCommand { get; private set; }

        /// <summary>
        /// Sets Error and returns false on the first invalid line, before duplicates are checked.
        /// On success it clears Error, which hides the error icon.
        /// </summary>
        private bool Validate()
        {
            // all items have to be valid
            foreach (AuthorPINLinkingViewModel item in LinkingList)
                if (!item.IsValid)
                {
                    Error = Res.OrgUnitAuthorPINLinkingViewModel_LineError;
                    return false;
                }

            // there cannot be identical PIN codes
            var duplicatedItems = LinkingList.GroupBy(linking => linking.PIN).Where(grp => grp.Count() > 1).Select(grp => new { PIN = grp.Key, Items = grp.AsEnumerable() });
            // For example, PIN 1234 used by Anna and Bela gives "1234 (Anna, Bela)". Several
            // groups are joined with ", ", and the text is empty when there are no duplicates.
            var errMsg = string.Join(", ", duplicatedItems.Select(dup => string.Format("{0} ({1})", dup.PIN, string.Join(", ", dup.Items.Select(i => i.AuthorName)))));
            if (!string.IsNullOrEmpty(errMsg))
            {
                Error = string.Format(Res.OrgUnitAuthorPINLinkingViewModel_DuplicateError, errMsg);
                return false;
            }

            Error = string.Empty;
            return true;
        }

        public string Error
        {
            get { return _Error; }
            private set
            {
                // ErrorVisibility is computed from Error, so it has to be raised by hand whenever
                // Error actually changes.
                if (this.SetValue(ref _Error, value))
                    this.RaisePropertyChangedEvent("ErrorVisibility");    // workaround for implicit conversion of string to error icon visibility
            }
        }

        public Visibility ErrorVisibility
        {
            get { return string.IsNullOrEmpty(Error) ? Visibility.Collapsed : Visibility.Visible; }
        }

        private OrganizationalUnit_AuthorPINLinkingDataTable _Data;
        private void LoadList()
        {
            // _Data is kept after loading because saving sends this same table back, with row
            // states showing which rows were added, modified or deleted.
            _Data = WebServiceClient.Call<OrganizationalUnit_AuthorPINLinkingDataTable>(string.Format("api/ManagementConsole/GetOrganizationalUnitAuthorPINLinking/{0}", _OrganizationalUnitId));

            // betöltjük a nézetbe:
            foreach (var serverRow in _Data)
                LinkingList.Add(new AuthorPINLinkingViewModel() { AuthorName = serverRow.AuthorName, PIN = serverRow.PIN });
        }

        private void SaveList()
        {
            if (!Validate())
                return;

            // Frissítjük _Data-t, hogy így tudjuk menteni: a hasonló mezőket frissítjük, a minket nem érdeklőket nem ismerjük, a hiányzókat töröljük a _Data-ból, az újakat felvesszük rá

            foreach (var linkingViewModel in LinkingList)
            {
                // The lookup uses the row's primary key. If it is not found, the PIN is new or was
                // edited, and either way a new row is inserted.
                var existingRow = _Data.FindByOrganizationalUnitIdPIN(_OrganizationalUnitId, linkingViewModel.PIN);
                if (existingRow == null)
                {
                    // új elemet adtak hozzá
                    var newRow = _Data.NewOrganizationalUnit_AuthorPINLinkingRow();
                    newRow.OrganizationalUnitId = _OrganizationalUnitId;
                    newRow.AuthorName = linkingViewModel.AuthorName;
                    newRow.PIN = linkingViewModel.PIN;
                    _Data.AddOrganizationalUnit_AuthorPINLinkingRow(newRow);
                }
                else
                {
                    // Only AuthorName can change on an existing row, since the PIN is part of the
                    // key.
                    existingRow.AuthorName = linkingViewModel.AuthorName;
                }
            }

            // a linkingokon végigkorrigálva, ami itt rest, azt a szerverre törölni kell _Data-val
            foreach (var serverRow in _Data)
            {
                // Server rows whose PIN no longer appears in the list are marked deleted. This
                // runs after the insert loop, so the newly added rows always match and are kept.
                if( LinkingList.Count(clientItem => clientItem.PIN == serverRow.PIN) == 0 )
                    serverRow.Delete();
            }

            // The web service is called only when there are pending row changes. The dialog closes
            // with true in either case.
            if (_Data.GetChanges() != null)
                WebServiceClient.Call<OrganizationalUnit_AuthorPINLinkingDataTable>(string.Format("api/ManagementConsole/SaveOrganizationalUnitAuthorPINLinking/{0}", _OrganizationalUnitId), _Data);

            if (CloseRequested != null)
                CloseRequested(true);
        }

        public event Action<bool?> CloseRequested;
    }
}
