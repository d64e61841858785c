/*
 * Handles SpeechAir and dictation-recorder configuration requests. The incoming device XML is
 * parsed and stored as the device's last known value, and the reply is XML rebuilt from the
 * configuration held in the database. GetConfigurationForSerial does all database work in one
 * transaction: it loads or creates the device's configuration row, adds its organizational unit's
 * group configuration if one exists, saves the last-known XML and connection details, and then
 * loads the WLAN, app, wallpaper and firmware rows the reply is built from. Both Create...Response
 * methods work out an LFH value, call it, and run their processor twice: first to read the XML,
 * then to write the updated XML into a new stream.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using log4net;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.XML;
using GALNENIA.SpeechAir.SDK;
using Encoding = System.Text.Encoding;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    /// <summary>
    /// Has no fields, so calls share no in-memory state. Each public call opens its own connection
    /// and transaction.
    /// </summary>
    static class SpeechAirPDRConfigurationManager
    {
        /// <summary>
        /// Returns a typed dataset. Its Configuration table holds the device row (Serial set) and,
        /// if one exists, a group row (Serial null); the same split is used by the callers to tell
        /// the two apart. A null XML argument leaves that part of the stored last known value
        /// unchanged. updaterClientComputerName both sets the connection details and chooses the
        /// access mode used for uninstallable apps.
        /// </summary>
        public static PRDM2Config GetConfigurationForSerial(int LFH, string serial, byte[] outOSConfigXML, byte[] outPDRConfigXML, string updaterClientComputerName = null)
        {
            Trace.LogEnter("SpeechAirPDRConfigurationManager", "GetConfigurationForSerial", null, serial);
            // At least one of the two buffers is required; otherwise there would be nothing to
            // record as the last known value.
            if (outOSConfigXML == null && outPDRConfigXML == null)
            {
                throw new ArgumentException("INTERNAL ERROR: at least one out config is required as last known value");
            }
            Database.CheckConfigured();
            // Each table adapter below is bound to this connection and transaction, so reads and
            // writes either commit together or are lost together.
            using (SqlConnection conn = Database.Connection)
            {
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    PRDM2Config result = new PRDM2Config();

                    SystemInfoTableAdapter systemInfoTableAdapter = new SystemInfoTableAdapter();
                    systemInfoTableAdapter.SetConnection(conn, trans);
                    systemInfoTableAdapter.Fill(result.SystemInfo);

                    ConfigurationTableAdapter configurationTableAdapter = new ConfigurationTableAdapter();
                    configurationTableAdapter.SetConnection(conn, trans);
                    // Matches on LFH and serial. SingleOrDefault gives null for an unknown device
                    // and throws if more than one row matches.
                    configurationTableAdapter.FillForLastKnownValueSave(result.Configuration, LFH, serial);
                    PRDM2Config.ConfigurationRow configuration = result.Configuration.SingleOrDefault();

                    bool isNewDevice = configuration == null;

                    SpeechAirPDRConfigurationTableAdapter speechAirPDRConfigurationTableAdapter = new SpeechAirPDRConfigurationTableAdapter();
                    speechAirPDRConfigurationTableAdapter.SetConnection(conn, trans);

                    SpeechAirPDRConfiguration_LastKnownValueTableAdapter speechAirPDRConfiguration_LastKnownValueTableAdapter;
                    PRDM2Config.SpeechAirPDRConfiguration_LastKnownValueRow lastKnownValueRowToUpdate;

                    if (isNewDevice)
                    {
                        // Runs only before a new device is created, so devices already known keep
                        // working when the limit is reached.
                        if (ManagementServerInterface.IsLimitedMode(conn, trans, 1))
                        {
                            Trace.LogWarn("configuration limit reached in SpeechAirPDRConfigurationManager.GetConfigurationForSerial");
                            throw new RemoteDeviceManagementConfigurationLimitReachedException();
                        }
                        configuration = result.Configuration.NewConfigurationRow();
                        // The negative ids -1, -2 and -3 used in this method mark rows that are
                        // not yet in the database. They are linked through the configuration row's
                        // id columns, and Database.FillIds runs over those tables before the
                        // Update calls.
                        configuration.Id = -1;

                        configuration.LFH = LFH;
                        configuration.Serial = serial;
                        // A new device starts with Status 0, which makes both Create...Response
                        // methods return null on its first contact.
                        configuration.Status = 0;
                        configuration.LastModified = DateTime.Now;
                        result.Configuration.AddConfigurationRow(configuration);

                        // there is no group or default configuration row - create a new one
                        var speechAirPDRConfiguration = result.SpeechAirPDRConfiguration.NewSpeechAirPDRConfigurationRow();
                        // The new device gets an empty configuration row of its own. With no group
                        // row and isNewDevice true, the return section further down loads nothing
                        // extra.
                        speechAirPDRConfiguration.Id = -2;
                        result.SpeechAirPDRConfiguration.AddSpeechAirPDRConfigurationRow(speechAirPDRConfiguration);
                        configuration.SpeechAirPDRConfigurationId = -2;
                    }
                    else
                    {
                        speechAirPDRConfigurationTableAdapter.FillById(result.SpeechAirPDRConfiguration, configuration.SpeechAirPDRConfigurationId);
                        if (!configuration.IsOrganizationalUnitIdNull()) //use custom crafted query
                        {
                            // Turning off clearing makes the group row get added next to the
                            // device row that was already loaded, so result.Configuration then
                            // holds two rows.
                            configurationTableAdapter.ClearBeforeFill = false;
                            int fillByResult = configurationTableAdapter.FillGroupConfigurationByLFHAndOrgUnit(result.Configuration, LFH, configuration.OrganizationalUnitId);
                            if (fillByResult == 1)
                            {
                                // The device row always has a serial, so the one row with a null
                                // serial must be the group row just loaded.
                                PRDM2Config.ConfigurationRow groupConfiguration = result.Configuration.Single(r => r.IsSerialNull());
                                // Also appends, so the group's configuration sits beside the
                                // device's own configuration row.
                                speechAirPDRConfigurationTableAdapter.ClearBeforeFill = false;
                                speechAirPDRConfigurationTableAdapter.FillById(result.SpeechAirPDRConfiguration, groupConfiguration.SpeechAirPDRConfigurationId);
                            }
                            else if (fillByResult != 0)
                            {
                                throw new InvalidOperationException("INTERNAL ERROR: more than one group configurations found");
                            }
                        }
                    }

                    if (!String.IsNullOrEmpty(updaterClientComputerName))
                    {
                        // Recorded only for updater-client calls. Server-mode calls pass no
                        // computer name and leave these columns untouched.
                        configuration.LastConnectedTime = DateTime.Now;
                        configuration.LastConnectedComputer = updaterClientComputerName;
                    }

                    speechAirPDRConfiguration_LastKnownValueTableAdapter = new SpeechAirPDRConfiguration_LastKnownValueTableAdapter();
                    speechAirPDRConfiguration_LastKnownValueTableAdapter.SetConnection(conn, trans);
                    // The first report from a device creates its last-known-value row. Later
                    // reports load the existing row and overwrite it in place.
                    if (configuration.IsSpeechAirPDRConfigurationLastKnownValueIdNull())
                    {
                        lastKnownValueRowToUpdate = result.SpeechAirPDRConfiguration_LastKnownValue.NewSpeechAirPDRConfiguration_LastKnownValueRow();
                        lastKnownValueRowToUpdate.Id = -3;
                        result.SpeechAirPDRConfiguration_LastKnownValue.AddSpeechAirPDRConfiguration_LastKnownValueRow(lastKnownValueRowToUpdate);
                        configuration.SpeechAirPDRConfigurationLastKnownValueId = -3;
                    }
                    else
                    {
                        speechAirPDRConfiguration_LastKnownValueTableAdapter.FillById(result.SpeechAirPDRConfiguration_LastKnownValue, configuration.SpeechAirPDRConfigurationLastKnownValueId);
                        lastKnownValueRowToUpdate = result.SpeechAirPDRConfiguration_LastKnownValue.Single();
                    }
                    if (outOSConfigXML != null)
                    {
                        lastKnownValueRowToUpdate.OS = outOSConfigXML;
                        // Passes the same OS XML along to the app manager. Server mode is chosen
                        // when no updater computer name was given, and updater-client mode
                        // otherwise.
                        AndroidAppManager.AddUninstallableApps(conn, trans, outOSConfigXML, string.IsNullOrEmpty(updaterClientComputerName) ? SpeechAirControlAccessMode.PRDMServerMode : SpeechAirControlAccessMode.PRDMUpdaterClientMode);
                    }

                    if (outPDRConfigXML != null)
                    {
                        lastKnownValueRowToUpdate.PDR = outPDRConfigXML;
                    }

                    //fill ids where needed
                    Database.FillIds(result.Configuration, "Id");
                    // The relation names show that the configuration row refers to both of these
                    // tables, which is why those rows get their ids and are written before
                    // configurationTableAdapter.Update.
                    Database.FillIds(result.SpeechAirPDRConfiguration, "Id", "FK_Configuration_SpeechAirPDRConfiguration");
                    Database.FillIds(result.SpeechAirPDRConfiguration_LastKnownValue, "Id", "FK_Configuration_SpeechAirPDRConfiguration_LastKnownValue");

                    speechAirPDRConfigurationTableAdapter.Update(result);
                    speechAirPDRConfiguration_LastKnownValueTableAdapter.Update(result);
                    configurationTableAdapter.Update(result);

                    // Delete by itself would leave a row marked Deleted, and a later Update of
                    // this dataset would remove it from the database. AcceptChanges removes it
                    // from the table only. This happens after the saves above, so the stored value
                    // stays.
                    lastKnownValueRowToUpdate.Delete(); //to strip it off for returning to client
                    lastKnownValueRowToUpdate.AcceptChanges();

                    #region returning new config to client

                    // New devices return only the placeholder rows. Existing devices also get the
                    // child rows that the updater merges into the reply.
                    if (!isNewDevice)
                    {
                        // The comment refers to the device row loaded by
                        // FillForLastKnownValueSave. groupSpeechAirPDRConfiguration below is null
                        // when the unit has no group row or the device has no unit.
                        PRDM2Config.SpeechAirPDRConfigurationRow serialSpeechAirPDRConfiguration = result.Configuration.Single(r => !r.IsSerialNull()).SpeechAirPDRConfigurationRow; //since we captured it before
                        PRDM2Config.SpeechAirPDRConfigurationRow groupSpeechAirPDRConfiguration = result.Configuration.SingleOrDefault(r => r.IsSerialNull())?.SpeechAirPDRConfigurationRow;

                        // ClearBeforeFill is false so the group fill that follows adds to the
                        // device's rows and does not replace them. The same pattern is used for
                        // install apps, uninstall apps, images and firmware.
                        SpeechAirPDRConfigurationWLANTableAdapter speechAirPDRConfigurationWLANTableAdapter = new SpeechAirPDRConfigurationWLANTableAdapter { ClearBeforeFill = false };
                        speechAirPDRConfigurationWLANTableAdapter.SetConnection(conn, trans);
                        speechAirPDRConfigurationWLANTableAdapter.FillBySpeechAirPDRConfigurationId(
                            result.SpeechAirPDRConfigurationWLAN, serialSpeechAirPDRConfiguration.Id);
                        if (groupSpeechAirPDRConfiguration != null)
                        {
                            speechAirPDRConfigurationWLANTableAdapter.FillBySpeechAirPDRConfigurationId(
                                result.SpeechAirPDRConfigurationWLAN, groupSpeechAirPDRConfiguration.Id);
                        }
                        WLANTableAdapter wlanTableAdapter = new WLANTableAdapter();
                        wlanTableAdapter.SetConnection(conn, trans);
                        // Loads the whole WLAN table, not only the entries referenced by the two
                        // configurations. AndroidAppWithFile below is loaded the same way.
                        wlanTableAdapter.Fill(result.WLAN);

                        SpeechAirPDRConfigurationInstallAppTableAdapter speechAirPDRConfigurationInstallAppTableAdapter = new SpeechAirPDRConfigurationInstallAppTableAdapter { ClearBeforeFill = false };
                        speechAirPDRConfigurationInstallAppTableAdapter.SetConnection(conn, trans);
                        speechAirPDRConfigurationInstallAppTableAdapter.FillBySpeechAirPDRConfigurationId(result.SpeechAirPDRConfigurationInstallApp, serialSpeechAirPDRConfiguration.Id);
                        if (groupSpeechAirPDRConfiguration != null)
                        {
                            speechAirPDRConfigurationInstallAppTableAdapter.FillBySpeechAirPDRConfigurationId(result.SpeechAirPDRConfigurationInstallApp, groupSpeechAirPDRConfiguration.Id);
                        }
                        AndroidAppWithFileTableAdapter androidAppWithFileTableAdapter = new AndroidAppWithFileTableAdapter();
                        androidAppWithFileTableAdapter.SetConnection(conn, trans);
                        androidAppWithFileTableAdapter.Fill(result.AndroidAppWithFile);

                        SpeechAirPDRConfigurationUninstallAppTableAdapter speechAirPDRConfigurationUninstallAppTableAdapter = new SpeechAirPDRConfigurationUninstallAppTableAdapter { ClearBeforeFill = false };
                        speechAirPDRConfigurationUninstallAppTableAdapter.SetConnection(conn, trans);
                        speechAirPDRConfigurationUninstallAppTableAdapter.FillBySpeechAirPDRConfigurationId(result.SpeechAirPDRConfigurationUninstallApp, serialSpeechAirPDRConfiguration.Id);
                        if (groupSpeechAirPDRConfiguration != null)
                        {
                            speechAirPDRConfigurationUninstallAppTableAdapter.FillBySpeechAirPDRConfigurationId(result.SpeechAirPDRConfigurationUninstallApp, groupSpeechAirPDRConfiguration.Id);
                        }
                        ImageWithFileTableAdapter imageWithFileTableAdapter = new ImageWithFileTableAdapter { ClearBeforeFill = false };
                        imageWithFileTableAdapter.SetConnection(conn, trans);
                        // Wallpaper and firmware are loaded only where the id is set, for the
                        // device row and then for the group row.
                        if (!serialSpeechAirPDRConfiguration.IsWallpaperImageIdNull()) imageWithFileTableAdapter.FillByImageId(result.ImageWithFile, serialSpeechAirPDRConfiguration.WallpaperImageId);
                        if (groupSpeechAirPDRConfiguration != null && !groupSpeechAirPDRConfiguration.IsWallpaperImageIdNull()) imageWithFileTableAdapter.FillByImageId(result.ImageWithFile, groupSpeechAirPDRConfiguration.WallpaperImageId);
                        FirmwareWithFileTableAdapter firmwareWithFileTableAdapter = new FirmwareWithFileTableAdapter { ClearBeforeFill = false };
                        firmwareWithFileTableAdapter.SetConnection(conn, trans);
                        if (!serialSpeechAirPDRConfiguration.IsFirmwareIdNull()) firmwareWithFileTableAdapter.FillByFirmwareId(result.FirmwareWithFile, serialSpeechAirPDRConfiguration.FirmwareId);
                        if (groupSpeechAirPDRConfiguration != null && !groupSpeechAirPDRConfiguration.IsFirmwareIdNull()) firmwareWithFileTableAdapter.FillByFirmwareId(result.FirmwareWithFile, groupSpeechAirPDRConfiguration.FirmwareId);
                    }

                    #endregion

                    // Reached only if nothing above threw. An exception disposes the transaction
                    // without committing it, so the SqlTransaction rolls back the last-known
                    // value, new rows and connection time.
                    trans.Commit();
                    return result;
                }
            }
        }

        /// <summary>
        /// Loads a single stored last-known-value row by its id and nulls the OS or PDR part that
        /// was not asked for. Single throws if the id matches no row.
        /// </summary>
        public static PRDM2Config GetLastKnownValues(int lastKnownValueId, bool returnOSConfig, bool returnPDRConfig)
        {
            Trace.LogEnter("SpeechAirPDRConfigurationManager", "GetLastKnownValues", null, lastKnownValueId, returnOSConfig, returnPDRConfig);
            Database.CheckConfigured();
            using (SqlConnection conn = Database.Connection)
            {
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    PRDM2Config config = new PRDM2Config();
                    SpeechAirPDRConfiguration_LastKnownValueTableAdapter speechAirPDRConfiguration_LastKnownValueTableAdapter = new SpeechAirPDRConfiguration_LastKnownValueTableAdapter();
                    speechAirPDRConfiguration_LastKnownValueTableAdapter.SetConnection(conn, trans);
                    speechAirPDRConfiguration_LastKnownValueTableAdapter.FillById(config.SpeechAirPDRConfiguration_LastKnownValue, lastKnownValueId);
                    PRDM2Config.SpeechAirPDRConfiguration_LastKnownValueRow lastKnownValueRow = config.SpeechAirPDRConfiguration_LastKnownValue.Single();

                    if (!returnOSConfig)
                    {
                        // Only the copy in the returned dataset is changed. Nothing here writes
                        // back to the database.
                        lastKnownValueRow.SetOSNull();
                    }

                    if (!returnPDRConfig)
                    {
                        lastKnownValueRow.SetPDRNull();
                    }
                    return config;
                }
            }
        }

        /// <summary>
        /// Returns null while the device row's Status is 0. Otherwise it returns a stream,
        /// positioned at its start, holding the device's OS XML with the WiFi settings from the
        /// stored configuration applied.
        /// </summary>
        public static MemoryStream CreateSpeechAirOSResponse(MemoryStream sourceOutXMLBuffer)
        {
            Trace.LogEnter("SpeechAirPDRConfigurationManager", "CreateSpeechAirOSResponse");
            SpeechAirOSConfiguration speechAirOSConfiguration = new SpeechAirOSConfiguration(new SpeechAirSDKServerContext());
            // With null outputs this first pass only reads the XML into speechAirOSConfiguration,
            // which supplies the Version and Id used below.
            var speechAirOSConfigurationProcessor = new SpeechAirOSConfigurationProcessor(null, null);
            speechAirOSConfigurationProcessor.Process(speechAirOSConfiguration, sourceOutXMLBuffer);
            // Rewinds the input so the second Process pass further down reads it from its start.
            // ToArray on the next line copies the whole buffer whatever the position is.
            sourceOutXMLBuffer.Seek(0, SeekOrigin.Begin);

            // Only the OS XML is given as the last known value. The PDR part stays as stored.
            PRDM2Config serverResult = GetConfigurationForSerial(GetSpeechAirLFH(speechAirOSConfiguration), speechAirOSConfiguration.Id, sourceOutXMLBuffer.ToArray(), null);

            var serialConfigurationRow = serverResult.Configuration.Single(r => !r.IsSerialNull());
            if (serialConfigurationRow.Status == 0)
            {
                return null;
            }
            var serialPDRConfiguration = serialConfigurationRow.SpeechAirPDRConfigurationRow;
            PRDM2Config.SpeechAirPDRConfigurationRow groupPDRConfiguration = serverResult.Configuration.SingleOrDefault(r => r.IsSerialNull())?.SpeechAirPDRConfigurationRow;

            // Merges the device and group settings into the parsed OS configuration.
            // groupPDRConfiguration may be null.
            SpeechAirPDRConfigurationUpdater.Update(SpeechAirPDRConfigurationUpdater.UpdateMode.WiFi, serialPDRConfiguration, groupPDRConfiguration, speechAirOSConfiguration, null);

            var outXMLBufferStream = new MemoryStream();
            // The second pass reads the original XML again and writes the updated configuration to
            // the new stream, which is then rewound for the caller.
            speechAirOSConfigurationProcessor = new SpeechAirOSConfigurationProcessor(outXMLBufferStream, null);
            speechAirOSConfigurationProcessor.Process(speechAirOSConfiguration, sourceOutXMLBuffer);
            outXMLBufferStream.Seek(0, SeekOrigin.Begin);

            return outXMLBufferStream;
        }

        private static int GetSpeechAirLFH(SpeechAirOSConfiguration configuration)
        {
            Trace.LogEnter("SpeechAirPDRConfigurationManager", "GetSpeechAirLFH", null, configuration?.Version);
            // Compares only the first character of Version: "5.1" gives '5' < '6', so 1100, and
            // "6.0" gives 2100. An empty Version throws.
            return configuration.Version[0] < '6' ? 1100 : 2100;
        }

        /// <summary>
        /// Follows the same read, save, update and write sequence as CreateSpeechAirOSResponse, but
        /// sends the XML as the PDR last known value and sets configurationType on the processor
        /// for both passes.
        /// </summary>
        internal static MemoryStream CreateDictationRecorderResponse(MemoryStream sourceOutXMLBuffer, ConfigurationType configurationType)
        {
            Trace.LogEnter("SpeechAirPDRConfigurationManager", "CreateDictationRecorderResponse");
            ZentevikDictationRecorderConfiguration zentevikDictationRecorderConfiguration = new ZentevikDictationRecorderConfiguration(new SpeechAirSDKServerContext());
            var zentevikDictationRecorderConfigurationProcessor = new ZentevikDictationRecorderConfigurationProcessor(null) { ConfigurationType = configurationType };
            zentevikDictationRecorderConfigurationProcessor.Process(zentevikDictationRecorderConfiguration, sourceOutXMLBuffer);
            sourceOutXMLBuffer.Seek(0, SeekOrigin.Begin);

            int LFH;
            // Only SpeechAirPDR takes its LFH from the file version. The other two supported types
            // use fixed values, and any other type throws before the database is touched.
            switch (configurationType)
            {
                case ConfigurationType.SpeechAirPDR:
                    LFH = GetSpeechAirLFH(zentevikDictationRecorderConfiguration);
                    break;
                case ConfigurationType.AndroidPDR:
                    LFH = 7457;
                    break;
                case ConfigurationType.iOSPVR:
                    LFH = 7430;
                    break;
                default: throw new InvalidOperationException($"INTERNAL ERROR: unexpected configuration type {configurationType}");
            }

            // Passes null for the OS part and the XML as the PDR part, so the stored OS last known
            // value is kept.
            PRDM2Config serverResult = GetConfigurationForSerial(LFH, zentevikDictationRecorderConfiguration.Id, null, sourceOutXMLBuffer.ToArray());

            var serialConfigurationRow = serverResult.Configuration.Single(r => !r.IsSerialNull());
            if (serialConfigurationRow.Status == 0)
            {
                return null;
            }
            var serialPDRConfiguration = serialConfigurationRow.SpeechAirPDRConfigurationRow;
            PRDM2Config.SpeechAirPDRConfigurationRow groupPDRConfiguration = serverResult.Configuration.SingleOrDefault(r => r.IsSerialNull())?.SpeechAirPDRConfigurationRow;

            // Here the dictation-recorder configuration is updated and the OS configuration
            // argument is null, the reverse of the OS path.
            SpeechAirPDRConfigurationUpdater.Update(SpeechAirPDRConfigurationUpdater.UpdateMode.WiFi, serialPDRConfiguration, groupPDRConfiguration, null, zentevikDictationRecorderConfiguration);

            var outXMLBufferStream = new MemoryStream();
            // A new processor writes to the output stream. It keeps the same ConfigurationType as
            // the reading pass.
            zentevikDictationRecorderConfigurationProcessor = new ZentevikDictationRecorderConfigurationProcessor(outXMLBufferStream) { ConfigurationType = configurationType };
            zentevikDictationRecorderConfigurationProcessor.Process(zentevikDictationRecorderConfiguration, sourceOutXMLBuffer);
            outXMLBufferStream.Seek(0, SeekOrigin.Begin);

            return outXMLBufferStream;
        }

        private static int GetSpeechAirLFH(ZentevikDictationRecorderConfiguration configuration)
        {
            Trace.LogEnter("SpeechAirPDRConfigurationManager", "GetSpeechAirLFH", null, configuration?.FileVersion);
            int result;
            // "3" gives 2100 and "2" gives 1100. Any other value, including null, also gives 1100
            // and logs an error instead of failing the request.
            switch (configuration.FileVersion)
            {
                case "3":
                    result = 2100;
                    break;
                    case "2":
                    result = 1100;
                    break;
                    default:
                        result = 1100;
                        Trace.LogError("invalid FileVersion in PDRout.config, assuming LFH 1100: '"+configuration.FileVersion+"'");
                        break;
            }

            Trace.LogDebug($"PVR file version '{configuration.FileVersion}' -> LFH={result}");
            return result;
        }
    }
}
