using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Linq;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using PRDM2Config = GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using PRDM2ConfigTableAdapters = GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using Encoding = System.Text.Encoding;
using UpdateStatus = GALNENIA.RemoteDeviceManagement.Common.Device.UpdateStatus;
using System.Text.RegularExpressions;

namespace GALNENIA.RemoteDeviceManagement.Server {
    /// <summary>
    /// Deriving from MarshalByRefObject lets remote clients call this server-side instance through
    /// a proxy instead of receiving a copy. Every interface member is an explicit implementation,
    /// so code inside the class reaches them only by casting this to IManagement2, as GetServerInfo
    /// and GetConfigList do. The class has no instance fields; everything shared is static or
    /// stored in the database.
    /// </summary>
    internal class ManagementServerInterface : MarshalByRefObject, IManagement2 {
        /// <summary>
        /// The path is built under the machine-wide common application data folder, so every
        /// account the service runs under resolves the same file; DeleteLicenseKeyFileAsync is the
        /// only member here that uses it.
        /// </summary>
        private static string LicenseFilePath { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zentevik Speech", "Remote Device Manager", "IIS Web Service", "licence.data");


        /// <summary>
        /// The client version must equal Globals.ClientVersion exactly, so both older and newer
        /// clients are turned away before anything is read. The reply is a one-row dataset with the
        /// server assembly version, whether the database is configured, the startup error text when
        /// it is not, and whether one more configuration would exceed the license limit.
        /// </summary>
        ServerInfoDS IManagement2.GetServerInfo(Version clientVersion)
        {
            Trace.LogEnter("ManagementServerInterface", "GetServerInfo", null, new object[] { clientVersion });
            try {
                if(clientVersion != Globals.ClientVersion) {
                    throw new RemoteDeviceManagementClientServerVersionException();
                }

                ServerInfoDS ds = new ServerInfoDS();
                ServerInfoDS.ServerInfoRow serverInfo = ds.ServerInfo.NewServerInfoRow();
                serverInfo.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                serverInfo.DatabaseConfigured = Database.Configured;
                // The error text is copied only when the database is not configured and a startup
                // exception was recorded; in every other case DatabaseError is left unset on the
                // row.
                if(!Database.Configured && Database.DatabaseStartupError != null) {
                    serverInfo.DatabaseError = Database.DatabaseStartupError.Message;
                }

                if(Database.Configured) {
                    // The using block disposes the connection right after the count, before
                    // GetServerSettings opens a separate one of its own.
                    using(SqlConnection cn = Database.Connection) {
                        // Passing 1 asks whether one further configuration would break the limit.
                        // Example: license Expired, limit 10, ten configurations stored: 10 + 1 >
                        // 10, so the flag is true; with nine stored it is false. With any other
                        // license mode the limit is 0 and the result is always false.
                        serverInfo.ConfigurationLimitReached = IsLimitedMode(cn, null, 1);
                    }

                    // exception will be thrown if configuration is wrong
                    ((IManagement2)this).GetServerSettings();
                } else {
                    // Without a configured database no count can be read, so the flag is reported
                    // as false rather than left unset.
                    serverInfo.ConfigurationLimitReached = false;
                }

                ds.ServerInfo.AddServerInfoRow(serverInfo);
                return ds;
            } catch(Exception ex) {
                // Every member logs the exception with its own name and rethrows with a bare
                // throw, which keeps the original stack trace for the remote caller.
                Trace.LogException(ex, "ManagementServerInterface.GetServerInfo");
                throw;
            }
        }


        void IManagement2.CheckServerForUpdater(Version clientVersion)
        {
            Trace.LogEnter("ManagementServerInterface", "CheckServerForUpdater", null, new object[] { clientVersion });
            try {
                // CheckConfigured sits inside the try here, so its exception is logged before it
                // reaches the caller.
                Database.CheckConfigured();

                using(SqlConnection cn = Database.Connection) {
                    PRDM2ConfigTableAdapters.SystemInfoTableAdapter ad = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                    ad.SetConnection(cn);

                    Version minimumClientVersion = new Version(3, 7, 370, 15);
                    if(clientVersion < minimumClientVersion) {
                        throw new RemoteDeviceManagementClientServerVersionException();
                    }
                }
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.CheckServerForUpdater");
                throw;
            }
        }


        /// <summary>
        /// Loads the whole configuration picture into one dataset over a single connection:
        /// organizational units, images, firmware and Android apps with their files, configurations
        /// and their display list, each device-specific configuration table with its
        /// last-known-value table, the SpeechAir PDR child tables and templates. CheckConfigured
        /// runs before the try, so its exception reaches the caller without being logged here.
        /// </summary>
        PRDM2Config IManagement2.GetConfigList()
        {
            Trace.LogEnter("ManagementServerInterface", "GetConfigList");
            Database.CheckConfigured();
            try {
                PRDM2Config data = new PRDM2Config();
                using(SqlConnection cn = Database.Connection) {
                    PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter adOrg = new PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter();
                    adOrg.SetConnection(cn);
                    adOrg.Fill(data.OrganizationalUnit);

                    PRDM2ConfigTableAdapters.ImageWithFileTableAdapter adImage = new PRDM2ConfigTableAdapters.ImageWithFileTableAdapter();
                    adImage.SetConnection(cn);
                    adImage.Fill(data.ImageWithFile);

                    PRDM2ConfigTableAdapters.FirmwareWithFileTableAdapter adFirmware = new PRDM2ConfigTableAdapters.FirmwareWithFileTableAdapter();
                    adFirmware.SetConnection(cn);
                    adFirmware.Fill(data.FirmwareWithFile);

                    PRDM2ConfigTableAdapters.AndroidAppWithFileTableAdapter adAndroidApp = new PRDM2ConfigTableAdapters.AndroidAppWithFileTableAdapter();
                    adAndroidApp.SetConnection(cn);
                    adAndroidApp.Fill(data.AndroidAppWithFile);

                    PRDM2ConfigTableAdapters.ConfigurationTableAdapter adConfiguration = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                    adConfiguration.SetConnection(cn);
                    adConfiguration.Fill(data.Configuration);

                    PRDM2ConfigTableAdapters.ConfigurationDisplayListTableAdapter adConfigurationDisplay = new PRDM2ConfigTableAdapters.ConfigurationDisplayListTableAdapter();
                    adConfigurationDisplay.SetConnection(cn);
                    adConfigurationDisplay.Fill(data.ConfigurationDisplayList);

                    PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter adDpmConfiguration = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                    adDpmConfiguration.SetConnection(cn);
                    adDpmConfiguration.Fill(data.DPMConfiguration);

                    PRDM2ConfigTableAdapters.DPMConfiguration_LastKnownValueTableAdapter adDpmConfiguration_LastKnownValue = new PRDM2ConfigTableAdapters.DPMConfiguration_LastKnownValueTableAdapter();
                    adDpmConfiguration_LastKnownValue.SetConnection(cn);
                    adDpmConfiguration_LastKnownValue.Fill(data.DPMConfiguration_LastKnownValue);

                    PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter adDpm4Configuration = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                    adDpm4Configuration.SetConnection(cn);
                    adDpm4Configuration.Fill(data.DPM4Configuration);

                    PRDM2ConfigTableAdapters.DPM4Configuration_LastKnownValueTableAdapter adDpm4Configuration_LastKnownValue = new PRDM2ConfigTableAdapters.DPM4Configuration_LastKnownValueTableAdapter();
                    adDpm4Configuration_LastKnownValue.SetConnection(cn);
                    adDpm4Configuration_LastKnownValue.Fill(data.DPM4Configuration_LastKnownValue);

                    PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter adSmConfiguration = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                    adSmConfiguration.SetConnection(cn);
                    adSmConfiguration.Fill(data.SpeechMikeConfiguration);

                    PRDM2ConfigTableAdapters.SpeechMikeConfiguration_LastKnownValueTableAdapter adSmConfiguration_LastKnownValue = new PRDM2ConfigTableAdapters.SpeechMikeConfiguration_LastKnownValueTableAdapter();
                    adSmConfiguration_LastKnownValue.SetConnection(cn);
                    adSmConfiguration_LastKnownValue.Fill(data.SpeechMikeConfiguration_LastKnownValue);

                    PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter adFcConfiguration = new PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter();
                    adFcConfiguration.SetConnection(cn);
                    adFcConfiguration.Fill(data.FootControlConfiguration);

                    PRDM2ConfigTableAdapters.FootControlConfiguration_LastKnownValueTableAdapter adFcConfiguration_LastKnownValue = new PRDM2ConfigTableAdapters.FootControlConfiguration_LastKnownValueTableAdapter();
                    adFcConfiguration_LastKnownValue.SetConnection(cn);
                    adFcConfiguration_LastKnownValue.Fill(data.FootControlConfiguration_LastKnownValue);

                    PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter adSpeechAirPDRConfiguration = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                    adSpeechAirPDRConfiguration.SetConnection(cn);
                    adSpeechAirPDRConfiguration.Fill(data.SpeechAirPDRConfiguration);

                    PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter adSpeechAirPDRConfigurationWLAN = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter();
                    adSpeechAirPDRConfigurationWLAN.SetConnection(cn);
                    adSpeechAirPDRConfigurationWLAN.Fill(data.SpeechAirPDRConfigurationWLAN);

                    PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter adSpeechAirPDRConfigurationInstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter();
                    adSpeechAirPDRConfigurationInstallApp.SetConnection(cn);
                    adSpeechAirPDRConfigurationInstallApp.Fill(data.SpeechAirPDRConfigurationInstallApp);

                    PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter adSpeechAirPDRConfigurationUninstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter();
                    adSpeechAirPDRConfigurationUninstallApp.SetConnection(cn);
                    adSpeechAirPDRConfigurationUninstallApp.Fill(data.SpeechAirPDRConfigurationUninstallApp);

                    PRDM2ConfigTableAdapters.TemplateTableAdapter adTemplate = new PRDM2ConfigTableAdapters.TemplateTableAdapter();
                    adTemplate.SetConnection(cn);
                    adTemplate.Fill(data.Template);

                    // The WLAN table is loaded only when SecureModeEnabled is set; otherwise
                    // data.WLAN is returned empty. GetServerSettings opens its own connection,
                    // separate from cn, and Single throws if SystemInfo does not hold exactly one
                    // row.
                    if(((IManagement2)this).GetServerSettings().SystemInfo.Single().SecureModeEnabled) {
                        PRDM2ConfigTableAdapters.WLANTableAdapter adWlan = new PRDM2ConfigTableAdapters.WLANTableAdapter();
                        adWlan.SetConnection(cn);
                        adWlan.Fill(data.WLAN);
                    }
                }
                return data;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetConfigList");
                throw;
            }
        }


        /// <summary>
        /// Extracts only the changed organizational-unit rows, passes them to Database.FillIds for
        /// their Id column, and writes them in one transaction. The returned table contains just
        /// those saved rows as they stand after the update, not the unchanged ones of the caller's
        /// list.
        /// </summary>
        PRDM2Config.OrganizationalUnitDataTable IManagement2.SaveOrganizationalUnit(PRDM2Config.OrganizationalUnitDataTable orgUnitList)
        {
            Trace.LogEnter("ManagementServerInterface", "SaveOrganizationalUnit");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                PRDM2Config.OrganizationalUnitDataTable changesToSave
                    = (PRDM2Config.OrganizationalUnitDataTable)orgUnitList.GetChanges();
                if(changesToSave == null || changesToSave.Count == 0) {
                    Trace.LogInfo("ManagementServerInterface.SaveOrganizationalUnit: no changes to save");
                    throw new InvalidOperationException("INTERNAL ERROR: no changes to save");
                }

                Database.FillIds(changesToSave, "Id");

                cn = Database.Connection;
                // BeginTransaction is called straight on the connection, so Database.Connection
                // must hand back a connection that is already open.
                tran = cn.BeginTransaction();

                PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter ad = new PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave);

                tran.Commit();

                return changesToSave;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SaveOrganizationalUnit");
                // tran is still null when the failure happened before BeginTransaction, for
                // example inside GetChanges or FillIds, and is passed on as it is.
                Database.RollbackTran(tran);
                throw;
            } finally {
                // The guard keeps a failure in Database.Connection, which leaves cn null, from
                // raising a second exception here, and skips connections already closed.
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Wraps the static SaveConfiguration in its own connection and transaction, so the device
        /// tables, last-known-value tables and Configuration rows of one save are committed
        /// together or rolled back together. Callers that already hold a transaction, such as
        /// MoveConfigurationsToOrganizationalUnit, use the static overload directly.
        /// </summary>
        PRDM2Config IManagement2.SaveConfiguration(PRDM2Config changes)
        {
            Trace.LogEnter("ManagementServerInterface", "SaveConfiguration");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();
                PRDM2Config ret = SaveConfiguration(changes, cn, tran);
                tran.Commit();
                return ret;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SaveConfiguration");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Works on the copy returned by GetChanges, never on the caller's dataset, and returns
        /// that copy. For each device family with changed rows it first makes sure every
        /// Configuration row has a last-known-value row (SaveDeviceConfiguration), then writes the
        /// device rows and their last-known-value rows; Configuration rows are written last, after
        /// the license check. It never commits: cn and tran belong to the caller.
        /// </summary>
        internal static PRDM2Config SaveConfiguration(PRDM2Config changes, SqlConnection cn, SqlTransaction tran)
        {
            PRDM2Config changesToSave = (PRDM2Config)changes.GetChanges();
            // Only a dataset with no pending changes at all is rejected here; unlike
            // SaveOrganizationalUnit there is no separate check for an empty result.
            if(changesToSave == null) {
                Trace.LogError("ManagementServerInterface.SaveConfiguration: no changes to save");
                throw new InvalidOperationException("INTERNAL ERROR: no changes to save");
            }

            // Ids for last-known-value rows created during this save count down from here: the
            // first becomes -1000000000, the next -1000000001. The counter is passed by ref
            // through every SaveDeviceConfiguration call, so rows created for different device
            // families in one save never share an Id.
            int newId = -1000000000;

            // The Configuration table goes to FillIds with no relation names, while each device
            // table below passes the relations it has with Configuration and its own child tables.
            Database.FillIds(changesToSave.Configuration, "Id");

            // Device rows are written before the Configuration rows that point at them through
            // columns such as DPMConfigurationId, and their last-known-value rows follow right
            // after; the same order repeats for each device family below.
            if(changesToSave.DPMConfiguration.Count > 0) {
                SaveDeviceConfiguration(changesToSave, "DPMConfiguration", ref newId);

                PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave.DPMConfiguration);

                // The last-known-value adapter runs only when that table has rows, which includes
                // rows SaveDeviceConfiguration has just added for configurations that had none.
                if(changesToSave.DPMConfiguration_LastKnownValue.Count > 0) {
                    PRDM2ConfigTableAdapters.DPMConfiguration_LastKnownValueTableAdapter adLkv = new PRDM2ConfigTableAdapters.DPMConfiguration_LastKnownValueTableAdapter();
                    adLkv.SetConnection(cn, tran);
                    adLkv.Update(changesToSave.DPMConfiguration_LastKnownValue);
                }
            }

            if(changesToSave.DPM4Configuration.Count > 0) {
                SaveDeviceConfiguration(changesToSave, "DPM4Configuration", ref newId);

                PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave.DPM4Configuration);

                if(changesToSave.DPM4Configuration_LastKnownValue.Count > 0) {
                    PRDM2ConfigTableAdapters.DPM4Configuration_LastKnownValueTableAdapter adLkv = new PRDM2ConfigTableAdapters.DPM4Configuration_LastKnownValueTableAdapter();
                    adLkv.SetConnection(cn, tran);
                    adLkv.Update(changesToSave.DPM4Configuration_LastKnownValue);
                }
            }

            if(changesToSave.SpeechMikeConfiguration.Count > 0) {
                SaveDeviceConfiguration(changesToSave, "SpeechMikeConfiguration", ref newId);

                PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave.SpeechMikeConfiguration);

                if(changesToSave.SpeechMikeConfiguration_LastKnownValue.Count > 0) {
                    PRDM2ConfigTableAdapters.SpeechMikeConfiguration_LastKnownValueTableAdapter adLkv = new PRDM2ConfigTableAdapters.SpeechMikeConfiguration_LastKnownValueTableAdapter();
                    adLkv.SetConnection(cn, tran);
                    adLkv.Update(changesToSave.SpeechMikeConfiguration_LastKnownValue);
                }
            }

