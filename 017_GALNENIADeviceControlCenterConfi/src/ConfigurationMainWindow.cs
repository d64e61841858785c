/*
 * Runs the main configuration window. The constructor wires shared page resources together and
 * loads two embedded RTF documents. A combo box of connected devices is kept in step with add and
 * remove notifications, which arrive through an event and are queued onto the window's dispatcher.
 * Choosing a combo item passes a cancellable CanChangeActiveDevice check and then goes to
 * ActivateDevice, which picks an EditorMode, shows or hides the device-bound tabs and informs the
 * device configuration page. A 15-second timer polling for a named mutex, and power broadcast
 * messages that set a suspend flag, both change what ActivateDevice decides. The selected tab name
 * and the last device LFH are stored through Config between sessions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Threading;
using System.ComponentModel;
using System.Windows.Interop;
using System.Security.Principal;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.Common.Logger;
using System.Windows.Threading;
using System.Linq;
using GALNENIA.DeviceControlCenter.Configuration.Properties;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    public partial class ConfigurationMainWindow : WindowBase
    {
        //
        // Private fields
        //

        private const int WM_POWERBROADCAST = 0x0218;
        /// <summary>
        /// Power-broadcast event codes that WndProc compares with wParam; any other code is
        /// ignored.
        /// </summary>
        private const int PBT_APMSUSPEND = 0x0004;
        private const int PBT_APMRESUMECRITICAL = 0x0006;
        private const int PBT_APMRESUMESUSPEND = 0x0007;

        /// <summary>
        /// Engine handed to the application control page and used by the ExitApplication command to
        /// shut down.
        /// </summary>
        private IEngineOperation _EngineOperation;
        /// <summary>
        /// Last combo item whose selection was accepted. It is restored when a
        /// CanChangeActiveDevice subscriber cancels a switch, and while it is still null the cancel
        /// check is skipped.
        /// </summary>
        private DeviceComboItem _LastSelectedDeviceSelectorComboItem;
        /// <summary>
        /// Set only while SelectionChanged puts back the previous item, so the SelectionChanged
        /// raised by that revert returns at once instead of running the activation logic again.
        /// </summary>
        private bool _Suspend_DeviceSelectorCombo_SelectionChanged;
        /// <summary>
        /// Mode that GetEditorMode chose for the active device; ResetDevice's CanExecute requires
        /// all AllowChangingConfig bits to be present in it.
        /// </summary>
        private EditorMode _CurrentEditorMode;
        /// <summary>
        /// Last observed updater state; each timer tick compares a fresh check against it and calls
        /// ActivateDevice only when the state flips.
        /// </summary>
        private bool _IsPRDMUpdaterRunning;
        private DispatcherTimer _PRDMUpdaterCheckTimer;
        /// <summary>
        /// Set by WndProc on suspend and cleared on either resume code; while it is true
        /// ActivateDevice turns any requested device into null.
        /// </summary>
        private bool _IsInSuspendState;
        //
        // Routed commands
        //
        public static RoutedCommand OperationsCommand = new RoutedCommand("ConfigurationMainWindow_OperationsCommand", typeof(ConfigurationMainWindow));
        /// <summary>
        /// The string CommandParameter of these commands picks the operation or names the target
        /// tab.
        /// </summary>
        public static RoutedCommand NavigationCommand = new RoutedCommand("ConfigurationMainWindow_NavigationCommand", typeof(ConfigurationMainWindow));

        // 
        // Public methods
        //

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigurationMainWindow(IEngineOperation engineOperation)
        {
            Trace.LogEnter("ConfigurationMainWindow", "ConfigurationMainWindow");

            // Must run before the resource lookups below, because InitializeComponent creates the
            // XAML resources and named elements.
            InitializeComponent();

            IsClosed = false;

            _EngineOperation = engineOperation;

            // Link the resource DeviceTestPage instance to the DeviceConfigurationPage instance (avoids XAML circular reference) 
            DeviceConfigurationPage devConfig = (DeviceConfigurationPage)this.Resources["DeviceConfigurationPage"];
            devConfig.DeviceTestPage = ((DeviceTestPage)this.Resources["DeviceTestPage"]);

            // Link the resource ApplicationControlConfigurationPage instance to the DeviceConfigurationPage instance (avoids XAML circular reference) 
            devConfig.ApplicationControlConfigurationPage = ((ApplicationControlConfigurationPage)this.Resources["ApplicationControlConfigurationPage"]);
            // FindResource looks in this window's own resources first, so this returns the same
            // instance that was just linked to the device configuration page.
            ApplicationControlConfigurationPage appControlPage = (ApplicationControlConfigurationPage)this.FindResource("ApplicationControlConfigurationPage");
            appControlPage.Engine = _EngineOperation;

            Helpers.ChangeLogoImage(HeaderLogoImage);

            // TextRange.Load replaces the viewer's whole document with the RTF from the stream,
            // and the using block disposes the stream once Load has read it.
            using (Stream stream = (Application.GetResourceStream(new Uri("/GALNENIA.DeviceControlCenter.Configuration;component/Resources/Introduction.rtf", UriKind.Relative))).Stream)
            {
                // Extract RTF paragraphs from the resource stream and load them
                // into the viewer 
                TextRange range = new TextRange(IntroductionViewer.Document.ContentStart, IntroductionViewer.Document.ContentEnd);
                range.Load(stream, DataFormats.Rtf);
            }
            using (Stream stream = (Application.GetResourceStream(new Uri("/GALNENIA.DeviceControlCenter.Configuration;component/Resources/Troubleshooter.rtf", UriKind.Relative))).Stream)
            {
                // Extract RTF paragraphs from the resource stream and load them
                // into the viewer 
                TextRange range = new TextRange(TroubleshooterViewer.Document.ContentStart, TroubleshooterViewer.Document.ContentEnd);
                range.Load(stream, DataFormats.Rtf);
            }

            // Polling starts in the constructor so that _IsPRDMUpdaterRunning already holds a real
            // value when Window_Loaded makes the first device selection and GetEditorMode reads
            // the flag.
            StartPRDMUpdaterCheck();
        }

        #region Window events ---------------------------------------------------

        /// <summary>
        /// CLR mainwindow object is loaded. method is used for initialization.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "Window_Loaded");

            // The subscription is made before the combo is filled. A device that connects
            // meanwhile is queued through BeginInvoke and handled after initialisation, and the
            // duplicate check in the add branch stops it being listed twice.
            SpeechMike.DeviceListChanged += new SpeechMike.DeviceListChangedDelegate(SpeechMike_DeviceListChanged);
            InitDeviceSelectorCombo();

            // Restore saved settings state
            LoadState();
        }

        /// <summary>
        /// Triggered when the window is closed
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "Window_Closed");

            // The timer is stopped first, so no tick can call ActivateDevice while the pages are
            // being torn down.
            StopPRDMUpdaterCheck();

            // Save settings state
            SaveState();
            DeviceConfigurationPage deviceConfig = (DeviceConfigurationPage)this.FindResource("DeviceConfigurationPage");
            deviceConfig.PageClosing();
            ApplicationControlConfigurationPage appControlConfig = (ApplicationControlConfigurationPage)this.FindResource("ApplicationControlConfigurationPage");
            appControlConfig.PageClosing();
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so this detaches the handler added in Window_Loaded.
            SpeechMike.DeviceListChanged -= new SpeechMike.DeviceListChangedDelegate(SpeechMike_DeviceListChanged);
            // Clears the cross-page references that the constructor set up.
            deviceConfig.ApplicationControlConfigurationPage = null;
            deviceConfig.DeviceTestPage = null;
            // Lets code that holds this window see that it has already closed.
            this.IsClosed = true;
        }

        private void LoadState()
        {
            Trace.LogEnter("ConfigurationMainWindow", "LoadState");
            // An empty default means nothing was saved; when no tab matches the name, the current
            // selection is kept.
            string lastPageName = Config.GetValue<string>("LastMainWindowPage", "");
            TabItem tabPage = Helpers.FindTabPageByName(ContentTabControl, lastPageName, true);
            if (tabPage != null)
            {
                ContentTabControl.SelectedItem = tabPage;
            }
        }

        private void SaveState()
        {
            Trace.LogEnter("ConfigurationMainWindow", "SaveState");
            // The tab's Name is stored, because LoadState and NavigationCommand both look tabs up
            // by that name.
            string currentPageName = ((TabItem)ContentTabControl.SelectedItem).Name;
            Config.SetValue<string>("LastMainWindowPage", currentPageName);
        }

        public bool IsClosed
        {
            get;
            private set;
        }

        #endregion

        #region OperationsCommand event handlers --------------------------------

        private void OperationsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "OperationsCommand_Executed", "CommandParameter={0}", e.Parameter);

            // Unknown parameters match no case and leave Handled false, so the command keeps
            // routing.
            switch (e.Parameter.ToString())
            {
                case "AboutBox":
                    Trace.LogInfo("Showing about box");
                    var aboutDialog = new AboutWindow();
                    aboutDialog.ShowDialog(this);
                    e.Handled = true;
                    break;
                case "CloseWindow":
                    Trace.LogInfo("Closing main window");
                    this.Close();
                    e.Handled = true;
                    break;
                case "ExitApplication":
                    Trace.LogInfo("Exiting application");
                    // Exiting goes through the engine's ShutDown instead of only closing this
                    // window as CloseWindow does.
                    _EngineOperation.ShutDown();
                    e.Handled = true;
                    break;
                case "SelectDevice":
                    Trace.LogInfo("Selecting device selector combo");
                    DeviceSelectorCombo.Focus();
                    // Focus moves to the combo before its drop-down opens, so the keyboard can be
                    // used on the list straight away.
                    DeviceSelectorCombo.IsDropDownOpen = true;
                    e.Handled = true;
                    break;
                case "SelectMenu":
                    Trace.LogInfo("Showing main menu");
                    MainMenuButton.Focus();
                    this.MainMenuButton.IsMenuOpen = true;
                    e.Handled = true;
                    break;
                case "ShowDeviceInfoWindow":
                    {
                        Trace.LogInfo("Showing device info window");
                        DeviceComboItem selectedComboItem = (DeviceComboItem)DeviceSelectorCombo.SelectedItem;
                        // The placeholder item has a null DeviceInfo, so the dialog opens only for
                        // a real device.
                        if (selectedComboItem.DeviceInfo != null)
                        {
                            var details = new DeviceDetailsWindow(selectedComboItem.DeviceInfo);
                            details.ShowDialog(this);
                        }
                        break;
                    }
                case "ResetDevice":
                    // Reset runs only when the confirmation task window returns "Yes"; Handled is
                    // set whether or not the user confirms.
                    if (TaskWindow.Show(TaskWindows.ResetDeviceConfirmation, this) == "Yes")
                    {
                        DeviceConfigurationPage deviceConfig = (DeviceConfigurationPage)this.FindResource("DeviceConfigurationPage");
                        deviceConfig.ResetDevice();
                    }
                    e.Handled = true;
                    break;
                case "IdentifyDevice":
                    // Puts the active device's display into the busy state so the user can see
                    // which unit is meant; CanExecute allows this only for SpeechMike Air devices.
                    SpeechMike.Control.DisplayState(ActiveDevice.Id, PIA.SpMikeCtrl.spmDisplayState.spmDisplayState_Busy);
                    e.Handled = true;
                    break;
                case "RefreshFirmwareReport":
                    {
                        // Recomputes the firmware-upgrade label with the same test ActivateDevice
                        // uses, so the label can be refreshed on request without changing device.
                        bool showLabel = HasActiveDevice && GALNENIA.DeviceControlCenter.Common.SpeechMike.Firmware.HasAnyUpgradeAvailable(this.ActiveDevice);
                        FirmwareUpgradeAvailableLabel.Visibility = showLabel ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void OperationsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "OperationsCommand_CanExecute", "CommandParameter={0}", e.Parameter);

            switch ((string)e.Parameter)
            {
                case "ShowDeviceInfoWindow":
                    e.CanExecute = HasActiveDevice;
                    e.Handled = true;
                    break;
                case "ResetDevice":
                    // Reset is enabled only with an active device, outside a terminal session,
                    // while no updater is running, and when the editor mode contains every
                    // AllowChangingConfig bit; GetEditorMode returns NoConfig for the last two
                    // conditions.
                    e.CanExecute = HasActiveDevice && !Helpers.IsInTerminalSession && !_IsPRDMUpdaterRunning && (_CurrentEditorMode & EditorMode.AllowChangingConfig) == EditorMode.AllowChangingConfig;
                    e.Handled = true;
                    break;
                case "IdentifyDevice":
                    e.CanExecute = HasActiveDevice ? ActiveDevice.IsSpeechMikeAir : false;
                    e.Handled = true;
                    break;
                // Every other parameter, including AboutBox, RefreshFirmwareReport and unknown
                // values, is reported as executable.
                default:
                    e.CanExecute = true;
                    e.Handled = true;
                    break;
            }
        }

        #endregion

        #region NavigationCommand event handlers --------------------------------

        private void NavigationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "NavigationCommand_Executed", "CommandParameter={0}", e.Parameter);

            // Uses the same name lookup as LoadState; CanExecute disables the command when no tab
            // has this name, so a missing tab simply leaves the selection unchanged.
            TabItem tabPage = Helpers.FindTabPageByName(ContentTabControl, (string)e.Parameter, true);
            if (tabPage != null)
            {
                ContentTabControl.SelectedItem = tabPage;
            }
        }

        private void NavigationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "NavigationCommand_CanExecute", "CommandParameter={0}", e.Parameter);

            TabItem tabPage = Helpers.FindTabPageByName(ContentTabControl, (string)e.Parameter, true);
            e.CanExecute = (tabPage != null);
            e.Handled = true;
        }

        #endregion 

        #region Device management -----------------------------------------------

        /// <summary>
        /// Set only by ActivateDevice. It is null when the placeholder item is chosen or when
        /// activation happens during suspend.
        /// </summary>
        public DeviceInfo ActiveDevice
        {
            get;
            private set;
        }

        public bool HasActiveDevice
        {
            get
            {
                return (ActiveDevice != null);
            }
        }

        private void InitDeviceSelectorCombo()
        {
            Trace.LogEnter("ConfigurationMainWindow", "InitDeviceSelectorCombo");

            //
            // Fill the device selector combo from the device list
            //

            DeviceInfoList devList = GALNENIA.DeviceControlCenter.Common.SpeechMike.DeviceList;
            // Filling this list resource is what fills the combo; each DeviceInfo is wrapped in a
            // DeviceComboItem.
            DeviceComboItemList comboDeviceList = (DeviceComboItemList)this.FindResource("ConnectedDeviceList");
            foreach (DeviceInfo device in devList)
            {
                comboDeviceList.Add(new DeviceComboItem(device));
            }

            //
            // Set an SpeechMike as the active device
            // - first the LFH stored as LastActiveDeviceLFH
            // - then the first one in the list
            //

            switch (comboDeviceList.Count)
            {
                // A placeholder with null DeviceInfo stands for "no device". Selecting it
                // activates null, which hides the device-bound tabs.
                case 0:
                    // Empty list
                    comboDeviceList.Add(new DeviceComboItem(null));
                    DeviceSelectorCombo.SelectedIndex = 0;
                    break;

                case 1:
                    // Single device
                    DeviceSelectorCombo.SelectedIndex = 0;
                    break;

                default:
                    // Multiple devices
                    int lastActiveLFH = Config.GetValue<int>("LastActiveDeviceLFH", 0);
                    bool selected = false;
                    if (lastActiveLFH != 0)
                    {
                        // The placeholder is added only when the list is empty, so in this branch
                        // every item wraps a real device.
                        DeviceComboItem item = comboDeviceList.FirstOrDefault(dev => dev.DeviceInfo.LFH == lastActiveLFH);
                        if (item != null)
                        {
                            DeviceSelectorCombo.SelectedItem = item;
                            selected = true;
                        }
                    }
                    if (!selected)
                    {
                        DeviceSelectorCombo.SelectedIndex = 0;
                    }
                    break;
            }

            //
            // Update the number of conected devices on the status bar
            //

            UpdateNumberOfConnectedDevices();
        }

        private void SpeechMike_DeviceListChanged(SpeechMike.DeviceListChangeOperation operation, int deviceId)
        {
            Trace.LogEnter("ConfigurationMainWindow", "SpeechMike_DeviceListChanged", null, operation, deviceId);
            // Synchronize with the main thread (window's dispatcher)
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new SpeechMike.DeviceListChangedDelegate(SpeechMike_DeviceListChanged_InvokedHandler), operation, deviceId);
        }

        private void SpeechMike_DeviceListChanged_InvokedHandler(SpeechMike.DeviceListChangeOperation operation, int deviceId)
        {
            Trace.LogEnter("ConfigurationMainWindow", "SpeechMike_DeviceListChanged_InvokedHandler", null, operation, deviceId);
            DeviceComboItemList comboDeviceList = (DeviceComboItemList)this.FindResource("ConnectedDeviceList");

            if (operation == SpeechMike.DeviceListChangeOperation.DeviceAdded)
            {
                //
                // Device added
                //
                var newDevice = SpeechMike.DeviceList.SingleOrDefault(dev => dev.Id == deviceId);
                if (newDevice != null)
                {
                    Trace.LogInfo("Adding new device to combo box: LFH={0} DevId={1}", newDevice.LFH, newDevice.Id);
                    // The device may already be listed if InitDeviceSelectorCombo found it before
                    // this queued notification ran.
                    if (!comboDeviceList.Any(d => d.DeviceInfo != null && d.Id == newDevice.Id))
                    {
                        if (comboDeviceList.Count == 1 && comboDeviceList[0].DeviceInfo == null)
                        {
                            // Remove the place-holder item
                            DeviceSelectorCombo.SelectedIndex = -1;
                            comboDeviceList.RemoveAt(0);
                        }

                        // Add the device to the combo box
                        DeviceComboItem item = new DeviceComboItem(newDevice);
                        comboDeviceList.Add(item);
                        // Only a device arriving while none is active is selected automatically;
                        // otherwise the new device is just appended.
                        if (!HasActiveDevice)
                        {
                            // This is the first device connected the application => select it
                            Trace.LogInfo("Setting the new device as the active device");
                            DeviceSelectorCombo.SelectedItem = item;
                        }
                    }
                }
                else
                {
                    // This Device is not supposed to be shown inside the Control Center (e.g. RCU Shell)
                    Trace.LogInfo("Skipping not supported device: deviceId={0}", deviceId);
                }
            }
            else
            {
                //
                // Device removed
                //
                bool removedActiveDevice = HasActiveDevice && deviceId == ActiveDevice.Id;
                if (removedActiveDevice)
                {
                    // Close active task windows
                    foreach (var window in this.OwnedWindows.OfType<TaskWindow>())
                    {
                        // Closes owned task windows, such as the reset confirmation, so they
                        // cannot act on a device that is gone.
                        window.Close();
                    }
                }

                // Find and remove the removed item from the combo box
                var removedItem = comboDeviceList.SingleOrDefault(ci => ci.DeviceInfo != null ? ci.Id == deviceId : false);
                if (removedItem == null)
                {
                    Trace.LogInfo("Device not found in list: DevId={0}", deviceId);
                }
                else
                {
                    Trace.LogInfo("Removing device from combo box: DevId={0}", removedItem.Id);
                    comboDeviceList.Remove(removedItem);
                }

                // Set new (active) device
                if (comboDeviceList.Count == 0)
                {
                    // An empty list gets the placeholder back and the Troubleshooter tab is
                    // brought forward.
                    comboDeviceList.Add(new DeviceComboItem(null));
                    DeviceSelectorCombo.SelectedIndex = 0;

                    // Display troubleshooter page
                    TabItem troublePage = Helpers.FindTabPageByName(ContentTabControl, "Troubleshooter", true);
                    if (troublePage != null)
                    {
                        troublePage.IsSelected = true;
                    }
                }
                // If the active device left, or none was active, the first item is selected; for
                // example, removing active A from [A, B] selects B, which passes through
                // CanChangeActiveDevice. Otherwise the current device's item is selected again
                // after the list has changed.
                if (removedActiveDevice || !HasActiveDevice)
                {
                    DeviceSelectorCombo.SelectedIndex = 0;
                }
                else
                {
                    var newItem = comboDeviceList.SingleOrDefault(d => d.DeviceInfo != null ? d.Id == ActiveDevice.Id : false);
                    DeviceSelectorCombo.SelectedItem = newItem;
                }
            }

            //
            // Update the number of conected devices on the status bar
            //

            UpdateNumberOfConnectedDevices();
        }

        private void DeviceSelectorCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "DeviceSelectorCombo_SelectionChanged", "Removed.Count={0}, Added.Count={1}", e.RemovedItems.Count, e.AddedItems.Count);

            if (_Suspend_DeviceSelectorCombo_SelectionChanged)
            {
                Trace.LogInfo("ConfigurationMainWindow.DeviceSelectorCombo_SelectionChanged SUSPENDED");
                return;
            }

            // Only a single added item counts; clearing the selection adds none and falls through
            // to setting Handled.
            if (e.AddedItems.Count == 1)
            {
                DeviceComboItem item = (DeviceComboItem)e.AddedItems[0];

                //
                // Activate the selected device but first give the chance to deny this selection
                //

                if (_LastSelectedDeviceSelectorComboItem != null && item.DeviceInfo != null)
                {
                    // Do not raise the event if we're switching to/from the null device (no physical device connected)
                    CancelEventHandler handler = CanChangeActiveDevice;
                    if (handler != null)
                    {
                        CancelEventArgs args = new CancelEventArgs();
                        // All subscribers share one CancelEventArgs, so the Cancel value left
                        // after the last subscriber runs decides the outcome.
                        handler(this, args);
                        if (args.Cancel)
                        {
                            _Suspend_DeviceSelectorCombo_SelectionChanged = true;
                            // Puts the previous item back while the guard flag suppresses the
                            // SelectionChanged that this assignment raises.
                            DeviceSelectorCombo.SelectedItem = _LastSelectedDeviceSelectorComboItem;
                            _Suspend_DeviceSelectorCombo_SelectionChanged = false;
                            return;
                        }
                    }
                }
                // ActivateDevice may use null instead of the item's device (during suspend) or
                // treat the device as removed (when unavailable).
                ActivateDevice(item.DeviceInfo);
                _LastSelectedDeviceSelectorComboItem = item;

                //
                // Remember the LFH of the newly selected device
                //

                Config.SetValue<int>("LastActiveDeviceLFH", item.DeviceInfo != null ? item.DeviceInfo.LFH : 0);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Raised before a switch between real devices; a subscriber can set Cancel to keep the
        /// current device.
        /// </summary>
        public event CancelEventHandler CanChangeActiveDevice;

        /// <summary>
        /// This method reponds to the active device change event (raised
        /// from the device selector combo box).
        /// 
        /// When the active device is null, the tabs that are
        /// linked to a particular device are hidden and a visible
        /// tab page is selected.
        /// 
        /// When a device is selected the device depending tabs are set to visible
        /// and the device config page reconstructs itself for the new selected device.
        /// </summary>
        /// <param name="newDevice">The newly selected device</param>
        private void ActivateDevice(DeviceInfo newDevice)
        {
            Trace.LogEnter("ConfigurationMainWindow", "ActivateDevice", null, newDevice);

            // During suspend the call goes ahead with null, which hides the device-bound tabs and
            // gives the page no device.
            if (_IsInSuspendState)
            {
                newDevice = null;
            }

            // Check if the device is actually avalable
            Trace.LogInfo("checking device availability");
            if (newDevice != null && !newDevice.IsDeviceAvailable)
            {
                Trace.LogInfo("device is not available (LFH={0}, Id={1})", newDevice.LFH, newDevice.Id);
                // An unavailable device is handled exactly like a disconnect. That handler selects
                // another item, which re-enters through SelectionChanged, and this call returns
                // without changing ActiveDevice.
                SpeechMike_DeviceListChanged_InvokedHandler(SpeechMike.DeviceListChangeOperation.DeviceRemoved, newDevice.Id);
                return;
            }

            // The mode depends only on the argument and the updater and terminal-session flags, so
            // it can be worked out before ActiveDevice is assigned.
            _CurrentEditorMode = GetEditorMode(newDevice);

            ActiveDevice = newDevice;

            DeviceConfigTabPage.Visibility = this.HasActiveDevice ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            ApplicationControlTabPage.Visibility = this.HasActiveDevice ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            // Tab selection policy: 
            // - If the selected tab has been hidden -> switch to a visible tab
            // - Leave internal state (LastMainWindowPage) untouched
            Helpers.SelectVisibleTab(ContentTabControl);

            // Notify the device configuration page of the new active device
            DeviceConfigurationPage devConfig = (DeviceConfigurationPage)this.FindResource("DeviceConfigurationPage");
            // The page receives the device and its mode together; both are null and NoConfig when
            // no device is active.
            devConfig.OnActiveDeviceChanged(newDevice, _CurrentEditorMode);

            bool showLabel = newDevice != null && GALNENIA.DeviceControlCenter.Common.SpeechMike.Firmware.HasAnyUpgradeAvailable(newDevice);
            FirmwareUpgradeAvailableLabel.Visibility = showLabel ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            // Update command states
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Checks run in order. A null device or a running updater gives NoConfig. A terminal
        /// session gives NoConfig for FCS and RemoteConfig otherwise. A local session gives
        /// FootcontrolConfig for FCS, DPMConfig for DPM and FullConfig for others. Example: a DPM
        /// device gives DPMConfig locally and RemoteConfig in a terminal session.
        /// </summary>
        private EditorMode GetEditorMode(DeviceInfo newDevice)
        {
            if (newDevice == null)
            {
                return EditorMode.NoConfig;
            }
            if(_IsPRDMUpdaterRunning)
            {
                return EditorMode.NoConfig;
            }

            if (Helpers.IsInTerminalSession)
            {
                if (newDevice.Category == DeviceCategory.FCS)
                {
                    return EditorMode.NoConfig;
                }
                return EditorMode.RemoteConfig;
            }

            switch (newDevice.Category)
            {
                case DeviceCategory.FCS: return EditorMode.FootcontrolConfig;
                case DeviceCategory.DPM: return EditorMode.DPMConfig;
                default: return EditorMode.FullConfig;
            }
        }

        private void UpdateNumberOfConnectedDevices()
        {
            Trace.LogEnter("ConfigurationMainWindow", "UpdateNumberOfConnectedDevices");

            string statusText;
            DeviceComboItemList comboDeviceList = (DeviceComboItemList)this.FindResource("ConnectedDeviceList");
            // A list holding only the placeholder reports no device instead of a count of 1; two
            // real devices format ConnectedDeviceCount with 2.
            if (comboDeviceList.Count == 1 && comboDeviceList[0].DeviceInfo == null)
            {
                statusText = Properties.Resources.NoDeviceConnected_StatusBar;
            }
            else
            {
                statusText = String.Format(Properties.Resources.ConnectedDeviceCount, comboDeviceList.Count);
            }
            ConnectedDeviceNumberLabel.Text = statusText;
        }
        #endregion

        #region PRDM updater detection ------------------------------------------

        /// <summary>
        /// Initializes the background PRDM updater checking.
        /// </summary>
        private void StartPRDMUpdaterCheck()
        {
            Trace.LogEnter("ConfigurationMainWindow", "StartPRDMUpdaterCheck");

            // The first state is read synchronously, so GetEditorMode has a value before the first
            // tick.
            _IsPRDMUpdaterRunning = IsPRDMUpdaterRunning();
            _PRDMUpdaterCheckTimer = new DispatcherTimer();
            _PRDMUpdaterCheckTimer.Tick += new EventHandler(PRDMCheckTimer_Tick);
            // A DispatcherTimer ticks on the UI thread, so the tick handler can call
            // ActivateDevice and touch controls without marshalling.
            _PRDMUpdaterCheckTimer.Interval = new TimeSpan(0, 0, 15); // Check each 15s
            _PRDMUpdaterCheckTimer.Start();
        }

        private void StopPRDMUpdaterCheck()
        {
            Trace.LogEnter("ConfigurationMainWindow", "StopPRDMUpdaterCheck");

            _PRDMUpdaterCheckTimer.Stop();
        }

        private bool IsPRDMUpdaterRunning()
        {
            Trace.LogEnter("ConfigurationMainWindow", "IsPRDMUpdaterRunning");

            bool res = false;
            try
            {
                // The updater is detected only by whether this named mutex exists; the handle is
                // opened and disposed at once and never waited on.
                using (Mutex.OpenExisting("PRDM_UpdaterClient"))
                {
                    res = true;
                }
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                res = false;
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "ConfigurationMainWindow.IsPRDMUpdaterRunning");
            }
            Trace.LogInfo("IsPRDMUpdaterRunning={0}", res);
            return res;
        }

        private void PRDMCheckTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                bool isRunning = IsPRDMUpdaterRunning();
                // Only a change of state re-activates the current device, so its editor mode and
                // the device page are recomputed with the new updater state.
                if (isRunning != _IsPRDMUpdaterRunning)
                {
                    Trace.LogInfo("PRDMUpdater state has changed to running={0}", isRunning);

                    _IsPRDMUpdaterRunning = isRunning;
                    ActivateDevice(this.ActiveDevice);

                    CommandManager.InvalidateRequerySuggested();
                }
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "PRDMCheckTimer_Tick");
                // Catching here keeps a failing tick from escaping into the dispatcher; the timer
                // keeps running and checks again in 15 seconds.
                Helpers.ShowError(ex, false);
            }
        }

        #endregion

        #region RichTextFrame event handlers ------------------------------------

        private void RichTextFrame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            Cursor origCursor = this.Cursor;
            // The wait cursor is shown while the link is handed off, and the finally block
            // restores the previous cursor even if something throws.
            this.Cursor = Cursors.Wait;
            try
            {
                if (e.Uri != null)
                {
                    // Any navigation that has a URI, such as a hyperlink in the loaded RTF, is
                    // cancelled and opened outside the application, so the frame keeps its
                    // document.
                    e.Cancel = true;
                    try
                    {
                        Helpers.StartProcess(e.Uri.AbsoluteUri);
                    }
                    catch (System.ComponentModel.Win32Exception ex)
                    {
                        // Failure to start the external process is logged without being shown to
                        // the user.
                        Trace.LogException(ex, "RichTextFrame_Navigating/StartProcess");
                    }
                }
            }
            finally
            {
                this.Cursor = origCursor;
            }
        }

        #endregion

        #region WindowBase event handlers ---------------------------------------

        private void WindowBase_Activated(object sender, EventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "WindowBase_Activated");
            // In a terminal session, SpeechMike.Control is activated each time this window gains
            // focus.
            if (Helpers.IsInTerminalSession)
            {
                SpeechMike.Control.Activate();
            }
        }

        #endregion



        #region Power management ------------------------------------------------

        protected override void OnSourceInitialized(EventArgs e)
        {
            Trace.LogEnter("ConfigurationMainWindow", "OnSourceInitialized");
            // The window handle exists only once the source is initialised, so the hook can only
            // be attached from here.
            HwndSource hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            hwndSource.AddHook(WndProc);

        }

        private IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Returns zero and leaves handled false, so every message continues to normal
            // processing. The hook only updates the suspend flag.
            switch (msg)
            {
                case WM_POWERBROADCAST:
                    switch (wParam.ToInt32())
                    {
                        case PBT_APMSUSPEND:
                            Trace.LogInfo("ConfigurationMainWindow:SUSPEND");
                            // Only later ActivateDevice calls see this flag; the current
                            // ActiveDevice is not changed when the suspend arrives.
                            _IsInSuspendState = true;
                            break;
                        case PBT_APMRESUMECRITICAL:
                            Trace.LogInfo("ConfigurationMainWindow:RESUMECRITICAL");
                            _IsInSuspendState = false;
                            break;
                        case PBT_APMRESUMESUSPEND:
                            Trace.LogInfo("ConfigurationMainWindow:RESUMESUSPEND");
                            _IsInSuspendState = false;
                            break;
                    }
                    break;
            }
            return IntPtr.Zero;
        }

#endregion
    }
}
