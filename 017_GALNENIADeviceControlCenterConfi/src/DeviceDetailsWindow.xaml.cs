namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System.Text;
    using System.Windows.Controls;
    using System.Windows;
    using Logger = GALNENIA.Common.Logger;
    using GALNENIA.DeviceControlCenter.Common;
    using System.Resources;
    using PIA.SpMikeCtrl;

    /// <summary>
    /// Interaction logic for DeviceDetailsWindow.xaml
    /// </summary>
    public partial class DeviceDetailsWindow : WindowBase
    {
        /// <summary>
        /// The device object containing all
        /// </summary>
        private DeviceInfo _Device;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDetailsWindow"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public DeviceDetailsWindow(DeviceInfo device)
        {
            Logger.Trace.LogEnter("DeviceDetailsWindow", "DeviceDetailsWindow");

            InitializeComponent();
            _Device = device;
        }

        /// <summary>
        /// Handles the Click event of the CloseButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.Trace.LogEnter("DeviceDetailsWindow", "CloseButton_Click");

            this.Close();
        }

        /// <summary>
        /// Handles the Loaded event of the WindowBase control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.Trace.LogEnter("DeviceDetailsWindow", "WindowBase_Loaded");

            DeviceNameText.Text = _Device.Name;

            // The resource key is built from the category name, e.g. "DeviceCategory_SpeechMike";
            // a missing key yields null text.
            DeviceCategoryText.Text = Properties.Resources.ResourceManager.GetString("DeviceCategory_" + _Device.Category.ToString());

            LFHText.Text = _Device.LFH.ToString();

            if (_Device.IsSpeechMikeAir)
            {
                // The battery status is only available from the SpeechMike control, so it is
                // looked up by device id for SpeechMikeAir devices only.
                ISpmDeviceInfo tempDevice = SpeechMike.Control.get_DeviceInfoFromId(_Device.Id);
                // The first 16 characters of the enum name are cut off to build the resource key
                // suffix, so the names must be longer than 16 characters.
                BatteryStatusText.Text = Common.Properties.Resources.ResourceManager.GetString("DeviceDetailsWindow_BatteryStatus_" + tempDevice.BatteryStatus.ToString().Substring(16));
            }

            // some items are not to be shown for specific device types
            if (_Device.Category == DeviceCategory.Philishave)
            {
                LFHGrid.Visibility = Visibility.Collapsed;
            }

            if (_Device.FirmwareVersion == null)
            {
                FirmwareVersionGrid.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Only major and minor are shown, matching the firmware page.
                FirmwareVersionText.Text = _Device.FirmwareVersion.ToString(2);
            }

            // The tooltip is set even when empty; the grid is then hidden so the link cannot be
            // clicked.
            ProductPageLink.ToolTip = _Device.ProductPageLink;
            if (string.IsNullOrEmpty(_Device.ProductPageLink))
            {
                ProductPageLinkGrid.Visibility = Visibility.Collapsed;
            }

            // Battery status belongs to the wireless grid, which is shown for SpeechMikeAir only.
            if (!_Device.IsSpeechMikeAir)
            {
                WirelessStatusGrid.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Handles the Click event of the ProductPageLink control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ProductPageLink_Click(object sender, RoutedEventArgs e)
        {
            Logger.Trace.LogEnter("DeviceDetailsWindow", "ProductPageLink_Click");

            if (!string.IsNullOrEmpty(_Device.ProductPageLink))
            {
                Helpers.StartProcess(_Device.ProductPageLink);
            }
        }
    }
}
