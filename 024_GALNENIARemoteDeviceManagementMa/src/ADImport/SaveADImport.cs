/*
 * Applies an AD import to a working copy of the configuration dataset and uploads only the
 * resulting changes to the server. GenerateAndUpload creates the copy and resets the temporary id
 * counter, which every other step reads and writes, so it must run before them. New groups become
 * organizational units, and each newly added device becomes a confirmed configuration with a
 * linked settings row. Existing device configurations are then moved to a new unit, reassigned to
 * an AD user, or deleted. Names written to device fields pass through FormatDPMKeywordText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    internal class SaveADImport
    {
        /// <summary>
        /// Class name passed to every Trace.LogEnter call.
        /// </summary>
        private const string Class = "SaveADImport";

        private static readonly Regex _ReplaceInvalidDPMCharactersRegex = new Regex(Globals.ReplaceInvalidDPMCharactersRegex);
        /// <summary>
        /// Matches runs of two or more spaces so they can be collapsed to one.
        /// </summary>
        private static readonly Regex _ReduceSpacesRegex = new Regex(@"[ ]{2,}");

        /// <summary>
        /// Read once in the constructor; decides whether name fields get the friendly name or the
        /// logon name after the backslash.
        /// </summary>
        private readonly ADImportKeyword1TextMode _Keyword1TextMode;
        private ICollection<DatabaseItem> ExistingItems;
        private ADMainGroup AuthorAdditions;
        private ADMainGroup TranscriptionistAdditions;
        /// <summary>
        /// Working copy of ConfigDS that all edits go to; null until GenerateAndUpload runs.
        /// </summary>
        private PRDM2Config Results;
        /// <summary>
        /// Next temporary id for a row added in this run; it starts at -1 and counts down, so a new
        /// unit gets -1, its first configuration -2, and that configuration's settings row -3.
        /// </summary>
        private int NewId;

        public SaveADImport(ICollection<DatabaseItem> existingItems, ADMainGroup authorAdditions, ADMainGroup transcriptionistAdditions)
        {
            Trace.LogEnter(Class, "SaveADImport");

            ExistingItems = existingItems;
            AuthorAdditions = authorAdditions;
            TranscriptionistAdditions = transcriptionistAdditions;
            // Single throws unless SystemInfo holds exactly one row; a stored value other than 1
            // or 2 makes GetUserFullName throw later.
            _Keyword1TextMode = (ADImportKeyword1TextMode)Globals.GetServerSettings(false).SystemInfo.Single().ADImportKeyword1TextMode;
        }

        public void GenerateAndUpload()
        {
            Trace.LogEnter(Class, "GenerateAndUpload");

            // Copy keeps row states, so GetChanges later returns every row added, modified or
            // deleted since the last AcceptChanges.
            Results = (PRDM2Config)ConfigurationManager.ConfigDS.Copy();
            NewId = -1;

            // Additions run before existing-item changes, because an existing item moved to a unit
            // is looked up by name and may need a unit created here.
            GenerateAdditons(AuthorAdditions);
            GenerateAdditons(TranscriptionistAdditions);
            ProcessExistingItemChanges(ExistingItems);

            DataSet delta = Results.GetChanges();
            // GetChanges returns null when nothing changed, and then nothing is sent.
            if (delta != null)
                WebServiceClient.Call<DataSet>("api/ManagementConsole/SaveADImport", delta);
        }

        /// <summary>
        /// For each group, finds or creates the unit with that name, then adds a confirmed
        /// configuration for every manually added device marked New, paired with the user who added
        /// it.
        /// </summary>
        private void GenerateAdditons(ADMainGroup additions)
        {
            Trace.LogEnter(Class, "GenerateAdditons");

            foreach (var currentGroup in additions.Groups)
            {
                var savedOrganizationalUnit = Results.OrganizationalUnit.SingleOrDefault((orgUnitInDB) => orgUnitInDB.Name == currentGroup.Name);

                // A unit is added only for a group marked New whose name is not taken; an existing
                // unit with the same name is reused.
                if (currentGroup.State == ADState.New && savedOrganizationalUnit == null)
                    savedOrganizationalUnit = Results.OrganizationalUnit.AddOrganizationalUnitRow(NewId--, currentGroup.Name, null);

                var userDeviceCombination = currentGroup.Users.SelectMany(usr => usr.DeviceSelector.ManuallyAddedDevices.Where(d => d.State == ADState.New)
                    .Select(dev => new { Device = dev, User = usr }));

                foreach (var combination in userDeviceCombination)
                {
                    int lfh = combination.Device.DeviceType.LFH;

                    ConfigurationRow r = Results.Configuration.NewConfigurationRow();

                    r.Id = NewId--;
                    r.LFH = lfh;
                    r.Status = (int)ConfigurationState.Confirmed;
                    r.OrganizationalUnitId = savedOrganizationalUnit.Id;

                    Results.Configuration.AddConfigurationRow(r);

                    DeviceType type = DeviceInfo.GetDeviceType(lfh);

                    // SpeechMike and foot control configurations are keyed by login, while DPM 4,
                    // SpeechAir and PDR configurations are keyed by serial and AD user and also
                    // get the user's name written into their settings row.
                    switch (type)
                    {
                        case DeviceType.SpeechMikeII:
                        case DeviceType.SpeechMikeAir:
                        case DeviceType.SpeechMike3:
                        case DeviceType.SpeechMikePremium:
                        case DeviceType.SpeechMikePremiumAir:
                            r.Login = combination.User.Name;
                            CreateSettingsRows(r, "SpeechMikeConfiguration");
                            break;
                        case DeviceType.FootControl:
                            r.Login = combination.User.Name;
                            CreateSettingsRows(r, "FootControlConfiguration");
                            break;
                        case DeviceType.DPM_4:
                            {
                                r.Serial = combination.Device.Serial;
                                r.ADUser = combination.User.Name;

                                var dpm4Settings = (DPM4ConfigurationRow)CreateSettingsRows(r, "DPM4Configuration");
                                SetFullName(dpm4Settings, combination.User.Name, combination.User.FriendlyName);
                            }
                            break;
                        case DeviceType.SpeechAir:
                        case DeviceType.PDRAndroid:
                        case DeviceType.PDRiOS:
                            {
                                r.Serial = combination.Device.Serial;
                                r.ADUser = combination.User.Name;

                                var speechAirPDRSettings = (SpeechAirPDRConfigurationRow)CreateSettingsRows(r, "SpeechAirPDRConfiguration");
                                SetFullName(speechAirPDRSettings, combination.User.Name, combination.User.FriendlyName);
                            }
                            break;
                        default:
                            // The exception leaves GenerateAndUpload before the upload, so nothing
                            // from this run is sent.
                            throw new InvalidOperationException(string.Format("INTERNAL ERROR: unsupported device type: {0}", type));
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row to the named settings table with the next temporary id and links it by
        /// setting the configuration column named after the table plus "Id", for example
        /// "DPM4ConfigurationId". Returns the row so callers can cast it to the typed row.
        /// </summary>
        private DataRow CreateSettingsRows(ConfigurationRow configurationRow, string tableName)
        {
            DataRow row = Results.Tables[tableName].NewRow();
            row.SetField("Id", NewId--);
            Results.Tables[tableName].Rows.Add(row);

            configurationRow.SetField<int>(tableName + "Id", row.Field<int>("Id"));

            return row;
        }

        private static string GetUserFullName(ADImportKeyword1TextMode keyword1TextMode, string loginName, string fullName)
        {
            string name;
            switch (keyword1TextMode)
            {
                case ADImportKeyword1TextMode.FriendlyName:
                    name = fullName;
                    break;
                case ADImportKeyword1TextMode.LogonName:
                    name = loginName.Split('\\')[1];
                    break;
                default:
                    throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown mode: {0}", keyword1TextMode));
            }

            return FormatDPMKeywordText(name);
        }

        private void SetFullName(DPM4ConfigurationRow settingsRow, string loginName, string fullName)
        {
            // DPM 4 devices show the name in the first keyword's first content slot.
            settingsRow.Keyword1Content1 = GetUserFullName(_Keyword1TextMode, loginName, fullName);
        }

        private void SetFullName(SpeechAirPDRConfigurationRow settingsRow, string loginName, string fullName)
        {
            settingsRow.Author1 = GetUserFullName(_Keyword1TextMode, loginName, fullName);
            // A null Author2 marks a row whose author list was never filled, so Author2 to
            // Author20 are set to empty strings; an already filled list keeps those entries and
            // only Author1 changes.
            if (settingsRow.IsAuthor2Null())
            {
                settingsRow.Author2 = string.Empty;
                settingsRow.Author3 = string.Empty;
                settingsRow.Author4 = string.Empty;
                settingsRow.Author5 = string.Empty;
                settingsRow.Author6 = string.Empty;
                settingsRow.Author7 = string.Empty;
                settingsRow.Author8 = string.Empty;
                settingsRow.Author9 = string.Empty;
                settingsRow.Author10 = string.Empty;
                settingsRow.Author11 = string.Empty;
                settingsRow.Author12 = string.Empty;
                settingsRow.Author13 = string.Empty;
                settingsRow.Author14 = string.Empty;
                settingsRow.Author15 = string.Empty;
                settingsRow.Author16 = string.Empty;
                settingsRow.Author17 = string.Empty;
                settingsRow.Author18 = string.Empty;
                settingsRow.Author19 = string.Empty;
                settingsRow.Author20 = string.Empty;
            }
        }

        /// <summary>
        /// Updates device configurations that are not marked for deletion. It then deletes group
        /// and device configurations marked Delete, and finally deletes units marked Delete.
        /// </summary>
        private void ProcessExistingItemChanges(ICollection<DatabaseItem> existingItems)
        {
            Trace.LogEnter(Class, "ProcessExistingItemChanges");

            //
            // We are exporting only device configurations, not group configurations or OUs so filter out everything else
            //
            var items = existingItems.Where(dbItem => dbItem.ItemType == DBItemType.DeviceConfiguration && dbItem.Action != DatabaseItemAction.Delete)
                .Select(dbItem => new
                {
                    dbItem.Id,
                    LFH = (int)dbItem.LFH,
                    OrganizationalUnitName = dbItem.NewOrganizationalUnit,
                    LoginName = !string.IsNullOrEmpty(dbItem.NewADUser) ? dbItem.NewADUser : dbItem.CurrentADUser,
                    FullName = dbItem.FinalADUserFriendlyName
                });

            // The login prefers NewADUser and falls back to CurrentADUser when NewADUser is empty.
            foreach (var configuration in items)
            {
                ConfigurationRow r = Results.Configuration.FindById(configuration.Id);

                r.Status = (int)ConfigurationState.Confirmed;

                // An empty unit name keeps the current unit; otherwise exactly one unit with that
                // name must exist, including one added earlier in this run, or Single throws.
                if (!string.IsNullOrEmpty(configuration.OrganizationalUnitName))
                {
                    int newOrganizationalUnitId = Results.OrganizationalUnit.Single(i => i.Name == configuration.OrganizationalUnitName).Id;
                    r.OrganizationalUnitId = newOrganizationalUnitId;
                }

                // Only DPM 4, SpeechAir and PDR rows carry an AD user and a name field; SpeechMike
                // and foot control rows only get the status and unit update above.
                DeviceType type = DeviceInfo.GetDeviceType(configuration.LFH);
                switch (type)
                {
                    case DeviceType.DPM_4:
                        {
                            r.ADUser = configuration.LoginName;

                            // Reaches the settings row through the link that CreateSettingsRows or
                            // an earlier save set up.
                            var dpmSettings = Results.Configuration.FindById(configuration.Id).DPM4ConfigurationRow;

                            SetFullName(dpmSettings, configuration.LoginName, configuration.FullName);
                            break;
                        }
                    case DeviceType.SpeechAir:
                    case DeviceType.PDRAndroid:
                    case DeviceType.PDRiOS:
                        {
                            r.ADUser = configuration.LoginName;

                            var speechAirPDRSettings = Results.Configuration.FindById(configuration.Id).SpeechAirPDRConfigurationRow;

                            SetFullName(speechAirPDRSettings, configuration.LoginName, configuration.FullName);
                            break;
                        }
                    case DeviceType.SpeechMikeII:
                    case DeviceType.SpeechMikeAir:
                    case DeviceType.SpeechMike3:
                    case DeviceType.SpeechMikePremium:
                    case DeviceType.SpeechMikePremiumAir:
                    case DeviceType.FootControl:
                        break;
                    default:
                        throw new InvalidOperationException(string.Format("INTERNAL ERROR: unsupported device type: {0}", type));
                }
            }

            //
            // We are exporting only device configurations and group configurations, not OUs so filter out everything else
            //
            foreach (var idToDelete in existingItems.Where(dbItem => (dbItem.ItemType == DBItemType.GroupConfiguration || dbItem.ItemType == DBItemType.DeviceConfiguration) &&
                                                           dbItem.Action == DatabaseItemAction.Delete).Select(dbItem => dbItem.Id))
            {
                // Delete on a row loaded unchanged marks it Deleted, so the deletion appears in
                // the uploaded delta.
                Results.Configuration.FindById(idToDelete).Delete();
            }

            foreach (var idToDelete in existingItems.Where(dbItem => dbItem.ItemType == DBItemType.OrganizationalUnit && dbItem.Action == DatabaseItemAction.Delete).Select(dbItem => dbItem.Id))
            {
                // Units are deleted last, after the configurations that may still point to them.
                Results.OrganizationalUnit.FindById(idToDelete).Delete();
            }
        }

        /// <summary>
        /// Replaces each character matched by the invalid-character pattern with a space, collapses
        /// space runs, then keeps at most 30 characters. For example, "A   B" becomes "A B", and a
        /// 40-character result keeps its first 30. Leading and trailing spaces are not trimmed.
        /// </summary>
        public static string FormatDPMKeywordText(string original)
        {
            string replacedChar = _ReplaceInvalidDPMCharactersRegex.Replace(original, " ");
            string reduceSpaces = _ReduceSpacesRegex.Replace(replacedChar, " ");
            return reduceSpaces.Substring(0, Math.Min(reduceSpaces.Length, 30));
        }
    }
}
