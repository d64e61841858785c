/*
 * Runs a firmware upgrade for one device in a modal window and ends it when the device comes back
 * or an error occurs. The constructor stores the device and target version, Loaded subscribes to
 * four SpeechMike control events, and ContentRendered then starts the upgrade once. Progress
 * events drive the bar, while transfer errors, an early disconnect or a failed start go through
 * ShowErrorAndClose. A reconnect with the same LFH ends the window directly. Both outcomes set
 * DialogResult to true, and subscriptions are removed on error and again on Closed.
 */
namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System;
    using System.Windows;

    using PIA.SpMikeCtrl;
    using GALNENIA.Common.Logger;
    using GALNENIA.DeviceControlCenter.Common;



    /// <summary>
    /// Window progressing the firmware upload progress, requesting the end user to reconnect the device
    /// afterwards and monitoring this event. Firmware is started at the ContensRendered event.
    /// </summary>
    public partial class FirmwareUploadWindow : WindowBase
    {
        #region Variables

        /// <summary>
        /// Device to be upgraded
        /// </summary>
        private DeviceInfo _Device;

        /// <summary>
        /// Target firmware version
        /// </summary>
        private Version _TargetVersion;

        /// <summary>
        /// Last percent reported for this device. It starts at 0 and is read by the disconnect
        /// handler to decide whether a disconnect is expected.
        /// </summary>
        private int _LastUpgradeProgress;

        /// <summary>
        /// Set before the upgrade call, so ContentRendered starts the upgrade at most once, even if
        /// the handler runs again or the call throws.
        /// </summary>
        private bool _UpgradeStarted;

        #endregion Variables

        /// <summary>
        /// Constructor. 
        /// </summary>
        public FirmwareUploadWindow(DeviceInfo device, Version targetVersion)
        {
            Trace.LogEnter("FirmwareUploadWindow", "FirmwareUploadWindow");
            InitializeComponent();
            _Device = device;
            _TargetVersion = targetVersion;
        }

        #region Events

        /// <summary>
        /// Loaded comes before ContentRendered in WPF, so all four handlers are attached before the
        /// upgrade is started and no early progress or error event is missed.
        /// </summary>
        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("FirmwareUploadWindow", "WindowBase_Loaded");
            SpeechMike.Control.SPMEventFirmwareUpgradeProgress += SpeechMike_SPMEventFirmwareUpgradeProgress;
            SpeechMike.Control.SPMEventFirmwareTransferError += SpeechMike_SPMEventFirmwareTransferError;
            SpeechMike.Control.SPMEventDeviceDisconnected += SpeechMike_SPMEventDeviceDisconnected;
            SpeechMike.Control.SPMEventDeviceConnected += SpeechMike_SPMEventDeviceConnected;
        }

        /// <summary>Stops listening to the device's events (the window closes); a second call does nothing.</summary>
        private void ReleaseSpeechMikeEvents()
        {
            SpeechMike.Control.SPMEventFirmwareUpgradeProgress -= SpeechMike_SPMEventFirmwareUpgradeProgress;
            SpeechMike.Control.SPMEventFirmwareTransferError -= SpeechMike_SPMEventFirmwareTransferError;
            SpeechMike.Control.SPMEventDeviceDisconnected -= SpeechMike_SPMEventDeviceDisconnected;
            SpeechMike.Control.SPMEventDeviceConnected -= SpeechMike_SPMEventDeviceConnected;
        }


        private void WindowBase_Closed(object sender, EventArgs e)
        {
            Trace.LogEnter("FirmwareUploadWindow", "WindowBase_Closed");
            ReleaseSpeechMikeEvents();
        }

        /// <summary>
        /// The window handle exists only from this point on, so the style change is made here
        /// rather than in the constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // get window handle for interop
            var h = HWND;

            // change the window style to not show a close button
            int extendedStyle = WinApi.GetWindowLong(h, WinApi.GWL_STYLE);
            // Clearing the WS_SYSMENU bit removes the system menu and with it the close button, so
            // the user can't dismiss the window mid-upgrade; the mask keeps all other style bits
            // as they were.
            extendedStyle &= ~WinApi.WS_SYSMENU;
            WinApi.SetWindowLong(h, WinApi.GWL_STYLE, extendedStyle);
        }



        private void SpeechMike_SPMEventFirmwareUpgradeProgress(int lDeviceID, int lPercent)
        {
            Trace.LogEnter("FirmwareUploadWindow", "SpeechMike_SPMEventFirmwareUpgradeProgress",
                "DeviceId={0}, Percent={1}", lDeviceID, lPercent);
            // Other connected devices raise events on the same control, so they are filtered out
            // by Id; the error and disconnect handlers use the same check.
            if (lDeviceID != _Device.Id)
            {
                Trace.LogInfo("FirmwareUploadWindow.SpeechMike_SPMEventFirmwareUpgradeProgress: " +
                    "ignoring event from DeviceId={0}", lDeviceID);
                return;
            }

            _LastUpgradeProgress = lPercent;
            // At 100 the bar switches to indeterminate instead of staying full, because the window
            // keeps waiting for the reconnect. For example, 40 sets Value to 40, while 100 leaves
            // Value as it was and starts the animation.
            if (lPercent == 100)
            {
                UploadProgress.IsIndeterminate = true;
            }
            else
            {
                UploadProgress.Value = lPercent;
            }
        }

        private void SpeechMike_SPMEventFirmwareTransferError(int lDeviceID, spmFirmwareTransferError enFirmwareTransferError)
        {
            Trace.LogEnter("FirmwareUploadWindow", "SpeechMike_SPMEventFirmwareTransferError", 
                "DeviceId={0}, Error={1}", lDeviceID, enFirmwareTransferError);
            if (lDeviceID != _Device.Id)
            {
                Trace.LogInfo("FirmwareUploadWindow.SpeechMike_SPMEventFirmwareTransferError: " +
                    "ignoring event from DeviceId={0}", lDeviceID);
                return;
            }

            string errorMessage;
            // Only corrupt and write failures have their own message; any other error value maps
            // to the generic unknown-error text.
            switch (enFirmwareTransferError)
            {
                case spmFirmwareTransferError.SPM_FIRMWARE_TRANSFER_CORRUPT:
                    errorMessage = Properties.Resources.FirmwareUpgradeError_TransferCorrupt;
                    break;
                case spmFirmwareTransferError.SPM_FIRMWARE_TRANSFER_WRITE:
                    errorMessage = Properties.Resources.FirmwareUpgradeError_TransferWrite;
                    break;
                default:
                    errorMessage = Properties.Resources.FirmwareUpgradeError_Unknown;
                    break;
            }

            ShowErrorAndClose(errorMessage);
        }


        private void SpeechMike_SPMEventDeviceDisconnected(int lDeviceID)
        {
            Trace.LogEnter("FirmwareUploadWindow", "SpeechMike_SPMEventDeviceDisconnected", 
                "DeviceId={0}", lDeviceID);
            if (lDeviceID != _Device.Id)
            {
                Trace.LogInfo("FirmwareUploadWindow.SpeechMike_SPMEventDeviceDisconnected: " +
                    "ignoring disconnect from DeviceId={0}", lDeviceID);
                return;
            }

            // this event is okay if we have seen a "100%" event. But, SMA and SM3 have
            // very very different behavior (if event arrives at all)
            if (_LastUpgradeProgress != 100)
            {
                // For example, a disconnect after progress 60 is treated as a failure, while one
                // after 100 is ignored and the window goes on waiting for the connect event.
                Trace.LogError("FirmwareUpgrade: early disconnect arrived from DeviceId={0}",
                    lDeviceID);
                ShowErrorAndClose(Properties.Resources.FirmwareUpgradeError_EarlyDisconnect);
            }
        }

        private void SpeechMike_SPMEventDeviceConnected(int lDeviceID)
        {
            Trace.LogEnter("FirmwareUploadWindow", "SpeechMike_SPMEventDeviceConnected",
                "DeviceId={0}", lDeviceID);


            // The match below compares LFH, not Id, so any connecting device whose LFH equals the
            // upgraded device's LFH ends the window, whatever Id the event carries.
            ISpmDeviceInfo deviceInfo = SpeechMike.Control.get_DeviceInfoFromId(lDeviceID);

            // look for a device that has the same device ID (in an updated version)
            if (deviceInfo.LFHNumber == _Device.LFH)
            {
                // Setting DialogResult ends the dialog; the Closed handler then releases the event
                // handlers.
                DialogResult = true;
            }
        }

        #endregion Events


        /// <summary>
        /// Shows the error message to the user, stops listening to SpeechMike events and marks
        /// the upgrade process as complete.
        /// </summary>
        /// <param name="errorMessage">The error message to show (may be empty or null).</param>
        private void ShowErrorAndClose(string errorMessage)
        {
            Trace.LogEnter("FirmwareUploadWindow", "ShowError");

            ReleaseSpeechMikeEvents();

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // The message box is owned by this window, so it stays in front of it. It is
                // skipped for null or empty text, so callers that already reported the error don't
                // get a second box.
                MessageBox.Show(this, errorMessage, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // True is set for failures too, the same value as after a successful reconnect.
            DialogResult = true;
        }

        private void WindowBase_ContentRendered(object sender, EventArgs e)
        {
            Trace.LogEnter("FirmwareUploadWindow", "WindowBase_ContentRendered");
            if (!_UpgradeStarted)
            {
                _UpgradeStarted = true;
                try
                {
                    SpeechMike.Firmware.StartFirmwareUpgrade(_Device, _TargetVersion);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    Trace.LogException(ex);
                    // This one COM error code gets the "not allowed" message. Any other COM error
                    // is shown in full by Helpers.ShowError, and the window then closes with null
                    // so no second message box appears. Exceptions other than COMException are not
                    // caught here.
                    if (ex.ErrorCode == -2147221469)
                    {
                        ShowErrorAndClose(Properties.Resources.FirmwareUpgradeError_NotAllowed);
                    }
                    else
                    {
                        Helpers.ShowError(ex, "StartFirmwareUpgrade");
                        ShowErrorAndClose(null);
                    }
                }
            }
        }
    }
}
