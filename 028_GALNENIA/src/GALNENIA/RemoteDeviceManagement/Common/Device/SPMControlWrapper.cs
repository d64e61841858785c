/*
 * Wraps one SpeechMike COM control behind static methods that move configuration between typed
 * data rows and connected devices, read device identity and serial numbers, and check and run
 * firmware upgrades. Init must run first: it creates the shared control, hooks its connect,
 * disconnect, progress and transfer-error callbacks, and republishes them as this class's static
 * events. Uploads merge a group row over a device row column by column. Each column name is routed
 * to a device setter or a button or pedal call, and COM failures are collected per column into an
 * error list that stays null when nothing failed. Downloads read back only the columns that the
 * factory-default row for the device's LFH fills in, and every LFH the control reports passes
 * through GetInternalLFH before it is compared or turned into a device type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;

using PIA.SpMikeCtrl;

using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.RemoteDeviceManagement.UpdaterClient;

namespace GALNENIA.RemoteDeviceManagement.Common.Device
{
    #region internal helper class to hide IDispatch interface issues
    /// <summary>
    /// Every member is static and works on the one control held in _SpMikeCtrl, so all callers
    /// share the same device state and event subscriptions.
    /// </summary>
    internal static class SPMControlWrapper
    {
        /// <summary>
        /// Set only by Init. Every other member except DeInit dereferences it without a null check,
        /// so calling them before Init throws NullReferenceException.
        /// </summary>
        static SpeechMikeControlClass _SpMikeCtrl;

        /// <summary>
        /// Creates the SpeechMike control, subscribes to its device and firmware events and activates
        /// it, which reports the devices already connected.
        /// </summary>
        public static void Init()
        {
            Trace.LogEnter("SPMControlWrapper", "Init");
            _SpMikeCtrl = new SpeechMikeControlClass();
            _SpMikeCtrl.SPMEventDeviceConnected += SPMCtrl_SPMEventDeviceConnected;
            _SpMikeCtrl.SPMEventDeviceDisconnected += SPMCtrl_SPMEventDeviceDisconnected;
            _SpMikeCtrl.SPMEventFirmwareUpgradeProgress += onFirmwareUpgradeProgress;
            _SpMikeCtrl.SPMEventFirmwareTransferError += onFirmwareTransferError;
            // The handlers are attached before Activate so that any connect events raised during
            // activation already reach DeviceListChanged.
            _SpMikeCtrl.Activate();
        }

        /// <summary>
        /// Deactivates the control but keeps the instance and its subscriptions. It does nothing if
        /// Init never ran.
        /// </summary>
        public static void DeInit()
        {
            Trace.LogEnter("SPMControlWrapper", "DeInit");
            if (_SpMikeCtrl != null)
            {
                _SpMikeCtrl.Deactivate();
            }
        }


        /// <summary>
        /// The connect and disconnect callbacks both go through FireDeviceListChanged and differ
        /// only in the flag, so subscribers handle a single event that carries true or false.
        /// </summary>
        private static void SPMCtrl_SPMEventDeviceConnected(int deviceId)
        {
            Trace.LogEnter("SPMControlWrapper", "SPMCtrl_SPMEventDeviceConnected");
            FireDeviceListChanged(deviceId, true);
        }

        private static void SPMCtrl_SPMEventDeviceDisconnected(int deviceId)
        {
            Trace.LogEnter("SPMControlWrapper", "SPMCtrl_SPMEventDeviceDisconnected");
            FireDeviceListChanged(deviceId, false);
        }

        private static void FireDeviceListChanged(int deviceId, bool deviceConnected)
        {
            // With no subscribers the notification is dropped and the control's callback still
            // returns normally.
            if (DeviceListChanged != null)
            {
                DeviceListChanged(deviceId, deviceConnected);
            }
        }


        public delegate void DeviceListChangedHandler(int deviceId, bool deviceConnected);
        /// <summary>
        /// Raised with the control's device id, and true on connect or false on disconnect.
        /// </summary>
        public static event DeviceListChangedHandler DeviceListChanged;


        /// <summary>
        /// Applies a merged configuration to one connected device. Two preconditions are checked in
        /// order, and neither check writes anything. First, the control must report a nonzero
        /// device count for deviceId, otherwise RemoteDeviceManagementInternalException is thrown.
        /// Second, the device's mapped LFH must equal LFH, otherwise InvalidOperationException is
        /// thrown. Per-setting COM failures do not throw; they come back in errorList.
        /// </summary>
        public static void UploadConfiguration(int deviceId, int LFH, SpeechMikeConfigurationRow deviceConfigRow,
            SpeechMikeConfigurationRow groupConfigRow, out List<DeviceError> errorList)
        {
            Trace.LogEnter("SPMControlWrapper", "UploadConfiguration");

            errorList = null;

            if (_SpMikeCtrl.NumberOfDevices[deviceId] > 0)
            {
                // The comparison uses the mapped LFH. A SpeechOne that reports 6000 therefore
                // matches a configuration stored under 0, and one that reports 6001 matches 6000.
                var deviceLFH = GetLFH(deviceId);
                if (LFH != deviceLFH)
                {
                    throw new InvalidOperationException("LFH mismatch between the connected device and the configuration");
                }

                UpdateDeviceSettings(deviceId, deviceConfigRow, groupConfigRow, out errorList);
            }
            else
            {
                throw new RemoteDeviceManagementInternalException("No device connected");
            }
        }


        /// <summary>
        /// Walks the columns of the device row's table, so the group row is expected to share that
        /// schema; IsNull on a column the group table lacks throws ArgumentException.
        /// </summary>
        private static void UpdateDeviceSettings(int deviceId, SpeechMikeConfigurationRow deviceConfigRow,
            SpeechMikeConfigurationRow groupConfigRow, out List<DeviceError> errorList)
        {
            Trace.LogEnter("SPMControlWrapper", "UpdateDeviceSettings");

            errorList = null;

            // This outer catch covers fetching the configuration object and the final
            // UploadConfiguration call, and records their failures under the pseudo column name
            // <UploadConfiguration>. Only COMException is caught, so a cast, parse or unknown-name
            // exception from UpdatePropertyValue leaves the loop early and the upload is skipped.
            try
            {
                ISpmDeviceConfiguration dc = _SpMikeCtrl.DeviceConfiguration[deviceId];

                foreach (DataColumn colmn in deviceConfigRow.Table.Columns)
                {
                    // These identifier and firmware or welcome-screen reference columns are never
                    // passed to the device.
                    if (colmn.ColumnName == "Id" ||
                        colmn.ColumnName == "FirmwareFileId" ||
                        colmn.ColumnName == "FirmwareId" ||
                        colmn.ColumnName == "WelcomeScreenBitmapId" ||
                        colmn.ColumnName == "WelcomeScreenImageId")
                    {
                        continue;
                    }


                    // group's value takes precedence over individual device's value
                    object val;
                    // For example: group DBNull and device true sends true; group false and device
                    // true sends false; both DBNull sends nothing.
                    if (groupConfigRow != null && !groupConfigRow.IsNull(colmn.ColumnName))
                    {
                        val = groupConfigRow[colmn.ColumnName];
                    }
                    else if (!deviceConfigRow.IsNull(colmn.ColumnName))
                    {
                        val = deviceConfigRow[colmn.ColumnName];
                    }
                    else
                    {
                        val = null;
                    }

                    // When both rows are DBNull the column is skipped, and no setter or button
                    // call is made for it.
                    if (val != null)
                    {
                        try
                        {
                            // A COMException here affects only this column. It is logged and
                            // recorded with the column name and HRESULT, and the loop continues
                            // with the next column.
                            UpdatePropertyValue(deviceId, dc, colmn.ColumnName, val);
                        }
                        catch (COMException e)
                        {
                            Trace.LogInfo("COMException:{0}", e.Message);
                            if (errorList == null)
                            {
                                // The list is created lazily, so a null errorList means every call
                                // succeeded.
                                errorList = new List<DeviceError>();
                            }
                            errorList.Add(new DeviceError(colmn.ColumnName,
                                GetSPMErrorMessage(e.ErrorCode), e.ErrorCode));
                        }
                    }
                }

                // Runs once, after every column has been applied. Button and barcode settings do
                // not go through dc; they were sent directly through _SpMikeCtrl.
                dc.UploadConfiguration();
            }
            catch (COMException e)
            {
                Trace.LogInfo("COMException:{0}", e.Message);

                if (errorList == null)
                {
                    errorList = new List<DeviceError>();
                }
                errorList.Add(new DeviceError("<UploadConfiguration>", GetSPMErrorMessage(e.ErrorCode), e.ErrorCode));
            }
        }


        /// <summary>
        /// Maps a column name to the matching setter. Values arrive boxed from the data row and are
        /// unboxed straight to the target type. A column whose stored type differs, such as an int
        /// where a bool is expected, throws InvalidCastException, which the callers do not catch.
        /// </summary>
        private static void UpdatePropertyValue(int deviceId, ISpmDeviceConfiguration deviceConfig,
            string propertyName, object value)
        {
            Trace.LogEnter("SPMControlWrapper", "UpdatePropertyValue", "name={0}, value={1}", propertyName, value);

            switch (propertyName)
            {
                case "ScrollWheel":
                    deviceConfig.ScrollWheel = (bool)value;
                    break;
                case "ScrollWheelVolume":
                    deviceConfig.ScrollWheelVolume = (bool)value;
                    break;
                case "Trackball":
                    deviceConfig.Trackball = (bool)value;
                    break;
                case "SwitchClicks":
                    deviceConfig.SwitchClicks = (bool)value;
                    break;
                case "LowPowerMode":
                    deviceConfig.LowPowerMode = (bool)value;
                    break;
                case "Lock":
                    deviceConfig.Lock = (bool)value;
                    break;
                
                case "TrackballSensitivity":
                    deviceConfig.TrackballSensitivity = (spmTrackballSensitivity)value;
                    break;
                case "BarcodeMode":
                    deviceConfig.BarcodeMode = (spmBarcodeMode)value;
                    break;
                
                case "Haptical":
                    deviceConfig.Haptical = (bool)value;
                    break;
                case "PickAndDropTime":
                    deviceConfig.PickAndDropTime = (int)value;
                    break;
                case "SleepModeTime":
                    deviceConfig.SleepModeTime = (int)value;
                    break;
                case "SwitchOffTime":
                    deviceConfig.SwitchOffTime = (int)value;
                    break;
                case "DynamicTrackball":
                    deviceConfig.DynamicTrackball = (bool)value;
                    break;
                case "AcousticalWarning":
                    deviceConfig.AcousticalWarning = (bool)value;
                    break;
                case "GapDetectionMode":
                    deviceConfig.GapDetectionMode = (spmGapDetection)value;
                    break;
                case "GapDetection":
                    deviceConfig.GapDetection = (bool)value;
                    break;
                case "OORDisconnectTimeout":
                    deviceConfig.OORDisconnectTimeout = (int)value;
                    break;
                case "MotionControl":
                    deviceConfig.MotionControl = (spmMotionControlConfigurationType)value;
                    break;
                case "ScrollWheelOnFKeys":
                    deviceConfig.ScrollWheel = (bool)value;
                    break;
                case "VoicePromptLanguage":
                    deviceConfig.VoicePromptLanguage = (spmVoicePromptLanguage)value;
                    break;

                default:
                    // The remaining names are button mappings. A name containing MapBarcode
                    // becomes a barcode-trigger flag; any other button name carries a
                    // configuration event. Either way the enum member is found by prefixing spm,
                    // so a column named XButtonMapBarcode resolves to spmXButton. A name with no
                    // matching member makes Enum.Parse throw ArgumentException.
                    if (propertyName.Contains("Button") || propertyName.Contains("4PositionSwitch"))
                    {
                        spmSpeechMikeButtons spmButton;

                        if (propertyName.Contains("MapBarcode"))
                        {
                            // The removal counts ten characters from the end, so MapBarcode must
                            // be the suffix of the name.
                            propertyName = propertyName.Remove(propertyName.Length - "MapBarcode".Length);
                            spmButton = (spmSpeechMikeButtons)Enum.Parse(typeof(spmSpeechMikeButtons), "spm" + propertyName);

                            _SpMikeCtrl.SetBarcodeTriggerButton(deviceId, spmButton, (bool)value);
                        }
                        else
                        {
                            spmButton = (spmSpeechMikeButtons)Enum.Parse(typeof(spmSpeechMikeButtons), "spm" + propertyName);
                            spmConfigurationEvents spmEvent = (spmConfigurationEvents)value;

                            _SpMikeCtrl.SetButtonEvent(deviceId, spmButton, spmEvent);
                        }
                    }
                    else
                    {
                        // This is not a COMException, so it ends the whole upload instead of being
                        // collected per column.
                        throw new RemoteDeviceManagementInternalException(
                            string.Format("unknown property name: {0}", propertyName));
                    }
                    break;
            }
        }


        /// <summary>
        /// Foot-control variant of the upload. It uses the same group-over-device merge and
        /// per-column COM error collection as UpdateDeviceSettings, but addresses the device by LFH
        /// instead of a device id. There is no final upload call; each pedal setting is its own
        /// SetFootControlPedalMessage call.
        /// </summary>
        public static void UploadFootControlConfiguration(int LFH, FootControlConfigurationRow deviceConfigRow,
            FootControlConfigurationRow groupConfigRow, out List<DeviceError> errorList)
        {
            Trace.LogEnter("SPMControlWrapper", "UploadFootControlConfiguration", null, LFH);

            errorList = null;

            foreach (DataColumn colmn in deviceConfigRow.Table.Columns)
            {
                // Only the identifier and firmware file columns are skipped; every other column is
                // treated as a pedal setting.
                if (colmn.ColumnName == "Id" ||
                    colmn.ColumnName == "FirmwareFileId")
                {
                    continue;
                }


                // group's value takes precedence over individual device's value
                object val;
                if (groupConfigRow != null && !groupConfigRow.IsNull(colmn.ColumnName))
                {
                    val = groupConfigRow[colmn.ColumnName];
                }
                else if (!deviceConfigRow.IsNull(colmn.ColumnName))
                {
                    val = deviceConfigRow[colmn.ColumnName];
                }
                else
                {
                    val = null;
                }

                if (val != null)
                {
                    try
                    {
                        // The unmapped LFH is passed on; UpdatePropertyValueFootControl does its
                        // own substitution.
                        UpdatePropertyValueFootControl(LFH, colmn.ColumnName, val);
                    }
                    catch (COMException e)
                    {
                        Trace.LogInfo("COMException:{0}", e.Message);
                        if (errorList == null)
                        {
                            errorList = new List<DeviceError>();
                        }
                        errorList.Add(new DeviceError(colmn.ColumnName,
                            GetSPMErrorMessage(e.ErrorCode), e.ErrorCode));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the control's device enum name from the LFH after treating 2310 as 6220. LFH 2330
        /// yields spmFootControlLFH2330, and 2310 yields spmFootControlLFH6220. An LFH without a
        /// matching enum member makes Enum.Parse throw ArgumentException.
        /// </summary>
        private static void UpdatePropertyValueFootControl(int LFH, string propertyName, object value)
        {
            if (LFH == 2310)
            {
                LFH = 6220;
            }

            var deviceId = (spmDeviceID)Enum.Parse(typeof(spmDeviceID), "spmFootControlLFH" + LFH);
            // The pedal number is the column name's last character, so a column ending in 3
            // addresses pedal 3. Only single-digit numbers fit, and a non-digit ending throws
            // FormatException.
            var button = Convert.ToInt32(propertyName.Substring(propertyName.Length - 1));
            _SpMikeCtrl.SetFootControlPedalMessage(deviceId, button, (spmControlDeviceEvent)value);
        }

        /// <summary>
        /// Reads the pedal settings back into a last-known-value row. Only columns that the
        /// factory-default foot-control row for this LFH also has and fills in are read; the other
        /// columns keep whatever the row already held.
        /// </summary>
        public static void DownloadFootControlConfiguration(int LFH, FootControlConfiguration_LastKnownValueRow deviceConfigRow, 
            out List<DeviceError> errorList)
        {
            Trace.LogEnter("SPMControlWrapper", "DownloadFootControlConfiguration");

            errorList = null;

            // The factory row is looked up by the unmapped LFH and then used without a null check,
            // so one must exist for every LFH passed in.
            var factory = Globals.FactoryDefault.FootControlConfiguration.FindById(LFH);

            foreach (DataColumn colmn in deviceConfigRow.Table.Columns)
            {
                if (colmn.ColumnName == "Id")
                {
                    continue;
                }

                if (factory.Table.Columns.Contains(colmn.ColumnName) && !factory.IsNull(colmn.ColumnName))
                {
                    try
                    {
                        var val = ReadPropertyValueFootControl(LFH, colmn.ColumnName);

                        deviceConfigRow[colmn.ColumnName] = val ?? DBNull.Value;
                    }
                    catch (COMException e)
                    {
                        Trace.LogInfo("COMException:{0}", e.Message);
                        if (errorList == null)
                        {
                            errorList = new List<DeviceError>();
                        }
                        errorList.Add(new DeviceError(colmn.ColumnName,
                            GetSPMErrorMessage(e.ErrorCode), e.ErrorCode));
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same 2310-to-6220 substitution and last-character pedal rule as the write
        /// path. It returns the pedal's event as a boxed int instead of the enum value.
        /// </summary>
        private static object ReadPropertyValueFootControl(int LFH, string propertyName)
        {
            Trace.LogEnter("SPMControlWrapper", "ReadPropertyValueFootControl", "name={0}", propertyName);

            if (LFH == 2310)
            {
                LFH = 6220;
            }
            
            var deviceId = (spmDeviceID)Enum.Parse(typeof(spmDeviceID), "spmFootControlLFH" + LFH);
            var button = Convert.ToInt32(propertyName.Substring(propertyName.Length - 1));
            spmControlDeviceEvent status;
            _SpMikeCtrl.GetFootControlPedalMessage(deviceId, button, out status);

            return (int)status;
        }


        /// <summary>
        /// Starts a firmware upgrade and returns the device and AirBridge versions contained in the
        /// file; either may be null. A COMException from UpgradeFirmware is logged, reported as an
        /// spmError, and rethrown with its original stack. Progress and transfer errors are
        /// published separately through FirmwareUpgradePercentChange and
        /// FirmwareUpgradeTransferError.
        /// </summary>
        public static (Version, Version) UpdateFirmware(int deviceId, byte[] firmwareFileContent, int LFH, DeviceType deviceType, ISpmDeviceInfo deviceInfo)
        {
            // This call is outside the try, so a COM failure while parsing the file is thrown
            // without a failure report.
            CFirmwareData firmware = _SpMikeCtrl.CreateFirmwareData(firmwareFileContent);

            (var newDeviceVersion, var newAirBridgeVersion) = GetVersionsFromFirmwareFile(LFH, deviceType, deviceInfo, firmware);
            // The start is reported before the transfer is attempted. It is reported even when
            // both versions are null because GetVersionsFromFirmwareFile failed.
            UpdaterApplication.ReportSpeechMikeFirmwareUpgradeStart(LFH, deviceInfo, newDeviceVersion, newAirBridgeVersion);

            try
            {
                _SpMikeCtrl.UpgradeFirmware(deviceId, firmware);
            }
            catch (COMException e)
            {
                Trace.LogException(e);
                
                // The HRESULT is cast directly to spmError for the failure report.
                var spmError = (spmError)e.ErrorCode;
                UpdaterApplication.ReportSpeechMikeFirmwareUpgradeError(deviceId, spmError);

                throw;
            }

            return (newDeviceVersion, newAirBridgeVersion);
        }


        /// <summary>
        /// Chooses which version fields of the firmware file apply to this device. Any exception,
        /// including one from a null deviceInfo or firmwareInfo, is logged and turned into (null,
        /// null), so a failure here does not stop UpdateFirmware.
        /// </summary>
        private static (Version, Version) GetVersionsFromFirmwareFile(int LFH, DeviceType currentDeviceType, ISpmDeviceInfo deviceInfo, 
            IFirmwareData firmwareInfo)
        {
            try
            {
                Trace.LogEnter(nameof(SPMControlWrapper), nameof(GetVersionsFromFirmwareFile), null,
                    LFH, deviceInfo?.InstanceID, deviceInfo?.LFHNumber, firmwareInfo?.TargetDeviceType);

                Version newDeviceVersion;
                Version newAirBridgeVersion;

                // A combined wireless file carries the AirBridge version in its general
                // major/minor pair and a separate pair for each supported device.
                if (firmwareInfo.TargetDeviceType == spmFirmwareDeviceType.spmFirmwareSpeechMike_Wireless_Combined)
                {
                    // airbridge version is only relevant in proprietary mode
                    if (deviceInfo.ConnectionMode == spmConnectionMode.spmConnectionModeProprietary)
                    {
                        newAirBridgeVersion = new Version(firmwareInfo.FirmwareVersionMajor, firmwareInfo.FirmwareVersionMinor);
                    }
                    else
                    {
                        newAirBridgeVersion = null;
                    }

                    // Only SpeechMikePremiumAir and SpeechOnePro have per-device fields. Any other
                    // type logs an error and yields a null device version, while the AirBridge
                    // version is still returned.
                    switch (currentDeviceType)
                    {
                        case DeviceType.SpeechMikePremiumAir:
                            newDeviceVersion = new Version(firmwareInfo.FirmwareVersionMajorSpeechMikePremiumAir, 
                                firmwareInfo.FirmwareVersionMinorSpeechMikePremiumAir);
                            break;

                        case DeviceType.SpeechOnePro:
                            newDeviceVersion = new Version(firmwareInfo.FirmwareVersionMajorSpeechOne,
                                firmwareInfo.FirmwareVersionMinorSpeechOne);
                            break;

                        default:
                            Trace.LogError($"INTERNAL ERROR: unsupported device type for combined wireless firmware: {currentDeviceType}");
                            newDeviceVersion = null;
                            break;
                    }
                }
                else if (firmwareInfo.TargetDeviceType == spmFirmwareDeviceType.spmFirmwareSpeechMikePremium)
                {
                    // Revision 1.0 SpeechMike Premium devices use the file's revision-1 pair;
                    // every other revision uses the general pair.
                    if (deviceInfo.Revision == spmRevision.spmRevision10)
                    {
                        newDeviceVersion = new Version(firmwareInfo.FirmwareVersionMajorRevision1SpeechMikePremium,
                            firmwareInfo.FirmwareVersionMinorRevision1SpeechMikePremium);
                    }
                    else
                    {
                        newDeviceVersion = new Version(firmwareInfo.FirmwareVersionMajor, 
                            firmwareInfo.FirmwareVersionMinor);
                    }
                    newAirBridgeVersion = null;
                }
                else
                {
                    // Every other firmware type has one general version and no AirBridge part.
                    newDeviceVersion = new Version(firmwareInfo.FirmwareVersionMajor, 
                        firmwareInfo.FirmwareVersionMinor);
                    newAirBridgeVersion = null;
                }

                Trace.LogInfo($"{nameof(GetVersionsFromFirmwareFile)}: device={newDeviceVersion} AirBridge={newAirBridgeVersion}");

                return (newDeviceVersion, newAirBridgeVersion);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);
                return (null, null);
            }
        }


        /// <summary>
        /// Download all the configuration from the device
        /// </summary>
        /// <param name="deviceId">Id of the connected device.</param>
        /// <param name="LFH">LFH of the device; must match the LFH of the connected device.</param>
        public static void DownloadConfiguration(int deviceId, int LFH, SpeechMikeConfiguration_LastKnownValueRow deviceConfigRow, 
            out string currentFirmwareVersion, out string serial, out List<DeviceError> errorList)
        {
            Trace.LogEnter("SPMControlWrapper", "DownloadConfiguration");

            errorList = null;

            // Same two preconditions and exceptions as UploadConfiguration. currentFirmwareVersion
            // and serial are assigned only on the success path.
            if (_SpMikeCtrl.NumberOfDevices[deviceId] > 0)
            {
                var deviceLFH = GetLFH(deviceId);
                if (LFH != deviceLFH)
                {
                    throw new InvalidOperationException("LFH mismatch between the connected device and the configuration");
                }

                DownloadDeviceSettings(deviceId, LFH, deviceConfigRow, out errorList);
                // The firmware version comes from the device info, not from the settings that were
                // read, and it is stored in the row as well as returned. The minor part is padded
                // to two digits: major 2 with minor 5 gives 2.05, and minor 12 gives 2.12.
                var firmwMajor = _SpMikeCtrl.DeviceInfoFromId[deviceId].FirmwareVersionMajor;
                var firmwMinor = _SpMikeCtrl.DeviceInfoFromId[deviceId].FirmwareVersionMinor;
                deviceConfigRow.FirmwareVersion = string.Format("{0}.{1:D02}", firmwMajor, firmwMinor);
                currentFirmwareVersion = deviceConfigRow.FirmwareVersion;
                var type = DeviceInfo.GetDeviceType(LFH);

                // Only these five device types get a serial number; for any other type serial is
                // null.
                if (type == DeviceType.FootControlPedal ||
                    type == DeviceType.FootControlPedalAir ||
                    type == DeviceType.SpeechMikePremium ||
                    type == DeviceType.SpeechMikePremiumAir ||
                    type == DeviceType.SpeechOnePro)
                {
                    serial = GetSerialNumber(deviceId);
                }
                else
                {
                    serial = null;
                }
            }
            else
            {
                throw new RemoteDeviceManagementInternalException("No device connected");
            }
        }

        /// <summary>
        /// Same rules as DownloadFootControlConfiguration, but it reads through the device
        /// configuration object. Each COM failure is recorded per column without stopping the loop.
        /// The LFH passed in is the mapped one that DownloadConfiguration has already checked
        /// against the device.
        /// </summary>
        private static void DownloadDeviceSettings(int deviceId, int LFH, SpeechMikeConfiguration_LastKnownValueRow deviceConfigRow, 
            out List<DeviceError> errorList)
        {
            Trace.LogEnter("SPMControlWrapper", "DownloadDeviceSettings");

            errorList = null;

            var factory = Globals.FactoryDefault.SpeechMikeConfiguration.FindById(LFH);

            var dc = _SpMikeCtrl.DeviceConfiguration[deviceId];

            foreach (DataColumn colmn in deviceConfigRow.Table.Columns)
            {
                if (colmn.ColumnName == "Id")
                {
                    continue;
                }

                // Properties that the factory row lacks or leaves empty are never queried, and
                // their columns keep their earlier values.
                if (factory.Table.Columns.Contains(colmn.ColumnName) && !factory.IsNull(colmn.ColumnName))
                {
                    try
                    {
                        var val = ReadPropertyValue(deviceId, dc, colmn.ColumnName);

                        deviceConfigRow[colmn.ColumnName] = val ?? DBNull.Value;
                    }
                    catch (COMException e)
                    {
                        Trace.LogInfo("COMException:{0}", e.Message);
                        if (errorList == null)
                        {
                            errorList = new List<DeviceError>();
                        }
                        errorList.Add(new DeviceError(colmn.ColumnName,
                            GetSPMErrorMessage(e.ErrorCode), e.ErrorCode));
                    }
                }
            }
        }


        /// <summary>
        /// Mirror of UpdatePropertyValue. Each name returns the matching getter's value boxed, with
        /// enums left as enum values. Button names follow the same MapBarcode and spm-prefix rules
        /// and return a bool for barcode triggers, otherwise an spmConfigurationEvents.
        /// </summary>
        private static object ReadPropertyValue(int deviceId, ISpmDeviceConfiguration deviceConfig,
            string propertyName)
        {
            Trace.LogEnter("SPMControlWrapper", "ReadPropertyValue", "name={0}", propertyName);

            switch (propertyName)
            {
                case "ScrollWheel":
                    return deviceConfig.ScrollWheel;

                case "ScrollWheelVolume":
                    return deviceConfig.ScrollWheelVolume;

                case "Trackball":
                    return deviceConfig.Trackball;

                case "SwitchClicks":
                    return deviceConfig.SwitchClicks;
                
                case "LowPowerMode":
                    return deviceConfig.LowPowerMode;

                case "Lock":
                    return deviceConfig.Lock;

                case "TrackballSensitivity":
                    return deviceConfig.TrackballSensitivity;

                case "BarcodeMode":
                    return deviceConfig.BarcodeMode;

                case "Haptical":
                    return deviceConfig.Haptical;
                
                case "PickAndDropTime":
                    return deviceConfig.PickAndDropTime;
                
                case "SleepModeTime":
                    return deviceConfig.SleepModeTime;

                case "SwitchOffTime":
                    return deviceConfig.SwitchOffTime;

                case "DynamicTrackball":
                    return deviceConfig.DynamicTrackball;

                case "AcousticalWarning":
                    return deviceConfig.AcousticalWarning;

                case "GapDetectionMode":
                    return deviceConfig.GapDetectionMode;

                case "GapDetection":
                    return deviceConfig.GapDetection;

                case "OORDisconnectTimeout":
                    return deviceConfig.OORDisconnectTimeout;

                case "MotionControl":
                    return deviceConfig.MotionControl;

                case "ScrollWheelOnFKeys":
                    return deviceConfig.ScrollWheel;

                case "VoicePromptLanguage":
                    return deviceConfig.VoicePromptLanguage;

                default:

                    if (propertyName.Contains("Button") || propertyName.Contains("4PositionSwitch"))
                    {
                        spmSpeechMikeButtons spmButton;

                        if (propertyName.Contains("MapBarcode"))
                        {
                            propertyName = propertyName.Remove(propertyName.Length - "MapBarcode".Length);
                            spmButton = (spmSpeechMikeButtons)Enum.Parse(typeof(spmSpeechMikeButtons), "spm" + propertyName);
                            _SpMikeCtrl.GetBarcodeTriggerButton(deviceId, spmButton, 
                                out bool isActive);

                            return isActive;
                        }
                        
                        spmButton = (spmSpeechMikeButtons)Enum.Parse(typeof(spmSpeechMikeButtons), "spm" + propertyName);
                        _SpMikeCtrl.GetButtonEvent(deviceId, spmButton, 
                            out spmConfigurationEvents spmEvent);

                        return spmEvent;
                    }
                    
                    // Unknown names throw a non-COM exception, which ends DownloadDeviceSettings
                    // instead of being collected.
                    throw new RemoteDeviceManagementInternalException(
                        string.Format("unknown property name: {0}", propertyName));
            }
        }


        /// <summary>
        /// Logs the HRESULT as eight hex digits and returns the same generic resource text for
        /// every code. The numeric code travels separately in DeviceError.
        /// </summary>
        private static string GetSPMErrorMessage(int HRESULT)
        {
            Trace.LogEnter("SPMControlWrapper", "GetSPMErrorMessage");

            Trace.LogError("SPMControl error: HRESULT={0:X8}", HRESULT);
            return Res.DPMError;
        }


        private static string FormatFirmwareVersion(string deviceInfoFirmverVer)
        {
            var buff = Convert.ToInt16(deviceInfoFirmverVer);
            string buff1 = buff.ToString("x4");
            return string.Format("{0}.{1}", buff1.Substring(0, 2), buff1.Substring(2, 2));
        }


        /// <summary>
        /// Both overloads return the mapped LFH from GetInternalLFH, never the raw number the
        /// control reports.
        /// </summary>
        public static int GetLFH(int deviceId)
        {
            ISpmDeviceInfo deviceInfo = _SpMikeCtrl.DeviceInfoFromId[deviceId];
            return GetInternalLFH(deviceInfo);
        }

        public static int GetLFH(ISpmDeviceInfo deviceInfo)
        {
            return GetInternalLFH(deviceInfo);
        }

        /// <summary>
        /// Fetches the device info once and returns it together with its mapped LFH.
        /// </summary>
        public static (int, ISpmDeviceInfo) GetDeviceInfoAndLFH(int deviceId)
        {
            ISpmDeviceInfo deviceInfo = _SpMikeCtrl.DeviceInfoFromId[deviceId];
            var lfh = GetInternalLFH(deviceInfo);
            return (lfh, deviceInfo);
        }

        private static int GetInternalLFH(this ISpmDeviceInfo deviceInfo)
        {
            // the SpM control gives us two LFH-numbers for the same twin device with different modes:
            // proprietary gives SpeechOne (6000), mobile/remote gives us SpeechOne Remote (6001);
            // these are mapped to 0 and 6000

            var lfhNum = deviceInfo.LFHNumber;
            switch (lfhNum)
            {
                case 6000: // SpeechOne
                    return 0;

                case 6001: // SpeechOne Remote
                    return 6000;

                // Every other number, including the foot-control values tested in IsFootControl,
                // passes through unchanged.
                default:
                    return lfhNum;
            }
        }


        /// <summary>
        /// When the control flags the serial number as encrypted, a resource text is returned
        /// instead of a number.
        /// </summary>
        public static string GetSerialNumber(int deviceId)
        {
            ISpmDeviceInfo deviceInfo = _SpMikeCtrl.DeviceInfoFromId[deviceId];
            if (deviceInfo.SerialNumberEncrypted)
            {
                return Res.SerialNumberEncrypted;
            }
            else
            {
                return deviceInfo.SerialNumber;
            }
        }

        /// <summary>
        /// Decides by the mapped LFH; exactly these five values count as foot controls.
        /// </summary>
        public static bool IsFootControl(int deviceId)
        {
            switch (GetLFH(deviceId))
            {
                case 2310:
                case 2320:
                case 2330:
                case 6212:
                case 6220:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Rejects any type outside the seven listed with ArgumentException. It then scans every
        /// device the control reports and collects the InstanceID of each one whose mapped LFH
        /// resolves to deviceType. Returns an empty array when none match.
        /// </summary>
        public static int[] GetConnectedDevIds(DeviceType deviceType)
        {
            if (deviceType != DeviceType.RecordingControl &&
                deviceType != DeviceType.FootControlPedal &&
                deviceType != DeviceType.FootControlPedalAir &&
                deviceType != DeviceType.SpeechMikePremium &&
                deviceType != DeviceType.SpeechMikePremiumAir &&
                deviceType != DeviceType.SpeechOnePro &&
                deviceType != DeviceType.SpeechOneRemote)
            {
                throw new ArgumentException("Invalid device type", nameof(deviceType));
            }

            List<int> devids = new List<int>();

            // NumberOfDevices is read with index 0 as the loop bound, and DeviceInfo is indexed by
            // position, unlike DeviceInfoFromId elsewhere, which takes a device id.
            for (int i = 0; i < _SpMikeCtrl.NumberOfDevices[0]; i++)
            {
                ISpmDeviceInfo di = _SpMikeCtrl.DeviceInfo[i];
                if (DeviceInfo.GetDeviceType(GetInternalLFH(di), false) == deviceType)
                {
                    devids.Add(di.InstanceID);
                }
            }

            return devids.ToArray();
        }

        /// <summary>
        /// Forwards the control's progress callback unchanged; with no subscribers it is dropped.
        /// </summary>
        private static void onFirmwareUpgradeProgress(int lDeviceID, int lPercent)
        {
            FirmwareUpgradePercentChange?.Invoke(lDeviceID, lPercent);
        }

        public delegate void FirmwareUpgradePercentChangeHandler(int lDeviceID, int lPercent);
        /// <summary>
        /// Carries the control's device id and percentage as received.
        /// </summary>
        public static event FirmwareUpgradePercentChangeHandler FirmwareUpgradePercentChange;

        /// <summary>
        /// Forwards the control's transfer-error callback unchanged; with no subscribers it is
        /// dropped.
        /// </summary>
        private static void onFirmwareTransferError(int lDeviceID, spmFirmwareTransferError enFirmwareTransferError)
        {
            FirmwareUpgradeTransferError?.Invoke(lDeviceID, enFirmwareTransferError);
        }

        public delegate void FirmwareUpgradeTransferErrorHandler(int lDeviceID, spmFirmwareTransferError enFirmwareTransferError);
        public static event FirmwareUpgradeTransferErrorHandler FirmwareUpgradeTransferError;


        /// <summary>
        /// Decides whether the firmware in firmwareRow differs from what the device runs. The
        /// comparison depends on the device type and, for the two wireless combined types, on the
        /// connection mode, which is then returned in connectionMode; for every other supported
        /// type connectionMode is null. Unsupported types throw InvalidOperationException, and so
        /// do wireless devices in a mode other than mobile or proprietary.
        /// </summary>
        internal static bool IsFirmwareUpgradeNeeded(int deviceId, FirmwareWithFileRow firmwareRow, 
            out spmConnectionMode? connectionMode)
        {
            Trace.LogEnter("SPMControlWrapper", "IsFirmwareUpgradeNeeded", null, deviceId, firmwareRow?.Version);
            
            ISpmDeviceInfo deviceInfo = _SpMikeCtrl.DeviceInfoFromId[deviceId];
            var lfh = GetLFH(deviceInfo);
            var deviceType = DeviceInfo.GetDeviceType(lfh);
            
            Trace.LogInfo($"Firmware check: LFH={lfh} type={deviceType}");
            
            bool upgradeNeeded;

            switch (deviceType)
            {
                case DeviceType.SpeechMikePremiumAir:
                    if (deviceInfo.ConnectionMode == spmConnectionMode.spmConnectionModeMobile)
                    {
                        (Version airBridge, Version deviceVersion) mob = Globals.ParseWirelessCombinedFirmwareVersion(FirmwareFileDeviceType.SpeechMikePremiumAir, firmwareRow.Version);

                        // Because || short-circuits, checking stops at the first part that
                        // differs, and only that part is logged. Example: device major 2, mobile
                        // minor 0, general minor 5 and dock minor 0 against 2.5. The major
                        // matches, the fallback minor 5 matches, and the dock is skipped, so no
                        // upgrade.
                        upgradeNeeded =

                            // A firmware upgrade is triggered unless all major and minor version numbers are equal
                            CompareVersion       (deviceInfo.FirmwareVersionMajor,        mob.deviceVersion.Major, "SMPA major") ||
                            CompareVersionWithFallback(deviceInfo.FirmwareVersionMinorMobile, 
                                                   deviceInfo.FirmwareVersionMinor,                              mob.deviceVersion.Minor, "SMPA mobile") ||
                            CompareVersionIfNotZero(deviceInfo.FirmwareVersionMinorDock,    mob.deviceVersion.Minor, "SMPA dock");

                        connectionMode = deviceInfo.ConnectionMode;
                    }
                    else if (deviceInfo.ConnectionMode == spmConnectionMode.spmConnectionModeProprietary)
                    {
                        (Version airBridge, Version deviceVersion) fwv = Globals.ParseWirelessCombinedFirmwareVersion(FirmwareFileDeviceType.SpeechMikePremiumAir, firmwareRow.Version);

                        // In proprietary mode the AirBridge major and minor are compared too. The
                        // device minor is the mobile minor with no fallback, and the dock is not
                        // checked.
                        upgradeNeeded = 
                            CompareVersion(deviceInfo.FirmwareVersionMajorAirBridge,  fwv.airBridge.Major, "SMPA/PAB major") ||
                            CompareVersion(deviceInfo.FirmwareVersionMinorAirBridge,  fwv.airBridge.Minor, "SMPA/PAB minor") ||
                            CompareVersion(deviceInfo.FirmwareVersionMajor,           fwv.deviceVersion.Major, "SMPA major") ||
                            CompareVersion(deviceInfo.FirmwareVersionMinorMobile,     fwv.deviceVersion.Minor, "SMPA mobile");

                        connectionMode = deviceInfo.ConnectionMode;
					}
                    else
                    {
                        // Any other connection mode jumps to the default branch and throws.
                        goto default;
                    }
                    break;


                case DeviceType.SpeechOnePro:
                    if (deviceInfo.ConnectionMode == spmConnectionMode.spmConnectionModeMobile)
                    {
                        (Version airBridge, Version deviceVersion) mob = Globals.ParseWirelessCombinedFirmwareVersion(FirmwareFileDeviceType.SpeechOne, firmwareRow.Version);

                        // Unlike the SpeechMikePremiumAir mobile case, the mobile and dock minors
                        // are compared strictly, so a dock reading of 0 counts as a difference.
                        // Only the remote-control minor is skipped when 0.
                        upgradeNeeded =

                            // A firmware upgrade is triggered unless all major and minor version numbers are equal
                            CompareVersion       (deviceInfo.FirmwareVersionMajor,        mob.deviceVersion.Major, "SO major") ||
                            CompareVersion       (deviceInfo.FirmwareVersionMinorMobile,  mob.deviceVersion.Minor, "SO mobile") ||
                            CompareVersion       (deviceInfo.FirmwareVersionMinorDock,    mob.deviceVersion.Minor, "SO dock") ||
                            CompareVersionIfNotZero(deviceInfo.FirmwareVersionMinorRemoteControl,           mob.deviceVersion.Minor, "SO remote");

                        connectionMode = deviceInfo.ConnectionMode;
                    }
                    else if (deviceInfo.ConnectionMode == spmConnectionMode.spmConnectionModeProprietary)
                    {
                        (Version airBridge, Version deviceVersion) fwv = Globals.ParseWirelessCombinedFirmwareVersion(FirmwareFileDeviceType.SpeechOne, firmwareRow.Version);

                        upgradeNeeded =
                            CompareVersion(deviceInfo.FirmwareVersionMajorAirBridge,  fwv.airBridge.Major, "SO/PAB major") ||
                            CompareVersion(deviceInfo.FirmwareVersionMinorAirBridge,  fwv.airBridge.Minor, "SO/PAB minor") ||
                            CompareVersion(deviceInfo.FirmwareVersionMajor,           fwv.deviceVersion.Major, "SO major") ||
                            CompareVersion(deviceInfo.FirmwareVersionMinorMobile,     fwv.deviceVersion.Minor, "SO mobile");

                        connectionMode = deviceInfo.ConnectionMode;
                    }
                    else
                    {
                        // Any other connection mode jumps to the default branch and throws.
                        goto default;
                    }
                    break;


                // A SpeechMike Premium II uses the single-version rule of FootControlPedal; other
                // SpeechMike Premium models use the revision-dependent rule of
                // FootControlPedalAir.
                case DeviceType.SpeechMikePremium:
                    if (DeviceInfo.IsSpeechMikePremiumII(lfh))
                    {
                        goto case DeviceType.FootControlPedal;
                    }
                    goto case DeviceType.FootControlPedalAir;


                case DeviceType.FootControlPedalAir:
                    {
                        var deviceVersion = new Version((int) deviceInfo.FirmwareVersionMajor,
                            (int) deviceInfo.FirmwareVersionMinor);

                        int versionPart;
                        // The revision selects which slash-separated part of the row version
                        // applies; revisions other than 1.0 and 2.0 throw.
                        switch (deviceInfo.Revision)
                        {
                            case spmRevision.spmRevision10:
                                versionPart = 1;
                                break;
                            case spmRevision.spmRevision20:
                                versionPart = 0;
                                break;
                            default:
                                throw new InvalidOperationException(
                                    $"INTERNAL ERROR: unknown revision: {deviceInfo.Revision}");
                        }

                        // Index 0 serves revision 2.0 and index 1 serves revision 1.0. For 3.10 /
                        // 2.05, a revision 1.0 device compares against 2.05, which parses as 2.5,
                        // so a device reporting 2 and 5 needs no upgrade. A string without a slash
                        // makes index 1 throw IndexOutOfRangeException.
                        var targetVersion = new Version(firmwareRow.Version.Split('/')
                            .Select(s => s.Trim()).ToArray()[versionPart]);
                        
                        Trace.LogInfo($"Firmware check: DeviceVersion={deviceVersion} Target={targetVersion} Revision={deviceInfo.Revision}");

                        connectionMode = null;
                        // Version equality compares all components, so a target string that
                        // includes a build number never equals the two-part device version.
                        upgradeNeeded = deviceVersion != targetVersion;
                    }

                    break;


                case DeviceType.FootControlPedal:
                    var currentVersion = new Version((int)deviceInfo.FirmwareVersionMajor,
                        (int)deviceInfo.FirmwareVersionMinor);

                    // The whole row version is parsed as one version, so a slash-separated value
                    // fails to parse here.
                    var version = new Version(firmwareRow.Version);
                    
                    Trace.LogInfo($"Firmware check: DeviceVersion={currentVersion} Target={version}");

                    connectionMode = null;
                    upgradeNeeded = currentVersion != version;
                    
                    break;
                
                default:
                    throw new InvalidOperationException($"INTERNAL ERROR: not supported type: {deviceType}");
            }
            
            // connectionMode has been assigned on every path that reaches this line; all remaining
            // paths throw.
            Trace.LogInfo($"IsFirmwareUpgradeNeeded={upgradeNeeded} connection mode={connectionMode}");
            
            return upgradeNeeded;
        }
        
        
        /// <summary>
        /// Returns true and logs the pair with its label when the parts differ; equal parts return
        /// false without logging. Device 3 against target 4 returns true.
        /// </summary>
        internal static bool CompareVersion(ushort device, int target, string partName)
        {
            if (device != target)
            {
                Trace.LogInfo($"Firmware check: Device={device} Target={target} Part={partName}");
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Uses the secondary reading when the primary is 0. Primary 0 with secondary 7 against
        /// target 7 returns false.
        /// </summary>
        internal static bool CompareVersionWithFallback(ushort devicePrimary, ushort deviceSecondary, int target, string partName)
        {
            return CompareVersion(devicePrimary != 0 ? devicePrimary : deviceSecondary, target, partName);
        }

        /// <summary>
        /// A reading of 0 is treated as an absent part and never triggers an upgrade; any other
        /// value is compared normally.
        /// </summary>
        internal static bool CompareVersionIfNotZero(ushort device, int target, string partName)
        {
            if (device == 0)
            {
                return false;
            }

            return CompareVersion(device, target, partName);
        }
    }

    #endregion
}
