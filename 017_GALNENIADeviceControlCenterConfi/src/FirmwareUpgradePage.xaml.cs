/*
 * Lists the firmware versions available for the active device, labels each one against the version
 * installed on the device, and lets the user import firmware files and start an upgrade.
 * OnActiveDeviceChanged and the Loaded handler both rebuild the grid through
 * BuildFirmwareDisplayList. Both page operations go through one RoutedCommand, whose string
 * parameter chooses between import and upgrade. _CurrentDevice, _UpgradeInProgress, the grid
 * selection and the device's dock state together decide whether an upgrade can start. Dock changes
 * of the current device make WPF query that decision again.
 */
namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Input;
    using Logger = GALNENIA.Common.Logger;
    using GALNENIA.DeviceControlCenter.Common;
    using PIA.SpMikeCtrl;
    using Microsoft.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Forms;

    /// <summary>
    /// Interaction logic for FirmwareUpgradePage.xaml
    /// </summary>
    public partial class FirmwareUpgradePage : PageBase
    {
        /// <summary>
        /// Page specific operation commands
        /// </summary>
        public static RoutedCommand OperationsCommand = new RoutedCommand("DeviceConfigurationPage_OperationsCommand", typeof(DeviceConfigurationPage));

        /// <summary>
        /// Since only the firmware version is given we add fixed status depending on the compare with current device firmware version
        /// </summary>
        public class FirmwareDisplayInfo
        {
            /// <summary>
            /// Gets the display version
            /// </summary>
            public string DisplayVersion
            {
                // Minor is padded to at least two digits, so Version 2.5 shows as "2.05" and 2.12
                // as "2.12"; Build and Revision are not shown.
                get { return string.Format("{0}.{1:0#}", Version.Major, Version.Minor); }
            }

            public Version Version
            {
                get; internal set;
            }

            public string DisplayStatus
            {
                get; internal set;
            }

            /// <summary>
            /// Holds one of the fixed strings "Current", "Latest", "Older" or "Newer", while
            /// DisplayStatus holds the matching text from the resources.
            /// </summary>
            public string InternalStatus
            {
                get; internal set;
            }
        }

        /// <summary>
        /// Set only while the upload window opened by UpgradeDevice is open; CanExecute refuses
        /// "UpgradeDevice" while it is true.
        /// </summary>
        private bool _UpgradeInProgress = false;
        /// <summary>
        /// Null when no device is active or when the active device does not support firmware
        /// upgrades; only OnActiveDeviceChanged assigns it.
        /// </summary>
        private DeviceInfo _CurrentDevice = null;

        /// <summary>
        /// form constructor
        /// </summary>
        public FirmwareUpgradePage()
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "FirmwareUpgradePage");

            InitializeComponent();
        }

        /// <summary>
        /// Handles the DockStatusChanged event of the SpeechMikeControl control.
        /// </summary>
        /// <param name="lDeviceID">The device ID.</param>
        /// <param name="enDockStatus">The dock status.</param>
        private bool _DockStatusEventInstalled;

        /// <summary>The page is shown: its list is read again, and it follows the docking of the device.</summary>
        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "PageBase_Loaded");
            // Loaded can fire each time the page is shown again, so this flag keeps the dock
            // handler from being attached more than once and then running several times per event.
            if (!_DockStatusEventInstalled)
            {
                SpeechMike.Control.SPMEventDockStatusChanged += SpeechMikeControl_SPMEventDockStatusChanged;
                _DockStatusEventInstalled = true;
            }
            // Rebuilds the grid on every load, so the list matches the current device and the
            // firmware files present at that moment.
            BuildFirmwareDisplayList();
        }

        private void SpeechMikeControl_SPMEventDockStatusChanged(int lDeviceID, PIA.SpMikeCtrl.spmDockStatus enDockStatus)
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "SpeechMikeControl_SPMEventDock", null, lDeviceID, enDockStatus);
            // Dock changes of devices other than the one shown are ignored.
            if (_CurrentDevice != null && _CurrentDevice.Id == lDeviceID)
            {
                // Makes WPF run CanExecute again, so the upgrade command is enabled or disabled as
                // soon as the current SpeechMike is docked or undocked.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Determines whether page specific operations can execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void OperationsCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "OperationsCommand_CanExecute", null, e.Parameter);
            // Parameters other than the two cases are left unhandled here, so the event keeps
            // routing to other handlers.
            switch ((string)e.Parameter)
            {
                case "ImportFiles":
                    {
                        // Import is always allowed, even when no device is active.
                        e.CanExecute = true;
                        e.Handled = true;
                    }
                    break;
                case "UpgradeDevice":
                    {
                        // Needs no running upgrade, a selected row, and either a docked SpeechMike
                        // or a SpeechMikeAir in any dock state; for example, an undocked
                        // SpeechMike with a row selected gives false.
                        e.CanExecute = !_UpgradeInProgress && FirmwareListGrid.SelectedItem != null && ((_CurrentDevice.Category == DeviceCategory.SpeechMike && _CurrentDevice.IsDocked) || _CurrentDevice.Category == DeviceCategory.SpeechMikeAir);
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Executes page specific operations.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void OperationsCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "OperationsCommand_Executed", null, e.Parameter);
            // Uses the same string parameters as OperationsCommand_CanExecute.
            switch ((string)e.Parameter)
            {
                case "ImportFiles":
                    {
                        ImportFiles();
                        e.Handled = true;
                    }
                    break;
                case "UpgradeDevice":
                    {
                        UpgradeDevice();
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when [active device changed].
        /// </summary>
        /// <param name="newDevice">The new device.</param>
        internal void OnActiveDeviceChanged(DeviceInfo newDevice, EditorMode editorMode)
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "OnActiveDeviceChanged", null, newDevice);

            // Devices without firmware upgrade support are treated like no device, so the grid is
            // emptied for them.
            if (newDevice != null && newDevice.IsFirmwareUpgradeSupported)
            {
                _CurrentDevice = newDevice;
            }
            else
            {
                _CurrentDevice = null;
            }

            BuildFirmwareDisplayList();
        }

        private void BuildFirmwareDisplayList()
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "BuildFirmwareDisplayList");

            if (_CurrentDevice == null)
            {
                // Removing the DataContext empties the grid, which also leaves no row that can be
                // selected for an upgrade.
                FirmwareListGrid.DataContext = null;
                return;
            }

            Version currentVersion = _CurrentDevice.FirmwareVersion;
            // Sorted newest first, so firmwareList.First() below is the latest available version.
            var firmwareList = Common.SpeechMike.Firmware.GetFirmwareVersionList(_CurrentDevice.FirmwareTargetDeviceType.Value).OrderByDescending(v => v);
            if (firmwareList.Count() == 0)
            {
                // no firmware files found for this device
                FirmwareListGrid.DataContext = null;
                return;
            }

            List<FirmwareDisplayInfo> displayList = new List<FirmwareDisplayInfo>();

            foreach (Version version in firmwareList)
            {
                FirmwareDisplayInfo info = new FirmwareDisplayInfo()
                {
                    Version = version
                };

                // Version equality compares values. The checks run in order, so Current wins over
                // Latest: for the list 2.3, 2.1, 1.5 and a device on 2.1, the labels are Latest,
                // Current, Older; for a device already on 2.3, that row is Current and no row is
                // Latest.
                if (version == currentVersion)
                {
                    info.InternalStatus = "Current";
                    info.DisplayStatus = Common.Properties.Resources.FirmwareUpgradePage_Grid_CurrentStatus;
                }
                else if (version == firmwareList.First())
                {
                    info.InternalStatus = "Latest";
                    info.DisplayStatus = Common.Properties.Resources.FirmwareUpgradePage_Grid_LatestStatus;
                }
                else if (version < currentVersion)
                {
                    // Reached only for versions that are neither installed nor the newest and are
                    // below the installed version.
                    info.InternalStatus = "Older";
                    info.DisplayStatus = Common.Properties.Resources.FirmwareUpgradePage_Grid_OlderStatus;
                }
                else
                {
                    // A version above the installed one but not the newest; for example, 2.1 when
                    // the device has 1.5 and 2.3 also exists.
                    info.InternalStatus = "Newer";
                    info.DisplayStatus = Common.Properties.Resources.FirmwareUpgradePage_Grid_NewerStatus;
                }

                displayList.Add(info);
            }

            // The grid is bound to a new plain List, so each rebuild replaces the whole content
            // rather than updating rows.
            FirmwareListGrid.DataContext = displayList;
        }

        private void ImportFiles()
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "ImportFiles");

            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = false;
                dialog.Description = GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.FirmwareUpgrade_SelectFolder;
                // Cancelling the dialog leaves the list and the firmware report unchanged.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Returns the number of imported files, which the closing message shows.
                    int fileCount = Common.SpeechMike.Firmware.ImportFiles(dialog.SelectedPath);
                    BuildFirmwareDisplayList();
                    // Also has the main window refresh its firmware report through its own
                    // command, so it reflects the newly imported files.
                    ConfigurationMainWindow.OperationsCommand.Execute("RefreshFirmwareReport", null);
                    System.Windows.MessageBox.Show(this.GetParentWindow(), string.Format(GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.FirmwareUpgrade_ImportFinished, fileCount), Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void UpgradeDevice()
        {
            Logger.Trace.LogEnter("FirmwareUpgradePage", "UpgradeDevice");

            // The SpeechMike category gets the SMA confirmation; any other category, which
            // CanExecute limits to SpeechMikeAir, gets the SM3 one.
            TaskWindowParams taskInfo = _CurrentDevice.Category == DeviceCategory.SpeechMike ? TaskWindows.SMAFirmwareUpgradeConfirmation : TaskWindows.SM3FirmwareUpgradeConfirmation;
            // Only the answer "Yes" starts the upgrade; any other result does nothing.
            if (TaskWindow.Show(taskInfo, this.GetParentWindow()) == "Yes")
            {
                // CanExecute required a selected row, so the selected item is a
                // FirmwareDisplayInfo from the current display list.
                Version newVersion = ((FirmwareDisplayInfo)FirmwareListGrid.SelectedItem).Version;

                _UpgradeInProgress = true;
                FirmwareUploadWindow dialog = new FirmwareUploadWindow(_CurrentDevice, newVersion);
                // ShowDialog is modal and returns only when the upload window closes, so the flag
                // set above covers the whole upload.
                dialog.ShowDialog(this.GetParentWindow());
                _UpgradeInProgress = false;
            }
        }
    }
}
