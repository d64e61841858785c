/*
 * Keeps one user's devices in two observable lists, database-linked items and manually added
 * devices. HasDevice is true when either list has an entry. Both lists' change events raise a
 * HasDevice notification, so bindings refresh whenever a device is added or removed.
 */
using GALNENIA.Common.UI;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public class ADUserDeviceSelector : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        public RelayCommand<ADUser> AddDeviceCommand { get; set; }

        public ObservableCollection<DatabaseItem> LinkedDatabaseItems { get; private set; } = new ObservableCollection<DatabaseItem>();
        public ObservableCollection<ADDevice> ManuallyAddedDevices { get; private set; } = new ObservableCollection<ADDevice>();

        public bool HasDevice => LinkedDatabaseItems.Count + ManuallyAddedDevices.Count > 0;

        public ADUserDeviceSelector()
        {
            // Subscribing in the constructor covers both lists, because their setters are private
            // and only the instances created here are used.
            LinkedDatabaseItems.CollectionChanged += DeviceCollectionChanged;
            ManuallyAddedDevices.CollectionChanged += DeviceCollectionChanged;
        }

        private void DeviceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChangedEvent(nameof(HasDevice));
        }
    }
}