            if(changesToSave.FootControlConfiguration.Count > 0) {
                SaveDeviceConfiguration(changesToSave, "FootControlConfiguration", ref newId);

                PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave.FootControlConfiguration);

                if(changesToSave.FootControlConfiguration_LastKnownValue.Count > 0) {
                    PRDM2ConfigTableAdapters.FootControlConfiguration_LastKnownValueTableAdapter adLkv = new PRDM2ConfigTableAdapters.FootControlConfiguration_LastKnownValueTableAdapter();
                    adLkv.SetConnection(cn, tran);
                    adLkv.Update(changesToSave.FootControlConfiguration_LastKnownValue);
                }
            }

            // SpeechAir PDR rows also own WLAN, install-app and uninstall-app child rows, so those
            // three relations are passed to SaveDeviceConfiguration for Id filling, and the child
            // tables are written right after the parent rows. Unlike the last-known-value tables,
            // the child adapters are called even when their tables are empty.
            if(changesToSave.SpeechAirPDRConfiguration.Count > 0) {
                SaveDeviceConfiguration(changesToSave, "SpeechAirPDRConfiguration", ref newId, "FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration", "FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration", "FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration");

                PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave.SpeechAirPDRConfiguration);

                PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter adWlan = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter();
                adWlan.SetConnection(cn, tran);
                adWlan.Update(changesToSave.SpeechAirPDRConfigurationWLAN);

                PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter adInstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter();
                adInstallApp.SetConnection(cn, tran);
                adInstallApp.Update(changesToSave.SpeechAirPDRConfigurationInstallApp);

                PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter adUninstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter();
                adUninstallApp.SetConnection(cn, tran);
                adUninstallApp.Update(changesToSave.SpeechAirPDRConfigurationUninstallApp);

