/*
 * Maps each property name to an Accessor, which knows which of the two configurations holds the
 * value. The Accessor reads the current value and the default and, where allowed, writes the
 * value. Fixed names sit in a static table; numbered names, such as mobile server fields and list
 * items, are matched by pattern on demand. GetAccessor resolves a name, remaps two names for app
 * variants and refuses names whose configuration is null. The internal entry points then read,
 * read the default or write through the accessor, converting values with ConvertTo.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Setting;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// Reads and writes the settings of a SpeechAir OS and a Dictation Recorder configuration by the property names
    /// that the configuration editors and the server's configuration table use (e.g. "OwnerInfo", "Author3",
    /// "MobileServer2URL", "NetworkShare_Path"). Either configuration may be null; its names then can't be loaded.
    /// </summary>
    internal abstract class SDKConfigurationRepositoryBase
    {
        /// <summary>How one property name reaches its setting.</summary>
        private class Accessor
        {
            /// <summary>
            /// True when the value lives in the OS configuration. GetAccessor returns the accessor
            /// only if that configuration is non-null, or the recorder one when IsOS is false.
            /// </summary>
            public bool IsOS;
            /// <summary>
            /// Each delegate receives both configurations but uses only the one IsOS picks, so the
            /// other may be null.
            /// </summary>
            public Func<SpeechAirOSConfiguration, ZentevikDictationRecorderConfiguration, object> Get;
            public Func<SpeechAirOSConfiguration, ZentevikDictationRecorderConfiguration, object> GetDefault;
            /// <summary>
            /// Null for read-only names; SaveValue then throws NotSupportedException.
            /// </summary>
            public Action<SpeechAirOSConfiguration, ZentevikDictationRecorderConfiguration, object> Set;
        }

        /// <summary>
        /// Set converts the incoming object to T with ConvertTo first, so a string can set an enum
        /// or bool setting. The setting is looked up again on every call, not captured once.
        /// </summary>
        private static Accessor OS<T>(Func<SpeechAirOSConfiguration, SimpleSetting<T>> setting) => new Accessor
        {
            IsOS = true,
            Get = (os, pdr) => setting(os).Value,
            GetDefault = (os, pdr) => setting(os).DefaultValue,
            Set = (os, pdr, value) => setting(os).Value = ConvertTo<T>(value),
        };

        /// <summary>
        /// Works like OS for the recorder configuration; IsOS keeps its default of false.
        /// </summary>
        private static Accessor PDR<T>(Func<ZentevikDictationRecorderConfiguration, SimpleSetting<T>> setting) => new Accessor
        {
            Get = (os, pdr) => setting(pdr).Value,
            GetDefault = (os, pdr) => setting(pdr).DefaultValue,
            Set = (os, pdr, value) => setting(pdr).Value = ConvertTo<T>(value),
        };

        /// <summary>
        /// For values held outside a SimpleSetting, such as fields of a composite value. Get and
        /// set reach the field directly, and the default is the fixed value passed here, not one
        /// read from the configuration.
        /// </summary>
        private static Accessor PDRField<T>(Func<ZentevikDictationRecorderConfiguration, T> get, Action<ZentevikDictationRecorderConfiguration, T> set, T defaultValue) => new Accessor
        {
            Get = (os, pdr) => get(pdr),
            GetDefault = (os, pdr) => defaultValue,
            Set = (os, pdr, value) => set(pdr, ConvertTo<T>(value)),
        };


        /// <summary>
        /// Keys are compared ordinally and case-sensitively, so "ownerinfo" is not found. The casts
        /// in the OS entries fix T for OS&lt;T&gt;. Firmware's Set casts the value to string
        /// directly, so any other type throws InvalidCastException. FirmwareVersion, WLANs,
        /// InstallApps and UninstallApps have no Set and are read-only.
        /// </summary>
        private static readonly Dictionary<string, Accessor> _Accessors = new Dictionary<string, Accessor>
        {
            // SpeechAir OS
            { "OS_PRDMServerAddress", OS(os => (SimpleSetting<string>)os.PRDMServerAddress) },
            { "OS_PRDMServerPollInterval", OS(os => (SimpleSetting<RefreshInterval>)os.PRDMServerPollInterval) },
            { "WLANEnabled", OS(os => (SimpleSetting<bool>)os.WLANEnabled) },
            { "UserNetworksEnabled", OS(os => (SimpleSetting<bool>)os.UserNetworksEnabled) },
            { "BluetoothEnabled", OS(os => (SimpleSetting<bool>)os.BluetoothEnabled) },
            { "VPNEnabled", OS(os => (SimpleSetting<bool>)os.VPNEnabled) },
            { "AutorotateScreenEnabled", OS(os => (SimpleSetting<bool>)os.AutorotateScreenEnabled) },
            { "UninstallAppEnabled", OS(os => (SimpleSetting<bool>)os.UninstallAppEnabled) },
            { "SmartButtonStartApp", OS(os => (SimpleSetting<string>)os.SmartButtonStartApp) },
            { "LocationAccessEnabled", OS(os => (SimpleSetting<bool>)os.LocationAccessEnabled) },
            { "ScreenLockMode", OS(os => (SimpleSetting<ScreenLockMode>)os.ScreenLockMode) },
            { "ScreenLockPIN", OS(os => (SimpleSetting<string>)os.ScreenLockPIN) },
            { "ScreenLockPassword", OS(os => (SimpleSetting<string>)os.ScreenLockPassword) },
            { "ShowOwnerInfoOnLockscreen", OS(os => (SimpleSetting<bool>)os.ShowOwnerInfoOnLockscreen) },
            { "OwnerInfo", OS(os => (SimpleSetting<string>)os.OwnerInfo) },
            { "VisiblePasswordsEnabled", OS(os => (SimpleSetting<bool>)os.VisiblePasswordsEnabled) },
            { "UnknownSourcesEnabled", OS(os => (SimpleSetting<bool>)os.UnknownSourcesEnabled) },
            { "AppVerificationEnabled", OS(os => (SimpleSetting<bool>)os.AppVerificationEnabled) },
            { "CameraEnabled", OS(os => (SimpleSetting<bool>)os.CameraEnabled) },
            { "USBDataTransferEnabled", OS(os => (SimpleSetting<bool>)os.USBDataTransferEnabled) },
            { "Language", OS(os => (SimpleSetting<Language>)os.Language) },
            { "SpellCheckerEnabled", OS(os => (SimpleSetting<bool>)os.SpellCheckerEnabled) },
            { "BackupRestoreEnabled", OS(os => (SimpleSetting<bool>)os.BackupRestoreEnabled) },
            { "GoogleAccountSetupEnabled", OS(os => (SimpleSetting<bool>)os.GoogleAccountSetupEnabled) },
            { "AutomaticDateTimeEnabled", OS(os => (SimpleSetting<bool>)os.AutomaticDateTimeEnabled) },
            { "NTPServerAddress", OS(os => (SimpleSetting<string>)os.NTPServerAddress) },
            { "TimeZone", OS(os => (SimpleSetting<SpeechAirTimeZone>)os.TimeZone) },
            { "Use24HourFormatEnabled", OS(os => (SimpleSetting<bool>)os.Use24HourFormatEnabled) },
            { "DateFormat", OS(os => (SimpleSetting<DateFormat>)os.DateFormat) },
            { "DeveloperOptionsEnabled", OS(os => (SimpleSetting<bool>)os.DeveloperOptionsEnabled) },
            { "PowerSaving", OS(os => (SimpleSetting<PowerSaving>)os.PowerSaving) },
            { "DictationMode", OS(os => (SimpleSetting<bool>)os.DictationMode) },
            // the installed firmware has no default: its version is what the device reports
            { "FirmwareVersion", new Accessor { IsOS = true, Get = (os, pdr) => os.Firmware.Version, GetDefault = (os, pdr) => os.Firmware.Version } },
            { "Firmware", new Accessor { IsOS = true, Get = (os, pdr) => ((Firmware)os.Firmware).Path, GetDefault = (os, pdr) => null,
                                         Set = (os, pdr, value) => ((Firmware)os.Firmware).Path = (string)value } },
            { "WLANs", new Accessor { IsOS = true, Get = (os, pdr) => os.WLANs, GetDefault = (os, pdr) => new WLANList(os) } },
            { "InstallApps", new Accessor { IsOS = true, Get = (os, pdr) => os.InstalledApps, GetDefault = (os, pdr) => new List<IInstalledApp>() } },
            { "UninstallApps", new Accessor { IsOS = true, Get = (os, pdr) => os.UninstallApps, GetDefault = (os, pdr) => new List<string>() } },

            // Dictation Recorder
            { "PDR_PRDMServerAddress", PDR(pdr => pdr.PRDMServerAddress) },
            { "PDR_PRDMServerPollInterval", PDR(pdr => pdr.PRDMServerPollInterval) },
            { "EMSURL", PDR(pdr => pdr.EMSURL) },
            { "DataListURL", PDR(pdr => pdr.DataListURL) },
            { "DataListRefreshInterval", PDR(pdr => pdr.DataListRefreshInterval) },
            { "DataListVisibleColumn1", PDR(pdr => pdr.DataListVisibleColumn1) },
            { "DataListVisibleColumn2", PDR(pdr => pdr.DataListVisibleColumn2) },
            { "DataListAuthorColumn", PDR(pdr => pdr.DataListAuthorColumn) },
            { "SliderConfiguration", PDR(pdr => pdr.SliderConfiguration) },
            { "SmartButton", PDR(pdr => pdr.SmartButton) },
            { "RecordScreenText1", PDR(pdr => pdr.RecordScreenTexts[1]) },
            { "RecordScreenText2", PDR(pdr => pdr.RecordScreenTexts[2]) },
            { "RecordScreenText3", PDR(pdr => pdr.RecordScreenTexts[3]) },
            { "RecordScreenText4", PDR(pdr => pdr.RecordScreenTexts[4]) },
            { "DeleteDictations", PDR(pdr => pdr.DeleteDictations) },
            { "DeleteDictationsIOS", PDR(pdr => pdr.DeleteDictationsIOS) },
            { "SendAfterEOLEnabled", PDR(pdr => pdr.SendAfterEOLEnabled) },
            { "VoiceActivationEnabled", PDR(pdr => pdr.VoiceActivationEnabled) },
            { "EditMode", PDR(pdr => pdr.EditMode) },
            { "EditModeAndroid", PDR(pdr => pdr.EditModeAndroid) },
            { "MicrophoneSensitivity", PDR(pdr => pdr.MicrophoneSensitivity) },
            { "MicrophoneDirectivityInHand", PDR(pdr => pdr.MicrophoneDirectivityInHand) },
            { "MicrophoneDirectivityOnDesk", PDR(pdr => pdr.MicrophoneDirectivityOnDesk) },
            { "RecordNotificationBeepEnabled", PDR(pdr => pdr.RecordNotificationBeepEnabled) },
            { "JumpBackTime", PDR(pdr => pdr.JumpBackTime) },
            { "AudioFormat", PDR(pdr => pdr.AudioFormat) },
            { "AudioQuality", PDR(pdr => pdr.AudioQuality) },
            { "PushToTalkEnabled", PDR(pdr => pdr.PushToTalkEnabled) },
            { "EmailSendingEnabled", PDR(pdr => pdr.EmailSendingEnabled) },
            { "DictationHubEnabled", PDR(pdr => pdr.DictationHubEnabled) },
            { "SpeechLiveEnabled", PDR(pdr => pdr.SpeechLiveEnabled) },
            { "DefaultAuthorIndex", PDR(pdr => pdr.DefaultAuthorIndex) },
            { "DefaultWorktypeIndex", PDR(pdr => pdr.DefaultWorktypeIndex) },
            { "DefaultCategoryIndex", PDR(pdr => pdr.DefaultCategoryIndex) },
            { "DefaultDeliveryIndex", PDR(pdr => pdr.DefaultDeliveryIndex) },
            { "MandatoryAuthorEnabled", PDR(pdr => pdr.MandatoryAuthorEnabled) },
            { "MandatoryWorktypeEnabled", PDR(pdr => pdr.MandatoryWorktypeEnabled) },
            { "MandatoryCategoryEnabled", PDR(pdr => pdr.MandatoryCategoryEnabled) },
            { "MandatoryBarcodeEnabled", PDR(pdr => pdr.MandatoryBarcodeEnabled) },
            { "MandatoryDataListEnabled", PDR(pdr => pdr.MandatoryDataListEnabled) },
            { "MandatoryDeliveryEnabled", PDR(pdr => pdr.MandatoryDeliveryEnabled) },
            { "UseEncryption", PDR(pdr => pdr.UseEncryption) },
            { "EncryptionKey", PDR(pdr => pdr.EncryptionKey) },
            { "ApplicationCode", PDR(pdr => pdr.ApplicationCode) },
            { "NetworkShare_Path", PDRField(pdr => pdr.NetworkShare.Value.Path, (pdr, v) => pdr.NetworkShare.Value.Path = v, "") },
            { "NetworkShare_Username", PDRField(pdr => pdr.NetworkShare.Value.Username, (pdr, v) => pdr.NetworkShare.Value.Username = v, "") },
            { "NetworkShare_Password", PDRField(pdr => pdr.NetworkShare.Value.Password, (pdr, v) => pdr.NetworkShare.Value.Password = v, "") },
            { "NetworkShare_SubfolderType", PDRField(pdr => pdr.NetworkShare.Value.SubfolderType, (pdr, v) => pdr.NetworkShare.Value.SubfolderType = v, NetworkShareSubfolderType.Author) },
        };

        /// <summary>The numbered names: MobileServer1URL .. MobileServer5Password, Author1 .. Delivery20.</summary>
        private static Accessor GetNumberedAccessor(string propertyName)
        {
            // The pattern is anchored, so only a whole name matches. Example: "MobileServer2URL"
            // gives index 2 and field URL, and the accessor reads and writes
            // MobileServers[2].Value.URL. "MobileServer6URL" and "MobileServer2Url" do not match.
            var match = Regex.Match(propertyName, @"^MobileServer(?<index>[1-5])(?<field>URL|Username|Password)$");
            if (match.Success)
            {
                int index = int.Parse(match.Groups["index"].Value);
                switch (match.Groups["field"].Value)
                {
                    // The lambdas capture index, so each call builds a new accessor bound to its
                    // server; nothing here is stored in _Accessors.
                    case "URL": return PDRField(pdr => pdr.MobileServers[index].Value.URL, (pdr, v) => pdr.MobileServers[index].Value.URL = v, "");
                    case "Username": return PDRField(pdr => pdr.MobileServers[index].Value.Username, (pdr, v) => pdr.MobileServers[index].Value.Username = v, "");
                    // Password is the only field left, since the pattern allows just three.
                    default: return PDRField(pdr => pdr.MobileServers[index].Value.Password, (pdr, v) => pdr.MobileServers[index].Value.Password = v, "");
                }
            }
            // One or two digits match, and the range check then rejects 0 and 21 to 99. "Author07"
            // resolves to item 7, while "Author21" and "Author0" fall through to null.
            match = Regex.Match(propertyName, @"^(?<list>Author|Worktype|Category|Delivery)(?<index>[0-9]{1,2})$");
            if (match.Success && int.TryParse(match.Groups["index"].Value, out int item) && item >= 1 && item <= 20)
            {
                // The list is chosen by prefix; Delivery takes the default branch, since the
                // pattern allows only the four prefixes.
                Func<ZentevikDictationRecorderConfiguration, CompositeSetting<IList<string>>> list;
                switch (match.Groups["list"].Value)
                {
                    case "Author": list = pdr => pdr.Authors; break;
                    case "Worktype": list = pdr => pdr.Worktypes; break;
                    case "Category": list = pdr => pdr.Categories; break;
                    default: list = pdr => pdr.Deliveries; break;
                }
                // Every list item defaults to "", and item is captured like index above.
                return PDRField(pdr => list(pdr).Value[item], (pdr, v) => list(pdr).Value[item] = v, "");
            }
            // Null means the name is unknown; GetAccessor passes it on.
            return null;
        }

        /// <summary>
        /// Resolves a name in three steps: variant remapping, then the table lookup followed by the
        /// numbered patterns, and finally the check that the needed configuration is present.
        /// </summary>
        private static Accessor GetAccessor(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
        {
            // the app variants of the recorder keep these two settings in their own form
            if (PDRSettings != null && propertyName == "DeleteDictations" && PDRSettings.Type == ConfigurationType.iOSPVR)
                propertyName = "DeleteDictationsIOS";
            // iOSPVR is remapped for both names and AndroidPDR only for EditMode; other types keep
            // the names as given. Example: EditMode on an AndroidPDR configuration reads
            // EditModeAndroid.
            if (PDRSettings != null && propertyName == "EditMode" && (PDRSettings.Type == ConfigurationType.AndroidPDR || PDRSettings.Type == ConfigurationType.iOSPVR))
                propertyName = "EditModeAndroid";

            Accessor accessor;
            // The table is tried before the patterns; no table key has the form of a numbered
            // name.
            if (!_Accessors.TryGetValue(propertyName, out accessor))
                accessor = GetNumberedAccessor(propertyName);
            if (accessor == null)
                return null;
            // a name of a configuration that is not given can't be reached
            return (accessor.IsOS ? OSSettings != null : PDRSettings != null) ? accessor : null;
        }

        /// <summary>
        /// Used by load and save, where an unresolvable name, including one whose configuration is
        /// null, is an error rather than a false answer.
        /// </summary>
        private static Accessor GetAccessorOrThrow(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
        {
            return GetAccessor(OSSettings, PDRSettings, propertyName)
                ?? throw new InvalidOperationException("INTERNAL ERROR: unknown property '" + propertyName + "'");
        }

        /// <summary>
        /// Null and values already of type T are cast directly. For a non-nullable value type T, a
        /// null value makes the unboxing throw NullReferenceException.
        /// </summary>
        private static T ConvertTo<T>(object value)
        {
            if (value == null || value is T)
                return (T)value;
            // For a Nullable T the underlying type is converted, and the boxed result casts to T
            // because a boxed int unboxes to int?.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            // Enums accept a member name or a number. Enum.Parse matches the name case-sensitively
            // and throws ArgumentException for an unknown one; Enum.ToObject does not check that a
            // number is a defined member.
            if (type.IsEnum)
                return (T)(value is string name ? Enum.Parse(type, name) : Enum.ToObject(type, value));
            // Everything else goes through Convert.ChangeType with the current culture, e.g.
            // "true" to bool or 30L to int. A value that isn't IConvertible, or is out of range,
            // throws.
            return (T)Convert.ChangeType(value, type);
        }

        /// <summary>
        /// True when the name resolves and its configuration is given. Read-only names count too,
        /// so this says nothing about whether SaveValue will succeed.
        /// </summary>
        internal static bool CanLoadValue(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
        {
            return GetAccessor(OSSettings, PDRSettings, propertyName) != null;
        }

        /// <summary>
        /// Gives exactly the answer CanLoadValue gives.
        /// </summary>
        internal static bool IsPropertyAvailable(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
        {
            return CanLoadValue(OSSettings, PDRSettings, propertyName);
        }

        internal static DATATYPE LoadValue<DATATYPE>(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
        {
            // An unknown name throws InvalidOperationException before anything is read. Example:
            // LoadValue<string> of "Author3" reads item 3 of the Authors list, which is already a
            // string and is returned unconverted.
            return ConvertTo<DATATYPE>(GetAccessorOrThrow(OSSettings, PDRSettings, propertyName).Get(OSSettings, PDRSettings));
        }

        internal static DATATYPE LoadDefaultValue<DATATYPE>(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName)
        {
            // Defaults come from the accessor: the setting's DefaultValue, the fixed PDRField
            // default, or a special case such as the current firmware version or a new empty WLAN
            // list.
            return ConvertTo<DATATYPE>(GetAccessorOrThrow(OSSettings, PDRSettings, propertyName).GetDefault(OSSettings, PDRSettings));
        }

        internal static void SaveValue(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName, object value)
        {
            // The name is resolved first, so an unknown name throws InvalidOperationException and
            // a read-only one throws NotSupportedException before any value is touched. Conversion
            // and the setting's own checks happen inside Set.
            var accessor = GetAccessorOrThrow(OSSettings, PDRSettings, propertyName);
            if (accessor.Set == null)
                throw new NotSupportedException("INTERNAL ERROR: save not implemented for property '" + propertyName + "'");
            accessor.Set(OSSettings, PDRSettings, value);
        }

        internal static void SaveValue<DATATYPE>(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName, DATATYPE value)
        {
            // Boxes the typed value and forwards it, so conversion works the same as for the
            // object overload.
            SaveValue(OSSettings, PDRSettings, propertyName, (object)value);
        }
    }
}
