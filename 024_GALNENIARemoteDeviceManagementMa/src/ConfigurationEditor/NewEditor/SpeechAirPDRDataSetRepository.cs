/*
 * Reads and writes SpeechAir PDR configuration values in ADO.NET DataRows, building on
 * DataSetRepositoryBase, which gets the group, device and last-known-value rows from the
 * constructor. It gives the base the enum type for each setting name, the mapping from setting
 * names to column names, and the columns that are stored encrypted. The three list settings WLANs,
 * InstallApps and UninstallApps are handled here instead of in the base. They are loaded from and
 * saved to child rows reached through named data relations, always report as locked and are never
 * locked in the group. Every other setting falls through to the base implementation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.Common.Logger;
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    /// <summary>
    /// Implementiert das Lesen und Schreiben der DataSet Strukturen für SpeechAir PDR
    /// </summary>
    internal class SpeechAirPDRDataSetRepository : DataSetRepositoryBase, IConfigurationRepository

    {
        public SpeechAirPDRDataSetRepository(DataRow groupConfigurationRow, DataRow deviceConfigurationRow, DataRow lastKnownValueRow)
            : base(groupConfigurationRow, deviceConfigurationRow, lastKnownValueRow)
        {
            Trace.LogEnter("SpeechAirPDRDataSetRepository", "SpeechAirPDRDataSetRepository");
        }

        /// <summary>
        /// Provides a map between a configuration setting name and the type of enum.
        /// This is required when loading the config, to avoid an exception if the setting has an
        /// unknown value.
        /// </summary>
        protected override IDictionary<string, Type> EnumTypeMap { get { return _EnumTypeMap ; } }
        /// <summary>
        /// Shared by all instances and keyed by setting name, not column name. EditModeAndroid and
        /// DeleteDictationsIOS therefore have their own entries with their own enum types, although
        /// they map to the same columns as EditMode and DeleteDictations. Several names share one
        /// enum type, such as the four RecordScreenText entries.
        /// </summary>
        private static IDictionary<string, Type> _EnumTypeMap = new Dictionary<string, Type>() { 
            {"OS_PRDMServerPollInterval", typeof(GALNENIA.SpeechAir.Common.Configuration.RefreshInterval)},
            {"ScreenLockMode", typeof(ScreenLockMode)},
            {"Language", typeof(Language)},
            {"TimeZone", typeof(SpeechAirTimeZone)},
            {"DateFormat", typeof(DateFormat)},
            {"PowerSaving", typeof(PowerSaving)},
            {"PDR_PRDMServerPollInterval", typeof(TimeInterval)},
            {"DataListRefreshInterval", typeof(TimeInterval)},
            {"SliderConfiguration", typeof(SliderConfiguration)},
            {"SmartButton", typeof(SmartButton)},
            {"RecordScreenText1", typeof(RecordScreenText)},
            {"RecordScreenText2", typeof(RecordScreenText)},
            {"RecordScreenText3", typeof(RecordScreenText)},
            {"RecordScreenText4", typeof(RecordScreenText)},
            {"DeleteDictations", typeof(DeleteDictations)},
            {"DeleteDictationsIOS", typeof(DeleteDictationsIOS)},
            {"EditMode", typeof(EditMode)},
            {"EditModeAndroid", typeof(EditModeAndroid)},
            {"MicrophoneSensitivity", typeof(MicrophoneSensitivity)},
            {"MicrophoneDirectivityInHand", typeof(MicrophoneDirectivity)},
            {"MicrophoneDirectivityOnDesk", typeof(MicrophoneDirectivity)},
            {"AudioFormat", typeof(AudioFormat)},
            {"NetworkShare_SubfolderType", typeof(NetworkShareSubfolderType)},
            {"AudioQuality", typeof(AudioQuality)}
        };




        /// <summary>
        /// Entspricht der Eigenschaft ColumnName im ConfigurationEditorField aus der alten
        /// XML Struktur.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected override string MapPropertyNameToColumnName(string propertyName, bool lastKnownValue = false)
        {
            // Names not listed come back unchanged, so a setting needs a case here only when its
            // column name differs. Example: ScreenLockPIN becomes ScreenLockPINData, which is one
            // of the EncryptedTextColumnNames, so these cases and that list must be kept in step.
            switch (propertyName)
            {
                case "EncryptionKey":
                case "ScreenLockPIN":
                case "ScreenLockPassword":
                case "ApplicationCode":
                    return propertyName + "Data";
                case "Wallpaper":
                    return "WallpaperImageId";
                case "Firmware":
                    // Without lastKnownValue the column is FirmwareId, and with it the column is
                    // FirmwareVersion, so a chosen firmware and a reported firmware version are
                    // read from different columns.
                    return lastKnownValue ? "FirmwareVersion" : "FirmwareId";
                // The Android and iOS variants share the column of the general setting.
                // EditModeAndroid and EditMode read and write the same EditMode value, and
                // DeleteDictationsIOS and DeleteDictations work the same way; only the enum type
                // from EnumTypeMap differs.
                case "EditModeAndroid":
                    return "EditMode";
                case "DeleteDictationsIOS":
                    return "DeleteDictations";
                default:
                    return propertyName;
            }
        }



        /// <summary>
        /// Definiert, welche Spalten encrypted gelesen/geschrieben werden müssen
        /// </summary>
        protected override IEnumerable<string> EncryptedTextColumnNames
        {
            // Holds column names after mapping, not setting names; the iterator rebuilds the
            // sequence on each enumeration.
            get
            {
                yield return "ScreenLockPINData";
                yield return "ScreenLockPasswordData";
                yield return "EncryptionKeyData";
                yield return "ApplicationCodeData";
            }
        }

    
        /// <summary>
        /// Each list setting is read from the child rows of the given row through the named
        /// foreign-key relation, and the lambda turns each child row into one element. The result
        /// goes through object because C# does not allow a direct cast to a type parameter. If
        /// DATATYPE does not match what LoadRelatedList returns, the cast throws
        /// InvalidCastException at run time.
        /// </summary>
        protected override DATATYPE LoadField<DATATYPE>(DataRow row, string propertyName)
        {
            switch (propertyName)
            {

                case "WLANs":
                    return (DATATYPE)(object)LoadRelatedList<Int32>(row, "FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration", r => r.Field<Int32>("WLANId"));
                case "InstallApps":
                    return (DATATYPE)(object)LoadRelatedList<Int32>(row, "FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration", r => r.Field<Int32>("AndroidAppId"));
                case "UninstallApps":
                    return (DATATYPE)(object)LoadRelatedList<UninstallApp>(row, "FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration", r => new GALNENIA.ConfigurationEditor.Configuration.Cells.UninstallApp(r.Field<string>("PackageName"),r.Field<string>("DisplayName")));
                default:
                    return base.LoadField<DATATYPE>(row, propertyName);
            }
        }
        /// <summary>
        /// List settings are always written to child rows of DeviceConfigurationRow and ignore the
        /// locked flag, which matches LoadLocked reporting them as always locked. The value is
        /// converted with as, so anything that is not an array of the element type arrives as null.
        /// </summary>
        public override void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value)
        {
             switch (propertyName)
            {

                case "WLANs":
                    SaveRelatedList<Int32>(DeviceConfigurationRow, "FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration", value as Int32[],  r => r.Field<Int32>("WLANId"), (r, v) => r.SetField<Int32>("WLANId", v), EqualityComparer<Int32>.Default);
                    break;
                case "InstallApps":
                    SaveRelatedList<Int32>(DeviceConfigurationRow, "FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration", value as Int32[], r => r.Field<Int32>("AndroidAppId"), (r, v) => r.SetField<Int32>("AndroidAppId", v), EqualityComparer<Int32>.Default);
                    break;
                case "UninstallApps":
                    // UninstallApps are compared with UninstallApp.EqualityComparer instead of
                    // default equality. The reader and writer lambdas must use the same two
                    // columns, PackageName and DisplayName.
                    SaveRelatedList<UninstallApp>(DeviceConfigurationRow, "FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration", value as UninstallApp[], r => new GALNENIA.ConfigurationEditor.Configuration.Cells.UninstallApp(r.Field<string>("PackageName"), r.Field<string>("DisplayName")), 
                        (r, v) =>
                        {
                            r.SetField<string>("PackageName", v.PackageName);
                            r.SetField<string>("DisplayName", v.DisplayName);
                        },
                        UninstallApp.EqualityComparer);
                    break;
                default:
                    base.SaveField(propertyName, locked, value);
                    break;
            }
        }
        /// <summary>
        /// The three list settings report locked without reading any row.
        /// </summary>
        public override bool LoadLocked(string propertyName)
        {
            switch (propertyName) 
            {
                case "WLANs":
                case "InstallApps":
                case "UninstallApps":
                    return true;
                default:
                    return base.LoadLocked(propertyName);
            }
        }

        public override bool IsLockedInGroup(string propertyName)
        {
            switch (propertyName)
            {
               case "WLANs":
               case "InstallApps":
               case "UninstallApps":
                    return false;   // not possible to lock in group, because default = all
                default:
                    return base.IsLockedInGroup(propertyName);
            }
        }
    }
}
