/*
 * Connects the configuration tables to an attached dictation device through the DpmCtrlLib COM
 * control and a native sector-write export. Init creates the one shared control and turns its
 * ready and disconnected events into DeviceListChanged notifications; every call that looks up the
 * device reads the static _DPMControl field, so Init must run first. An upload takes each column
 * of a device row, lets a non-null group-row value override it, and writes it into the device's
 * settings object through a per-name switch. That object is committed back only when a write
 * reports a difference. A download runs the reverse switch to copy current device values into the
 * row, limited to columns the factory-default row for the same LFH defines. COM failures on single
 * columns are gathered into a DeviceError list instead of stopping the loop.
 */
using PIA.DpmCtrlLib;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
namespace GALNENIA.RemoteDeviceManagement.Common.Device
{
    #region declarations

    internal static class DPMControlWrapper
    {
        /// <summary>
        /// Native export from DpmCtrl.dll, called directly rather than through the COM control.
        /// Both strings are marshalled as BSTRs and the int result is handled as an HRESULT, where
        /// a negative value means failure. UpdateDeviceSettings passes the PIN first and the
        /// encryption password second.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("DpmCtrl.dll", EntryPoint = "WriteSector", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int WriteSector([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sector, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string value);

        /// <summary>
        /// The one COM control shared by every method that looks up the device. It stays null until
        /// Init runs, so GetDPMDevice and everything built on it throw a NullReferenceException if
        /// Init was never called; that exception is not caught, because GetDPMDevice only handles
        /// COMException.
        /// </summary>
        private static DPMControlClass _DPMControl;

        /// <summary>
        /// Listeners receive true when the control reports a device ready and false on a
        /// disconnect. The control's deviceId is dropped in the handlers below, so a listener
        /// learns which device is attached only by calling GetDPMDevice or ConnectedDevice
        /// afterwards.
        /// </summary>
        public delegate void DeviceListChangedHandler(bool deviceConnected);
        public static event DeviceListChangedHandler DeviceListChanged;
        #endregion
        /// <summary>
        /// Creates the DPM control and subscribes to its device events; the control reports a
        /// device that is already connected as ready.
        /// </summary>
        public static void Init()
        {
            Trace.LogEnter("DPMControlWrapper", "Init");
            _DPMControl = new DPMControlClass();
            // Both handlers are attached to this control instance only; they forward nothing but
            // the connected flag to DeviceListChanged.
            _DPMControl.DPMEventDeviceReady += DPMControl_DPMEventDeviceReady;
            _DPMControl.DPMEventDeviceDisconnected += DPMControl_DPMEventDeviceDisconnected;
        }

        #region Cleanup code
        /// <summary>
        /// de-initializes DpmCtrl.DLL
        /// </summary>
        public static void DeInit()
        {
            Trace.LogEnter("DPMControlWrapper", "DeInit");
            // The null check lets DeInit be called before Init without throwing.
            if (_DPMControl != null)
            {
                _DPMControl.Deinitialize();
            }
        }
#endregion
        /// <summary>
        /// Builds a new DeviceInfo on every read, so each access repeats the COM status query and
        /// nothing is cached. It returns null both when no device is connected and when GetLFH does
        /// not recognise the device type, so callers cannot tell these two cases apart from the
        /// result alone.
        /// </summary>
        public static DeviceInfo ConnectedDevice
        {
            get
            {
                Trace.LogEnter("DPMControlWrapper", "get_ConnectedDevice");
                IDPMDevice dev = GetDPMDevice();
                if (dev == null)
                {
                    return null;
                }
                else
                {
                    // GetLFH yields 0 for any device type outside its switch, and that 0 is how
                    // this property treats an unrecognised device as absent.
                    int LFH = GetLFH(dev);
                    if (LFH == 0)
                    {
                        return null;
                    }
                    // The DeviceInfo built by this property always carries DeviceType.Analog,
                    // whatever the LFH value.
                    return new DeviceInfo(LFH, DeviceType.Analog);
                }
            }
        }