                if(changesToSave.SpeechAirPDRConfiguration_LastKnownValue.Count > 0) {
                    PRDM2ConfigTableAdapters.SpeechAirPDRConfiguration_LastKnownValueTableAdapter adLkv = new PRDM2ConfigTableAdapters.SpeechAirPDRConfiguration_LastKnownValueTableAdapter();
                    adLkv.SetConnection(cn, tran);
                    adLkv.Update(changesToSave.SpeechAirPDRConfiguration_LastKnownValue);
                }
            }


            // Configuration rows are split into deleted and other rows and stamped with one shared
            // LastModified. An added row counts toward the license limit only if it carries a
            // Login or a Serial. Example: three added rows, two with a Serial and one with
            // neither, give newConfigCount 2.
            if(changesToSave.Configuration.Count > 0) {
                int newConfigCount = 0;
                DateTime now = DateTime.Now;
                List<PRDM2Config.ConfigurationRow> deletedConfigs = new List<PRDM2Config.ConfigurationRow>();
                List<PRDM2Config.ConfigurationRow> otherConfigs = new List<PRDM2Config.ConfigurationRow>();
                foreach(PRDM2Config.ConfigurationRow configR in changesToSave.Configuration.Rows) {
                    // Deleted rows cannot be written to, so only live rows get the timestamp.
                    if(configR.RowState != DataRowState.Deleted) {
                        configR.LastModified = now;
                    }
                    if(configR.RowState == DataRowState.Added) {
                        if(!configR.IsLoginNull() || !configR.IsSerialNull()) {
                            ++newConfigCount;
                        }
                    }
                    if(configR.RowState == DataRowState.Deleted) {
                        deletedConfigs.Add(configR);
                    } else {
                        otherConfigs.Add(configR);
                    }
                }

                // The limit check runs after all device tables were already written in this
                // transaction; the exception makes the caller roll those writes back as well.
                if(IsLimitedMode(cn, tran, newConfigCount)) {
                    Trace.LogWarn("configuration limit reached in ManagementServerInterface.SaveConfiguration");
                    throw new RemoteDeviceManagementConfigurationLimitReachedException();
                }

                PRDM2ConfigTableAdapters.ConfigurationTableAdapter adc = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                adc.SetConnection(cn, tran);
                // Inserts and updates go out in one Update call and deletes in a second, later
                // call, so every Configuration delete of this save reaches the database after all
                // other Configuration changes.
                DataRow[] rows = otherConfigs.ToArray();
                adc.Update(rows);
                rows = deletedConfigs.ToArray();
                adc.Update(rows);
            }

            return changesToSave;
        }

        /// <summary>
        /// Names are derived from tableName: for "DPMConfiguration" the relation is
        /// "FK_Configuration_DPMConfiguration", the last-known-value table
        /// "DPMConfiguration_LastKnownValue" and the pointer column
        /// "DPMConfigurationLastKnownValueId". Every device row must have exactly one Configuration
        /// child; each such Configuration whose pointer is null gets a new last-known-value row
        /// with the next negative Id. Both tables are then passed to FillIds, the device table with
        /// the Configuration relation plus any additional relations.
        /// </summary>
        private static void SaveDeviceConfiguration(PRDM2Config changesToSave, string tableName, ref int newId, params string[] additionalRelationNames)
        {
            Trace.LogEnter("ManagementServerInterface", "SaveDeviceConfiguration", null, new object[] { tableName, newId });
            string configRelationName = "FK_Configuration_" + tableName;
            string lkvTableName = tableName + "_LastKnownValue";
            string lkvRowPointerName = tableName + "LastKnownValueId";
            foreach(DataRow devR in changesToSave.Tables[tableName].Rows) {
                // GetChildRows follows the relation from the device row to Configuration, so the
                // device table is the parent and the Configuration row holds the foreign key.
                PRDM2Config.ConfigurationRow[] rows = (PRDM2Config.ConfigurationRow[])devR.GetChildRows(configRelationName);
                // No Configuration row, or more than one, for a device row in the change set
                // throws and stops the whole save.
                if(rows.Length != 1) {
                    throw new InvalidOperationException(String.Format("INTERNAL ERROR: {0} row update without Configuration row", tableName));
                }
                PRDM2Config.ConfigurationRow configR = rows[0];
                if(configR.IsNull(lkvRowPointerName)) {
                    DataTable lkvTable = changesToSave.Tables[lkvTableName];
                    DataRow lkvR = lkvTable.NewRow();
                    {
                        // The decremented Id is stored on the new row and in the Configuration's
                        // pointer column, so the two rows are linked in memory before FillIds
                        // runs. Example: with newId at -1000000000 the row gets that value and
                        // newId moves on to -1000000001.
                        lkvR["Id"] = newId--;
                        lkvTable.Rows.Add(lkvR);
                        configR[lkvRowPointerName] = lkvR["Id"];
                    }
                }
            }

            // The Configuration relation always comes first, followed by any extra relations, such
            // as the three SpeechAir PDR child relations.
            List<string> relationNames = new List<string>(additionalRelationNames.Length + 1);
            relationNames.Add(configRelationName);
            relationNames.AddRange(additionalRelationNames);

            Database.FillIds(changesToSave.Tables[tableName], "Id", relationNames.ToArray());
            // The last-known-value table is passed with the Configuration relation name plus
            // "_LastKnownValue", e.g. "FK_Configuration_DPMConfiguration_LastKnownValue".
            Database.FillIds(changesToSave.Tables[lkvTableName], "Id", configRelationName + "_LastKnownValue");
        }


        /// <summary>
        /// Builds what an updater client needs for one user: SystemInfo, the configurations
        /// selected for userName (through a separate query when SecureModeEnabled is set), firmware
        /// and images with their files, the device rows those configurations reference, a
        /// ClientInfo row with the license flag, and all organizational units. updaterHelper lists
        /// entries the client already holds, with their LastModified, and is used to leave out rows
        /// the client is up to date on.
        /// </summary>
        PRDM2Config IManagement2.GetConfigurationForUpdater(string userName, PRDM2Config.UpdaterHelperDataTable updaterHelper)
        {
            Trace.LogEnter("ManagementServerInterface", "GetConfigurationForUpdater");
            Database.CheckConfigured();
            SqlConnection cn = null;
            try {
                cn = Database.Connection;
                PRDM2Config data = new PRDM2Config();

                PRDM2ConfigTableAdapters.SystemInfoTableAdapter adSysInfo = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                adSysInfo.SetConnection(cn);
                adSysInfo.Fill(data.SystemInfo);

                PRDM2ConfigTableAdapters.ConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                ad.SetConnection(cn);
                // Indexing at 0 needs SystemInfo to hold at least one row; an empty table throws
                // here.
                if(data.SystemInfo[0].SecureModeEnabled) {
                    ad.FillForUpdaterSecure(data.Configuration, userName);
                } else {
                    ad.FillForUpdater(data.Configuration, userName);
                }

                PRDM2ConfigTableAdapters.FirmwareWithFileTableAdapter adFw = new PRDM2ConfigTableAdapters.FirmwareWithFileTableAdapter();
                adFw.SetConnection(cn);
                adFw.Fill(data.FirmwareWithFile);

                PRDM2ConfigTableAdapters.ImageWithFileTableAdapter adImg = new PRDM2ConfigTableAdapters.ImageWithFileTableAdapter();
                adImg.SetConnection(cn);
                adImg.Fill(data.ImageWithFile);

                // A matching row is deleted from the reply when the client's LastModified is the
                // same or newer. Example: server row changed at 10:00 and client reports 10:05, so
                // the row is dropped; client reports 09:55, so it stays. Entries whose row is
                // found, dropped or kept, are not echoed; entries with no matching row are copied
                // into data.UpdaterHelper.
                if(updaterHelper != null) {
                    foreach(PRDM2Config.UpdaterHelperRow helper in updaterHelper.Rows) {
                        bool isNewConfig = false;
                        DataRow configRow = null;
                        // Helper types other than Configuration and FirmwareFile leave configRow
                        // null, so they are always echoed back in UpdaterHelper.
                        switch((PRDM2Config.UpdaterHelperType)helper.Type) {
                            case PRDM2Config.UpdaterHelperType.Configuration:
                                configRow = data.Configuration.FindById(helper.Id);
                                break;
                            case PRDM2Config.UpdaterHelperType.FirmwareFile:
                                configRow = data.FirmwareFile.FindById(helper.Id);
                                break;
                        }
                        if(configRow != null) {
                            if(helper.LastModified >= (DateTime)configRow["LastModified"]) {
                                configRow.Delete();
                            }
                            isNewConfig = true;
                        }
                        if(!isNewConfig) {
                            data.UpdaterHelper.AddUpdaterHelperRow(helper.Id, helper.Type, helper.LastModified);
                        }
                    }
                    // AcceptChanges turns the Delete calls into real removals and marks every row
                    // Unchanged, so the device loop below no longer sees dropped configurations
                    // and the client receives a dataset with no pending changes.
                    data.AcceptChanges();
                }

                PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter adDpm = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                adDpm.SetConnection(cn);
                // ClearBeforeFill is turned off on the four device adapters so each FillById
                // appends its row instead of replacing the rows earlier iterations loaded.
                adDpm.ClearBeforeFill = false;

                PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter adDpm4 = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                adDpm4.SetConnection(cn);
                adDpm4.ClearBeforeFill = false;

                PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter adSm = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                adSm.SetConnection(cn);
                adSm.ClearBeforeFill = false;

                PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter adFc = new PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter();
                adFc.SetConnection(cn);
                adFc.ClearBeforeFill = false;

                // Device rows are loaded only for configurations that survived the helper filter,
                // and only for the DPM, DPM4, SpeechMike and FootControl tables.
                foreach(PRDM2Config.ConfigurationRow config in data.Configuration) {
                    if(!config.IsDPMConfigurationIdNull()) {
                        adDpm.FillById(data.DPMConfiguration, config.DPMConfigurationId);
                    }
                    if(!config.IsDPM4ConfigurationIdNull()) {
                        adDpm4.FillById(data.DPM4Configuration, config.DPM4ConfigurationId);
                    }
                    if(!config.IsSpeechMikeConfigurationIdNull()) {
                        adSm.FillById(data.SpeechMikeConfiguration, config.SpeechMikeConfigurationId);
                    }
                    if(!config.IsFootControlConfigurationIdNull()) {
                        adFc.FillById(data.FootControlConfiguration, config.FootControlConfigurationId);
                    }
                }

                // The ClientInfo flag is true for every license mode except Expired.
                data.ClientInfo.AddClientInfoRow((int)ClientInformationRowID.UpdaterClient, EnterpriseLicenseManager.I.CurrentMode != LicensingMode.Expired);

                PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter adOrg = new PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter();
                adOrg.SetConnection(cn);
                adOrg.Fill(data.OrganizationalUnit);

                return data;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetConfigurationForUpdater");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// The password is cleared on the returned object before it goes back to the caller, so
        /// this call hands out the connection settings without the stored password.
        /// </summary>
        DatabaseConnectionInfo IManagement2.GetDatabaseConnectionInfo()
        {
            Trace.LogEnter("ManagementServerInterface", "GetDatabaseConnectionInfo");
            try {
                DatabaseConnectionInfo info = Database.GetConnectionInfo();
                info.Password = null;
                return info;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetDatabaseConnectionInfo");
                throw;
            }
        }


        /// <summary>
        /// Only the operation type is logged, not connectionInfo. There is no CheckConfigured call,
        /// so this member also runs while no database is configured.
        /// </summary>
        void IManagement2.SetDatabaseConnectionInfo(SetConnectionOperationType operation, DatabaseConnectionInfo connectionInfo)
        {
            Trace.LogEnter("ManagementServerInterface", "SetDatabaseConnectionInfo", null, new object[] { operation });
            try {
                Database.SetConnectionInfo(operation, connectionInfo);
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SetDatabaseConnectionInfo");
                throw;
            }
        }


        /// <summary>
        /// Receives device values from a client as LastKnownValueUploadHelper rows, each naming a
        /// device by LFH plus a serial or a login and pointing into the uploaded *_LastKnownValue
        /// tables. For each entry it creates a new Configuration with device and last-known-value
        /// rows, or updates the existing one when the upload is not older than the server's data.
        /// Everything is collected in configsToSave and written in one transaction after the
        /// license check.
        /// </summary>
        void IManagement2.UploadLastKnownValue(PRDM2Config upload)
        {
            Trace.LogEnter("ManagementServerInterface", "UploadLastKnownValue");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                // The transaction is started before the empty check; the early return leaves it
                // uncommitted, and finally closes the connection.
                tran = cn.BeginTransaction();

                if(upload.LastKnownValueUploadHelper.Count == 0) {
                    Trace.LogWarn("no last known value passed to the server");
                    return;
                }

                // New rows here get Ids counting down from -1: a first new Configuration gets -1,
                // its device and last-known-value rows -2 and -3, and the next new entry starts at
                // -4.
                int newId = -1;
                PRDM2Config configsToSave = new PRDM2Config();

                PRDM2ConfigTableAdapters.ConfigurationTableAdapter adc = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                adc.SetConnection(cn, tran);

                PRDM2ConfigTableAdapters.DPMConfiguration_LastKnownValueTableAdapter adLkvDpm = new PRDM2ConfigTableAdapters.DPMConfiguration_LastKnownValueTableAdapter();
                adLkvDpm.SetConnection(cn, tran);

                PRDM2ConfigTableAdapters.DPM4Configuration_LastKnownValueTableAdapter adLkvDpm4 = new PRDM2ConfigTableAdapters.DPM4Configuration_LastKnownValueTableAdapter();
                adLkvDpm4.SetConnection(cn, tran);

                PRDM2ConfigTableAdapters.SpeechMikeConfiguration_LastKnownValueTableAdapter adLkvSm = new PRDM2ConfigTableAdapters.SpeechMikeConfiguration_LastKnownValueTableAdapter();
                adLkvSm.SetConnection(cn, tran);

                PRDM2ConfigTableAdapters.FootControlConfiguration_LastKnownValueTableAdapter adLkvFc = new PRDM2ConfigTableAdapters.FootControlConfiguration_LastKnownValueTableAdapter();
                adLkvFc.SetConnection(cn, tran);

                PRDM2ConfigTableAdapters.SystemInfoTableAdapter adSysInfo = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                adSysInfo.SetConnection(cn, tran);

                // Indexing at 0 needs a SystemInfo row; the flag chooses the login pattern below.
                bool workstationAssignmentModeEnabled = adSysInfo.GetData()[0].WorkstationAssignmentModeEnabled;
                Trace.LogDebug("WorkstationLoginAssignmentModeEnabled = {0}", workstationAssignmentModeEnabled);
                Regex loginRegex = new Regex(workstationAssignmentModeEnabled ? @"^[^\\]+$" : @"^[^\\]+\\[^\\]+$");

                int newConfigCount = 0;
                foreach(PRDM2Config.LastKnownValueUploadHelperRow helperR in upload.LastKnownValueUploadHelper) {
                    string serial = helperR.IsSerialNull() ? null : helperR.Serial;
                    string login = helperR.IsLoginNull() ? null : helperR.Login;
                    Trace.LogInfo("processing last known value: LFH={0} serial={1} login={2}", helperR.LFH, serial, login);

                    // Entries whose login does not fit the current mode are skipped entirely; a
                    // null login is never tested, so serial-only entries always go on.
                    if(login != null && !loginRegex.IsMatch(login)) {
                        Trace.LogDebug("skipping uploaded login '{0}'", login);
                        continue;
                    }

                    PRDM2Config configCheck = new PRDM2Config();
                    // The serial is passed only when there is no login, so a login entry is
                    // matched by LFH and login and a serial entry by LFH and serial. The return
                    // value is the number of rows loaded into configCheck.
                    int configCount = adc.FillForLastKnownValueSave(configCheck.Configuration, helperR.LFH, login == null ? serial : null, login);

                    PRDM2Config.ConfigurationRow configR = null;
                    // The count is only tested against 0; when several rows match, only
                    // configCheck.Configuration[0] is used below.
                    if(configCount == 0) { // not exists => create new definition
                        ++newConfigCount;

                        // create complete new configuration
                        Trace.LogInfo("adding new configuration: LFH={0} serial={1} login={2}", helperR.LFH, serial, login);
                        configR = configsToSave.Configuration.NewConfigurationRow();
                        configR.Id = newId--;
                        configR.LFH = helperR.LFH;
                        configR.Serial = serial;
                        configR.Login = login;
                        configR.Status = (int)ConfigurationState.New;
                        configR.LastModified = DateTime.Now;
                        configsToSave.Configuration.AddConfigurationRow(configR);

                        // Device rows are created per family; a type not listed in this switch,
                        // such as SpeechAir, gets a Configuration row only, with no device or
                        // last-known-value rows.
                        DeviceType deviceType = DeviceInfo.GetDeviceType(configR.LFH);
                        switch(deviceType) {
                            case DeviceType.DPM3: {
                                    DataRow lkvR = CreateConfigRows(configsToSave, configR, "DPMConfiguration", ref newId);
                                    CopyLastKnownValues(upload, helperR, lkvR, "DPMConfiguration");
                                    break;
                                }
                            case DeviceType.DPM4: {
                                    DataRow lkvR = CreateConfigRows(configsToSave, configR, "DPM4Configuration", ref newId);
                                    CopyLastKnownValues(upload, helperR, lkvR, "DPM4Configuration");
                                    break;
                                }
                            case DeviceType.SpeechMikeII:
                            case DeviceType.SpeechMike3:
                            case DeviceType.SpeechMikeAir:
                            case DeviceType.SpeechMikePremium:
                            case DeviceType.SpeechMikePremiumAir:
                            case DeviceType.SpeechOne: {
                                    DataRow lkvR = CreateConfigRows(configsToSave, configR, "SpeechMikeConfiguration", ref newId);
                                    CopyLastKnownValues(upload, helperR, lkvR, "SpeechMikeConfiguration");
                                    break;
                                }
                            case DeviceType.FootControl: {
                                    DataRow lkvR = CreateConfigRows(configsToSave, configR, "FootControlConfiguration", ref newId);
                                    CopyLastKnownValues(upload, helperR, lkvR, "FootControlConfiguration");
                                    break;
                                }
                        }
                    } else { // exists => update dynamic data (but only if there is no newer config on the server)
                        Trace.LogInfo("found existing configuration: LFH={0} serial={1} login={2}", helperR.LFH, serial, login);
                        // An existing configuration is changed only when the server has no
                        // LastConnectedTime yet or the upload is at least as recent. Example:
                        // server 12:00 and upload 11:59, skipped; upload 12:00, applied.
                        if(configCheck.Configuration[0].IsLastConnectedTimeNull() || configCheck.Configuration[0].LastConnectedTime <= helperR.LastConnectedTime) {
                            Trace.LogInfo("updating existing configuration: LFH={0} serial={1} login={2}", helperR.LFH, serial, login);
                            // Merge copies the found row into configsToSave in its Unchanged
                            // state, so the edits below mark it Modified and the Configuration
                            // adapter issues an update, not an insert. FindById then returns that
                            // merged copy, not the row in configCheck.
                            configsToSave.Configuration.Merge(configCheck.Configuration);
                            configR = configsToSave.Configuration.FindById(configCheck.Configuration[0].Id);
                            if(login != null) {
                                configR.Serial = serial; // update serial for login based configurations
                            }

                            DataRow lkvR = null;
                            // The existing last-known-value row is loaded by the pointer stored on
                            // the configuration, reached through the typed parent-row property,
                            // and overwritten with the uploaded values; the cases match the
                            // creation switch above.
                            switch(DeviceInfo.GetDeviceType(configR.LFH)) {
                                case DeviceType.DPM3:
                                    adLkvDpm.FillById(configsToSave.DPMConfiguration_LastKnownValue, configR.DPMConfigurationLastKnownValueId);
                                    lkvR = configR.DPMConfiguration_LastKnownValueRow;
                                    CopyLastKnownValues(upload, helperR, lkvR, "DPMConfiguration");
                                    break;
                                case DeviceType.DPM4:
                                    adLkvDpm4.FillById(configsToSave.DPM4Configuration_LastKnownValue, configR.DPM4ConfigurationLastKnownValueId);
                                    lkvR = configR.DPM4Configuration_LastKnownValueRow;
                                    CopyLastKnownValues(upload, helperR, lkvR, "DPM4Configuration");
                                    break;
                                case DeviceType.SpeechMikeII:
                                case DeviceType.SpeechMike3:
                                case DeviceType.SpeechMikeAir:
                                case DeviceType.SpeechMikePremium:
                                case DeviceType.SpeechMikePremiumAir:
                                case DeviceType.SpeechOne:
                                    adLkvSm.FillById(configsToSave.SpeechMikeConfiguration_LastKnownValue, configR.SpeechMikeConfigurationLastKnownValueId);
                                    lkvR = configR.SpeechMikeConfiguration_LastKnownValueRow;
                                    CopyLastKnownValues(upload, helperR, lkvR, "SpeechMikeConfiguration");
                                    break;
                                case DeviceType.FootControl:
                                    adLkvFc.FillById(configsToSave.FootControlConfiguration_LastKnownValue, configR.FootControlConfigurationLastKnownValueId);
                                    lkvR = configR.FootControlConfiguration_LastKnownValueRow;
                                    CopyLastKnownValues(upload, helperR, lkvR, "FootControlConfiguration");
                                    break;
                            }
                        } else {
                            Trace.LogInfo("skipping updating existing configuration: LFH={0} serial={1} login={2}", helperR.LFH, serial, login);
                            continue;
                        }
                    }

                    // These fields are set for new and updated configurations alike; skipped
                    // entries continued earlier and never reach here.
                    configR.LastConnectedTime = helperR.LastConnectedTime;
                    configR.LastConnectedComputer = helperR.LastConnectedComputer;
                    if(!helperR.IsUpdateStatusNull()) {
                        configR.UpdateStatus = helperR.UpdateStatus;
                    }
                    // A firmware report of Successful replaces the stored UpdateStatus only while
                    // it is UpdateInProgress, and this runs after the uploaded UpdateStatus was
                    // applied. Example: status UpdateInProgress and firmware status Successful, so
                    // UpdateStatus becomes Successful.
                    if(!helperR.IsFirmwareUpdateStatusNull() && !configR.IsUpdateStatusNull()
                        && helperR.FirmwareUpdateStatus == (int)UpdateStatus.Successful && configR.UpdateStatus == (int)UpdateStatus.UpdateInProgress) {
                        configR.UpdateStatus = helperR.FirmwareUpdateStatus;
                    }
                }

                // Only configurations created in this call count; uploads that merely update
                // existing rows never hit the limit.
                if(IsLimitedMode(cn, tran, newConfigCount)) {
                    Trace.LogWarn("configuration limit reached in ManagementServerInterface.UploadLastKnownValue");
                    throw new RemoteDeviceManagementConfigurationLimitReachedException();
                }

                // Configuration Ids are filled first, then each device and last-known-value table
                // gets FillIds with its Configuration relation just before its adapter writes it.
                Database.FillIds(configsToSave.Configuration, "Id");

                if(configsToSave.DPMConfiguration.Count > 0) {
                    Trace.LogInfo("saving changes to DPMConfiguration");
                    Database.FillIds(configsToSave.DPMConfiguration, "Id", "FK_Configuration_DPMConfiguration");

                    PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                    ad.SetConnection(cn, tran);
                    ad.Update(configsToSave.DPMConfiguration);
                }
                if(configsToSave.DPMConfiguration_LastKnownValue.Count > 0) {
                    Trace.LogInfo("saving changes to DPMConfiguration_LastKnownValue");
                    Database.FillIds(configsToSave.DPMConfiguration_LastKnownValue, "Id", "FK_Configuration_DPMConfiguration_LastKnownValue");

                    // adLkvDpm is the adapter created earlier, already bound to cn and tran, and
                    // also the one that loaded the existing rows being updated.
                    adLkvDpm.Update(configsToSave.DPMConfiguration_LastKnownValue);
                }

                if(configsToSave.DPM4Configuration.Count > 0) {
                    Trace.LogInfo("saving changes to DPM4Configuration");
                    Database.FillIds(configsToSave.DPM4Configuration, "Id", "FK_Configuration_DPM4Configuration");

                    PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                    ad.SetConnection(cn, tran);
                    ad.Update(configsToSave.DPM4Configuration);
                }
                if(configsToSave.DPM4Configuration_LastKnownValue.Count > 0) {
                    Trace.LogInfo("saving changes to DPM4Configuration_LastKnownValue");
                    Database.FillIds(configsToSave.DPM4Configuration_LastKnownValue, "Id", "FK_Configuration_DPM4Configuration_LastKnownValue");

                    adLkvDpm4.Update(configsToSave.DPM4Configuration_LastKnownValue);
                }

                if(configsToSave.SpeechMikeConfiguration.Count > 0) {
                    Trace.LogInfo("saving changes to SpeechMikeConfiguration");
                    Database.FillIds(configsToSave.SpeechMikeConfiguration, "Id", "FK_Configuration_SpeechMikeConfiguration");

                    PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                    ad.SetConnection(cn, tran);
                    ad.Update(configsToSave.SpeechMikeConfiguration);
                }
                if(configsToSave.SpeechMikeConfiguration_LastKnownValue.Count > 0) {
                    Trace.LogInfo("saving changes to SpeechMikeConfiguration_LastKnownValue");
                    Database.FillIds(configsToSave.SpeechMikeConfiguration_LastKnownValue, "Id", "FK_Configuration_SpeechMikeConfiguration_LastKnownValue");

                    adLkvSm.Update(configsToSave.SpeechMikeConfiguration_LastKnownValue);
                }

                if(configsToSave.FootControlConfiguration.Count > 0) {
                    Trace.LogInfo("saving changes to FootControlConfiguration");
                    Database.FillIds(configsToSave.FootControlConfiguration, "Id", "FK_Configuration_FootControlConfiguration");

                    PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter();
                    ad.SetConnection(cn, tran);
                    ad.Update(configsToSave.FootControlConfiguration);
                }
                if(configsToSave.FootControlConfiguration_LastKnownValue.Count > 0) {
                    Trace.LogInfo("saving changes to FootControlConfiguration_LastKnownValue");
                    Database.FillIds(configsToSave.FootControlConfiguration_LastKnownValue, "Id", "FK_Configuration_FootControlConfiguration_LastKnownValue");

                    adLkvFc.Update(configsToSave.FootControlConfiguration_LastKnownValue);
                }

                if(configsToSave.Configuration.Count > 0) {
                    Trace.LogInfo("saving changes to Configuration");
                    // Configuration is written last, after the device and last-known-value rows
                    // its pointer columns refer to.
                    adc.Update(configsToSave.Configuration);
                }

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.UploadLastKnownValue");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Copies a whole uploaded last-known-value row onto a server row of the same table, then
        /// restores the server row's own Id. The uploaded row is found by primary key through the
        /// helper's "&lt;tableName&gt;LastKnownValueId" column; a null pointer or a missing row
        /// only logs and leaves the server row as it was.
        /// </summary>
        private static void CopyLastKnownValues(PRDM2Config upload, PRDM2Config.LastKnownValueUploadHelperRow uploadHelperR, DataRow lastKnownValueR, string tableName)
        {
            Trace.LogEnter("ManagementServerInterface", "CopyLastKnownValues");
            if(!uploadHelperR.IsNull(tableName + "LastKnownValueId")) {
                object serverId = lastKnownValueR["Id"];
                object uploadId = uploadHelperR[tableName + "LastKnownValueId"];
                DataRow lastKnownValueUploadR = upload.Tables[tableName + "_LastKnownValue"].Rows.Find(uploadId);
                if(lastKnownValueUploadR != null) {
                    // ItemArray assignment copies every column by position, so both rows must
                    // share the table's column layout; the uploaded Id comes along and is put back
                    // on the next line.
                    lastKnownValueR.ItemArray = lastKnownValueUploadR.ItemArray;
                    lastKnownValueR["Id"] = serverId;
                    Trace.LogInfo("last known value copied", tableName);
                } else {
                    Trace.LogError("last known value not found in uploaded data: lastKnownValueId={0}", uploadId);
                }
            } else {
                Trace.LogInfo("{0}LastKnownValueId is null", tableName);
            }
        }

        /// <summary>
        /// Adds one device row and one last-known-value row for a new Configuration and links both
        /// by setting "&lt;tableName&gt;Id" and "&lt;tableName&gt;LastKnownValueId" on it. Each row
        /// takes the next value of newId: with newId at -2, the device row gets -2, the
        /// last-known-value row -3, and newId ends at -4. The last-known-value row is returned so
        /// the caller can fill it.
        /// </summary>
        private DataRow CreateConfigRows(PRDM2Config changesToSave, PRDM2Config.ConfigurationRow configR, string tableName, ref int newId)
        {
            Trace.LogEnter("ManagementServerInterface", "CreateConfigRows", null, new object[] { tableName, newId });
            DataRow targetR = changesToSave.Tables[tableName].NewRow();
            {
                targetR["Id"] = newId--;
                changesToSave.Tables[tableName].Rows.Add(targetR);
                configR[tableName + "Id"] = targetR["Id"];
            }

            DataRow lkvR = changesToSave.Tables[tableName + "_LastKnownValue"].NewRow();
            {
                lkvR["Id"] = newId--;
                changesToSave.Tables[tableName + "_LastKnownValue"].Rows.Add(lkvR);
                configR[tableName + "LastKnownValueId"] = lkvR["Id"];
            }
            return lkvR;
        }


        /// <summary>
        /// Returns a dataset that holds only the SystemInfo table, loaded over a short-lived
        /// connection. Other members call it through the interface to read SecureModeEnabled, and
        /// GetServerInfo uses it to check that the database can be read.
        /// </summary>
        PRDM2Config IManagement2.GetServerSettings()
        {
            Trace.LogEnter("ManagementServerInterface", "GetServerSettings");
            Database.CheckConfigured();
            SqlConnection cn = null;
            try {
                cn = Database.Connection;
                PRDM2ConfigTableAdapters.SystemInfoTableAdapter ad = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                ad.SetConnection(cn);

                PRDM2Config data = new PRDM2Config();
                ad.Fill(data.SystemInfo);

                return data;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetServerSettings");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Reads the current SystemInfo row inside the transaction and copies only the fields of
        /// the chosen mode from the client's row, so fields of other modes stay as stored. Example:
        /// mode AuthorPINLinking changes AuthorPINLinkingMode and leaves RefreshPeriod untouched
        /// even if the client sent a different value. Both cur and data are indexed at row 0, so
        /// each must hold a row.
        /// </summary>
        void IManagement2.SetServerSettings(PRDM2Config data, SetServerSettingsMode mode)
        {
            Trace.LogEnter("ManagementServerInterface", "SetServerSettings");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();

                PRDM2ConfigTableAdapters.SystemInfoTableAdapter ad = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                ad.SetConnection(cn, tran);
                PRDM2Config cur = new PRDM2Config();
                ad.Fill(cur.SystemInfo);

                switch(mode) {
                    case SetServerSettingsMode.Complete:
                        cur.SystemInfo[0].RefreshPeriod = data.SystemInfo[0].RefreshPeriod;
                        cur.SystemInfo[0].SecureModeEnabled = data.SystemInfo[0].SecureModeEnabled;
                        cur.SystemInfo[0].ADImportKeyword1TextMode = data.SystemInfo[0].ADImportKeyword1TextMode;
                        break;
                    case SetServerSettingsMode.AuthorPINLinking:
                        cur.SystemInfo[0].AuthorPINLinkingMode = data.SystemInfo[0].AuthorPINLinkingMode;
                        break;
                    case SetServerSettingsMode.KeywordListDistribution:
                        cur.SystemInfo[0].KeywordListDistributionMode = data.SystemInfo[0].KeywordListDistributionMode;
                        // Null is tested first and carried over with SetKeywordListPathNull, so a
                        // path cleared by the client is stored as null.
                        if(data.SystemInfo[0].IsKeywordListPathNull()) {
                            cur.SystemInfo[0].SetKeywordListPathNull();
                        } else {
                            cur.SystemInfo[0].KeywordListPath = data.SystemInfo[0].KeywordListPath;
                        }
                        break;
                    case SetServerSettingsMode.LANAdapterExport:
                        if(data.SystemInfo[0].IsLANAdapterExportPathNull()) {
                            cur.SystemInfo[0].SetLANAdapterExportPathNull();
                        } else {
                            cur.SystemInfo[0].LANAdapterExportPath = data.SystemInfo[0].LANAdapterExportPath;
                        }
                        break;
                    // An undefined mode throws before any write, and the catch rolls the
                    // transaction back.
                    default:
                        throw new InvalidOperationException("INTERNAL ERROR: unknown mode in SetServerSettings");
                }

                ad.Update(cur.SystemInfo);
                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SetServerSettings");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Saves changed firmware file rows in one transaction, stamping LastModified on live rows
        /// first. After the commit the FirmwareFile column is set to null on every saved live row
        /// of the returned copy; deleted rows stay in the returned table as deleted.
        /// </summary>
        PRDM2Config IManagement2.SaveFirmwareFile(PRDM2Config changes)
        {
            Trace.LogEnter("ManagementServerInterface", "SaveFirmwareFile");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();

                PRDM2Config changesToSave = (PRDM2Config)changes.GetChanges();
                if(changesToSave == null) {
                    Trace.LogError("ManagementServerInterface.SaveFirmwareFile: no changes to save");
                    throw new InvalidOperationException("INTERNAL ERROR: no changes to save");
                }

                // Ids are filled before the timestamp loop and the adapter write, so inserted rows
                // already carry their Ids.
                Database.FillIds(changesToSave.FirmwareFile, "Id");

                DateTime now = DateTime.Now;
                foreach(PRDM2Config.FirmwareFileRow firmware in changesToSave.FirmwareFile) {
                    if(firmware.RowState != DataRowState.Deleted) {
                        firmware.LastModified = now;
                    }
                }

                Trace.LogInfo("ManagementServerInterface.SaveFirmwareFile: changesToSave.FirmwareFile.Count={0}", changesToSave.FirmwareFile.Count);
                PRDM2ConfigTableAdapters.FirmwareFileTableAdapter ad = new PRDM2ConfigTableAdapters.FirmwareFileTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave.FirmwareFile);

                tran.Commit();

                Trace.LogInfo("ManagementServerInterface.SaveFirmwareFile: changesToSave.FirmwareFile.Count={0}", changesToSave.FirmwareFile.Count);
                // The column is cleared only after Commit, so the stored rows keep their content;
                // the change leaves the returned rows in a modified state, which the caller
                // receives as is.
                foreach(PRDM2Config.FirmwareFileRow firmware in changesToSave.FirmwareFile) {
                    if(firmware.RowState != DataRowState.Deleted) {
                        firmware.SetFirmwareFileNull(); // already saved, no need to return
                        Trace.LogInfo("ManagementServerInterface.SaveFirmwareFile: saved Id={0}, Version={1}, FileName={2}", firmware.Id, firmware.Version, firmware.FileName);
                    }
                }

                Trace.LogInfo("ManagementServerInterface.SaveFirmwareFile: changesToSave.FirmwareFile.Count={0}", changesToSave.FirmwareFile.Count);
                return changesToSave;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SaveFirmwareFile");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Loads every configuration and every device row of the family chosen by deviceType,
        /// assigns or clears FirmwareId through SetToAllConfigurationsInTable, then writes the
        /// device table and Configuration back. Unknown firmware types throw before any write.
        /// </summary>
        void IManagement2.SetFirmwareFileToAllDevices(FirmwareFileDeviceType deviceType, int newFirmwareId)
        {
            Trace.LogEnter("ManagementServerInterface", "SetFirmwareFileToAllDevices", null, new object[] { deviceType, newFirmwareId });
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                // Serializable isolation keeps the rows read here from being changed by other
                // transactions until commit, since whole tables are read, edited in memory and
                // written back.
                tran = cn.BeginTransaction(IsolationLevel.Serializable);

                PRDM2Config changes = new PRDM2Config();
                PRDM2ConfigTableAdapters.ConfigurationTableAdapter adc = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                adc.SetConnection(cn, tran);
                adc.Fill(changes.Configuration);

                Trace.LogInfo("reading configurations");
                switch(deviceType) {
                    case FirmwareFileDeviceType.DPM3: {
                            PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Fill(changes.DPMConfiguration);
                            SetToAllConfigurationsInTable(deviceType, newFirmwareId, changes.Configuration, changes.Configuration.DPMConfigurationIdColumn.ColumnName, changes.DPMConfiguration);
                            ad.Update(changes.DPMConfiguration);
                            break;
                        }
                    case FirmwareFileDeviceType.DPM4: {
                            PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Fill(changes.DPM4Configuration);
                            SetToAllConfigurationsInTable(deviceType, newFirmwareId, changes.Configuration, changes.Configuration.DPM4ConfigurationIdColumn.ColumnName, changes.DPM4Configuration);
                            ad.Update(changes.DPM4Configuration);
                            break;
                        }
                    // All SpeechMike-family firmware types share SpeechMikeConfiguration;
                    // SetToAllConfigurationsInTable then keeps only rows whose device type fits
                    // the firmware type.
                    case FirmwareFileDeviceType.SpeechMikeAir:
                    case FirmwareFileDeviceType.SpeechMike3:
                    case FirmwareFileDeviceType.CombineSpeechMike3SpeechMikePremium:
                    case FirmwareFileDeviceType.SpeechMikePremiumII:
                    case FirmwareFileDeviceType.SpeechMikePremiumAir:
                    case FirmwareFileDeviceType.SpeechOne: {
                            PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Fill(changes.SpeechMikeConfiguration);
                            SetToAllConfigurationsInTable(deviceType, newFirmwareId, changes.Configuration, changes.Configuration.SpeechMikeConfigurationIdColumn.ColumnName, changes.SpeechMikeConfiguration);
                            ad.Update(changes.SpeechMikeConfiguration);
                            break;
                        }
                    case FirmwareFileDeviceType.SpeechAir: {
                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Fill(changes.SpeechAirPDRConfiguration);
                            SetToAllConfigurationsInTable(deviceType, newFirmwareId, changes.Configuration, changes.Configuration.SpeechAirPDRConfigurationIdColumn.ColumnName, changes.SpeechAirPDRConfiguration);
                            ad.Update(changes.SpeechAirPDRConfiguration);
                            break;
                        }
                    default:
                        throw new InvalidOperationException("INTERNAL ERROR: unknown firmware type in SetFirmwareFileToAllDevices");
                }

                // Configuration rows are saved after the device rows and carry the LastModified
                // stamps set for each changed device row.
                adc.Update(changes.Configuration);

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SetFirmwareFileToAllDevices");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// For each device row, finds the Configuration pointing at it through
        /// DeviceConfigForeignKey; rows without one, or not Confirmed, are skipped. The device type
        /// from LFH must fit the firmware type: mismatches are skipped, except for DPM types, where
        /// they throw and abort everything. Matching rows get newFirmwareId or have FirmwareId
        /// cleared, and LastModified is stamped only when the value really changes.
        /// </summary>
        private static void SetToAllConfigurationsInTable(FirmwareFileDeviceType firmwareFileDeviceType, int newFirmwareId, PRDM2Config.ConfigurationDataTable configurationTable, string DeviceConfigForeignKey, DataTable deviceConfigurationTable)
        {
            Trace.LogEnter("ManagementServerInterface", "SetToAllConfigurationsInTable", null, new object[] { firmwareFileDeviceType, newFirmwareId, DeviceConfigForeignKey });
            DateTime now = DateTime.Now;
            Trace.LogInfo("processing configurations");
            foreach(DataRow deviceConfigurationR in deviceConfigurationTable.Rows) {
                // The filter joins the column name and the device Id, e.g.
                // "DPMConfigurationId=42"; SingleOrDefault throws if two configurations point at
                // the same device row.
                PRDM2Config.ConfigurationRow configR = (PRDM2Config.ConfigurationRow)configurationTable.Select(DeviceConfigForeignKey + "=" + deviceConfigurationR["Id"]).SingleOrDefault();
                if(configR == null || configR.Status != (int)ConfigurationState.Confirmed) {
                    continue;
                }

                switch(DeviceInfo.GetDeviceType(configR.LFH)) {
                    case DeviceType.DPM3:
                        // A DPM or DPM4 configuration meeting a firmware of another type throws
                        // and aborts the whole operation, whereas the cases below only skip
                        // mismatches.
                        if(firmwareFileDeviceType != FirmwareFileDeviceType.DPM3) {
                            throw new InvalidOperationException("DPM configurations can only have DPM FW");
                        }
                        break;
                    case DeviceType.DPM4:
                        if(firmwareFileDeviceType != FirmwareFileDeviceType.DPM4) {
                            throw new InvalidOperationException("DPM configurations can only have DPM FW");
                        }
                        break;
                    case DeviceType.SpeechMike3:
                        if(firmwareFileDeviceType != FirmwareFileDeviceType.SpeechMike3 && firmwareFileDeviceType != FirmwareFileDeviceType.CombineSpeechMike3SpeechMikePremium) {
                            continue;
                        }
                        break;
                    case DeviceType.SpeechMikeAir:
                        if(firmwareFileDeviceType != FirmwareFileDeviceType.SpeechMikeAir) {
                            continue;
                        }
                        break;
                    case DeviceType.SpeechMikePremium:
                        // A SpeechMikePremium takes SpeechMikePremiumII firmware when
                        // IsSpeechMikePremiumII is true for its LFH, and otherwise only the
                        // combined SpeechMike3/Premium firmware.
                        if(firmwareFileDeviceType != (DeviceInfo.IsSpeechMikePremiumII(configR.LFH) ? FirmwareFileDeviceType.SpeechMikePremiumII : FirmwareFileDeviceType.CombineSpeechMike3SpeechMikePremium)) {
                            continue;
                        }
                        break;
                    case DeviceType.SpeechAir:
                        if(firmwareFileDeviceType != FirmwareFileDeviceType.SpeechAir) {
                            continue;
                        }
                        break;
                    case DeviceType.SpeechMikePremiumAir:
                        if(firmwareFileDeviceType != FirmwareFileDeviceType.SpeechMikePremiumAir) {
                            continue;
                        }
                        break;
                    case DeviceType.SpeechOne:
                        if(firmwareFileDeviceType != FirmwareFileDeviceType.SpeechOne) {
                            continue;
                        }
                        break;
                    // Device types without a case, such as FootControl or SpeechMikeII, are never
                    // changed.
                    default:
                        continue;
                }

                // isConfigToSet is true when the configuration has neither Serial nor Login, or
                // has no organizational unit. Examples: Serial set and no unit, true; Serial set
                // and unit 5, false, so its FirmwareId is cleared; no Serial or Login and unit 5,
                // true.
                bool isConfigToSet = !(!configR.IsSerialNull() || !configR.IsLoginNull()) || configR.IsOrganizationalUnitIdNull();
                Trace.LogInfo("processing configuration: Configuration.Id={0}, DeviceConfiguration.Id={1}, isConfigToSet={2}", configR.Id, deviceConfigurationR["Id"], isConfigToSet);
                if(isConfigToSet) {
                    // Comparing first leaves rows that already have this firmware untouched, so
                    // they keep their LastModified and are not written by the adapter Update.
                    if(deviceConfigurationR.IsNull("FirmwareId") || (int)deviceConfigurationR["FirmwareId"] != newFirmwareId) {
                        configR.LastModified = now;
                        deviceConfigurationR["FirmwareId"] = newFirmwareId;
                    }
                } else {
                    if(!deviceConfigurationR.IsNull("FirmwareId")) {
                        configR.LastModified = now;
                        deviceConfigurationR["FirmwareId"] = DBNull.Value;
                    }
                }
            }
        }


        /// <summary>
        /// Returns a new AesManaged set to CBC mode with PKCS7 padding; the caller owns the
        /// instance and is responsible for disposing it.
        /// </summary>
        internal static AesManaged GetConfigurationFileEncryptionAlgorithm()
        {
            AesManaged alg = new AesManaged();
            alg.Key = new byte[32];
            alg.IV = new byte[16];
            alg.Mode = CipherMode.CBC;
            alg.Padding = PaddingMode.PKCS7;
            return alg;
        }


        /// <summary>
        /// Always throws InvalidOperationException, so no license key can be set through this
        /// member.
        /// </summary>
        bool IManagement2.SetLicenseKey(string newLicenseKey)
        {
            Trace.LogEnter("ManagementServerInterface", "SetLicenseKey");

            throw new InvalidOperationException("INTERNAL ERROR: old SetLicenseKey called");
        }

        /// <summary>Delete the license key file in asynchronous mode.</summary>
        /// <returns>The task of deleting the key file.</returns>
        public static Task DeleteLicenseKeyFileAsync()
        {
            // Runs on the thread pool and swallows any error from the check or the delete, so the
            // returned task always completes successfully whether or not the file was removed.
            return Task.Run(() => {
                try {
                    if(File.Exists(LicenseFilePath)) {
                        File.Delete(LicenseFilePath);
                    }
                } catch(Exception) {
                }
            });
        }


        /// <summary>
        /// Reports the current limit and configuration count to the client over a fresh connection
        /// and no transaction; a limit of 0 means no limit applies.
        /// </summary>
        void IManagement2.CheckNumberOfConfigurations(out int limit, out int current)
        {
            Trace.LogEnter("ManagementServerInterface", "CheckNumberOfConfigurations");
            SqlConnection cn = null;
            try {
                cn = Database.Connection;
                GetNumberOfConfigurations(cn, null, out limit, out current);
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.CheckNumberOfConfigurations");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Accepts a null tran for reads outside a transaction, as CheckNumberOfConfigurations and
        /// IsLimitedMode called from GetServerInfo do; inside a save it runs on the caller's
        /// transaction so the count sees that transaction's own writes.
        /// </summary>
        private static void GetNumberOfConfigurations(SqlConnection cn, SqlTransaction tran, out int limit, out int current)
        {
            Trace.LogEnter("ManagementServerInterface", "GetNumberOfConfigurations");
            try {
                // The limit is 10 while the license mode is Expired and 0 otherwise; IsLimitedMode
                // treats 0 as no limit.
                limit = EnterpriseLicenseManager.I.CurrentMode == LicensingMode.Expired ? 10 : 0;

                current = -1;
                PRDM2ConfigTableAdapters.ConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                ad.SetConnection(cn, tran);
                // The adapter's scalar count is cast to int; both numbers are logged before
                // returning.
                current = (int)ad.GetConfigurationCount();
                Trace.LogInfo("ManagementServerInterface.GetNumberOfConfigurations/limit={0};current={1}", limit, current);
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetNumberOfConfigurations");
                throw;
            }
        }

        /// <summary>
        /// Returns true only when newConfigCount is positive, a limit is in force and the stored
        /// count plus the new ones exceeds it. With limit 10: current 8 and 2 new gives 10,
        /// allowed; current 8 and 3 new gives 11, limited. With newConfigCount 0 or below no query
        /// runs at all.
        /// </summary>
        internal static bool IsLimitedMode(SqlConnection cn, SqlTransaction tran, int newConfigCount)
        {
            bool ret;
            if(newConfigCount > 0) {
                int limit;
                int current;
                ManagementServerInterface.GetNumberOfConfigurations(cn, tran, out limit, out current);
                ret = limit > 0 && newConfigCount > 0 && current + newConfigCount > limit;
            } else {
                ret = false;
            }
            return ret;
        }


        /// <summary>
        /// Loads the display-list row of one configuration Id into an otherwise empty dataset; an
        /// unknown Id gives an empty table rather than an error.
        /// </summary>
        PRDM2Config IManagement2.GetConfigurationDisplayRow(int configurationId)
        {
            Trace.LogEnter("ManagementServerInterface", "GetConfigList");

            Database.CheckConfigured();
            try {
                PRDM2Config data = new PRDM2Config();

                using(SqlConnection cn = Database.Connection) {
                    PRDM2ConfigTableAdapters.ConfigurationDisplayListTableAdapter adConfigurationDisplay = new PRDM2ConfigTableAdapters.ConfigurationDisplayListTableAdapter();
                    adConfigurationDisplay.SetConnection(cn);
                    adConfigurationDisplay.FillById(data.ConfigurationDisplayList, configurationId);
                }

                return data;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetConfigList");
                throw;
            }
        }


        /// <summary>
        /// Returns the linking rows of one organizational unit as a standalone table; an unknown
        /// unit gives an empty table.
        /// </summary>
        PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable IManagement2.GetOrganizationalUnitAuthorPINLinking(int organizationalUnitId)
        {
            Trace.LogEnter("ManagementServerInterface", "GetOrganizationalUnitAuthorPINLinking");
            Database.CheckConfigured();
            SqlConnection cn = null;
            try {
                PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable linkingList = new PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable();
                cn = Database.Connection;
                PRDM2ConfigTableAdapters.OrganizationalUnit_AuthorPINLinkingTableAdapter ad = new PRDM2ConfigTableAdapters.OrganizationalUnit_AuthorPINLinkingTableAdapter();
                ad.SetConnection(cn);
                ad.FillByOrganizationalUnitId(linkingList, organizationalUnitId);
                return linkingList;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetOrganizationalUnitAuthorPINLinking");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Stores the author/PIN links twice in one transaction: as a CSV blob on the
        /// organizational unit row, built from the full linkingList, and as individual rows written
        /// from its changes. The unit must exist, since Single throws otherwise and everything
        /// rolls back.
        /// </summary>
        void IManagement2.SaveOrganizationalUnitAuthorPINLinking(int organizationalUnitId, PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable linkingList)
        {
            Trace.LogEnter("ManagementServerInterface", "SaveOrganizationalUnitAuthorPINLinking");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable changesToSave
                    = (PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable)linkingList.GetChanges();
                if(changesToSave == null || changesToSave.Count == 0) {
                    Trace.LogInfo("ManagementServerInterface.SaveOrganizationalUnitAuthorPINLinking: no changes to save");
                    throw new InvalidOperationException("INTERNAL ERROR: no changes to save");
                }

                cn = Database.Connection;
                tran = cn.BeginTransaction();

                PRDM2Config data = new PRDM2Config();
                PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter adOrganizationalUnit = new PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter();
                adOrganizationalUnit.SetConnection(cn, tran);
                adOrganizationalUnit.FillById(data.OrganizationalUnit, organizationalUnitId);
                // The CSV is built from the whole list, not from changesToSave, so it holds every
                // remaining link rather than only the edited ones.
                data.OrganizationalUnit.Single().AuthorPINLinkingList = GenerateAuthorPINLinkingCSV(linkingList);
                adOrganizationalUnit.Update(data.OrganizationalUnit);

                PRDM2ConfigTableAdapters.OrganizationalUnit_AuthorPINLinkingTableAdapter ad = new PRDM2ConfigTableAdapters.OrganizationalUnit_AuthorPINLinkingTableAdapter();
                ad.SetConnection(cn, tran);
                ad.Update(changesToSave);

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SaveOrganizationalUnitAuthorPINLinking");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Writes one line per non-deleted link as "AuthorName,PIN" followed by CR LF, joins them
        /// and encodes the text with Windows code page 1252. Example: rows (Author1, 1234) and
        /// (Author2, 5678) give "Author1,1234\r\nAuthor2,5678\r\n". Deleted rows are filtered out
        /// first because their current values cannot be read; an empty list gives an empty array.
        /// </summary>
        private byte[] GenerateAuthorPINLinkingCSV(PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable linkingList)
        {
            Trace.LogEnter("ManagementServerInterface", "GenerateAuthorPINLinkingCSV");
            IEnumerable<string> lines = linkingList.Where(linking => linking.RowState != DataRowState.Deleted)
                .Select(linking => String.Format("{0},{1}\r\n", linking.AuthorName, linking.PIN));
            string text = String.Join("", lines);
            return Encoding.GetEncoding(1252).GetBytes(text);
        }


        /// <summary>
        /// Loads each listed configuration, points it at targetOrgUnitId, or at no unit when that
        /// Id is negative, and marks it Confirmed. What GroupConfigurationCreator collected and the
        /// moved configurations are then saved in one transaction; Ids that no longer exist are
        /// skipped.
        /// </summary>
        void IManagement2.MoveConfigurationsToOrganizationalUnit(int[] configIdList, int targetOrgUnitId)
        {
            Trace.LogEnter("ManagementServerInterface", "MoveConfigurationsToOrganizationalUnit");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();

                PRDM2Config changes = new PRDM2Config();

                PRDM2ConfigTableAdapters.ConfigurationTableAdapter adConfig = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                adConfig.SetConnection(cn, tran);
                // ClearBeforeFill is off so each FillById adds to changes.Configuration instead of
                // replacing earlier rows; the same adapter is handed to GroupConfigurationCreator.
                adConfig.ClearBeforeFill = false;

                GroupConfigurationCreator groupConfigurationCreator = new GroupConfigurationCreator(adConfig);

                foreach(int configId in configIdList) {
                    if(adConfig.FillById(changes.Configuration, configId) == 0) {
                        Trace.LogInfo("ManagementServerInterface/MoveConfigurationsToOrganizationalUnit: configuration not found");
                        continue;
                    }

                    PRDM2Config.ConfigurationRow configR = changes.Configuration.FindById(configId);
                    if(targetOrgUnitId < 0) {
                        configR.SetOrganizationalUnitIdNull();
                    } else {
                        // CreateIfNotFound receives the device LFH and the target unit for every
                        // configuration moved into a unit; the creator's changes are written only
                        // by SaveChanges below.
                        groupConfigurationCreator.CreateIfNotFound(configR.LFH, targetOrgUnitId);
                        configR.OrganizationalUnitId = targetOrgUnitId;
                    }
                    configR.Status = (int)ConfigurationState.Confirmed;
                }

                // The creator's changes are saved before SaveConfiguration, inside the same
                // transaction, so they are in place when the moved rows are written.
                groupConfigurationCreator.SaveChanges(cn, tran);

                // SaveConfiguration throws when there are no changes, so it is skipped when every
                // Id was missing. Moved rows are Modified, not Added, so they never count toward
                // the license limit.
                if(changes.HasChanges()) {
                    SaveConfiguration(changes, cn, tran);
                }

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.MoveConfigurationsToOrganizationalUnit");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Loads one template and, by the device type from its LFH, the device configuration row it
        /// points to; SpeechAir and PDR types also load their WLAN, install-app and uninstall-app
        /// child rows. Single throws if the template Id is unknown, and unsupported device types
        /// throw.
        /// </summary>
        PRDM2Config IManagement2.LoadTemplate(int templateId)
        {
            Trace.LogEnter("ManagementServerInterface", "LoadTemplate");
            Database.CheckConfigured();
            SqlConnection cn = null;
            try {
                cn = Database.Connection;
                PRDM2Config data = new PRDM2Config();

                PRDM2ConfigTableAdapters.TemplateTableAdapter adTemplate = new PRDM2ConfigTableAdapters.TemplateTableAdapter();
                adTemplate.SetConnection(cn);
                adTemplate.FillById(data.Template, templateId);
                PRDM2Config.TemplateRow template = data.Template.Single();

                switch(DeviceInfo.GetDeviceType(template.LFH)) {
                    case DeviceType.DPM3: {
                            PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                            ad.SetConnection(cn);
                            ad.FillById(data.DPMConfiguration, template.DPMConfigurationId);
                            break;
                        }
                    case DeviceType.SpeechMikeII:
                    case DeviceType.SpeechMike3:
                    case DeviceType.SpeechMikeAir:
                    case DeviceType.SpeechMikePremium:
                    case DeviceType.SpeechMikePremiumAir:
                    case DeviceType.SpeechOne: {
                            PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                            ad.SetConnection(cn);
                            ad.FillById(data.SpeechMikeConfiguration, template.SpeechMikeConfigurationId);
                            break;
                        }
                    case DeviceType.FootControl: {
                            PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter();
                            ad.SetConnection(cn);
                            ad.FillById(data.FootControlConfiguration, template.FootControlConfigurationId);
                            break;
                        }
                    case DeviceType.DPM4: {
                            PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                            ad.SetConnection(cn);
                            ad.FillById(data.DPM4Configuration, template.DPM4ConfigurationId);
                            break;
                        }
                    case DeviceType.SpeechAir:
                    case DeviceType.PDRAndroid:
                    case DeviceType.PDRiOS: {
                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                            ad.SetConnection(cn);

                            ad.FillById(data.SpeechAirPDRConfiguration, template.SpeechAirPDRConfigurationId);

                            // The child tables are filled by the configuration row's own Id;
                            // Single also fails here if the template's pointer found no row.
                            int configurationId = data.SpeechAirPDRConfiguration.Single().Id;

                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter adWlan = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter();
                            adWlan.SetConnection(cn);
                            adWlan.FillBySpeechAirPDRConfigurationId(data.SpeechAirPDRConfigurationWLAN, configurationId);

                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter adInstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter();
                            adInstallApp.SetConnection(cn);
                            adInstallApp.FillBySpeechAirPDRConfigurationId(data.SpeechAirPDRConfigurationInstallApp, configurationId);

                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter adUninstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter();
                            adUninstallApp.SetConnection(cn);
                            adUninstallApp.FillBySpeechAirPDRConfigurationId(data.SpeechAirPDRConfigurationUninstallApp, configurationId);
                            break;
                        }
                    default:
                        throw new InvalidOperationException("INTERNAL ERROR: unknown device type in ManagementServerInterface.LoadTemplate");
                }

                return data;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.LoadTemplate");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Writes the single template in data and its device configuration in one transaction. The
        /// device table gets Ids from FillIds with its Template relation and is written first; the
        /// template, stamped with LastModified, gets its Id and is written last, since it holds the
        /// pointer to the device row.
        /// </summary>
        void IManagement2.SaveTemplate(PRDM2Config data)
        {
            Trace.LogEnter("ManagementServerInterface", "SaveTemplate");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();

                PRDM2Config.TemplateRow template = data.Template.Single();

                switch(DeviceInfo.GetDeviceType(template.LFH)) {
                    case DeviceType.DPM3: {
                            Database.FillIds(data.DPMConfiguration, "Id", "FK_Template_DPMConfiguration");
                            PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Update(data.DPMConfiguration);
                            break;
                        }
                    case DeviceType.SpeechMikeII:
                    case DeviceType.SpeechMike3:
                    case DeviceType.SpeechMikeAir:
                    case DeviceType.SpeechMikePremium:
                    case DeviceType.SpeechMikePremiumAir:
                    case DeviceType.SpeechOne: {
                            Database.FillIds(data.SpeechMikeConfiguration, "Id", "FK_Template_SpeechMikeConfiguration");
                            PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Update(data.SpeechMikeConfiguration);
                            break;
                        }
                    case DeviceType.FootControl: {
                            Database.FillIds(data.FootControlConfiguration, "Id", "FK_Template_FootControlConfiguration");
                            PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.FootControlConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Update(data.FootControlConfiguration);
                            break;
                        }
                    case DeviceType.DPM4: {
                            Database.FillIds(data.DPM4Configuration, "Id", "FK_Template_DPM4Configuration");
                            PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Update(data.DPM4Configuration);
                            break;
                        }
                    case DeviceType.SpeechAir:
                    case DeviceType.PDRAndroid:
                    case DeviceType.PDRiOS: {
                            // SpeechAir and PDR configurations pass their three child relations as
                            // well, and the parent is written before the WLAN, install-app and
                            // uninstall-app rows.
                            Database.FillIds(data.SpeechAirPDRConfiguration, "Id", "FK_Template_SpeechAirPDRConfiguration", "FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration", "FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration", "FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration");

                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter ad = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                            ad.SetConnection(cn, tran);
                            ad.Update(data.SpeechAirPDRConfiguration);

                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter adWlan = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationWLANTableAdapter();
                            adWlan.SetConnection(cn, tran);
                            adWlan.Update(data.SpeechAirPDRConfigurationWLAN);

                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter adInstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationInstallAppTableAdapter();
                            adInstallApp.SetConnection(cn, tran);
                            adInstallApp.Update(data.SpeechAirPDRConfigurationInstallApp);

                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter adUninstallApp = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationUninstallAppTableAdapter();
                            adUninstallApp.SetConnection(cn, tran);
                            adUninstallApp.Update(data.SpeechAirPDRConfigurationUninstallApp);

                            break;
                        }
                    default:
                        throw new InvalidOperationException("INTERNAL ERROR: unknown device type in ManagementServerInterface.SaveTemplate");
                }

                template.LastModified = DateTime.Now;
                Database.FillIds(data.Template, "Id");
                PRDM2ConfigTableAdapters.TemplateTableAdapter adTemplate = new PRDM2ConfigTableAdapters.TemplateTableAdapter();
                adTemplate.SetConnection(cn, tran);
                adTemplate.Update(data.Template);

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SaveTemplate");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Deletes the template row by Id in a transaction of its own.
        /// </summary>
        void IManagement2.DeleteTemplate(int templateId)
        {
            Trace.LogEnter("ManagementServerInterface", "DeleteTemplate");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();

                PRDM2ConfigTableAdapters.TemplateTableAdapter adTemplate = new PRDM2ConfigTableAdapters.TemplateTableAdapter();
                adTemplate.SetConnection(cn, tran);
                adTemplate.DeleteById(templateId);

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.DeleteTemplate");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Runs one stored procedure that returns several result sets and maps them by position
        /// onto the dataset tables, giving every template for the LFH with the device rows they
        /// use.
        /// </summary>
        PRDM2Config IManagement2.LoadTemplateByLFH(int LFH)
        {
            Trace.LogEnter("ManagementServerInterface", "LoadTemplateByLFH");
            Database.CheckConfigured();
            SqlConnection cn = null;
            try {
                cn = Database.Connection;
                PRDM2Config data = new PRDM2Config();

                SqlDataAdapter adTemplate = new SqlDataAdapter("PRDM2_LoadTemplatesByLFH", cn);
                adTemplate.SelectCommand.CommandType = CommandType.StoredProcedure;
                adTemplate.SelectCommand.Parameters.AddWithValue("@LFH", LFH);
                // Mappings follow result-set order: the first set is "Table", then "Table1" and so
                // on, so the procedure must return template, DPM, SpeechMike, FootControl, DPM4,
                // SpeechAir PDR and the three PDR child sets in exactly this order.
                adTemplate.TableMappings.Add("Table", "Template");
                adTemplate.TableMappings.Add("Table1", "DPMConfiguration");
                adTemplate.TableMappings.Add("Table2", "SpeechMikeConfiguration");
                adTemplate.TableMappings.Add("Table3", "FootControlConfiguration");
                adTemplate.TableMappings.Add("Table4", "DPM4Configuration");
                adTemplate.TableMappings.Add("Table5", "SpeechAirPDRConfiguration");
                adTemplate.TableMappings.Add("Table6", "SpeechAirPDRConfigurationWLAN");
                adTemplate.TableMappings.Add("Table7", "SpeechAirPDRConfigurationInstallApp");
                adTemplate.TableMappings.Add("Table8", "SpeechAirPDRConfigurationUninstallApp");
                adTemplate.Fill(data);

                return data;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.LoadTemplateByLFH");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        PRDM2Config IManagement2.LoadDPMConfigurationsForExport(int[] configIdList)
        {
            Trace.LogEnter("ManagementServerInterface", "LoadDPMConfigurationsForExport");
            Database.CheckConfigured();
            SqlConnection cn = null;
            try {
                cn = Database.Connection;
                // The Ids go to the procedure as one XML parameter: an IdList element with one Id
                // child per value, e.g. Ids 3 and 7 give two Id elements holding 3 and 7. An empty
                // array gives an empty IdList, and a null array throws here.
                string configIdListXml = new XElement("IdList", configIdList.Select(id => new XElement("Id", id))).ToString();
                SqlDataAdapter ad = new SqlDataAdapter("PRDM2_LoadDPMConfigurationsForExport", cn);
                ad.SelectCommand.CommandType = CommandType.StoredProcedure;
                ad.SelectCommand.Parameters.AddWithValue("@ConfigIdList", configIdListXml);
                // The three result sets map to Configuration, DPMConfiguration and
                // DPM4Configuration in that order.
                ad.TableMappings.Add("Table", "Configuration");
                ad.TableMappings.Add("Table1", "DPMConfiguration");
                ad.TableMappings.Add("Table2", "DPM4Configuration");

                PRDM2Config data = new PRDM2Config();
                ad.Fill(data);
                return data;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.LoadDPMConfigurationsForExport");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Looks up the image and, by its type, assigns it to all DPM4 or all SpeechAir PDR
        /// configurations in one transaction. Single throws if the image Id is unknown, and other
        /// image types throw before any write.
        /// </summary>
        void IManagement2.SetWelcomeScreenToAll(int imageId)
        {
            Trace.LogEnter("ManagementServerInterface", "SetWelcomeScreenToAll");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();

                DateTime now = DateTime.Now;

                PRDM2ConfigTableAdapters.ConfigurationTableAdapter configAdapter = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                configAdapter.SetConnection(cn, tran);

                PRDM2ConfigTableAdapters.ImageTableAdapter imageAdapter = new PRDM2ConfigTableAdapters.ImageTableAdapter();
                imageAdapter.SetConnection(cn, tran);

                PRDM2Config data = new PRDM2Config();
                imageAdapter.FillById(data.Image, imageId);
                configAdapter.Fill(data.Configuration);

                ImageType imageType = data.Image.Single().Type;
                switch(imageType) {
                    case ImageType.DPM4WelcomeScreen: {
                            PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter dpm4Adapter = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                            dpm4Adapter.SetConnection(cn, tran);
                            dpm4Adapter.Fill(data.DPM4Configuration);
                            SetDPM4WelcomeScreenToAllConfigurations(imageId, now, configAdapter, dpm4Adapter, data);
                            break;
                        }
                    case ImageType.SpeechAirWallpaper: {
                            PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter adapter = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                            adapter.SetConnection(cn, tran);
                            adapter.Fill(data.SpeechAirPDRConfiguration);
                            SetSpeechAirWallpaperToAllConfigurations(imageId, now, configAdapter, adapter, data);
                            break;
                        }
                    default:
                        throw new InvalidOperationException("Invalid ImageType enum value!");
                }

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.SetWelcomeScreenToAll");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Splits confirmed configurations that have a DPM4 row into two groups: those with no
        /// organizational unit, or with one but neither Serial nor Login, get imageId; those in a
        /// unit with a Serial or Login have the image cleared. Every matched row gets LastModified
        /// even when its value does not change. Device rows are written before Configuration rows.
        /// </summary>
        private static void SetDPM4WelcomeScreenToAllConfigurations(int imageId, DateTime now, PRDM2ConfigTableAdapters.ConfigurationTableAdapter configAdapter, PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter deviceConfigAdapter, PRDM2Config data)
        {
            // ToList is needed for ForEach and fixes the set of matching rows before any of them
            // is edited.
            data.Configuration.Where(config => !config.IsDPM4ConfigurationIdNull()
                    && config.Status == (int)ConfigurationState.Confirmed
                    && (config.IsOrganizationalUnitIdNull() || !config.IsOrganizationalUnitIdNull() && config.IsSerialNull() && config.IsLoginNull()))
                .Select(config => new { Configuration = config, DPM4ConfigurationRow = config.DPM4ConfigurationRow })
                .ToList()
                .ForEach(c => {
                    c.Configuration.LastModified = now;
                    c.DPM4ConfigurationRow.WelcomeScreenImageId = imageId;
                });
            // The second predicate is the exact complement of the first within confirmed DPM4
            // configurations, so each such configuration is handled by exactly one of the two
            // passes.
            data.Configuration.Where(config => !config.IsDPM4ConfigurationIdNull()
                    && config.Status == (int)ConfigurationState.Confirmed
                    && !config.IsOrganizationalUnitIdNull()
                    && (!config.IsSerialNull() || !config.IsLoginNull()))
                .Select(config => new { Configuration = config, DPM4ConfigurationRow = config.DPM4ConfigurationRow })
                .ToList()
                .ForEach(c => {
                    c.Configuration.LastModified = now;
                    c.DPM4ConfigurationRow.SetWelcomeScreenImageIdNull();
                });
            deviceConfigAdapter.Update(data.DPM4Configuration);
            configAdapter.Update(data.Configuration);
        }

        /// <summary>
        /// Applies the same two-pass rule as the DPM4 variant to WallpaperImageId on SpeechAir PDR
        /// rows, then writes device rows before Configuration rows.
        /// </summary>
        private static void SetSpeechAirWallpaperToAllConfigurations(int imageId, DateTime now, PRDM2ConfigTableAdapters.ConfigurationTableAdapter configAdapter, PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter deviceConfigAdapter, PRDM2Config data)
        {
            data.Configuration.Where(config => !config.IsSpeechAirPDRConfigurationIdNull()
                    && config.Status == (int)ConfigurationState.Confirmed
                    && (config.IsOrganizationalUnitIdNull() || !config.IsOrganizationalUnitIdNull() && config.IsSerialNull() && config.IsLoginNull()))
                .Select(config => new { Configuration = config, SpeechAirPDRConfigurationRow = config.SpeechAirPDRConfigurationRow })
                .ToList()
                .ForEach(c => {
                    c.Configuration.LastModified = now;
                    c.SpeechAirPDRConfigurationRow.WallpaperImageId = imageId;
                });
            data.Configuration.Where(config => !config.IsSpeechAirPDRConfigurationIdNull()
                    && config.Status == (int)ConfigurationState.Confirmed
                    && !config.IsOrganizationalUnitIdNull()
                    && (!config.IsSerialNull() || !config.IsLoginNull()))
                .Select(config => new { Configuration = config, SpeechAirPDRConfigurationRow = config.SpeechAirPDRConfigurationRow })
                .ToList()
                .ForEach(c => {
                    c.Configuration.LastModified = now;
                    c.SpeechAirPDRConfigurationRow.SetWallpaperImageIdNull();
                });
            deviceConfigAdapter.Update(data.SpeechAirPDRConfiguration);
            configAdapter.Update(data.Configuration);
        }


        /// <summary>
        /// Switches the workstation assignment mode in SystemInfo and, depending on the adapter's
        /// result, deletes all login-based configurations in the same transaction.
        /// </summary>
        void IManagement2.ChangeAssignmentMode(bool workstationAssignmentModeEnabled)
        {
            Trace.LogEnter("ManagementServerInterface", "ChangeAssignmentMode");
            Database.CheckConfigured();
            SqlConnection cn = null;
            SqlTransaction tran = null;
            try {
                cn = Database.Connection;
                tran = cn.BeginTransaction();

                PRDM2ConfigTableAdapters.SystemInfoTableAdapter adSystemInfo = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                adSystemInfo.SetConnection(cn, tran);
                // The new value and its negation are both passed; only a return of 1 triggers the
                // delete, so any other result leaves configurations untouched.
                if(adSystemInfo.ChangeWorkstationAssignmentModeEnabled(workstationAssignmentModeEnabled, !workstationAssignmentModeEnabled) == 1) {
                    Trace.LogDebug("Deleting all login based configurations");
                    PRDM2ConfigTableAdapters.ConfigurationTableAdapter adConfiguration = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                    adConfiguration.SetConnection(cn, tran);
                    adConfiguration.DeleteAllLoginBasedConfigurations();
                }

                tran.Commit();
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.ChangeLoginAssignmentMode");
                Database.RollbackTran(tran);
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }


        /// <summary>
        /// Builds updater data for one device identified by serial and LFH: its configuration and,
        /// when it belongs to a unit, the row loaded by FillGroupConfigurationByLFHAndOrgUnit for
        /// that LFH and unit. Firmware and images with files, referenced DPM and DPM4 rows,
        /// SystemInfo, the license ClientInfo row and all organizational units are added.
        /// </summary>
        PRDM2Config IManagement2.GetSerialConfigurationForUpdater(SerialConfigID id)
        {
            Trace.LogEnter("ManagementServerInterface", "GetSerialConfigurationForUpdater");
            Database.CheckConfigured();
            string serial = id.Serial;
            int LFH = id.LFH;
            SqlConnection cn = null;
            try {
                cn = Database.Connection;
                PRDM2Config changesToSave = new PRDM2Config();
                PRDM2ConfigTableAdapters.ConfigurationTableAdapter adc = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                adc.SetConnection(cn);
                adc.FillBySerialAndLFH(changesToSave.Configuration, serial, LFH);
                // SingleOrDefault throws for more than one match; with no match the
                // null-conditional yields null, which is not false, so the extra fill is skipped.
                // Only a single row carrying a unit Id triggers it.
                if(changesToSave.Configuration.SingleOrDefault()?.IsOrganizationalUnitIdNull() == false) {
                    // ClearBeforeFill is turned off so the second fill adds its row next to the
                    // device's configuration instead of replacing it.
                    adc.ClearBeforeFill = false;
                    adc.FillGroupConfigurationByLFHAndOrgUnit(changesToSave.Configuration, LFH, changesToSave.Configuration.Single().OrganizationalUnitId);
                }

                PRDM2ConfigTableAdapters.FirmwareWithFileTableAdapter adFw = new PRDM2ConfigTableAdapters.FirmwareWithFileTableAdapter();
                adFw.SetConnection(cn);
                adFw.Fill(changesToSave.FirmwareWithFile);

                PRDM2ConfigTableAdapters.ImageWithFileTableAdapter adImg = new PRDM2ConfigTableAdapters.ImageWithFileTableAdapter();
                adImg.SetConnection(cn);
                adImg.Fill(changesToSave.ImageWithFile);

                // Only DPM and DPM4 device rows are loaded here; a new adapter is created for each
                // configuration, with ClearBeforeFill off so the rows accumulate.
                foreach(PRDM2Config.ConfigurationRow config in changesToSave.Configuration) {
                    if(!config.IsDPMConfigurationIdNull()) {
                        PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter adDpm = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                        adDpm.SetConnection(cn);
                        adDpm.ClearBeforeFill = false;
                        adDpm.FillById(changesToSave.DPMConfiguration, config.DPMConfigurationId);
                    }

                    if(!config.IsDPM4ConfigurationIdNull()) {
                        PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter adDpm4 = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                        adDpm4.SetConnection(cn);
                        adDpm4.ClearBeforeFill = false;
                        adDpm4.FillById(changesToSave.DPM4Configuration, config.DPM4ConfigurationId);
                    }
                }

                PRDM2ConfigTableAdapters.SystemInfoTableAdapter adSysInfo = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                adSysInfo.SetConnection(cn);
                adSysInfo.Fill(changesToSave.SystemInfo);

                changesToSave.ClientInfo.AddClientInfoRow((int)ClientInformationRowID.UpdaterClient, EnterpriseLicenseManager.I.CurrentMode != LicensingMode.Expired); // one client for both licensing modes!

                PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter adOrg = new PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter();
                adOrg.SetConnection(cn);
                adOrg.Fill(changesToSave.OrganizationalUnit);

                return changesToSave;
            } catch(Exception ex) {
                Trace.LogException(ex, "ManagementServerInterface.GetSerialConfigurationForUpdater");
                throw;
            } finally {
                if(cn != null && cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }
        }
    }
}
