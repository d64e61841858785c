/*
 * Collects group configurations, those with no serial and no login, per LFH and organizational
 * unit into one PRDM2Config dataset. Missing ones are created together with an empty
 * device-specific configuration row. CreateIfNotFound looks first in rows already collected, then
 * loads from the database, and only then adds new rows. SaveChanges writes everything at once
 * inside the caller's transaction.
 */
using GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System;
using System.Data.SqlClient;
using System.Linq;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    class GroupConfigurationCreator
    {
        private ConfigurationTableAdapter _ConfigAdapter;
        /// <summary>
        /// Counts down across all tables. Example: the first new configuration gets -1, its device
        /// row -2, and the next configuration -3.
        /// </summary>
        private int _NewId = -1;


        public GroupConfigurationCreator(ConfigurationTableAdapter configAdapter)
        {
            _ConfigAdapter = configAdapter;
            // With ClearBeforeFill false, each fill adds to the rows already collected, including
            // unsaved new ones, instead of replacing them.
            _ConfigAdapter.ClearBeforeFill = false;
        }


        public PRDM2Config Results { get; private set; } = new PRDM2Config();

        
        public void CreateIfNotFound(int LFH, int orgUnitId)
        {
            //Check if config already exists. Use potential new version rather than loading it again from the DB.
            var config = GetGroupConfiguration(orgUnitId, LFH);
            if (config == null)
            {
                // Loaded only when the row is not in Results yet, so a row created earlier in this
                // run is reused rather than duplicated.
                _ConfigAdapter.FillGroupConfigurationByLFHAndOrgUnit(Results.Configuration, LFH, orgUnitId);
                config = GetGroupConfiguration(orgUnitId, LFH);
            }

            //If it does not exist, create it.            
            if (config == null)
            {
                //create configuration record
                config = Results.Configuration.NewConfigurationRow();
                // A configuration and its device row take consecutive negative ids, such as -1 and
                // -2.
                config.Id = _NewId--;
                config.LFH = LFH;
                config.Status = (int)ConfigurationState.Confirmed;
                config.OrganizationalUnitId = orgUnitId;
                Results.Configuration.AddConfigurationRow(config);

                //create empty device configuration record
                DeviceType deviceType = DeviceInfo.GetDeviceType(LFH);
                // Exactly one device-specific id column is set, chosen by the device type derived
                // from LFH. An unknown type throws after the configuration row has already been
                // added to Results.
                switch (deviceType)
                {
                    case DeviceType.DPM3:
                        config.DPMConfigurationId = CreateEmptyDeviceConfigurationRow("DPMConfiguration");
                        break;

                    case DeviceType.SpeechMikeII:
                    case DeviceType.SpeechMike3:
                    case DeviceType.SpeechMikeAir:
                    case DeviceType.SpeechMikePremium:
                    case DeviceType.SpeechMikePremiumAir:
                    case DeviceType.SpeechOne:
                        config.SpeechMikeConfigurationId = CreateEmptyDeviceConfigurationRow("SpeechMikeConfiguration");
                        break;

                    case DeviceType.FootControl:
                        config.FootControlConfigurationId = CreateEmptyDeviceConfigurationRow("FootControlConfiguration");
                        break;

                    case DeviceType.DPM4:
                        config.DPM4ConfigurationId = CreateEmptyDeviceConfigurationRow("DPM4Configuration");
                        break;

                    case DeviceType.SpeechAir:
                    case DeviceType.PDRAndroid:
                    case DeviceType.PDRiOS:
                        config.SpeechAirPDRConfigurationId = CreateEmptyDeviceConfigurationRow("SpeechAirPDRConfiguration");
                        break;

                    default:
                        throw new InvalidOperationException("INTERNAL ERROR: unknown device type in ManagementServerInterface/MoveConfigurationsToOrganizationalUnit");
                }
            }
        }


        public void SaveChanges(SqlConnection cn, SqlTransaction tran)
        {
            // Nothing is written when no row was added or changed.
            if (Results.HasChanges())
                ManagementServerInterface.SaveConfiguration(Results, cn, tran);
        }


        /// <summary>
        /// SingleOrDefault returns null when nothing matches and throws if the dataset holds more
        /// than one match.
        /// </summary>
        private ConfigurationRow GetGroupConfiguration(int orgUnitId, int LFH)
        {
            //filter for group configuration
            return Results.Configuration.Where(config => config.IsSerialNull() && config.IsLoginNull()
                                                         && config.LFH == LFH
                                                         && config.OrganizationalUnitId == orgUnitId)
                                        .SingleOrDefault();
        }


        private int CreateEmptyDeviceConfigurationRow(string tableName)
        {
            // The table is chosen by name; the new row gets only an id, and its other columns keep
            // their defaults.
            var row = Results.Tables[tableName].NewRow();
            row["Id"] = _NewId--;
            Results.Tables[tableName].Rows.Add(row);
            int id = (int)row["Id"];
            return id;
        }
    }
}