        /// <summary>
        /// Returns the control's first device when the control reports an OK connection, otherwise
        /// null. Only index 0 is read, so with several devices attached the others cannot be
        /// reached through this wrapper.
        /// </summary>
        public static IDPMDevice GetDPMDevice()
        {
            Trace.LogEnter("DPMControlWrapper", "GetDPMDevice");
            try
            {
                // Checking the status first avoids indexing DPMDevice when nothing is attached. A
                // null from here is what UploadConfiguration and DownloadConfiguration turn into a
                // "No device connected" exception.
                if (_DPMControl.DeviceStatus != dpmDeviceStatus.dpmDeviceStatusConnectionOk)
                {
                    return null;
                }
                return _DPMControl.DPMDevice[0];
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                // This one COM error code is handled like a non-OK status: logged and mapped to
                // null. Any other COMException is rethrown with a bare throw, which keeps its
                // stack trace, and exceptions that are not COM exceptions are not caught here at
                // all.
                if (ce.ErrorCode == -2147218943)
                {
                    Trace.LogInfo("No device connected");
                    return null;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes a device row and an optional group row to the connected device after checking
        /// that its LFH matches the one passed in. All three out values come from
        /// UpdateDeviceSettings. errorList stays null unless a column failed,
        /// securitySettingsLastKnownValue is set only after a successful sector write, and
        /// welcomeScreenHash only for a DPM4-type device that reports a hash. Failures on single
        /// columns do not throw; a missing device or an LFH mismatch does.
        /// </summary>
        public static void UploadConfiguration(int LFH, DataRow deviceConfigRow, DataRow groupConfigRow, RemoteDeviceManagement.Common.DPM4LinkMode authorPINLinkingMode, RemoteDeviceManagement.Common.DPM4LinkMode keywordListDistributionMode, bool securitySettingsEnabled, out List<DeviceError> errorList, out byte[] securitySettingsLastKnownValue, out byte[] welcomeScreenHash)
        {
            Trace.LogEnter("DPMControlWrapper", "UploadConfiguration");
            // These are reset again inside UpdateDeviceSettings, which is the only path that
            // returns normally. On the two throw paths below, the caller receives no out values.
            errorList = null;
            #region update welcome screen
            welcomeScreenHash = null;
            #endregion

            IDPMDevice dev = GetDPMDevice();
            if (dev != null)
            {
                int LFH_DevConnected = GetLFH(dev);
                // Example: if the caller passes 9520 but GetLFH maps the attached device to 9500,
                // the upload stops here. No setting and no sector is written, so a configuration
                // meant for one model never reaches another.
                if (LFH != LFH_DevConnected)
                {
                    throw new InvalidOperationException("LFH mismatch between the connected device and the configuration");
                }
                UpdateDeviceSettings(dev, deviceConfigRow, groupConfigRow, authorPINLinkingMode, keywordListDistributionMode, securitySettingsEnabled, out errorList, out securitySettingsLastKnownValue, out welcomeScreenHash);
            }
            else
            {
                // A missing device throws a different exception type from the LFH mismatch above,
                // so callers can handle the two cases separately.
                throw new RemoteDeviceManagementInternalException("No device connected");
            }
        }

        #region Event handlers
        /// <summary>
        /// The deviceId from the control is ignored; only the connected or disconnected flag is
        /// passed on.
        /// </summary>
        private static void DPMControl_DPMEventDeviceReady(int deviceId)
        {
            Trace.LogEnter("DPMControlWrapper", "DPMControl_DPMEventDeviceReady");
            FireDeviceListChanged(true);
        }

        private static void DPMControl_DPMEventDeviceDisconnected(int deviceId)
        {
            Trace.LogEnter("DPMControlWrapper", "DPMControl_DPMEventDeviceDisconnected");
            FireDeviceListChanged(false);
        }

        private static void FireDeviceListChanged(bool deviceConnected)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the check and the call cannot cause a NullReferenceException. The ?. then
            // skips the call when nobody is subscribed.
            var localDeviceListChanged = DeviceListChanged;
            localDeviceListChanged?.Invoke(deviceConnected);
        }

        #endregion
        /// <summary>
        /// Does the core of the upload in this order. It works out which keyword slots to leave
        /// alone, then walks every column of the device table using group-over-device values and
        /// writes the security sector separately. It then forces IsAuthorPinListUsed off when
        /// author PIN linking is disabled and commits the settings object once if anything changed.
        /// Last, it reads the welcome screen hash for DPM4-type devices.
        /// </summary>
        private static void UpdateDeviceSettings(IDPMDevice device, DataRow deviceConfigRow, DataRow groupConfigRow, RemoteDeviceManagement.Common.DPM4LinkMode authorPINLinkingMode, RemoteDeviceManagement.Common.DPM4LinkMode keywordListDistributionMode, bool securitySettingsEnabled, out List<DeviceError> errorList, out byte[] securitySettingsLastKnownValue, out byte[] welcomeScreenHash)
        {
            Trace.LogEnter("DPMControlWrapper", "UpdateDeviceSettings");
            errorList = null;
            securitySettingsLastKnownValue = null;
            welcomeScreenHash = null;
            // Any column whose write reports a difference sets this flag. The flag alone decides
            // whether the settings object is written back to the device at the end.
            bool settingsChanged = false;
            // The settings object is read once, and every column write goes into it. None of these
            // property values reach the device until the object is assigned back to
            // device.DeviceSettings further down.
            IDPMDeviceSettings deviceSettings = device.DeviceSettings;
            #region Determine keywords to skip in case of linking

            // Holds zero-based keyword indices whose usage and content strings UpdatePropertyValue
            // must not overwrite. Index 0 matches the Keyword1 column names and index 3 matches
            // Keyword4.
            List<int> skipKeywords = new List<int>();
            // Author PIN linking claims keyword slot 0 in two cases: when it is enabled outright,
            // or when it is left at factory default and the device currently reports an author PIN
            // list in use. With disabled, slot 0 stays writable.
            if (authorPINLinkingMode == RemoteDeviceManagement.Common.DPM4LinkMode.enabled
                || (authorPINLinkingMode == RemoteDeviceManagement.Common.DPM4LinkMode.factoryDefault
                    && deviceSettings.IsAuthorPinListUsed == true
                    ))
            {
                skipKeywords.Add(0);
            }

            // Keyword list distribution claims slots 1 to 3 under the same rule, reading
            // LinkKeywords from the device. Both checks read the device state before this upload
            // applies its own KeywordInputOptions or LinkKeywords values. A change to those flags
            // in the same row therefore does not change which slots are skipped on this pass.
            if (keywordListDistributionMode == RemoteDeviceManagement.Common.DPM4LinkMode.enabled
                || (keywordListDistributionMode == RemoteDeviceManagement.Common.DPM4LinkMode.factoryDefault
                    && deviceSettings.LinkKeywords == true
                    )
                )
            {
                skipKeywords.Add(1);
                skipKeywords.Add(2);
                skipKeywords.Add(3);
            }
            #endregion
            // The column set comes from the device row's table. The group row's table must contain
            // every column name that is not skipped below, because IsNull and the indexer by name
            // throw ArgumentException for a column the table lacks.
            foreach (System.Data.DataColumn colDef in deviceConfigRow.Table.Columns)
            {
                // These columns are identifiers, references to stored files or read-only device
                // information, not device settings, so they have no case in UpdatePropertyValue.
                // If they were not skipped, they would reach the default branch and throw "unknown
                // property name".
                if (colDef.ColumnName == "Id"
                        || colDef.ColumnName == "FirmwareFileId"
                        || colDef.ColumnName == "FirmwareId"
                        || colDef.ColumnName == "FirmwareVersion"
                        || colDef.ColumnName == "WelcomeScreenBitmapId"
                        || colDef.ColumnName == "WelcomeScreenImageId"
                        )
                {
                    continue;
                }
                object newValue;
                DataRow rowContainingValue;
                // A non-null group value overrides the device value. Example: group ProMode true
                // with device ProMode false writes true. Group DBNull with device false writes
                // false. If both are DBNull, newValue stays null and the column is not touched on
                // the device.
                if (groupConfigRow != null && !groupConfigRow.IsNull(colDef.ColumnName))
                {
                    newValue = groupConfigRow[colDef.ColumnName];
                    rowContainingValue = groupConfigRow;
                }
                else if (!deviceConfigRow.IsNull(colDef.ColumnName))
                {
                    newValue = deviceConfigRow[colDef.ColumnName];
                    rowContainingValue = deviceConfigRow;
                }
                else
                {
                    newValue = null;
                    rowContainingValue = null;
                }
                if (newValue != null)
                {
                    // SecuritySettings never goes to UpdatePropertyValue. Its stored value is not
                    // written as a property; it is only reported back as the last known value
                    // after a successful sector write.
                    if (colDef.ColumnName == "SecuritySettings")
                    {
                        // When the flag is false, this column is passed over completely: no sector
                        // write, no error entry, and securitySettingsLastKnownValue stays null.
                        if (securitySettingsEnabled)
                        {
                            // The cast requires the row that supplied the value to be a
                            // DPM4ConfigurationRow, and PIN and EncryptionPassword are taken from
                            // that same row. A group row that overrides SecuritySettings therefore
                            // also supplies the PIN and password. This cast sits outside the try
                            // below, so an InvalidCastException ends the whole upload instead of
                            // being recorded as a column error.
                            RemoteDeviceManagement.Common.PRDM2Config.DPM4ConfigurationRow dpm4Row = (RemoteDeviceManagement.Common.PRDM2Config.DPM4ConfigurationRow)rowContainingValue;
                            string pin = (string)dpm4Row.PIN;
                            // A null or empty PIN, will result in a device reset,
                            //  because it has cancelled its SecurityMode because it was not able to decrypt the settings using the encryption password
                            // Therefore every time we want to write the SecuritySettings, we need to write PIN == "0000" if it was empty in DB.
                            if (string.IsNullOrEmpty(pin))
                            {
                                pin = "0000";
                            }
                            // The sector write happens immediately, independent of settingsChanged
                            // and the later DeviceSettings commit. A failing HRESULT is recorded
                            // like the COM errors of the other columns.
                            int result = WriteSector(pin, (string)dpm4Row.EncryptionPassword);
                            // By HRESULT convention a negative result means failure. The code is
                            // logged, stored with the column name, and the loop moves on to the
                            // next column.
                            if (result < 0)
                            {
                                if (errorList == null)
                                {
                                    errorList = new List<DeviceError>();
                                }
                                errorList.Add(new DeviceError(colDef.ColumnName, GetDPMErrorMessage(result), result));
                            }
                            else
                            {
                                // Set only after the sector write succeeded, so the caller knows
                                // which stored value the device now holds.
                                securitySettingsLastKnownValue = dpm4Row.SecuritySettings;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // UpdatePropertyValue writes into deviceSettings whether or not the
                            // value changed. Its true result only marks that a commit is needed.
                            if (UpdatePropertyValue(device, deviceSettings, colDef.ColumnName, newValue, skipKeywords))
                            {
                                settingsChanged = true;
                                Trace.LogInfo("DPM setting {0} changed", colDef.ColumnName);
                            }
                        }
                        #region Handle COMException
                        catch (System.Runtime.InteropServices.COMException ce)
                        {
                            // Only COM failures are caught and turned into a DeviceError. An
                            // InvalidCastException from a row value of the wrong type, or the
                            // unknown-property exception, still ends the upload, and in that case
                            // the commit below is never reached.
                            Trace.LogInfo("COMException:{0}", ce.Message);
                            if (errorList == null)
                            {
                                errorList = new List<DeviceError>();
                            }
                            errorList.Add(new DeviceError(colDef.ColumnName, GetDPMErrorMessage(ce.ErrorCode), ce.ErrorCode));
                        }
                        #endregion
                    }
                }
            }
            // This runs after the loop, so it overrides any IsAuthorPinListUsed value the columns
            // set above. The && short-circuits, so UpdatePropertyValue is called only in disabled
            // mode. Passing null as the skip list works because that case never reads the list.
            if (authorPINLinkingMode == RemoteDeviceManagement.Common.DPM4LinkMode.disabled
                    && UpdatePropertyValue(device, deviceSettings, "IsAuthorPinListUsed", false, null))
            {
                settingsChanged = true;
            }
            // There is one commit for all columns. Assigning the object back sends every property
            // written into it, including unchanged ones. The commit is skipped when no write
            // reported a difference, for example when the row already matches the device exactly.
            if (settingsChanged)
            {
                Trace.LogInfo("updating DPM device");
                device.DeviceSettings = deviceSettings;
            }
            else
            {
                Trace.LogInfo("skipping DPM device update");
            }
            // The hash is read after the commit and only for DPM4-type LFHs. For any other type,
            // welcomeScreenHash stays null.
            if (DeviceInfo.GetDeviceType(GetLFH(device)) == DeviceType.DPM4)
            {
                // The as cast gives null when the property does not hold a byte array, and
                // welcomeScreenHash then stays null.
                byte[] dpm4BackScr_hash = device.WelcomeScreenHash as byte[];
                if (dpm4BackScr_hash != null)
                {
                    // The hash is copied from offset 0 into a newly allocated 20-byte array. The
                    // caller gets an array separate from the one the property returned.
                    welcomeScreenHash = new byte[20];
                    dpm4BackScr_hash.CopyTo(welcomeScreenHash, 0);
                }
            }
        }
        #region Update Device Settings
        /// <summary>
        /// Maps one column name to the matching device setting, writes the value into
        /// deviceSettings, and returns true if it differed from what the object held. Value types
        /// are unboxed with direct casts, so a row value of an incompatible type throws
        /// InvalidCastException. DBNull never arrives here because the caller filters nulls. An
        /// unknown name throws RemoteDeviceManagementInternalException.
        /// </summary>
        private static bool UpdatePropertyValue(IDPMDevice device, IDPMDeviceSettings deviceSettings, string propertyName, object value, List<int> skipKeywords)
        {
            Trace.LogEnter("DPMControlWrapper", "UpdatePropertyValue", "name={0}, value={1}", propertyName, value);
            bool changed = false;
            switch (propertyName)
            {
                case "ProMode":
                    // Each explicit case follows the same pattern: compare first, then assign
                    // unconditionally. deviceSettings therefore carries the row's value even when
                    // changed stays false.
                    if (deviceSettings.ProMode != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.ProMode = (bool)value;
                    break;
                case "PCMEnabled":
                    if (deviceSettings.PCMEnabled != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.PCMEnabled = (bool)value;
                    break;
                case "RecordingMode":
                    if (deviceSettings.RecordingMode != (dpmCompressionMode)value)
                    {
                        changed = true;
                    }
                    deviceSettings.RecordingMode = (dpmCompressionMode)value;
                    break;
                case "MicrophoneSensitivity":
                    if (deviceSettings.MicrophoneSensitivity != (dpmMicrophoneSensitivity)value)
                    {
                        changed = true;
                    }
                    deviceSettings.MicrophoneSensitivity = (dpmMicrophoneSensitivity)value;
                    break;
                case "FileNamePrefixType":
                    if (deviceSettings.FileNamePrefixType != (dpmFilenamePrefixType)value)
                    {
                        changed = true;
                    }
                    deviceSettings.FileNamePrefixType = (dpmFilenamePrefixType)value;
                    break;
                case "FileNamePrefixString":
                    // SafeStringConvert maps null and DBNull to an empty string. An empty device
                    // string therefore compares equal to an absent value and does not mark a
                    // change.
                    if (deviceSettings.FileNamePrefixString != SafeStringConvert(value))
                    {
                        changed = true;
                    }
                    deviceSettings.FileNamePrefixString = SafeStringConvert(value);
                    break;
                case "DLSButtonEnabled":
                    if (deviceSettings.DLSButtonEnabled != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.DLSButtonEnabled = (bool)value;
                    break;
                case "DeviceBeep":
                    if (deviceSettings.DeviceBeep != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.DeviceBeep = (bool)value;
                    break;
                case "NoiseReduction":
                    if (deviceSettings.NoiseReduction != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.NoiseReduction = (bool)value;
                    break;
                case "VoiceActivation":
                    if (deviceSettings.VoiceActivation != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.VoiceActivation = (bool)value;
                    break;
                case "OneFile":
                    if (deviceSettings.OneFile != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.OneFile = (bool)value;
                    break;
                case "RecordNotify":
                    if (deviceSettings.RecordNotify != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.RecordNotify = (bool)value;
                    break;
                case "Appearance":
                    if (deviceSettings.Appearance != (dpmAppearance)value)
                    {
                        changed = true;
                    }
                    deviceSettings.Appearance = (dpmAppearance)value;
                    break;
                case "TotalTimeType":
                    if (deviceSettings.TotalTimeType != (dpmTotalTimeType)value)
                    {
                        changed = true;
                    }
                    deviceSettings.TotalTimeType = (dpmTotalTimeType)value;
                    break;
                case "DateTimeFormat":
                    if (deviceSettings.DateTimeFormat != (dpmDateTimeFormat)value)
                    {
                        changed = true;
                    }
                    deviceSettings.DateTimeFormat = (dpmDateTimeFormat)value;
                    break;
                case "UserStringCount":
                    if (deviceSettings.UserStringCount != (int)value)
                    {
                        changed = true;
                    }
                    deviceSettings.UserStringCount = (int)value;
                    break;
                case "RequiredInputType":
                    if (deviceSettings.RequiredInputType != (dpmRequiredInputType)value)
                    {
                        changed = true;
                    }
                    deviceSettings.RequiredInputType = (dpmRequiredInputType)value;
                    break;
                case "DownloadMode":
                    if (deviceSettings.DownloadMode != (int)value)
                    {
                        changed = true;
                    }
                    deviceSettings.DownloadMode = (int)value;
                    break;
                case "DownloadFilter":
                    if (deviceSettings.DownloadFilter != (int)value)
                    {
                        changed = true;
                    }
                    deviceSettings.DownloadFilter = (int)value;
                    break;
                case "Keyword1String":
                    if (deviceSettings.Keyword1String != SafeStringConvert(value))
                    {
                        changed = true;
                    }
                    deviceSettings.Keyword1String = SafeStringConvert(value);
                    break;
                case "DeleteFilesAfterDownload":
                    if (deviceSettings.DeleteFilesAfterDownload != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.DeleteFilesAfterDownload = (bool)value;
                    break;
                case "EOLButtonEnabled":
                    if (deviceSettings.EOLButtonEnabled != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.EOLButtonEnabled = (bool)value;
                    break;
                case "InsertButtonEnabled":
                    if (deviceSettings.InsertButtonEnabled != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.InsertButtonEnabled = (bool)value;
                    break;
                case "DELButtonEnabled":
                    if (deviceSettings.DELButtonEnabled != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.DELButtonEnabled = (bool)value;
                    break;
                case "FunctionKey":
                    if (deviceSettings.FunctionKey != (dpmFunSettings)value)
                    {
                        changed = true;
                    }
                    deviceSettings.FunctionKey = (dpmFunSettings)value;
                    break;
                case "FourPosSwitch":
                    if (deviceSettings.FourPosSwitch != (dpmFourPosSwitch)value)
                    {
                        changed = true;
                    }
                    deviceSettings.FourPosSwitch = (dpmFourPosSwitch)value;
                    break;
                case "BarcodeMode":
                    if (deviceSettings.BarcodeMode != (dpmBarcodeMode)value)
                    {
                        changed = true;
                    }
                    deviceSettings.BarcodeMode = (dpmBarcodeMode)value;
                    break;
                case "BarcodeScanButton":
                    if (deviceSettings.BarcodeScanButton != (dpmBarcodeScanButton)value)
                    {
                        changed = true;
                    }
                    deviceSettings.BarcodeScanButton = (dpmBarcodeScanButton)value;
                    break;
                case "ProtectDevice":
                    if (deviceSettings.ProtectDevice != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.ProtectDevice = (bool)value;
                    break;
                case "KeywordInputOptions":
                    // The value is a 14-character flag string. Indices 0 to 3 hold the
                    // barcode-scan flags of keywords 0 to 3, 4 to 7 the voice-command flags, 8 to
                    // 11 the mandatory flags, and 12 LinkKeywords. Index 13 holds one digit for
                    // voice command type 0. A shorter string throws IndexOutOfRangeException in
                    // the loop below.
                    string keywordInputOptions = (string)value;
                    // Change detection compares text with PackKeywordInputOptions, which writes
                    // only '0' or '1' for flags. A stored string that uses some other non-zero
                    // character for a set flag therefore reports a change even when the device
                    // already has that flag set.
                    if (PackKeywordInputOptions(deviceSettings) != keywordInputOptions)
                    {
                        changed = true;
                    }
                    // Example: "10000100001002" sets barcode scan for keyword 0, voice command for
                    // keyword 1 and mandatory for keyword 2. It leaves LinkKeywords off and sets
                    // voice command type 0 to 2. Any character other than '0' counts as true.
                    for (int i = 0; i < 4; i++)
                    {
                        deviceSettings.set_KeywordBarcodeScan(i, keywordInputOptions[i] != '0');
                        deviceSettings.set_KeywordVoiceCommand(i, keywordInputOptions[4 + i] != '0');
                        deviceSettings.set_KeywordMandatory(i, keywordInputOptions[8 + i] != '0');
                    }
                    deviceSettings.LinkKeywords = keywordInputOptions[12] != '0';
                    // Convert.ToInt32 on a char yields its UTF-16 code, so subtracting '0' turns
                    // the digit '2' (50) into 2 before the cast to dpmVoiceCommandType. A
                    // non-digit at index 13 gives a number outside 0 to 9 instead of an error
                    // here.
                    deviceSettings.set_VoiceCommandType(0, (dpmVoiceCommandType)(Convert.ToInt32(keywordInputOptions[13]) - '0'));
                    break;
                case "AppendMode":
                    if (deviceSettings.AppendMode != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.AppendMode = (bool)value;
                    break;
                case "LockTime":
                    if (deviceSettings.LockTime != (int)value)
                    {
                        changed = true;
                    }
                    deviceSettings.LockTime = (int)value;
                    break;
                case "EnableUSBAudio":
                    if (deviceSettings.EnableUSBAudio != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.EnableUSBAudio = (bool)value;
                    break;
                case "USBHighPowerMode":
                    if (deviceSettings.USBHighPowerMode != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.USBHighPowerMode = (bool)value;
                    break;
                case "LowerArea":
                    if (deviceSettings.LowerArea != (dpmLowerArea)value)
                    {
                        changed = true;
                    }
                    deviceSettings.LowerArea = (dpmLowerArea)value;
                    break;
                case "CueReviewSound":
                    if (deviceSettings.CueReviewSound != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.CueReviewSound = (bool)value;
                    break;
                case "SynchronizeDateTime":
                    // This column is treated as an action, not a stored setting. True calls
                    // SynchronizeDateTime on the device at once, false does nothing, and changed
                    // is never set, so this column alone never triggers the commit.
                    if ((bool)value)
                    {
                        device.SynchronizeDateTime();
                    }
                    break;
                case "SliderJumpBackTime":
                    if (deviceSettings.SliderJumpBackTime != (int)value)
                    {
                        changed = true;
                    }
                    deviceSettings.SliderJumpBackTime = (int)value;
                    break;
                case "MassStorageWriteProtection":
                    if (deviceSettings.MassStorageWriteProtection != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.MassStorageWriteProtection = (bool)value;
                    break;
                case "ObligatoryKeywordSelection":
                    if (deviceSettings.ObligatoryKeywordSelection != (bool)value)
                    {
                        changed = true;
                    }
                    deviceSettings.ObligatoryKeywordSelection = (bool)value;
                    break;
                case "DictationRecordingMode":
                    {
                        // The recording-profile cases use UpdateSetting with a getter and a setter
                        // delegate. Both close over the profile fetched here, which gives the same
                        // compare-then-always-write behaviour as the explicit cases, with the cast
                        // done once inside UpdateSetting.
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation);
                        UpdateSetting(value, ref changed, delegate () { return profile.RecordingMode; }, delegate (dpmCompressionMode newValue) { profile.RecordingMode = newValue; });
                    }
                    break;
                case "DictationMicrophoneSensitivity":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneSensitivity; }, delegate (dpmMicrophoneSensitivity newValue) { profile.MicrophoneSensitivity = newValue; });
                    }
                    break;
                case "DictationMicrophoneDirectivityInHand":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation);
                        // MicrophoneDirectivity is indexed by device position. The InHand columns
                        // use dpmDevicePositionHand and the OnDesk columns use
                        // dpmDevicePositionTable, for all four profiles.
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand] = newValue; });
                    }
                    break;
                case "DictationMicrophoneDirectivityOnDesk":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable] = newValue; });
                    }
                    break;
                case "SRRecordingMode":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition);
                        UpdateSetting(value, ref changed, delegate () { return profile.RecordingMode; }, delegate (dpmCompressionMode newValue) { profile.RecordingMode = newValue; });
                    }
                    break;
                case "SRMicrophoneSensitivity":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneSensitivity; }, delegate (dpmMicrophoneSensitivity newValue) { profile.MicrophoneSensitivity = newValue; });
                    }
                    break;
                case "SRMicrophoneDirectivityInHand":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand] = newValue; });
                    }
                    break;
                case "SRMicrophoneDirectivityOnDesk":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable] = newValue; });
                    }
                    break;
                case "MeetingRecordingMode":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting);
                        UpdateSetting(value, ref changed, delegate () { return profile.RecordingMode; }, delegate (dpmCompressionMode newValue) { profile.RecordingMode = newValue; });
                    }
                    break;
                case "MeetingMicrophoneSensitivity":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneSensitivity; }, delegate (dpmMicrophoneSensitivity newValue) { profile.MicrophoneSensitivity = newValue; });
                    }
                    break;
                case "MeetingMicrophoneDirectivityInHand":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand] = newValue; });
                    }
                    break;
                case "MeetingMicrophoneDirectivityOnDesk":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable] = newValue; });
                    }
                    break;
                case "PersonalRecordingMode":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal);
                        UpdateSetting(value, ref changed, delegate () { return profile.RecordingMode; }, delegate (dpmCompressionMode newValue) { profile.RecordingMode = newValue; });
                    }
                    break;
                case "PersonalMicrophoneSensitivity":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneSensitivity; }, delegate (dpmMicrophoneSensitivity newValue) { profile.MicrophoneSensitivity = newValue; });
                    }
                    break;
                case "PersonalMicrophoneDirectivityInHand":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand] = newValue; });
                    }
                    break;
                case "PersonalMicrophoneDirectivityOnDesk":
                    {
                        IDPMRecordingProfile profile = deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal);
                        UpdateSetting(value, ref changed, delegate () { return profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable]; }, delegate (dpmMicrophoneDirectivity newValue) { profile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable] = newValue; });
                    }
                    break;
                case "ActiveRecordingProfile":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.ActiveRecordingProfile; }, delegate (dpmRecordingProfile newValue) { deviceSettings.ActiveRecordingProfile = newValue; });
                    break;
                case "KeywordDisplayArea1String":
                    // The display area strings are addressed with 1 to 4, matching the number in
                    // the column name. The keyword flag accessors further down take 0 to 3 for
                    // Keyword1 to Keyword4.
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordDisplayAreaStrings(1); }, delegate (dpmDisplayAreaString newValue) { deviceSettings.set_KeywordDisplayAreaStrings(1, newValue); });
                    break;
                case "KeywordDisplayArea2String":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordDisplayAreaStrings(2); }, delegate (dpmDisplayAreaString newValue) { deviceSettings.set_KeywordDisplayAreaStrings(2, newValue); });
                    break;
                case "KeywordDisplayArea3String":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordDisplayAreaStrings(3); }, delegate (dpmDisplayAreaString newValue) { deviceSettings.set_KeywordDisplayAreaStrings(3, newValue); });
                    break;
                case "KeywordDisplayArea4String":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordDisplayAreaStrings(4); }, delegate (dpmDisplayAreaString newValue) { deviceSettings.set_KeywordDisplayAreaStrings(4, newValue); });
                    break;
                case "Backlight":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.Backlight; }, delegate (dpmBacklight newValue) { deviceSettings.Backlight = newValue; });
                    break;
                case "FootpedalMode":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.FootpedalMode; }, delegate (dpmFootpedalMode newValue) { deviceSettings.FootpedalMode = newValue; });
                    break;
                case "Keyword1BarcodeScan":
                    // Keyword1 maps to index 0 here, the same zero-based scheme as skipKeywords
                    // and the regex cases in the default branch.
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordBarcodeScan(0); }, delegate (bool newValue) { deviceSettings.set_KeywordBarcodeScan(0, newValue); });
                    break;
                case "Keyword2BarcodeScan":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordBarcodeScan(1); }, delegate (bool newValue) { deviceSettings.set_KeywordBarcodeScan(1, newValue); });
                    break;
                case "Keyword3BarcodeScan":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordBarcodeScan(2); }, delegate (bool newValue) { deviceSettings.set_KeywordBarcodeScan(2, newValue); });
                    break;
                case "Keyword4BarcodeScan":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordBarcodeScan(3); }, delegate (bool newValue) { deviceSettings.set_KeywordBarcodeScan(3, newValue); });
                    break;
                case "Keyword1Mandatory":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordMandatory(0); }, delegate (bool newValue) { deviceSettings.set_KeywordMandatory(0, newValue); });
                    break;
                case "Keyword2Mandatory":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordMandatory(1); }, delegate (bool newValue) { deviceSettings.set_KeywordMandatory(1, newValue); });
                    break;
                case "Keyword3Mandatory":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordMandatory(2); }, delegate (bool newValue) { deviceSettings.set_KeywordMandatory(2, newValue); });
                    break;
                case "Keyword4Mandatory":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_KeywordMandatory(3); }, delegate (bool newValue) { deviceSettings.set_KeywordMandatory(3, newValue); });
                    break;
                case "PlusButtonEnabled":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.PlusButtonEnabled; }, delegate (bool newValue) { deviceSettings.PlusButtonEnabled = newValue; });
                    break;
                case "MinusButtonEnabled":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.MinusButtonEnabled; }, delegate (bool newValue) { deviceSettings.MinusButtonEnabled = newValue; });
                    break;
                case "SmartButton1StopNewConfiguration":
                    // The smart button columns combine one of three buttons with one of five
                    // recording states, fifteen columns in all. "Record" maps to
                    // dpmRecordingStateStartNew and "RecordStandby" to
                    // dpmRecordingStateStandByRecording. For example,
                    // SmartButton2PlayConfiguration reads and writes button 2 in the playback
                    // state.
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStopNew); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStopNew, newValue); });
                    break;
                case "SmartButton1StopConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStop); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStop, newValue); });
                    break;
                case "SmartButton1RecordConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStartNew); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStartNew, newValue); });
                    break;
                case "SmartButton1RecordStandbyConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStandByRecording); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStandByRecording, newValue); });
                    break;
                case "SmartButton1PlayConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStatePlayback); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStatePlayback, newValue); });
                    break;
                case "SmartButton2StopNewConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStopNew); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStopNew, newValue); });
                    break;
                case "SmartButton2StopConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStop); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStop, newValue); });
                    break;
                case "SmartButton2RecordConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStartNew); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStartNew, newValue); });
                    break;
                case "SmartButton2RecordStandbyConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStandByRecording); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStandByRecording, newValue); });
                    break;
                case "SmartButton2PlayConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStatePlayback); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStatePlayback, newValue); });
                    break;
                case "SmartButton3StopNewConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStopNew); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStopNew, newValue); });
                    break;
                case "SmartButton3StopConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStop); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStop, newValue); });
                    break;
                case "SmartButton3RecordConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStartNew); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStartNew, newValue); });
                    break;
                case "SmartButton3RecordStandbyConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStandByRecording); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStandByRecording, newValue); });
                    break;
                case "SmartButton3PlayConfiguration":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStatePlayback); }, delegate (dpmSmartButtonConfiguration newValue) { deviceSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStatePlayback, newValue); });
                    break;
                case "EditMode":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.EditMode; }, delegate (dpmEditMode newValue) { deviceSettings.EditMode = newValue; });
                    break;
                case "IsAuthorPinListUsed":
                    // UpdateDeviceSettings also uses this case for the forced write after its
                    // loop, passing false with a null skip list.
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.IsAuthorPinListUsed; }, delegate (bool newValue) { deviceSettings.IsAuthorPinListUsed = newValue; });
                    break;
                case "LinkKeywords":
                    UpdateSetting(value, ref changed, delegate () { return deviceSettings.LinkKeywords; }, delegate (bool newValue) { deviceSettings.LinkKeywords = newValue; });
                    break;
                default:
                    // Names that no literal case matches are tried against two patterns. The Usage
                    // pattern takes a single digit, so Keyword2Usage gives keywordIndex 1, and a
                    // two-digit keyword number cannot match.
                    Match matchKeywordUsage = new System.Text.RegularExpressions.Regex(@"^Keyword(?<index>\d)Usage$").Match(propertyName);
                    if (matchKeywordUsage.Success)
                    {
                        int keywordIndex = System.Convert.ToInt32(matchKeywordUsage.Result("${index}")) - 1;
                        // A skipped slot leaves both the device value and changed untouched. This
                        // break leaves the switch, so the method returns false for this call.
                        if (skipKeywords.Contains(keywordIndex))
                        {
                            break;
                        }
                        if (deviceSettings.get_KeywordUsageString(keywordIndex) != SafeStringConvert(value))
                        {
                            changed = true;
                        }
                        deviceSettings.set_KeywordUsageString(keywordIndex, SafeStringConvert(value));
                    }
                    else
                    {
                        // The content pattern takes one keyword digit and one or two content
                        // digits. Keyword3Content12 gives keywordIndex 2 and contentIndex 11;
                        // Keyword1Content5 gives 0 and 4. The skip rule covers the whole slot,
                        // usage and contents alike.
                        Match matchKeywordContent = new System.Text.RegularExpressions.Regex(@"^Keyword(?<usage>\d)Content(?<content>\d{1,2})$").Match(propertyName);
                        if (matchKeywordContent.Success)
                        {
                            int keywordIndex = Convert.ToInt32(matchKeywordContent.Result("${usage}")) - 1;
                            int contentIndex = Convert.ToInt32(matchKeywordContent.Result("${content}")) - 1;
                            if (skipKeywords.Contains(keywordIndex))
                            {
                                break;
                            }
                            if (deviceSettings.get_KeywordContentString(keywordIndex, contentIndex) != SafeStringConvert(value))
                            {
                                changed = true;
                            }
                            deviceSettings.set_KeywordContentString(keywordIndex, contentIndex, SafeStringConvert(value));
                        }
                        else
                        {
                            // Any column name that reaches this point ends the upload, because the
                            // caller catches only COMException. A new column in the table
                            // therefore needs a matching case here or an entry in the caller's
                            // list of excluded columns.
                            throw new RemoteDeviceManagementInternalException(String.Format("unknown property name: {0}", propertyName));
                        }
                    }
                    break;
            }
            // True only if at least one compared value differed. The SynchronizeDateTime action
            // and skipped keyword slots always leave it false.
            return changed;
        }
        /// <summary>
        /// Always writes the new setting. Also updates the currentSettingChanged flag if the new setting differs from the existing one.
        /// </summary>
        private static void UpdateSetting<T>(Object newValue, ref bool currentSettingChanged, Func<T> getOldValueFunc, Action<T> setNewValue)
        {
            // The cast unboxes the row value to T, so a mismatched type throws
            // InvalidCastException before the getter runs and nothing is written.
            T typedNewValue = (T)newValue;
            // The comparison uses T's default equality, so bools and enums compare by value.
            if (!EqualityComparer<T>.Default.Equals(getOldValueFunc.Invoke(), typedNewValue))
            {
                currentSettingChanged = true;
            }
            // The write comes after the comparison so that the getter still sees the old value.
            // With the two calls swapped, every comparison would see the new value and report no
            // change.
            setNewValue.Invoke(typedNewValue);
        }

        #region Download Configuration
        /// <summary>
        /// Reads the connected device's settings into deviceConfigRow after the same LFH check as
        /// UploadConfiguration. It then stores the formatted firmware version in both the row's
        /// FirmwareVersion column and currentFirmwareVersion. errorList stays null unless reading a
        /// column raised a COM error.
        /// </summary>
        public static void DownloadConfiguration(int LFH, DataRow deviceConfigRow, out string currentFirmwareVersion, out List<DeviceError> errorList)
        {
            Trace.LogEnter("DPMControlWrapper", "DownloadConfiguration");
            errorList = null;
            IDPMDevice dev = GetDPMDevice();
            if (dev != null)
            {
                int LFH_DevConnected = GetLFH(dev);
                if (LFH != LFH_DevConnected)
                {
                    throw new InvalidOperationException("LFH mismatch between the connected device and the configuration");
                }

                // Unlike the upload, the settings object is only read here and never assigned back
                // to the device.
                IDPMDeviceSettings deviceSettings = dev.DeviceSettings;
                DownloadDeviceSettings(LFH, deviceSettings, deviceConfigRow, out errorList);

                Version firmwareVersion = GetFirmwareVersion(dev);
                currentFirmwareVersion = Globals.FormatDPMFirmwareVersion(DeviceInfo.GetDeviceType(LFH), firmwareVersion, false);
                // The column is set by name, so the device table needs a FirmwareVersion column.
                // Without one, this assignment throws ArgumentException after all settings have
                // already been copied into the row.
                deviceConfigRow["FirmwareVersion"] = currentFirmwareVersion;
            }
            else
            {
                throw new RemoteDeviceManagementInternalException("No device connected");
            }
        }

        /// <summary>
        /// Joins FirmwareVersion and BuildNumber with a dot and parses the result as a
        /// System.Version. Example: if FirmwareVersion formats as 2.1 and BuildNumber as 5, the
        /// text 2.1.5 becomes major 2, minor 1, build 5. The combined text must have two to four
        /// numeric parts, or the Version constructor throws.
        /// </summary>
        internal static Version GetFirmwareVersion(IDPMDevice dev)
        {
            return new Version(String.Format("{0}.{1}", dev.FirmwareVersion, dev.BuildNumber));
        }

        /// <summary>
        /// The factory-default row for the same LFH acts as a filter. A column is read from the
        /// device only if the default table has that column and the default row holds a non-null
        /// value for it. Settings the model does not support keep whatever value the row already
        /// had.
        /// </summary>
        private static void DownloadDeviceSettings(int LFH, IDPMDeviceSettings deviceSettings, DataRow deviceConfigRow, out List<DeviceError> errorList)
        {
            Trace.LogEnter("DPMControlWrapper", "DownloadDeviceSettings");
            errorList = null;

            DataRow defaultRow;
            // Analog LFHs take their defaults from DPMConfiguration and DPM4 LFHs from
            // DPM4Configuration. Any other type is rejected before the loop starts.
            switch (DeviceInfo.GetDeviceType(LFH))
            {
                case DeviceType.Analog:
                    defaultRow = Globals.FactoryDefault.DPMConfiguration.FindById(LFH);
                    break;
                case DeviceType.DPM4:
                    defaultRow = Globals.FactoryDefault.DPM4Configuration.FindById(LFH);
                    break;
                default:
                    throw new InvalidOperationException("INTERNAL ERROR: non-DPM LFH in DownloadDeviceSettings");
            }

            foreach (DataColumn col in deviceConfigRow.Table.Columns)
            {
                // Id is the row key. SynchronizeDateTime has no case in ReadPropertyValue, so
                // reading it would throw.
                if (col.ColumnName == "Id"
                    || col.ColumnName == "SynchronizeDateTime"
                )
                {
                    continue;
                }
                if (!defaultRow.Table.Columns.Contains(col.ColumnName))
                {
                    continue;
                }
                // Example: if the default row for this LFH holds DBNull in Backlight, the row's
                // Backlight column keeps its current value instead of being read from the device.
                if (defaultRow.IsNull(col.ColumnName))
                {
                    continue;
                }
                try
                {
                    object newValue = ReadPropertyValue(deviceSettings, col.ColumnName);
                    // A null returned from the device, such as a null string, is stored as
                    // DBNull.Value, which is how a DataRow marks an empty column.
                    deviceConfigRow[col.ColumnName] = newValue ?? DBNull.Value;
                }
                #region Handle COMException
                catch (System.Runtime.InteropServices.COMException ce)
                {
                    // As in the upload, a COM error on one property is recorded with its column
                    // name and the loop continues. The row keeps its previous value for that
                    // column.
                    Trace.LogInfo("COMException:{0}", ce.Message);
                    if (errorList == null)
                    {
                        errorList = new List<DeviceError>();
                    }
                    errorList.Add(new DeviceError(col.ColumnName, GetDPMErrorMessage(ce.ErrorCode), ce.ErrorCode));
                }
                #endregion
            }
        }

        /// <summary>
        /// Works as the reverse of UpdatePropertyValue: it returns the current value boxed as
        /// object, with enums kept as their dpm enum types. It has no cases for SecuritySettings,
        /// SynchronizeDateTime, IsAuthorPinListUsed or LinkKeywords. Those names fall to the
        /// default branch and throw unless DownloadDeviceSettings filters them out first.
        /// </summary>
        private static object ReadPropertyValue(IDPMDeviceSettings deviceSettings, string propertyName)
        {
            Trace.LogEnter("DPMControlWrapper", "ReadPropertyValue", "name={0}", propertyName);

            switch (propertyName)
            {
                case "ProMode":
                    return deviceSettings.ProMode;
                case "PCMEnabled":
                    return deviceSettings.PCMEnabled;
                case "RecordingMode":
                    return deviceSettings.RecordingMode;
                case "MicrophoneSensitivity":
                    return deviceSettings.MicrophoneSensitivity;
                case "FileNamePrefixType":
                    return deviceSettings.FileNamePrefixType;
                case "FileNamePrefixString":
                    return deviceSettings.FileNamePrefixString;
                case "DLSButtonEnabled":
                    return deviceSettings.DLSButtonEnabled;
                case "DeviceBeep":
                    return deviceSettings.DeviceBeep;
                case "NoiseReduction":
                    return deviceSettings.NoiseReduction;
                case "VoiceActivation":
                    return deviceSettings.VoiceActivation;
                case "OneFile":
                    return deviceSettings.OneFile;
                case "RecordNotify":
                    return deviceSettings.RecordNotify;
                case "Appearance":
                    return deviceSettings.Appearance;
                case "TotalTimeType":
                    return deviceSettings.TotalTimeType;
                case "DateTimeFormat":
                    return deviceSettings.DateTimeFormat;
                case "UserStringCount":
                    return deviceSettings.UserStringCount;
                case "RequiredInputType":
                    return deviceSettings.RequiredInputType;
                case "DownloadMode":
                    return deviceSettings.DownloadMode;
                case "DownloadFilter":
                    return deviceSettings.DownloadFilter;
                case "Keyword1String":
                    return deviceSettings.Keyword1String;
                case "DeleteFilesAfterDownload":
                    return deviceSettings.DeleteFilesAfterDownload;
                case "EOLButtonEnabled":
                    return deviceSettings.EOLButtonEnabled;
                case "InsertButtonEnabled":
                    return deviceSettings.InsertButtonEnabled;
                case "DELButtonEnabled":
                    return deviceSettings.DELButtonEnabled;
                case "FunctionKey":
                    return deviceSettings.FunctionKey;
                case "FourPosSwitch":
                    return deviceSettings.FourPosSwitch;
                case "BarcodeMode":
                    return deviceSettings.BarcodeMode;
                case "BarcodeScanButton":
                    return deviceSettings.BarcodeScanButton;
                case "ProtectDevice":
                    return deviceSettings.ProtectDevice;
                case "KeywordInputOptions":
                    // The twelve keyword flags, LinkKeywords and voice command type 0 come back
                    // packed into the same 14-character string that UpdatePropertyValue unpacks. A
                    // download followed by an upload of the same row therefore compares equal for
                    // this column.
                    return PackKeywordInputOptions(deviceSettings);
                case "AppendMode":
                    return deviceSettings.AppendMode;
                case "LockTime":
                    return deviceSettings.LockTime;
                case "EnableUSBAudio":
                    return deviceSettings.EnableUSBAudio;
                case "USBHighPowerMode":
                    return deviceSettings.USBHighPowerMode;
                case "LowerArea":
                    return deviceSettings.LowerArea;
                case "CueReviewSound":
                    return deviceSettings.CueReviewSound;
                case "SliderJumpBackTime":
                    return deviceSettings.SliderJumpBackTime;
                case "MassStorageWriteProtection":
                    return deviceSettings.MassStorageWriteProtection;
                case "ObligatoryKeywordSelection":
                    return deviceSettings.ObligatoryKeywordSelection;
                case "DictationRecordingMode":
                    // Each profile case fetches the profile again and reads one property. The Hand
                    // and Table positions map to the InHand and OnDesk columns, as in the upload.
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation).RecordingMode;
                case "DictationMicrophoneSensitivity":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation).MicrophoneSensitivity;
                case "DictationMicrophoneDirectivityInHand":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand];
                case "DictationMicrophoneDirectivityOnDesk":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileDictation).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable];
                case "SRRecordingMode":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition).RecordingMode;
                case "SRMicrophoneSensitivity":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition).MicrophoneSensitivity;
                case "SRMicrophoneDirectivityInHand":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand];
                case "SRMicrophoneDirectivityOnDesk":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileSpeechRecognition).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable];
                case "MeetingRecordingMode":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting).RecordingMode;
                case "MeetingMicrophoneSensitivity":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting).MicrophoneSensitivity;
                case "MeetingMicrophoneDirectivityInHand":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand];
                case "MeetingMicrophoneDirectivityOnDesk":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfileMeeting).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable];
                case "PersonalRecordingMode":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal).RecordingMode;
                case "PersonalMicrophoneSensitivity":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal).MicrophoneSensitivity;
                case "PersonalMicrophoneDirectivityInHand":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand];
                case "PersonalMicrophoneDirectivityOnDesk":
                    return deviceSettings.get_RecordingProfile(dpmRecordingProfile.dpmRecordingProfilePersonal).MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable];
                case "ActiveRecordingProfile":
                    return deviceSettings.ActiveRecordingProfile;
                case "KeywordDisplayArea1String":
                    // Indices 1 to 4 are used here, as in UpdatePropertyValue, so the column
                    // number and the device index line up without an offset.
                    return deviceSettings.get_KeywordDisplayAreaStrings(1);
                case "KeywordDisplayArea2String":
                    return deviceSettings.get_KeywordDisplayAreaStrings(2);
                case "KeywordDisplayArea3String":
                    return deviceSettings.get_KeywordDisplayAreaStrings(3);
                case "KeywordDisplayArea4String":
                    return deviceSettings.get_KeywordDisplayAreaStrings(4);
                case "Backlight":
                    return deviceSettings.Backlight;
                case "FootpedalMode":
                    return deviceSettings.FootpedalMode;
                case "Keyword1BarcodeScan":
                    return deviceSettings.get_KeywordBarcodeScan(0);
                case "Keyword2BarcodeScan":
                    return deviceSettings.get_KeywordBarcodeScan(1);
                case "Keyword3BarcodeScan":
                    return deviceSettings.get_KeywordBarcodeScan(2);
                case "Keyword4BarcodeScan":
                    return deviceSettings.get_KeywordBarcodeScan(3);
                case "Keyword1Mandatory":
                    return deviceSettings.get_KeywordMandatory(0);
                case "Keyword2Mandatory":
                    return deviceSettings.get_KeywordMandatory(1);
                case "Keyword3Mandatory":
                    return deviceSettings.get_KeywordMandatory(2);
                case "Keyword4Mandatory":
                    return deviceSettings.get_KeywordMandatory(3);
                case "PlusButtonEnabled":
                    return deviceSettings.PlusButtonEnabled;
                case "MinusButtonEnabled":
                    return deviceSettings.MinusButtonEnabled;
                case "SmartButton1StopNewConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStopNew);
                case "SmartButton1StopConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStop);
                case "SmartButton1RecordConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStartNew);
                case "SmartButton1RecordStandbyConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStateStandByRecording);
                case "SmartButton1PlayConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons1, dpmRecordingState.dpmRecordingStatePlayback);
                case "SmartButton2StopNewConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStopNew);
                case "SmartButton2StopConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStop);
                case "SmartButton2RecordConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStartNew);
                case "SmartButton2RecordStandbyConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStateStandByRecording);
                case "SmartButton2PlayConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons2, dpmRecordingState.dpmRecordingStatePlayback);
                case "SmartButton3StopNewConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStopNew);
                case "SmartButton3StopConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStop);
                case "SmartButton3RecordConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStartNew);
                case "SmartButton3RecordStandbyConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStateStandByRecording);
                case "SmartButton3PlayConfiguration":
                    return deviceSettings.get_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons3, dpmRecordingState.dpmRecordingStatePlayback);
                case "EditMode":
                    return deviceSettings.EditMode;
                default:
                    // Uses the same patterns and index arithmetic as the upload but has no skip
                    // list. Keyword4Usage reads index 3 even when keyword list distribution keeps
                    // the upload from writing it.
                    Match matchKeywordUsage = new System.Text.RegularExpressions.Regex(@"^Keyword(?<index>\d)Usage$").Match(propertyName);
                    if (matchKeywordUsage.Success)
                    {
                        int keywordIndex = System.Convert.ToInt32(matchKeywordUsage.Result("${index}")) - 1;
                        return deviceSettings.get_KeywordUsageString(keywordIndex);
                    }
                    Match matchKeywordContent = new System.Text.RegularExpressions.Regex(@"^Keyword(?<usage>\d)Content(?<content>\d{1,2})$").Match(propertyName);
                    if (matchKeywordContent.Success)
                    {
                        int keywordIndex = Convert.ToInt32(matchKeywordContent.Result("${usage}")) - 1;
                        int contentIndex = Convert.ToInt32(matchKeywordContent.Result("${content}")) - 1;
                        return deviceSettings.get_KeywordContentString(keywordIndex, contentIndex);
                    }
                    // Reached for any name that no case or pattern handles. In
                    // DownloadDeviceSettings this is not a COMException, so it ends the download
                    // instead of being recorded as a column error.
                    throw new RemoteDeviceManagementInternalException(String.Format("unknown property name: {0}", propertyName));
            }
        }

        /// <summary>
        /// Builds the 14-character string described in UpdatePropertyValue from the device's
        /// current flags. Example: barcode scan on keyword 0 only, LinkKeywords on and voice
        /// command type 3 give "10000000000013".
        /// </summary>
        private static String PackKeywordInputOptions(IDPMDeviceSettings deviceSettings)
        {
            char[] chars = new char[14];
            for (int i = 0; i < 4; i++)
            {
                chars[i] = deviceSettings.get_KeywordBarcodeScan(i) ? '1' : '0';
                chars[4 + i] = deviceSettings.get_KeywordVoiceCommand(i) ? '1' : '0';
                chars[8 + i] = deviceSettings.get_KeywordMandatory(i) ? '1' : '0';
            }
            chars[12] = deviceSettings.LinkKeywords ? '1' : '0';
            var vct = deviceSettings.get_VoiceCommandType(0);
            // Adds the enum's integer value to the code of '0' and converts the sum back to a
            // char: 3 becomes 48 + 3 = 51, which is '3'. Values above 9 produce non-digit
            // characters, and the upload's subtraction turns those back into the same number.
            chars[13] = Convert.ToChar(Convert.ToInt32(vct) + '0');
            return new string(chars);
        }
        #endregion

        #region generic methods
        /// <summary>
        /// Logs the HRESULT as eight hex digits, with negative values shown in two's complement, so
        /// -1 prints as FFFFFFFF. It returns one fixed resource string for every code; the numeric
        /// code travels separately in DeviceError.
        /// </summary>
        private static string GetDPMErrorMessage(int HRESULT)
        {
            Trace.LogEnter("DPMControlWrapper", "GetDPMErrorMessage");
            Trace.LogError("DPMControl error: HRESULT={0:X8}", HRESULT);
            return Res.DPMError;
        }

        /// <summary>
        /// Determines the LFH of a DPM3 device. This method does <strong>NOT</strong> distinguish between consumer and professional devices!
        /// </summary>
        public static int GetLFH(IDPMDevice dev)
        {
            Trace.LogEnter("DPMControlWrapper", "GetLFH");
            int result;
            // Maps the control's device type enum to an LFH number through this fixed table.
            // Several enum names differ from the number they map to, so the value has to be looked
            // up here and cannot be read off the name.
            switch (dev.DeviceType)
            {
                case dpmDeviceType.dpmDevice8670:
                    result = 9600;
                    break;
                case dpmDeviceType.dpmDevice9620:
                    result = 9620;
                    break;
                case dpmDeviceType.dpmDevice8970:
                    result = 9500;
                    break;
                case dpmDeviceType.dpmDevice9520:
                    result = 9520;
                    break;
                case dpmDeviceType.dpmDevice9370:
                    result = 9370;
                    break;
                case dpmDeviceType.dpmDevice8770:
                    result = 8000;
                    break;
                case dpmDeviceType.dpmDevice8800:
                    result = 8200;
                    break;
                case dpmDeviceType.dpmDevice8500:
                    result = 8500;
                    break;
                // An unlisted type is logged and returns 0, the value ConnectedDevice treats as no
                // usable device.
                default:
                    Trace.LogInfo("non DPM3 device connected, ignored. deviceType={0}", dev.DeviceType);
                    result = 0;
                    break;
            }
            return result;
        }


        /// <summary>
        /// Turns a row value into a string for comparing and writing. Null and DBNull both become
        /// an empty string. Any other value must already be a string, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private static string SafeStringConvert(Object value)
        {
            if (value == null) return String.Empty;
            if (value == System.DBNull.Value) return String.Empty;
            return (string)value;
        }
        #endregion
    }
    #endregion
}
