/*
 * Code-behind for the firmware-file page, which shows the manager's firmware rows filtered by the
 * device type chosen in DeviceTypeList. The first Loaded event makes sure the shared configuration
 * manager exists and has been refreshed. It then creates the FirmwareFileManager as DataContext,
 * registers its command binding and reselects the last stored device type. Every selection change
 * rewrites the view's row filter and saves the choice. FirmwareFileManager also calls
 * SelectDeviceType after parsing an added file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Linq;
using GALNENIA.RemoteDeviceManagement.Common;


namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
	public partial class FirmwareFilesPage
	{
		private FirmwareFileManager _FirmwareFileManager;
 
        public UIElement Grid
        {
            get
            {
                return FirmwareFileListGrid;
            }
            
        }

	    private bool _FirstLoad = true;
		public FirmwareFilesPage()
		{
			InitializeComponent();
		}

        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            FirmwareFileListGrid.Focus();

            if (_FirstLoad)
            {
                try
                {
                    // The flag is cleared before any work, so a later Loaded skips setup even if
                    // this attempt threw.
                    _FirstLoad = false;
                    Mouse.OverrideCursor = Cursors.Wait;
                    // The static manager is created only if no other page made it first. It is
                    // refreshed so ConfigDS holds data before FirmwareFileManager wraps its table.
                    if (ConfigurationPage.ConfigManager == null)
                    {
                        ConfigurationPage.ConfigManager = new ConfigurationManager((ConfigurationPage)Application.Current.MainWindow.FindResource("ConfigurationPage"));
                        ConfigurationPage.ConfigManager.Refresh();
                    }
                    _FirmwareFileManager = new FirmwareFileManager(this);
                    DataContext = _FirmwareFileManager;
                    // Commands raised on the page or its children now route to the manager's
                    // handlers.
                    CommandBindings.Add(_FirmwareFileManager.CommandBinding);

                    DeviceTypeList.Focus();
                    var lfh = Config.GetValue("LastSelectedFirmwareType", (int) Common.Device.LogicalFunction.Handset);
                    // Falls back to the first entry if the stored value matches no list entry.
                    try
                    {
                        SelectDeviceType(lfh);
                    }
                    catch (InvalidFirmwareFileException)
                    {
                        if (DeviceTypeList.Items.Count > 0)
                            DeviceTypeList.SelectedIndex = 0;
                    }
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }

	    internal void SelectDeviceType(int deviceTypeToSelect)
        {
            // Every item must be a ListBoxItem with an int Tag. Two items with the same tag make
            // SingleOrDefault throw. Setting IsSelected raises SelectionChanged, which applies the
            // filter.
            var selectedItem = DeviceTypeList.Items.
                                        Cast<ListBoxItem>().
                                        SingleOrDefault(i => (int)i.Tag == deviceTypeToSelect);

            if (selectedItem != null)
            {
                selectedItem.IsSelected = true;
                return;
            }

            throw new InvalidFirmwareFileException();
        }

        private void DeviceTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Only the first newly selected item counts; a pure deselection changes nothing.
			if (e.AddedItems.Count > 0)
			{
				var listBoxItem = (ListBoxItem) e.AddedItems[0];
				var deviceType = (int) listBoxItem.Tag;
					//for Dictate devices, also display the DictateHD firmware
					var view = (BindingListCollectionView)CollectionViewSource.GetDefaultView(_FirmwareFileManager.FirmwareFileView);
					if (deviceType == (int)Common.Device.FirmwareFileDeviceType.Dictate)
					{
						view.CustomFilter = string.Format("DeviceType = {0} OR DeviceType = {1}"
													 , (int)Common.Device.FirmwareFileDeviceType.Dictate
													 , (int)Common.Device.FirmwareFileDeviceType.DictateHD);
					}
					else
					{
						view.CustomFilter = string.Format("DeviceType = {0}", deviceType);
					}
					// Stored so the next first load reselects this type.
					Config.SetValue("LastSelectedFirmwareType", deviceType);
			}
		}
	}

}
