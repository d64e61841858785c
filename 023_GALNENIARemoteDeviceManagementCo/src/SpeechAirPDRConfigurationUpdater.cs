/*
 * Applies a stored remote configuration to a device's OS settings and recorder settings objects.
 * Update walks the columns of the configuration table schema. For each one it takes the value from
 * the group row if set, else from the device row, writes it through the nested repository and
 * locks it. A column set in neither row is unlocked and, in USBReset mode, also reset to its
 * default. WLANs, apps to uninstall and APK paths to install are then rebuilt from the merged
 * device and group child rows. File references become file-id names in WiFi mode or paths from the
 * GetLocalFilePath callback in USB modes, so that callback has to be set before a USB update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using GALNENIA.Common.Logger;

using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.SDK;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    internal class SpeechAirPDRConfigurationUpdater
    {
        /// <summary>
        /// Nested subclass that exposes the base repository's static load and save operations to
        /// Update under the table's column names, and adds a switch that maps each column name to a
        /// lock flag.
        /// </summary>
        private class UpdaterRepository : SDKConfigurationRepositoryBase
        {
            /// <summary>
            /// Forwards to CanLoadValue with both settings objects, either of which may be null;
            /// Update skips any ordinary column for which this returns false.
            /// </summary>
            internal new static bool IsPropertyAvailable(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
            {
                return SDKConfigurationRepositoryBase.CanLoadValue(OSSettings, PDRSettings, propertyName);
            }

            internal new static void SaveValue(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName, object value)
            {
                // The four encrypted columns carry a "Data" suffix that the settings names lack.
                // Dropping the last four characters maps, for example, "EncryptionKeyData" (17
                // chars) to "EncryptionKey". Names that Update has already stripped do not match
                // these four and pass through unchanged.
                if (propertyName == "ScreenLockPINData" || propertyName == "ScreenLockPasswordData" ||
                    propertyName == "EncryptionKeyData" || propertyName == "ApplicationCodeData")
                {
                    propertyName = propertyName.Substring(0, propertyName.Length - 4);
                }

                SDKConfigurationRepositoryBase.SaveValue(OSSettings, PDRSettings, propertyName, value);
            }

            internal static void ResetToDefaultValue(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
            {
                // The default is loaded under the plain setting name that SaveValue maps the "Data"
                // names to, so they are reset under their plain setting name.
                string settingName = propertyName.EndsWith("Data") ? propertyName.Substring(0, propertyName.Length - 4) : propertyName;
                // propertyName still carries its suffix here; SaveValue strips it again, so the
                // load and the save both end up on the same setting.
                SaveValue(OSSettings, PDRSettings, propertyName, LoadDefaultValue<object>(OSSettings, PDRSettings, settingName));
            }

            /// <summary>
            /// Sets only the Locked flag of the setting a column maps to; values are written
            /// separately through SaveValue. Update calls this with the raw column name when
            /// unlocking an unset value, so any column name reaching it without a match makes
            /// Update throw.
            /// </summary>
            internal static void SetValueLocked(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName, bool value)
            {
                Trace.LogEnter("UpdaterRepository", "SetValueLocked", null, propertyName, value);

                switch (propertyName)
                {
                    //PRDM (Remote Device Management)
                    case "OS_PRDMServerAddress": OSSettings.PRDMServerAddress.Locked = value; break;
                    case "OS_PRDMServerPollInterval": OSSettings.PRDMServerPollInterval.Locked = value; break;

                    //Network
                    case "WLANEnabled": OSSettings.WLANEnabled.Locked = value; break;
                    case "UserNetworksEnabled": OSSettings.UserNetworksEnabled.Locked = value; break;
                    case "BluetoothEnabled": OSSettings.BluetoothEnabled.Locked = value;break;
                    case "VPNEnabled": OSSettings.VPNEnabled.Locked = value; break;

                    //User Interface
                    case "WallpaperImageId": OSSettings.Wallpaper.Locked = value; break;
                    case "AutorotateScreenEnabled": OSSettings.AutorotateScreenEnabled.Locked = value; break;

                    //Applications
                    case "UninstallAppEnabled": OSSettings.UninstallAppEnabled.Locked = value; break;

                    //Security
                    case "SmartButtonStartApp": OSSettings.SmartButtonStartApp.Locked = value; break;
                    case "LocationAccessEnabled": OSSettings.LocationAccessEnabled.Locked = value; break;
                    case "ScreenLockMode": OSSettings.ScreenLockMode.Locked = value; break;
                    // The encrypted column name arrives when Update unlocks an unset value, and
                    // the stripped name arrives after a save, so each pair of names shares one
                    // lock.
                    case "ScreenLockPINData":
                    case "ScreenLockPIN":
                        OSSettings.ScreenLockPIN.Locked = value;
                        break;
                    case "ScreenLockPasswordData":
                    case "ScreenLockPassword":
                        OSSettings.ScreenLockPassword.Locked = value;
                        break;
                    case "ShowOwnerInfoOnLockscreen": OSSettings.ShowOwnerInfoOnLockscreen.Locked = value; break;
                    case "OwnerInfo": OSSettings.OwnerInfo.Locked = value; break;
                    case "VisiblePasswordsEnabled": OSSettings.VisiblePasswordsEnabled.Locked = value;break;
                    case "UnknownSourcesEnabled": OSSettings.UnknownSourcesEnabled.Locked = value; break;
                    case "CameraEnabled": OSSettings.CameraEnabled.Locked = value; break;

                    //Language
                    case "Language": OSSettings.Language.Locked = value; break;
                    case "SpellCheckerEnabled": OSSettings.SpellCheckerEnabled.Locked = value; break;

                    //Date Time
                    case "AutomaticDateTimeEnabled": OSSettings.AutomaticDateTimeEnabled.Locked = value; break;
                    case "NTPServerAddress": OSSettings.NTPServerAddress.Locked = value; break;
                    case "TimeZone": OSSettings.TimeZone.Locked = value; break;
                    case "Use24HourFormatEnabled": OSSettings.Use24HourFormatEnabled.Locked = value;break;
                    case "DateFormat": OSSettings.DateFormat.Locked = value; break;

                    //Developer Options
                    case "DeveloperOptionsEnabled": OSSettings.DeveloperOptionsEnabled.Locked = value; break;

                    //Power Management
                    case "PowerSaving": OSSettings.PowerSaving.Locked = value; break;

                    //Dictation Recorder
                    case "DictationMode": OSSettings.DictationMode.Locked = value; break;
                    // Firmware has no lock flag to set; the case lets an unset firmware column be
                    // unlocked without falling into the default branch and throwing.
                    case "FirmwareId": break;

                    //PRDM (Remote Device Management)
                    case "PDR_PRDMServerAddress": PDRSettings.PRDMServerAddress.Locked = value; break;
                    case "PDR_PRDMServerPollInterval": PDRSettings.PRDMServerPollInterval.Locked = value; break;

                    //Data List
                    case "DataListURL": PDRSettings.DataListURL.Locked = value; break;
                    case "DataListRefreshInterval": PDRSettings.DataListRefreshInterval.Locked = value; break;
                    case "DataListVisibleColumn1": PDRSettings.DataListVisibleColumn1.Locked = value; break;
                    case "DataListVisibleColumn2": PDRSettings.DataListVisibleColumn2.Locked = value; break;
                    case "DataListAuthorColumn": PDRSettings.DataListAuthorColumn.Locked = value; break;

                    //Dictation
                    case "SliderConfiguration": PDRSettings.SliderConfiguration.Locked = value; break;
                    case "SmartButton": PDRSettings.SmartButton.Locked = value; break;
                    // RecordScreenTexts is indexed directly with the digit in the name, 1 to 4.
                    case "RecordScreenText1": PDRSettings.RecordScreenTexts[1].Locked = value; break;
                    case "RecordScreenText2": PDRSettings.RecordScreenTexts[2].Locked = value; break;
                    case "RecordScreenText3": PDRSettings.RecordScreenTexts[3].Locked = value; break;
                    case "RecordScreenText4": PDRSettings.RecordScreenTexts[4].Locked = value; break;
                    // For the iOSPVR configuration type, the plain name locks the iOS variant of
                    // the setting; for other types it locks the generic one.
                    case "DeleteDictations":
                        if (PDRSettings.Type == ConfigurationType.iOSPVR)
                        {
                            PDRSettings.DeleteDictationsIOS.Locked = value;
                        }
                        else
                        {
                            PDRSettings.DeleteDictations.Locked = value;
                        }
                        break;
                    case "DeleteDictationsIOS":
                        PDRSettings.DeleteDictationsIOS.Locked = value;
                        break;
                    case "SendAfterEOLEnabled": PDRSettings.SendAfterEOLEnabled.Locked = value; break;
                    case "VoiceActivationEnabled": PDRSettings.VoiceActivationEnabled.Locked = value; break;
                    case "EditMode":
                        // Both AndroidPDR and iOSPVR use the EditModeAndroid setting for the plain
                        // EditMode name.
                        if (PDRSettings.Type == ConfigurationType.AndroidPDR || PDRSettings.Type == ConfigurationType.iOSPVR)
                        {
                            PDRSettings.EditModeAndroid.Locked = value;
                        }
                        else
                        {
                            PDRSettings.EditMode.Locked = value;
                        }
                        break;
                    case "EditModeAndroid":
                        PDRSettings.EditModeAndroid.Locked = value;
                        break;
                    case "MicrophoneSensitivity": PDRSettings.MicrophoneSensitivity.Locked = value; break;
                    case "MicrophoneDirectivityInHand": PDRSettings.MicrophoneDirectivityInHand.Locked = value; break;
                    case "MicrophoneDirectivityOnDesk": PDRSettings.MicrophoneDirectivityOnDesk.Locked = value; break;
                    case "RecordNotificationBeepEnabled": PDRSettings.RecordNotificationBeepEnabled.Locked = value; break;
                    case "JumpBackTime": PDRSettings.JumpBackTime.Locked = value; break;
                    case "AudioFormat": PDRSettings.AudioFormat.Locked = value; break;

                    //Buttons
                    case "EmailSendingEnabled": PDRSettings.EmailSendingEnabled.Locked = value; break;
                    case "DictationHubEnabled": PDRSettings.DictationHubEnabled.Locked = value; break;
                    case "SpeechLiveEnabled": PDRSettings.SpeechLiveEnabled.Locked = value; break;

                    //Properties
                    case "DefaultAuthorIndex": PDRSettings.DefaultAuthorIndex.Locked = value; break;
                    case "DefaultWorktypeIndex": PDRSettings.DefaultWorktypeIndex.Locked = value; break;
                    case "DefaultCategoryIndex": PDRSettings.DefaultCategoryIndex.Locked = value; break;
                    case "DefaultDeliveryIndex": PDRSettings.DefaultDeliveryIndex.Locked = value; break;
                    case "MandatoryAuthorEnabled": PDRSettings.MandatoryAuthorEnabled.Locked = value; break;
                    case "MandatoryWorktypeEnabled": PDRSettings.MandatoryWorktypeEnabled.Locked = value; break;
                    case "MandatoryCategoryEnabled": PDRSettings.MandatoryCategoryEnabled.Locked = value; break;
                    case "MandatoryBarcodeEnabled": PDRSettings.MandatoryBarcodeEnabled.Locked = value; break;
                    case "MandatoryDataListEnabled": PDRSettings.MandatoryDataListEnabled.Locked = value; break;
                    case "MandatoryDeliveryEnabled": PDRSettings.MandatoryDeliveryEnabled.Locked = value; break;

                    //Encryption
                    case "UseEncryption": PDRSettings.UseEncryption.Locked = value; break;
                    case "EncryptionKey":
                    case "EncryptionKeyData":
                        PDRSettings.EncryptionKey.Locked = value;
                        break;

                    // network share case
                    case "NetworkShare_Path":
                    // All four network share fields share one lock, so the share is locked or
                    // unlocked as a whole.
                    case "NetworkShare_Username":
                    case "NetworkShare_Password":
                    case "NetworkShare_SubfolderType":
                        PDRSettings.NetworkShare.Locked = value;
                        break;

                    //Audio
                    case "AudioQuality":
                        PDRSettings.AudioQuality.Locked = value;
                        break;

                    case "PushToTalkEnabled":
                        PDRSettings.PushToTalkEnabled.Locked = value;
                        break;

                    //Application Code
                    case "ApplicationCode":
                    case "ApplicationCodeData":
                        PDRSettings.ApplicationCode.Locked = value;
                        break;

                    case "EMSURL":
                        PDRSettings.EMSURL.Locked = value;
                        break;

                    default:
                        // MobileServerX
                        Match mobilserverMatch = Regex.Match(propertyName, @"^MobileServer(?<index>[12345])(?<property>(URL|Username|Password))$");

                        if (mobilserverMatch.Success)
                        {
                            int index = Convert.ToInt32(mobilserverMatch.Result("${index}"));
                            string requestedProperty = mobilserverMatch.Result("${property}");

                            PDRSettings.MobileServers[index].Locked = value;
                            break;
                        }

                        // Author, Worktype, Category and Delivery names lock the whole list,
                        // whatever index they carry. The pattern accepts one or two word
                        // characters, so a letter suffix such as "AuthorX" matches and then makes
                        // Convert.ToInt32 throw FormatException.
                        mobilserverMatch = Regex.Match(propertyName, @"^Author(?<index>\w{1,2})$");
                        if (mobilserverMatch.Success)
                        {
                            int index = Convert.ToInt32(mobilserverMatch.Result("${index}"));

                            PDRSettings.Authors.Locked = value;
                            break;
                        }

                        mobilserverMatch = Regex.Match(propertyName, @"^Worktype(?<index>\w{1,2})$");
                        if (mobilserverMatch.Success)
                        {
                            int index = Convert.ToInt32(mobilserverMatch.Result("${index}"));

                            PDRSettings.Worktypes.Locked = value;
                            break;
                        }

                        mobilserverMatch = Regex.Match(propertyName, @"^Category(?<index>\w{1,2})$");
                        if (mobilserverMatch.Success)
                        {
                            int index = Convert.ToInt32(mobilserverMatch.Result("${index}"));

                            PDRSettings.Categories.Locked = value;
                            break;
                        }

                        mobilserverMatch = Regex.Match(propertyName, @"^Delivery(?<index>\w{1,2})$");
                        if (mobilserverMatch.Success)
                        {
                            int index = Convert.ToInt32(mobilserverMatch.Result("${index}"));

                            PDRSettings.Deliveries.Locked = value;
                            break;
                        }

                        // These list-valued names raise NotImplementedException, while any other
                        // unmatched name raises InvalidOperationException.
                        if (propertyName == "WLANs" || propertyName == "Wallpaper" ||
                            propertyName == "InstallApps" || propertyName == "UninstallApps")
                        {
                            throw new NotImplementedException("INTERNAL ERROR: save not implemented for property '" + propertyName + "'");
                        }

                        throw new InvalidOperationException("INTERNAL ERROR: unknown property '" + propertyName + "'");
                }
            }
        }

        /// <summary>
        /// In USB and USBReset modes, maps a stored file to a local path. It is called with the
        /// file kind ("IMG", "FW" or "APK"), the file id, the name and the hash.
        /// </summary>
        public delegate string GetLocalFilePathDelegate(string type, int fileId, string originalName, byte[] hash);
        public static GetLocalFilePathDelegate GetLocalFilePath { get; set; }

        /// <summary>
        /// Decides how file references are written and how unset values are handled. WiFi produces
        /// file-id names, USB and USBReset ask GetLocalFilePath, and only USBReset resets unset
        /// settings to defaults and leaves the install and uninstall lists empty.
        /// </summary>
        public enum UpdateMode
        {
            WiFi,
            USB,
            USBReset
        }
        /// <summary>
        /// Either settings object may be null: columns held by a null object are skipped, and WLAN
        /// and app handling runs only when OS settings are present. Either configuration row may
        /// also be null.
        /// </summary>
        internal static void Update(UpdateMode updateMode, PRDM2Config.SpeechAirPDRConfigurationRow deviceConfigurationRow, PRDM2Config.SpeechAirPDRConfigurationRow groupConfigurationRow, SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings)
        {
            Trace.LogEnter("SpeechAirPDRConfigurationUpdater", "Update", null, updateMode);

            // The new, empty table is used only for its schema; its column names drive the loop,
            // one pass per configurable value.
            PRDM2Config.SpeechAirPDRConfigurationDataTable pdrDataTable = new PRDM2Config.SpeechAirPDRConfigurationDataTable();

            foreach (string mappedPDRConfigonfigurationValue in pdrDataTable.Columns.Cast<DataColumn>().Where(col => col.ColumnName != "Id").Select(col => col.ColumnName))
            {
                switch (mappedPDRConfigonfigurationValue)
                {
                    // Image, firmware and encrypted columns are gated only on the presence of the
                    // object that holds them, not on IsPropertyAvailable. This also ensures
                    // OSSettings is non-null when the wallpaper and firmware branches below
                    // dereference it.
                    case "ScreenLockPINData":
                    case "ScreenLockPasswordData":
                    case "WallpaperImageId":
                    case "FirmwareId":
                        if (OSSettings == null) { continue; };
                        break;

                    case "EncryptionKeyData":
                    case "ApplicationCodeData":
                        if (PDRSettings == null) { continue; };
                        break;

                    default:
                        if (!UpdaterRepository.IsPropertyAvailable(OSSettings, PDRSettings, mappedPDRConfigonfigurationValue)) { continue; }
                        break;
                }

                PRDM2Config.SpeechAirPDRConfigurationRow rowToUse = null;

                //group setting set - use it - independent whether to be locked or not
                if (groupConfigurationRow != null && !groupConfigurationRow.IsNull(mappedPDRConfigonfigurationValue))
                {
                    rowToUse = groupConfigurationRow;
                }
                else if (deviceConfigurationRow != null && !deviceConfigurationRow.IsNull(mappedPDRConfigonfigurationValue))
                {
                    // The device value is used only when the group row is absent or null in this
                    // column.
                    rowToUse = deviceConfigurationRow;
                }
                else
                {
                    //no setting set - use defaults and set unlocked
                    UpdaterRepository.SetValueLocked(OSSettings, PDRSettings, mappedPDRConfigonfigurationValue, false);
                    // In USBReset the unset value also gets its default: the wallpaper and
                    // firmware paths are emptied, and everything else goes through
                    // ResetToDefaultValue. In WiFi and USB the value is only unlocked and keeps
                    // its current content.
                    if (updateMode == UpdateMode.USBReset)
                    {
                        switch (mappedPDRConfigonfigurationValue)
                        {
                            case "WallpaperImageId":
                                OSSettings.Wallpaper.Path = "";
                                break;

                            case "FirmwareId":
                                OSSettings.Firmware.Path = "";
                                break;

                            default:
                                UpdaterRepository.ResetToDefaultValue(OSSettings, PDRSettings, mappedPDRConfigonfigurationValue);
                                break;
                        }
                    }
                    continue;
                }

                switch (mappedPDRConfigonfigurationValue)
                {
                    case "WallpaperImageId":
                        // Single throws unless the row links exactly one image row.
                        PRDM2Config.ImageWithFileRow imageRow = rowToUse.GetImageWithFileRows().Single();

                        // if setting is the same as the one in device then do nothing
                        if (OSSettings.Wallpaper.ValueHash != null && OSSettings.Wallpaper.ValueHash.SequenceEqual(imageRow.Hash))
                        {
                            break;
                        }

                        // Storing the hash next to the path lets the next update see an equal
                        // ValueHash and skip the image; a null ValueHash always leads to a write.
                        OSSettings.Wallpaper.Path = GetFilePath(updateMode, "IMG", imageRow.FileId, imageRow.OriginalName, imageRow.Hash);
                        ((BinaryWithHashSetting)OSSettings.Wallpaper).SetValueHash(imageRow.Hash);

                        // The wallpaper is locked directly here; it is the same flag that
                        // SetValueLocked maps "WallpaperImageId" to.
                        OSSettings.Wallpaper.Locked = true;
                        break;

                    case "FirmwareId":
                        // The same exactly-one rule applies to the firmware row; firmware is
                        // compared by version string instead of hash.
                        PRDM2Config.FirmwareWithFileRow firmatreRow = rowToUse.GetFirmwareWithFileRows().Single();

                        // if setting is the same as the one in device then do nothing
                        if (String.Compare(OSSettings.Firmware.Version, firmatreRow.Version) == 0)
                        {
                            break;
                        }

                        // update firmware is always named update.img - this is mandatory
                        // (WIFI mode filepath is computed from FileId instead of original name like in USB mode)
                        string fileName;
                        // In WiFi mode the device expects the file under the fixed name
                        // "update.img". USB and USBReset keep the original name.
                        switch (updateMode)
                        {
                            case UpdateMode.WiFi: fileName = "update.img"; break;
                            case UpdateMode.USB:
                            case UpdateMode.USBReset: fileName = firmatreRow.OriginalName; break;
                            default: throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown update mode {0}", updateMode));
                        }

                        // Firmware gets a path but no lock, and it is pointed at a new file only
                        // when its version differs from the device's version.
                        OSSettings.Firmware.Path = GetFilePath(updateMode, "FW", firmatreRow.FileId, fileName, firmatreRow.Hash);

                        break;

                    case "ScreenLockPINData":
                    case "ScreenLockPasswordData":
                    case "EncryptionKeyData":
                    case "ApplicationCodeData":
                        // For example, "ApplicationCodeData" (19 chars) becomes "ApplicationCode".
                        // The cell holds encrypted bytes, which are decrypted before saving, and
                        // the lock goes on the stripped name.
                        string propertyName = mappedPDRConfigonfigurationValue.Substring(0, mappedPDRConfigonfigurationValue.Length - 4);
                        UpdaterRepository.SaveValue(OSSettings, PDRSettings, propertyName, PRDM2Config.DecryptString(rowToUse.Field<byte[]>(mappedPDRConfigonfigurationValue)));
                        UpdaterRepository.SetValueLocked(OSSettings, PDRSettings, propertyName, true);
                        break;

                    default:
                        // The raw cell value is passed as is; IsNull was false for this column, so
                        // it is not DBNull.
                        UpdaterRepository.SaveValue(OSSettings, PDRSettings, mappedPDRConfigonfigurationValue, rowToUse[mappedPDRConfigonfigurationValue]);
                        UpdaterRepository.SetValueLocked(OSSettings, PDRSettings, mappedPDRConfigonfigurationValue, true);
                        break;
                }
            }

            if (OSSettings != null)
            {
                // WLANs are merged rather than cleared, so unlocked networks that the
                // configuration does not list survive.
                UpdateWLANs(deviceConfigurationRow, groupConfigurationRow, OSSettings);

                // if UpdateMode == Reset of USB device then reset only static settings, except Install/Uninstall - we need always clear Install/Uninstall
                OSSettings.UninstallApps.Clear();
                OSSettings.InstallAppPaths.Clear();

                if (updateMode != UpdateMode.USBReset)
                {
                    UpdateUninstallApps(deviceConfigurationRow, groupConfigurationRow, OSSettings);
                    UpdateInstallApps(deviceConfigurationRow, groupConfigurationRow, updateMode, OSSettings);
                }
            }
        }

        /// <summary>
        /// Merges optional device and group child rows. When both exist, Enumerable.Union yields
        /// the first sequence's rows before the second's and drops later rows that the comparer
        /// built from equalityCheckColumnName treats as equal, so a device row wins over a group
        /// row with the same key. The union is lazy, and when one source is null the other is
        /// returned unchanged.
        /// </summary>
        private static IEnumerable<T> SafeUnion<T>(IEnumerable<T> optionalSource1, IEnumerable<T> optionalSource2, string equalityCheckColumnName) where T : DataRow
        {
            if (optionalSource2 == null && optionalSource1 == null)
            {
                return Enumerable.Empty<T>();
            }

            if (optionalSource2 == null)
            {
                return optionalSource1;
            }

            if (optionalSource1 == null)
            {
                return optionalSource2;
            }

            return optionalSource1.Union(optionalSource2, new DataRowEqualityComparer<T>(equalityCheckColumnName));
        }

        private static void UpdateWLANs(PRDM2Config.SpeechAirPDRConfigurationRow deviceConfigurationRow, PRDM2Config.SpeechAirPDRConfigurationRow groupConfigurationRow, SpeechAirOSConfiguration OSSettings)
        {
            // Rows are merged by WLANId; the map built below is then keyed by SSID.
            IEnumerable<PRDM2Config.SpeechAirPDRConfigurationWLANRow> newWLANRows = SafeUnion(
                                                                                            deviceConfigurationRow?.GetSpeechAirPDRConfigurationWLANRows(),
                                                                                            groupConfigurationRow?.GetSpeechAirPDRConfigurationWLANRows(),
                                                                                            "WLANId");

            // Both are lazy queries over OSSettings.WLANs. The ToArray calls below evaluate them
            // before any removal changes the collection.
            IEnumerable<string> currentLockedSSIDs = OSSettings.WLANs.Where(wlan => wlan.Locked).Select(wlan => wlan.Value.SSID);
            IEnumerable<string> allCurrentSSIDs = OSSettings.WLANs.Select(wlan => wlan.Value.SSID);
            Dictionary<string, PRDM2Config.WLANRow> newSSIDMap = new Dictionary<string, PRDM2Config.WLANRow>();

            foreach (PRDM2Config.WLANRow wlanRow in newWLANRows.Select(x => x.WLANRow))
            {
                // Dictionary.Add throws ArgumentException if two merged rows with different
                // WLANIds share an SSID.
                newSSIDMap.Add(wlanRow.SSID, wlanRow);
            }

            // Example: the device holds locked A and unlocked B, and the configuration lists B and
            // C. Then C is added, B is updated and becomes locked, and A is deleted.
            string[] SSIDsToAdd = newSSIDMap.Keys.Where(x => !allCurrentSSIDs.Contains(x)).ToArray();
            string[] SSIDsToUpdate = allCurrentSSIDs.Where(x => newSSIDMap.Keys.Contains(x)).ToArray();

            string[] SSIDsToDelete = currentLockedSSIDs.Where(x => !newSSIDMap.Keys.Contains(x)).ToArray();
            foreach (string SSID in SSIDsToDelete)
            {
                // Single throws if the device holds no network or several networks with this SSID.
                ICompositeSetting<WLAN> itemToDelete = OSSettings.WLANs.Single(x => x.Value.SSID == SSID);
                OSSettings.WLANs.Remove(itemToDelete);
            }

            foreach (string SSID in SSIDsToUpdate)
            {
                ICompositeSetting<WLAN> itemToUpdate = OSSettings.WLANs.Single(x => x.Value.SSID == SSID);
                UpdateWLAN(itemToUpdate.Value, newSSIDMap[SSID]);
                itemToUpdate.Locked = true;
            }

            foreach (string SSID in SSIDsToAdd)
            {
                // A new network starts with only its SSID; UpdateWLAN fills in the rest before it
                // is added.
                WLAN item = new WLAN() { SSID = SSID };
                UpdateWLAN(item, newSSIDMap[SSID]);
                OSSettings.WLANs.Add(item, true);
            }
        }

        private static void UpdateWLAN(WLAN item, PRDM2Config.WLANRow row)
        {
            // The stored integers are cast to the enums without a range check, so an undefined
            // value reaches the default branch and throws. Only the password for the chosen mode
            // is copied, and the other mode's password field keeps its previous value.
            item.SecurityMode = (SecurityMode)row.SecurityMode;
            switch (item.SecurityMode)
            {
                case SecurityMode.WEP: item.WEPPassword = row.WEPPasswordText; break;
                case SecurityMode.WPA: item.WPAPassword = row.WPAPasswordText; break;
                case SecurityMode.None: break;

                default: throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown security mode: {0}", item.SecurityMode));
            }

            // Host, port and bypass are copied only for Manual; with None, an updated network
            // keeps whatever proxy fields it had before.
            item.ProxyMode = (ProxyMode)row.ProxyMode;
            switch (item.ProxyMode)
            {
                case ProxyMode.None: break;
                case ProxyMode.Manual:
                    item.ProxyHostName = row.ProxyHostName;
                    item.ProxyPort = row.ProxyPort;
                    item.ProxyByPass = row.ProxyByPass;
                    break;

                default: throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown proxy mode: {0}", item.ProxyMode));
            }
        }

        private static void UpdateUninstallApps(PRDM2Config.SpeechAirPDRConfigurationRow deviceConfigurationRow, PRDM2Config.SpeechAirPDRConfigurationRow groupConfigurationRow, SpeechAirOSConfiguration OSSettings)
        {
            // Rows are merged by PackageName. Update cleared UninstallApps beforehand, so the list
            // ends up holding exactly these names.
            IEnumerable<PRDM2Config.SpeechAirPDRConfigurationUninstallAppRow> uninstallRows = SafeUnion(
                                                                                                deviceConfigurationRow?.GetSpeechAirPDRConfigurationUninstallAppRows(),
                                                                                                groupConfigurationRow?.GetSpeechAirPDRConfigurationUninstallAppRows(),
                                                                                                "PackageName");
            if (!uninstallRows.Any())
            {
                return;
            }

            foreach (PRDM2Config.SpeechAirPDRConfigurationUninstallAppRow uninstallRow in uninstallRows)
            {
                OSSettings.UninstallApps.Add(uninstallRow.PackageName);
            }
        }

        private static void UpdateInstallApps(PRDM2Config.SpeechAirPDRConfigurationRow deviceConfigurationRow, PRDM2Config.SpeechAirPDRConfigurationRow groupConfigurationRow, UpdateMode updateMode, SpeechAirOSConfiguration OSSettings)
        {
            // Rows are merged by AndroidAppId. Each install row must link exactly one app file
            // row, or Single throws.
            IEnumerable<PRDM2Config.SpeechAirPDRConfigurationInstallAppRow> installRows = SafeUnion(
                                                                                            deviceConfigurationRow?.GetSpeechAirPDRConfigurationInstallAppRows(),
                                                                                            groupConfigurationRow?.GetSpeechAirPDRConfigurationInstallAppRows(),
                                                                                            "AndroidAppId");
            if (!installRows.Any())
            {
                return;
            }

            foreach (PRDM2Config.SpeechAirPDRConfigurationInstallAppRow installRow in installRows)
            {
                PRDM2Config.AndroidAppWithFileRow appWithFileRow = installRow.GetAndroidAppWithFileRows().Single();

                // An app counts as installed only when both its package name and version code
                // match, so a different version of the same package is queued for install.
                bool appAlreadyInstalled = OSSettings.InstalledApps.Any(
                                                installedApp => installedApp.PackageName == appWithFileRow.PackageName &&
                                                                installedApp.VersionCode == appWithFileRow.VersionCode);
                if (appAlreadyInstalled == false)
                {
                    string uploadedApkFilePath = GetFilePath(updateMode, "APK", appWithFileRow.FileId, appWithFileRow.OriginalName, appWithFileRow.Hash);
                    OSSettings.InstallAppPaths.Add(uploadedApkFilePath);
                }
            }
        }

        /// <summary>
        /// In WiFi, file id 42 with original name "scan.apk" becomes "42.apk", and a name without
        /// an extension gives just "42". The USB modes hand all arguments to GetLocalFilePath,
        /// which throws NullReferenceException if it was never set.
        /// </summary>
        private static string GetFilePath(UpdateMode updateMode, string fileType, int fileId, string originalName, byte[] hash)
        {
            switch (updateMode)
            {
                case UpdateMode.WiFi:
                    return string.Format("{0}{1}", fileId, Path.GetExtension(originalName));

                case UpdateMode.USB:
                case UpdateMode.USBReset:
                    return GetLocalFilePath(fileType, fileId, originalName, hash);

                default:
                    throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown update mode {0}", updateMode));
            }
        }
    }
}
