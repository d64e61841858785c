/*
 * Keeps one process-wide instance that owns a DCWizard device-configuration object and connects
 * it, and the SpeechMikeManager device events, to the worklist's audio settings, toolbar and
 * workflow. initialize builds the instance and subscribes the handlers. deinitialize deactivates
 * the device manager, unsubscribes the handlers and drops the instance, so the wizard-based
 * methods need initialize to have run. Connect and disconnect events show or hide the toolbar
 * reset commands for each device family, and scanned barcodes go on to WorkflowManager.
 * GetUnsupportedDevices classifies the connected devices, and ShowUnsupportedDeviceWarningIfNeeded
 * shows one dialog for them and then stores settings that suppress the warning for each family.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Workflow;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.Worklist.Controllers;
using System.Collections.Generic;
using SpExec.Functionality.Main;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.DPM.Windows;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	internal sealed class SpeechMike2ConfigHelper
	{
		#region Private data members
		/// <summary>
		/// The single instance returned by I. It is null before initialize and after deinitialize.
		/// </summary>
		private static SpeechMike2ConfigHelper m_I;
        /// <summary>
        /// Wizard used for device resets, configuration dialogs and device queries. It is non-null
        /// exactly while the instance is initialized, which IsMikeObjValid reports.
        /// </summary>
        private DCWizard m_mikeWiz;
		#endregion
		#region Delegate constructs
		#endregion
		#region Event definitions
		public event Common.EventHandling.TemplatedVoidDelegate<bool> SetHandsFreeMode;
		public event Common.EventHandling.TemplatedEmptyDelegate<bool> GetHandsFreeMode;
		public event Common.EventHandling.VoidDelegate ReInitializeAudioControl;

		#endregion

		private SpeechMike2ConfigHelper() { }

		#region Properties
		internal static SpeechMike2ConfigHelper I { get { return m_I; } }
		#endregion

		#region Public method implementations
		internal static void initialize()
		{
			deinitialize();
			m_I = new SpeechMike2ConfigHelper();
			try
			{
				m_I.initMike2Obj();
			}
			catch
			{
				deinitialize();
				throw;
			}
		}
		internal static void deinitialize()
		{
			if (m_I != null)
			{
				// The device manager and the handlers are touched only when the wizard exists;
				// otherwise the instance is just dropped.
				if (m_I.IsMikeObjValid)
				{
					m_I.deactivateMike();
					m_I.deinitMike2Obj();
				}
				m_I = null;
			}
		}
		/// <summary>
		/// Failures from the device manager are logged and swallowed, so deinitialize still
		/// unsubscribes and clears the wizard afterwards.
		/// </summary>
		internal void deactivateMike()
		{
			if (IsMikeObjValid)
			{
				try
				{
					SpeechMikeManager.I.Deactivate();
				}
				catch (System.Exception ex)
				{
					Trace.LogError("deactivateMike: " + ex.Message);
				}
			}
		}
		/// <summary>
		/// Counterpart of deactivateMike. Errors are only logged, so callers get no sign that
		/// activation failed.
		/// </summary>
		internal void activateMike()
		{
			if (IsMikeObjValid)
			{
				try
				{
					SpeechMikeManager.I.Activate();
				}
				catch (System.Exception ex)
				{
					Trace.LogError("activateMike: " + ex.Message);
				}
			}
		}
        /// <summary>
        /// Resets a device of the given type through the wizard while the top-most form shows a
        /// wait cursor. The success message appears only when the result is OKTimeout; any other
        /// result returns silently. Exceptions are logged and shown to the user, and the finally
        /// block restores the default cursor on every path.
        /// </summary>
        internal void resetConnectedSpeechMikeDevice(SpeechMikeDeviceType deviceTpye)
		{
			if (!IsMikeObjValid)
            {
				return;
			}

			try
			{
				FormManager.I.TopMostForm.FormCursor = Cursors.WaitCursor;
                if (m_mikeWiz.ResetDevice(deviceTpye) == enDevConfWizResult.OKTimeout)
				{
					MessageBox.Show(
						UICommon.Resources.UICommonStrings.MESSAGE_RESET_DEVICE_SUCCESSFUL,
						UICommon.Resources.UICommonStrings.FORM_TITLE_RESET_DEVICE,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
				ErrorHelper.ShowErrorMessage(ex);
			}
			finally
			{
				FormManager.I.TopMostForm.FormCursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Opens the configuration wizard owned by the top-most form. Unlike the reset method it
		/// does not check IsMikeObjValid, so it needs an initialized instance.
		/// </summary>
		internal void showSpeechMikeDeviceConfigWizard(SpeechMikeDeviceType deviceType)
		{
            m_mikeWiz.ShowWizard(FormManager.I.TopMostForm, deviceType, false);
		}
        /// <summary>
        /// Same wizard, fixed to the foot-control type, with the caller's new-user-wizard flag
        /// passed through.
        /// </summary>
        internal void showFootControlDeviceConfigWizard(bool openedFromNewUserWizard = false)
        { 
            m_mikeWiz.ShowWizard(FormManager.I.TopMostForm, SpeechMikeDeviceType.FootControl, openedFromNewUserWizard);
        }

        /// <summary>
        /// Shows at most one warning dialog, listing the unsupported devices of each family whose
        /// warning is still due, and then records the warning as shown for those families only.
        /// </summary>
        internal void ShowUnsupportedDeviceWarningIfNeeded(UnsupportedDevice[] devices)
        {
            #region Check if should warn for VEC

            // The VEC warning depends on time. It is due when the stored value is missing or
            // cannot be parsed, or when the stored time is more than three months old. For
            // example, a value saved three months and one day ago makes it due again; one saved
            // two months ago does not.
            bool isWarningForVECCheckRequired = false;
            string doNotShowAgainForVECDeviceString = UserSettController.I.getStringItem(SettingIDs.FootC_VECWarningDoNotShowAgain).Value;
            bool isDoNotShowAgainForVECDeviceStringValid = false;
            DateTime doNotShowAgainDateTime = DateTime.MinValue;
            
            try
            {
                // Invariant culture matches the format written after the dialog, so reading the
                // value back does not depend on the user's locale.
                isDoNotShowAgainForVECDeviceStringValid = DateTime.TryParse(doNotShowAgainForVECDeviceString, CultureInfo.InvariantCulture, DateTimeStyles.None, out doNotShowAgainDateTime);
            }
            catch
            {
            }

            // The saved value is a UTC time, so it is compared against UtcNow rather than local
            // time.
            if (!isDoNotShowAgainForVECDeviceStringValid || doNotShowAgainDateTime.AddMonths(3) < DateTime.UtcNow)
            {
                isWarningForVECCheckRequired = true;
            }

            #endregion

            #region Check if should warn for DPM

            // The DPM and SpeechMike 2 warnings use a plain bool, so once they are suppressed they
            // stay suppressed, with no expiry.
            bool isWarningForDPMCheckRequired = !UserSettController.I.getBoolItem(SettingIDs.DPM_DPM3WarningDoNotShowAgain).BoolValue;

            #endregion

            #region Check if should warn for SM2

            bool isWarningForSpeechMike2CheckRequired = !UserSettController.I.getBoolItem(SettingIDs.SpeechM_SpeechMike2WarningDoNotShowAgain).BoolValue;

            #endregion

            // Returns early, before the device array is read, when every family is suppressed.
            if (!isWarningForVECCheckRequired && !isWarningForDPMCheckRequired && !isWarningForSpeechMike2CheckRequired)
            {
                return;
            }

            bool shouldShowForVECDevice = false;
            bool shouldShowForDPM3 = false;
            bool shouldShowForSpeechMike2 = false;
            string unsupportedDevicesString = String.Empty;

            // Devices whose family warning is not due add neither text nor a flag. Each matching
            // entry appends its own line, so repeated VEC entries produce repeated lines.
            foreach (UnsupportedDevice device in devices)
            {
                if (device.DeviceType == UnsupportedDeviceType.VECFootControl && isWarningForVECCheckRequired)
                {
                    unsupportedDevicesString += device?.ToString();
                    shouldShowForVECDevice = true;
                }

                else if (device.DeviceType == UnsupportedDeviceType.DPM3 && isWarningForDPMCheckRequired)
                {
                    unsupportedDevicesString += device?.ToString();
                    shouldShowForDPM3 = true;
                }

                else if (device.DeviceType == UnsupportedDeviceType.SpeechMike2 && isWarningForSpeechMike2CheckRequired)
                {
                    unsupportedDevicesString += device?.ToString();
                    shouldShowForSpeechMike2 = true;
                }
            }

            // No dialog appears when none of the given devices belong to a due family, which
            // includes an empty array.
            if (!shouldShowForVECDevice && !shouldShowForDPM3 && !shouldShowForSpeechMike2)
            {
                return;
            }

            // The same content control is used for all three families; only the concatenated
            // device lines differ.
            VECWarning vecWarningControl = new VECWarning()
            {
                UnsupportedDevices = unsupportedDevicesString,
            };

            WndAutoDismiss warningWindow = new WndAutoDismiss()
            {
                Title = DevConfWizResources.TitleVECWarning,
                Image = SystemIcons.Information,
                AutoDismissTimeInSeconds = 0,
                IsCancelButtonVisible = false,
                Content = vecWarningControl
            };

            // The settings below are written after this call for each family that added a line,
            // whatever the dialog returns.
            warningWindow.ShowDialog(WorklistMainClass.I.MainForm.Handle);

            if (shouldShowForVECDevice)
            {
                // Saves the current UTC time in invariant format, which restarts the three-month
                // interval checked above.
                string valueToSave = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
                UserSettController.I.setStringItemValue(SettingIDs.FootC_VECWarningDoNotShowAgain, valueToSave, false);
            }

            if (shouldShowForDPM3)
            {
                UserSettController.I.setBoolItemValue(SettingIDs.DPM_DPM3WarningDoNotShowAgain, true, false);
            }

            if (shouldShowForSpeechMike2)
            {
                UserSettController.I.setBoolItemValue(SettingIDs.SpeechM_SpeechMike2WarningDoNotShowAgain, true, false);
            }
        }

        /// <summary>
        /// Walks every device index and returns at most one entry each for SpeechMike 2 and DPM3,
        /// both carrying an LFH number. It adds one entry with no LFH number for every device whose
        /// vendor ID matches.
        /// </summary>
        internal UnsupportedDevice[] GetUnsupportedDevices()
        {
            List<UnsupportedDevice> unsupportedDevices = new List<UnsupportedDevice>();
            int nSpeechControlDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.FootControl);
            int nSpeechMikeDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.AllSpeechMike);
            int nDictationMikeDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.Dpm);

            // Iterate through all devices.
            SpeechMikeDeviceInfo deviceInfo = null;
            // The loop bound is the sum of the three per-type counts, and GetDeviceInfo is called
            // for each index in that combined range; indexes that return null are skipped.
            for (int i = 0; i < nSpeechControlDevices + nSpeechMikeDevices + nDictationMikeDevices; ++i)
            {
                deviceInfo = SpeechMikeManager.I.GetDeviceInfo(i);
                if (deviceInfo == null)
                {
                    continue;
                }

                // SpeechMike 2 is tested first, then DPM3, then the vendor ID, so a device is
                // classified by the first test it passes.
                if (IsSpeechMike2Device(deviceInfo.LFHNumber))
                {
                    // Only the first device of this family is recorded, with its LFH number, so
                    // the warning names the family once.
                    if (!unsupportedDevices.Any(x => x.DeviceType == UnsupportedDeviceType.SpeechMike2))
                    {
                        unsupportedDevices.Add(new UnsupportedDevice(UnsupportedDeviceType.SpeechMike2, deviceInfo.LFHNumber));
                    }
                }
                else if (IsDpm3Device(deviceInfo.LFHNumber))
                {
                    if (!unsupportedDevices.Any(x => x.DeviceType == UnsupportedDeviceType.DPM3))
                    {
                        unsupportedDevices.Add(new UnsupportedDevice(UnsupportedDeviceType.DPM3, deviceInfo.LFHNumber));
                    }
                }
                else if (deviceInfo.VendorID == 1523)
                {
                        // No duplicate check here, so each matching device adds its own entry and
                        // its own line in the warning text.
                        unsupportedDevices.Add(new UnsupportedDevice(UnsupportedDeviceType.VECFootControl));
                }
            }

            return unsupportedDevices.ToArray();
        }

        #endregion

        #region Private method implementations
        /// <summary>
        /// Wizard callback that reads hands-free mode from the playback controller.
        /// </summary>
        private bool mikeWiz_GetHandsFreeMode()
        {
            return PlayRecController.I.AudioSettings_HandsFreeMode; 
        }

        /// <summary>
        /// Reports the error and returns false when setting the value throws; otherwise it returns
        /// true. The wizard receives this outcome as the callback's result.
        /// </summary>
        private bool mikeWiz_SetHandsFreeMode(bool bHandsFreeMode)
        {
            try
            {
                PlayRecController.I.AudioSettings_HandsFreeMode = bHandsFreeMode;
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
                Trace.LogError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes the wizard's request straight on to PlayRecController.
        /// </summary>
        private void mikeWiz_ReInitializeAudioControl()
        {
            PlayRecController.I.ReInitializeAudioControl();
        }

        private void mikeWiz_DeviceConfigurationWithAnalyticsInfo(SpeechMikeDeviceInfo deviceInfo)
        {
            Trace.LogEnterC("", "", nameof(mikeWiz_DeviceConfigurationWithAnalyticsInfo));
        }

        /// <summary>
        /// Reads the pedal style from the wizard. Any exception reaches the caller, so None is
        /// returned only if the wizard itself reports it.
        /// </summary>
        internal enFootControlPedalStyle FootControlPedalStyle
        {
            get
            {
                enFootControlPedalStyle res = enFootControlPedalStyle.None;

                try
                {
                        res = m_mikeWiz.GetFootControlPedalStyle();
                }
                catch
                {
                    throw;
                }

                return res;
            }
        }

        /// <summary>
        /// Builds the about-box text for the connected device and puts "-" in place of any null or
        /// empty field. The SpeechOne format is used only when
        /// IsSingleSpeechOneConnectedNoOtherSpeechMikes is true. If an exception occurs or no info
        /// is returned, the SpeechMike format is used with all three fields set to "-".
        /// </summary>
        internal string ConnectedSpeechMikeInfo
        {
            get
            {
                try
                {
                    // The out argument replaces this new object, so the null check below tests
                    // whatever GetDeviceInfo assigned.
                    DeviceInfo devInfo = new DeviceInfo();
                    m_mikeWiz.GetDeviceInfo(out devInfo);

                    if (devInfo != null)
                    {
                        String firmware = devInfo.FirmwareVersion;
                        String name = devInfo.DeviceName;
                        String serial = devInfo.SerialNumber;

                        if (String.IsNullOrEmpty(firmware))
                        {
                            firmware = "-";
                        }

                        if (String.IsNullOrEmpty(name))
                        {
                            name = "-";
                        }

                        if (String.IsNullOrEmpty(serial))
                        {
                            serial = "-";
                        }

                        string aboutBoxMessageFormat = IsSingleSpeechOneConnectedNoOtherSpeechMikes() ? WLStrings.SPEECHONE_ABOUT_BOX_INFO : WLStrings.SPEECHMIKE_ABOUT_BOX_INFO;

                        // Both formats receive name, firmware and serial as arguments 0, 1 and 2.
                        return string.Format(aboutBoxMessageFormat, name, firmware, serial);
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError("Error when reading connected SpMike info for about box." + e.ToString());
                }

                return string.Format(WLStrings.SPEECHMIKE_ABOUT_BOX_INFO, "-", "-", "-");
            }
        }

        /// <summary>
        /// DPM count from the manager, or 0 if the query throws.
        /// </summary>
        internal int NumberOfDPMs
        {
            get
            {
                int nDevs = 0;
                try
                {
                    nDevs = SpeechMikeManager.I.GetNumberOfDpmDevices(false);
                }
                catch
                {
                }
                return nDevs;
            }
        }

        /// <summary>
        /// Fixed list of LFH numbers that GetUnsupportedDevices treats as SpeechMike 2.
        /// </summary>
        private bool IsSpeechMike2Device(int lfhNumber)
        {
            switch (lfhNumber)
            {
                case 5260:
                case 5262:
                case 5270:
                case 5272:
                case 5274:
                case 5276:
                case 5280:
                case 5282:
                case 5284:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Fixed list of LFH numbers treated as DPM3. It is checked only when the SpeechMike 2 list
        /// does not match.
        /// </summary>
        private bool IsDpm3Device(int lfhNumber)
        {
            switch (lfhNumber)
            {
                case 9370:
                case 9375:
                case 9380:
                case 9390:
                case 9500:
                case 9520:
                case 955:
                case 9600:
                case 9620:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Matches a single LFH number and logs every call.
        /// </summary>
        public bool IsSpeechOneDevice(int lfhNumber)
        {
            Trace.LogEnter(nameof(SpeechMike2ConfigHelper), nameof(IsSpeechOneDevice), $"lfhNumber: {lfhNumber}");
            return lfhNumber == 6001;
        }

        public bool IsSpeechOneConnected()
        {
            Trace.LogEnter(nameof(SpeechMike2ConfigHelper), nameof(IsSpeechOneConnected));
            return SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.SpeechOne) > 0;
        }

        /// <summary>
        /// Returns false as soon as the all-SpeechMike count is anything other than 1, whether zero
        /// or several. Only when it is exactly 1 is the SpeechOne count checked for being above
        /// zero.
        /// </summary>
        public bool IsSingleSpeechOneConnectedNoOtherSpeechMikes()
        {
            Trace.LogEnter(nameof(SpeechMike2ConfigHelper), nameof(IsSingleSpeechOneConnectedNoOtherSpeechMikes));
            int nSpeechMikeDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.AllSpeechMike);
            if (nSpeechMikeDevices != 1)
            {
                return false;
            }

            return IsSpeechOneConnected();
        }

        private bool isNonInitializedSerialNummaString(String s)
        {
            if (s == null || s == "")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool IsMikeObjValid { get { return m_mikeWiz != null; } }

        /// <summary>
        /// Creates the wizard and subscribes the manager's barcode, connect and disconnect events
        /// plus the wizard's callback events. Each subscription here must have a matching removal
        /// in deinitMike2Obj, or the handlers stay attached to SpeechMikeManager.I after teardown.
        /// </summary>
        private void initMike2Obj()
        {
            m_mikeWiz = new DCWizard();
            SpeechMikeManager.I.BarcodeScanned += OnBarcodeScanned;
            SpeechMikeManager.I.DeviceConnected += OnDeviceConnected;
            SpeechMikeManager.I.DeviceDisconnected += OnDeviceDisconnected;
            m_mikeWiz.GetHandsFreeMode +=   new Common.EventHandling.TemplatedEmptyDelegate<bool>(mikeWiz_GetHandsFreeMode);
            m_mikeWiz.SetHandsFreeMode +=   new Common.EventHandling.TemplatedDelegate<bool, bool>(mikeWiz_SetHandsFreeMode);
            m_mikeWiz.ReInitializeAudioControl += new Common.EventHandling.VoidDelegate(mikeWiz_ReInitializeAudioControl);
            m_mikeWiz.DeviceConfigurationWithAnalyticsInfo += mikeWiz_DeviceConfigurationWithAnalyticsInfo;

        }

        /// <summary>
        /// Removes each handler in its own try block, so one failure does not stop the others, then
        /// clears the wizard, which makes IsMikeObjValid false. Removing a newly built delegate
        /// works because C# delegate removal matches by target and method, not by the delegate
        /// instance.
        /// </summary>
        private void deinitMike2Obj()
        {
            if (m_mikeWiz != null)
            {
                try
                {
                    SpeechMikeManager.I.BarcodeScanned -= OnBarcodeScanned;
                }
                catch
                {
                }

                try
                {
                    SpeechMikeManager.I.DeviceConnected -= OnDeviceConnected;
                }
                catch
                {
                }

                try
                {
                    SpeechMikeManager.I.DeviceDisconnected -= OnDeviceDisconnected;
                }
                catch
                {
                }

                try
                {
                    m_mikeWiz.GetHandsFreeMode -= new Common.EventHandling.TemplatedEmptyDelegate<bool>(mikeWiz_GetHandsFreeMode);
                }
                catch
                {
                }

                try
                {
                    m_mikeWiz.SetHandsFreeMode -= new Common.EventHandling.TemplatedDelegate<bool, bool>(mikeWiz_SetHandsFreeMode);
                }
                catch
                {
                }

                try
                {
                    m_mikeWiz.ReInitializeAudioControl -= new Common.EventHandling.VoidDelegate(mikeWiz_ReInitializeAudioControl);

                }
                catch
                {

                }
                try
                {
                    m_mikeWiz.DeviceConfigurationWithAnalyticsInfo -= mikeWiz_DeviceConfigurationWithAnalyticsInfo;
                }
                catch
                {

                }

                m_mikeWiz = null;
            }
        }

        /// <summary>
        /// Passes the scanned barcode text on unchanged to the workflow.
        /// </summary>
        private void OnBarcodeScanned(string barcodeString)
        {
            Trace.LogEnter(nameof(SpeechMike2ConfigHelper), nameof(OnBarcodeScanned), "{0}", barcodeString);
            WorkflowManager.OnBarcodeScannedByDevice(barcodeString);
        }

        /// <summary>
        /// Shows the reset command that matches the connected device. A SpeechOne enables only the
        /// SpeechOne reset, even if the wizard also counts it as a SpeechMike. The foot-control
        /// test is separate, so one device can enable more than one command.
        /// </summary>
        private void OnDeviceConnected(SpeechMikeDeviceInfo deviceInfo)
        {
            Trace.LogEnter(nameof(SpeechMike2ConfigHelper), nameof(OnDeviceConnected), $"{deviceInfo.LFHNumber}");

            if (m_mikeWiz.IsSpeechMikeDevice(deviceInfo.LFHNumber) && !m_mikeWiz.IsSpeechOneDevice(deviceInfo.LFHNumber))
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.WLResetSpeechMike, true);
            }

            if (m_mikeWiz.IsSpeechOneDevice(deviceInfo.LFHNumber))
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.WLResetSpeechOne, true);
            }

            if (m_mikeWiz.IsFootControlDevice(deviceInfo.LFHNumber))
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.WLResetFootController, true);
            }
        }

        /// <summary>
        /// The disconnect event carries no device info, so the remaining counts are queried again
        /// and each reset command is hidden only when its family has no devices left. For example,
        /// unplugging one of two foot controls leaves the foot-control reset visible.
        /// </summary>
        private void OnDeviceDisconnected()
        {
            Trace.LogEnter(nameof(SpeechMike2ConfigHelper), nameof(OnDeviceDisconnected));

            int nSpeechMikeDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.AllSpeechMikeExceptSpeechOne);
            int nSpeechOneDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.SpeechOne);
            int nFootContrDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.FootControl);

            if (nSpeechMikeDevices == 0)
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.WLResetSpeechMike, false);
            }

            if (nSpeechOneDevices == 0)
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.WLResetSpeechOne, false);
            }

            if (nFootContrDevices == 0)
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.WLResetFootController, false);
            }
        }
        #endregion
    }
}
