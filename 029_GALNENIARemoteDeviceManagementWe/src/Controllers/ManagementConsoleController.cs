/*
 * Serves the administration endpoints under api/ManagementConsole as Web API actions, each of
 * which is a POST. Most actions log entry, read their input from the route, from a JSON body, or
 * from a serialized DataSet or DataTable decoded by ServerHelper, then pass it to
 * ServerHelper.OldImplementation, ServerFileManager or another server class and wrap the result.
 * The other actions use the database directly: they open Database.Connection, begin a transaction,
 * bind typed table adapters to that connection and transaction, write, and commit.
 * ServerHelper.SecureModeCache is shared state: settings and connection changes clear it, and
 * GetStartupReportValues reads it.
 */
using Newtonsoft.Json.Linq;
using NLog;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using GALNENIA.RemoteDeviceManagement.Server;
using GALNENIA.RemoteDeviceManagement.WebService.Logging;
using GALNENIA.RemoteDeviceManagement.WebService.WebCommon;
using PRDM2ConfigTableAdapters = GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web.Http;

namespace GALNENIA.RemoteDeviceManagement.WebService.Controllers
{
    /// <summary>
    /// The route prefix and AdminAccessFilter are declared once on the class, so they apply to
    /// every action below; SetServerSettings also creates an AdminAccessFilterAttribute itself to
    /// check the caller's Windows identity.
    /// </summary>
    [RoutePrefix("api/ManagementConsole"), AdminAccessFilter]
    public class ManagementConsoleController: ApiController
    {
        /// <summary>
        /// A single static logger is shared by all requests; each action passes it to
        /// LogHelpers.Enter first, and a few actions also pass their route values so that the ids
        /// appear in the entry log.
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        [HttpPost, Route("GetServerInfo")]
        public HttpResponseMessage GetServerInfo([FromBody] string clientVersion)
        {
            LogHelpers.Enter(logger);

            // Null and empty bodies are rejected here, before the Version constructor runs.
            if (String.IsNullOrEmpty(clientVersion))
                throw new ArgumentException("Cannot be empty", nameof(clientVersion));

            // new Version needs at least a major and minor part, so "1.2" parses, while "5" or
            // "abc" throws before any server call is made.
            var result = ServerHelper.OldImplementation.GetServerInfo(new Version(clientVersion));

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("GetConfigList")]
        public HttpResponseMessage GetConfigList()
        {
            LogHelpers.Enter(logger);

            var result = ServerHelper.OldImplementation.GetConfigList();

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("SaveConfiguration")]
        public async Task<HttpResponseMessage> SaveConfiguration()
        {
            LogHelpers.Enter(logger);

            // The whole request body is decoded into a typed PRDM2Config DataSet, and the dataset
            // that SaveConfiguration returns is sent back in the same serialized form.
            var parameter = await ServerHelper.ConvertContentToDataSet<PRDM2Config>(Request);

            var result = ServerHelper.OldImplementation.SaveConfiguration(parameter);

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("SaveOrganizationalUnit")]
        public async Task<HttpResponseMessage> SaveOrganizationalUnit()
        {
            LogHelpers.Enter(logger);

            // This body holds a single OrganizationalUnit DataTable rather than a DataSet, so the
            // reply is built with the matching DataTable helper.
            var parameter = await ServerHelper.ConvertContentToDataTable<PRDM2Config.OrganizationalUnitDataTable>(Request);

            var result = ServerHelper.OldImplementation.SaveOrganizationalUnit(parameter);
            return ServerHelper.CreateDataTableResponse(Request, result);
        }

        [HttpPost, Route("GetDatabaseConnectionInfo")]
        public HttpResponseMessage GetDatabaseConnectionInfo()
        {
            LogHelpers.Enter(logger);

            var result = ServerHelper.OldImplementation.GetDatabaseConnectionInfo();

            // The result is handed to normal content negotiation instead of the DataSet serializer
            // used by the configuration actions.
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpPost, Route("SetDatabaseConnectionInfo/{operation}")]
        public HttpResponseMessage SetDatabaseConnectionInfo(string operation, [FromBody] DatabaseConnectionInfo connectionInfo)
        {
            LogHelpers.Enter(logger);

            // The operation route segment is turned into a SetConnectionOperationType by
            // ServerHelper.ToEnum before the connection info from the body is applied.
            ServerHelper.OldImplementation.SetDatabaseConnectionInfo(ServerHelper.ToEnum<SetConnectionOperationType>(operation), connectionInfo);

            // The cache is cleared only after the new connection info is stored, so a secure-mode
            // value cached under the old settings is dropped.
            ServerHelper.SecureModeCache.Clear();

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("GetServerSettings")]
        public HttpResponseMessage GetServerSettings()
        {
            LogHelpers.Enter(logger);

            var result = ServerHelper.OldImplementation.GetServerSettings();

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpPost, Route("SetServerSettings/{mode}")]
        public async Task<HttpResponseMessage> SetServerSettings(string mode)
        {
            LogHelpers.Enter(logger);

            // check for elevated access rights
            var settings = await ServerHelper.ConvertContentToDataSet<PRDM2Config>(this.Request);
            // Only the change from disabled to enabled is checked. Turning secure mode off, or
            // sending the same value again, skips the identity test. Single throws if either the
            // stored or the posted SystemInfo table does not hold exactly one row.
            if (ServerHelper.OldImplementation.GetServerSettings().SystemInfo.Single().SecureModeEnabled == false
                && settings.SystemInfo.Single().SecureModeEnabled == true)
            {
                // we are turning on secure mode
                var windowsIdentity = User.Identity as WindowsIdentity;
                // A request whose identity is not a WindowsIdentity, is not authenticated, or
                // fails IsAccessAllowed cannot turn secure mode on. The exception is thrown before
                // SetServerSettings, so nothing is written.
                if (windowsIdentity == null || windowsIdentity.IsAuthenticated == false
                    || new AdminAccessFilterAttribute().IsAccessAllowed(windowsIdentity) == false)
                    throw new RemoteDeviceManagementCannotEnableSecureModeException();
            }

            // The settings dataset that was checked above is the same object that is stored,
            // together with the mode taken from the route.
            ServerHelper.OldImplementation.SetServerSettings(settings, ServerHelper.ToEnum<SetServerSettingsMode>(mode));

            // The cache is cleared after the save for the same reason as in
            // SetDatabaseConnectionInfo: a cached value may no longer match the stored
            // SecureModeEnabled.
            ServerHelper.SecureModeCache.Clear();

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("SaveFirmwareFile")]
        public async Task<HttpResponseMessage> SaveFirmwareFile()
        {
            LogHelpers.Enter(logger);

            var parameter = await ServerHelper.ConvertContentToDataSet<PRDM2Config>(Request);

            var result = ServerHelper.OldImplementation.SaveFirmwareFile(parameter);

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("SetFirmwareToAllDevices/{deviceType}/{firmwareFileId:int}")]
        public HttpResponseMessage SetFirmwareToAllDevices(string deviceType, int firmwareFileId)
        {
            LogHelpers.Enter(logger);

            // The :int constraint means a non-numeric firmwareFileId does not match this route at
            // all; the deviceType string goes through ToEnum.
            ServerHelper.OldImplementation.SetFirmwareFileToAllDevices(ServerHelper.ToEnum<FirmwareFileDeviceType>(deviceType), firmwareFileId);

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("SetLicenseKey")]
        public HttpResponseMessage SetLicenseKey([FromBody]string newLicenseKey)
        {
            LogHelpers.Enter(logger);

            // The key arrives as a raw JSON string, and whatever SetLicenseKey returns is sent
            // back unchanged.
            var result = ServerHelper.OldImplementation.SetLicenseKey(newLicenseKey);

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpPost, Route("CheckNumberOfConfigurations")]
        public HttpResponseMessage CheckNumberOfConfigurations()
        {
            LogHelpers.Enter(logger);

            // The limit and the current count come back through out parameters and are packed into
            // a LicenseStatus so the client receives both in one object.
            ServerHelper.OldImplementation.CheckNumberOfConfigurations(out var limit, out var count);

            var licenseStatus = new LicenseStatus { Limit = limit, Current = count };
            return Request.CreateResponse(HttpStatusCode.OK, licenseStatus);
        }

        [HttpPost, Route("GetConfigurationDisplayRow/{configurationId:int}")]
        public HttpResponseMessage GetConfigurationDisplayRow(int configurationId)
        {
            LogHelpers.Enter(logger);

            var result = ServerHelper.OldImplementation.GetConfigurationDisplayRow(configurationId);

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("GetOrganizationalUnitAuthorPINLinking/{organizationalUnitId:int}")]
        public HttpResponseMessage GetOrganizationalUnitAuthorPINLinking(int organizationalUnitId)
        {
            LogHelpers.Enter(logger);

            // The organizational unit id from the route selects the linking rows, which are
            // returned as a single DataTable.
            var result = ServerHelper.OldImplementation.GetOrganizationalUnitAuthorPINLinking(organizationalUnitId);
            return ServerHelper.CreateDataTableResponse(Request, result);
        }

        [HttpPost, Route("SaveOrganizationalUnitAuthorPINLinking/{organizationalUnitId:int}")]
        public async Task<HttpResponseMessage> SaveOrganizationalUnitAuthorPINLinking(int organizationalUnitId)
        {
            LogHelpers.Enter(logger);

            var parameter = await ServerHelper.ConvertContentToDataTable<PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable>(Request);

            // The unit id comes from the route and the linking rows from the body, and both are
            // passed together so the save is scoped to that unit.
            ServerHelper.OldImplementation.SaveOrganizationalUnitAuthorPINLinking(organizationalUnitId, parameter);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("MoveConfigurationsToOrganizationalUnit/{targetOrgUnitId:int}")]
        public HttpResponseMessage MoveConfigurationsToOrganizationalUnit(int targetOrgUnitId, [FromBody] int[] configIdList)
        {
            LogHelpers.Enter(logger);

            // The argument order is reversed from the request: the id list from the body comes
            // first and the route's target unit second.
            ServerHelper.OldImplementation.MoveConfigurationsToOrganizationalUnit(configIdList, targetOrgUnitId);

            return this.Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("LoadTemplate/{templateId:int}")]
        public HttpResponseMessage LoadTemplate(int templateId)
        {
            LogHelpers.Enter(logger);

            var result = ServerHelper.OldImplementation.LoadTemplate(templateId);

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("SaveTemplate")]
        public async Task<HttpResponseMessage> SaveTemplate()
        {
            LogHelpers.Enter(logger);

            var parameter = await ServerHelper.ConvertContentToDataSet<PRDM2Config>(Request);

            ServerHelper.OldImplementation.SaveTemplate(parameter);

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("DeleteTemplate/{templateId:int}")]
        public HttpResponseMessage DeleteTemplate(int templateId)
        {
            LogHelpers.Enter(logger);

            ServerHelper.OldImplementation.DeleteTemplate(templateId);

            return this.Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("LoadTemplateByLFH/{LFH:int}")]
        public HttpResponseMessage LoadTemplateByLFH(int LFH)
        {
            LogHelpers.Enter(logger);

            // The route segment and the parameter are both named LFH, which is what lets Web API
            // bind the value.
            var result = ServerHelper.OldImplementation.LoadTemplateByLFH(LFH);

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("LoadDPMConfigurationsForExport")]
        public HttpResponseMessage LoadDPMConfigurationsForExport([FromBody] int[] configIdList)
        {
            LogHelpers.Enter(logger);

            // The configuration ids come from a JSON array in the body, and the matching
            // configurations are returned as a DataSet.
            var result = ServerHelper.OldImplementation.LoadDPMConfigurationsForExport(configIdList);

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("SetWelcomeScreenToAll/{imageId:int}")]
        public HttpResponseMessage SetWelcomeScreenToAll(int imageId)
        {
            LogHelpers.Enter(logger);

            // One image id from the route is passed on as is.
            ServerHelper.OldImplementation.SetWelcomeScreenToAll(imageId);

            return this.Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("ChangeAssignmentMode/{workstationAssignmentModeEnabled:bool}")]
        public HttpResponseMessage ChangeAssignmentMode(bool workstationAssignmentModeEnabled)
        {
            LogHelpers.Enter(logger);

            // The :bool constraint limits the segment to true or false, and the flag is passed on
            // unchanged.
            ServerHelper.OldImplementation.ChangeAssignmentMode(workstationAssignmentModeEnabled);

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("SaveWLAN")]
        public async Task<HttpResponseMessage> SaveWLAN()
        {
            LogHelpers.Enter(logger);

            // The database must be configured before the body is read, so an unconfigured server
            // fails before any decoding work is done.
            Database.CheckConfigured();

            var changes = await ServerHelper.ConvertContentToDataSet<PRDM2Config>(Request);

            // Ids are filled on the posted WLAN rows' Id column before the adapter writes them,
            // and this runs before the connection is opened.
            Database.FillIds(changes.WLAN, nameof(PRDM2Config.WLANRow.Id));

            // Disposing an uncommitted SqlTransaction rolls it back, so an exception in Update
            // leaves the WLAN table unchanged.
            using (var connection = Database.Connection)
            using (var tx = connection.BeginTransaction())
            {
                var wlanAdapter = new PRDM2ConfigTableAdapters.WLANTableAdapter();
                wlanAdapter.SetConnection(connection, tx);

                wlanAdapter.Update(changes);

                tx.Commit();

                // The same changes dataset is returned after Update, so the client sees the rows
                // as they stood after the write.
                return ServerHelper.CreateDataSetResponse(Request, changes);
            }
        }

        [HttpPost, Route("BeginUploadFile")]
        public HttpResponseMessage BeginUploadFile([FromBody] BeginUploadFileParameter parameter)
        {
            LogHelpers.Enter(logger);

            // Each condition rejects the request on its own. For example, a 0-byte file, a hash of
            // 20 bytes, or a missing FileType all throw before ServerFileManager is called.
            if (parameter == null
                || string.IsNullOrEmpty(parameter.FileType)
                || parameter.Hash == null || parameter.Hash.Length != 32
                || parameter.Size <= 0)
                throw new ArgumentException("Missing or invalid parameters in BeginUploadFile");

            // BeginUpload receives the validated parameter, and its result is returned to the
            // client as is.
            var result = ServerFileManager.BeginUpload(parameter);

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpPost, Route("UploadFileChunk/{fileId:int}/{position}/{length}")]
        public async Task<HttpResponseMessage> UploadFileChunk(int fileId, long position, int length)
        {
            LogHelpers.Enter(logger, fileId, position, length);

            // The whole chunk is read from the body into memory, and the route's length must match
            // it exactly. For example, route length 4096 with a 4000-byte body throws. position is
            // a long, so offsets beyond 2 GB can be addressed.
            var content = await Request.Content.ReadAsByteArrayAsync();

            if (content == null || content.Length != length)
                throw new ArgumentException("Missing or invalid content in UploadFileChunk");

            // The chunk is written at the given position of the file chosen by fileId.
            ServerFileManager.UploadChunk(fileId, position, content);

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost, Route("DeleteImage/{imageId:int}")]
        public HttpResponseMessage DeleteImage(int imageId)
        {
            LogHelpers.Enter(logger, imageId);

            Database.CheckConfigured();

            using (var connection = Database.Connection)
            using (var tx = connection.BeginTransaction())
            {
                // Like DeleteFirmware and DeleteAndroidApp, this binds one adapter to the
                // transaction, deletes by id and commits. DeleteById's return value is not read,
                // so the action answers OK whenever no exception occurs.
                var imageAdapter = new PRDM2ConfigTableAdapters.ImageTableAdapter();
                imageAdapter.SetConnection(connection, tx);

                imageAdapter.DeleteById(imageId);

                tx.Commit();

                return Request.CreateResponse(HttpStatusCode.OK);
            }
        }

        [HttpPost, Route("DeleteFirmware/{firmwareId:int}")]
        public HttpResponseMessage DeleteFirmware(int firmwareId)
        {
            LogHelpers.Enter(logger, firmwareId);

            Database.CheckConfigured();

            using (var connection = Database.Connection)
            using (var tx = connection.BeginTransaction())
            {
                var firmwareAdapter = new PRDM2ConfigTableAdapters.FirmwareTableAdapter();
                firmwareAdapter.SetConnection(connection, tx);

                // Same single-row delete pattern as DeleteImage, applied to the firmware table.
                firmwareAdapter.DeleteById(firmwareId);

                tx.Commit();

                return Request.CreateResponse(HttpStatusCode.OK);
            }
        }

        [HttpPost, Route("DeleteAndroidApp/{appId:int}")]
        public HttpResponseMessage DeleteAndroidApp(int appId)
        {
            LogHelpers.Enter(logger, appId);

            Database.CheckConfigured();

            using (var connection = Database.Connection)
            using (var tx = connection.BeginTransaction())
            {
                var AndroidAppAdapter = new PRDM2ConfigTableAdapters.AndroidAppTableAdapter();
                AndroidAppAdapter.SetConnection(connection, tx);

                // Same single-row delete pattern as DeleteImage, applied to the Android app table.
                AndroidAppAdapter.DeleteById(appId);

                tx.Commit();

                return Request.CreateResponse(HttpStatusCode.OK);
            }
        }

        [HttpPost, Route("GetSpeechAirPDRLastKnownValues/{lastKnownValueId}/{returnOSConfig:bool}/{returnPDRConfig:bool}")]
        public HttpResponseMessage GetSpeechAirPDRLastKnownValues(int lastKnownValueId, bool returnOSConfig, bool returnPDRConfig)
        {
            LogHelpers.Enter(logger);

            // The id and both route flags go straight to SpeechAirPDRConfigurationManager, and its
            // DataSet is returned unchanged.
            var result = SpeechAirPDRConfigurationManager.GetLastKnownValues(lastKnownValueId, returnOSConfig, returnPDRConfig);

            return ServerHelper.CreateDataSetResponse(Request, result);
        }

        [HttpPost, Route("GetExistingUnsupportedDeviceTypes")]
        public HttpResponseMessage GetExistingUnsupportedDeviceTypes()
        {
            LogHelpers.Enter(logger);

            Database.CheckConfigured();

            // The LFH values to look for are fixed in the SQL text, and DISTINCT returns each one
            // at most once. If no configuration uses any of them, the reply is an empty list. No
            // transaction is used because the command only reads.
            using (var connection = Database.Connection)
            using (var command = new System.Data.SqlClient.SqlCommand(
                "SELECT DISTINCT [LFH] FROM [PRDM2_Configuration] WHERE [LFH] IN (" +
                "9600, 9620, 9500, 9520, 5260, 5262, 5270, 5272, 5274, 5276, 5280, 5282, 5284)", connection))
            using (var reader = command.ExecuteReader(CommandBehavior.SingleResult))
            {
                var list = new List<int>();

                while (reader.Read())
                    list.Add(reader.GetInt32(0));

                return Request.CreateResponse(HttpStatusCode.OK, list);
            }
        }

        [HttpPost, Route("SaveADImport")]
        public async Task<HttpResponseMessage> SaveADImport()
        {
            LogHelpers.Enter(logger);

            Database.CheckConfigured();

            var changes = await ServerHelper.ConvertContentToDataSet<PRDM2Config>(Request);

            using (var connection = Database.Connection)
            using (var tx = connection.BeginTransaction())
            {
                var ouAdapter = new PRDM2ConfigTableAdapters.OrganizationalUnitTableAdapter();
                ouAdapter.SetConnection(connection, tx);

                var configAdapter = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                configAdapter.SetConnection(connection, tx);

                var adapter = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                adapter.SetConnection(connection, tx);

                var pinLinkingAdapter = new PRDM2ConfigTableAdapters.OrganizationalUnit_AuthorPINLinkingTableAdapter();
                pinLinkingAdapter.SetConnection(connection, tx);

                // Ids are filled on OrganizationalUnit rows, with the
                // Configuration-to-OrganizationalUnit foreign key named in the call, before any
                // row is written. The configuration filtering below reads OrganizationalUnitId
                // after this step.
                Database.FillIds(changes.OrganizationalUnit, nameof(PRDM2Config.OrganizationalUnitRow.Id), new[] {"FK_Configuration_OrganizationalUnit"});

                // Only the added units are inserted at this point, so they exist before any
                // configuration that points to them is saved. GetChanges returns null when no row
                // is in the Added state, hence the check. Deleted units wait until the
                // configurations are saved.
                var ouInsertedRows = changes.OrganizationalUnit.GetChanges(DataRowState.Added) as PRDM2Config.OrganizationalUnitDataTable;
                if (ouInsertedRows != null)
                    ouAdapter.Update(ouInsertedRows);


                // The query picks added or modified configurations that have a unit and keeps only
                // the LFH and unit id. It is lazy and runs in the foreach below. Each matching row
                // yields one pair, duplicates included.
                var models = changes.Configuration
                    .Where(config => (config.RowState == DataRowState.Added || config.RowState == DataRowState.Modified) && !config.IsOrganizationalUnitIdNull())
                    .Select(config => new { config.LFH, config.OrganizationalUnitId });

                var autoCreator = new GroupConfigurationCreator(configAdapter);

                foreach (var item in models)
                    autoCreator.CreateIfNotFound(item.LFH, item.OrganizationalUnitId);

                // The rows the creator built are written on the same connection and transaction,
                // so they share the import's commit or rollback.
                autoCreator.SaveChanges(connection, tx);

                // A deleted row has no current version, so Login and Serial are read from its
                // Original version. For example, a deleted row that had Login set and Serial null
                // matches, while one that had both null does not and is left to SaveConfiguration.
                var deletedAssignedRows = changes.Configuration.Where(config =>
                    config.RowState == DataRowState.Deleted &&
                    (!config.IsNull(changes.Configuration.LoginColumn, DataRowVersion.Original) || !config.IsNull(changes.Configuration.SerialColumn, DataRowVersion.Original)));

                // These rows are deleted through the adapter and accepted, and accepting a deleted
                // row removes it from the table, so SaveConfiguration below does not receive them
                // again.
                configAdapter.Update(deletedAssignedRows.ToArray());
                foreach (var row in deletedAssignedRows)
                    row.AcceptChanges();

                // The remaining configuration changes are saved inside the same transaction as the
                // unit inserts and the deletions above.
                ManagementServerInterface.SaveConfiguration(changes, connection, tx);

                // Units are deleted only after the configurations are saved, so configurations
                // moved away from a unit in this import are written before the unit row goes away.
                var ouDeletedRows = changes.OrganizationalUnit.GetChanges(DataRowState.Deleted) as PRDM2Config.OrganizationalUnitDataTable;
                if (ouDeletedRows != null)
                {
                    // Delete any AuthorPINLinking (just in case restore)
                    foreach (PRDM2Config.OrganizationalUnitRow row in ouDeletedRows)
                        pinLinkingAdapter.DeleteByOrganizationalUnitId(row.Field<int>(nameof(PRDM2Config.OrganizationalUnitRow.Id), DataRowVersion.Original));

                    // The PIN links of each deleted unit are removed first, by its Original Id,
                    // because a deleted row has no current Id. Only then are the unit rows
                    // themselves deleted.
                    ouAdapter.Update(ouDeletedRows);
                }

                // SystemInfo is reloaded into a fresh dataset rather than taken from the posted
                // one, and ADSynchronizationEnabled is set on it. Single throws unless there is
                // exactly one row, and that rolls back the whole import.
                var dataSet = new PRDM2Config();
                adapter.Fill(dataSet.SystemInfo);
                dataSet.SystemInfo.Single().ADSynchronizationEnabled = true;
                adapter.Update(dataSet.SystemInfo);

                tx.Commit();

                return Request.CreateResponse(HttpStatusCode.OK);
            }
        }

        [HttpPost, Route("GetLicenseServer")]
        public HttpResponseMessage GetLicenseServer()
        {
            LogHelpers.Enter(logger);

            // The licensing mode and the last error come from EnterpriseLicenseManager.I and are
            // filled in before the database is read.
            var result = new GetLicenseServerResponse
            {
                CurrentMode = EnterpriseLicenseManager.I.CurrentMode,
                ErrorMessage = EnterpriseLicenseManager.I.LastLicenseCheckErrorMessage
            };

            using (var connection = Database.Connection)
            {
                var adapter = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                adapter.SetConnection(connection);

                // Single requires exactly one SystemInfo row, and this read runs without a
                // transaction.
                var data = adapter.GetData().Single();

                // Address and port are returned as a pair or not at all. A stored address with a
                // null port gives null for both.
                if (data.IsLicenseServerAddressNull() || data.IsLicenseServerPortNull())
                {
                    result.ServerAddress = null;
                    result.ServerPort = null;
                }
                else
                {
                    result.ServerAddress = data.LicenseServerAddress;
                    result.ServerPort = data.LicenseServerPort;
                }
            }

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpPost, Route("GetSerialConfigurations")]
        public HttpResponseMessage GetSerialConfigurations()
        {
            LogHelpers.Enter(logger);

            using (var connection = Database.Connection)
            {
                // Four tables are loaded into one PRDM2Config so the client gets them in a single
                // DataSet. Configuration rows come from FillSerialConfigurations, while the other
                // three tables are filled in full.
                var result = new PRDM2Config();

                var siAdapter = new PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                siAdapter.SetConnection(connection);
                siAdapter.Fill(result.SystemInfo);

                var serialAdapter = new PRDM2ConfigTableAdapters.ConfigurationTableAdapter();
                serialAdapter.SetConnection(connection);
                serialAdapter.FillSerialConfigurations(result.Configuration);

                var dpm4Adapter = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                dpm4Adapter.SetConnection(connection);
                dpm4Adapter.Fill(result.DPM4Configuration);

                var pdrAdapter = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                pdrAdapter.SetConnection(connection);
                pdrAdapter.Fill(result.SpeechAirPDRConfiguration);

                return ServerHelper.CreateDataSetResponse(Request, result);
            }
        }

        [HttpPost, Route("SaveADKeyword1Change")]
        public async Task<HttpResponseMessage> SaveADKeyword1Change()
        {
            LogHelpers.Enter(logger);

            var changes = await ServerHelper.ConvertContentToDataSet<PRDM2Config>(Request);

            using (var connection = Database.Connection)
            using (var tx = connection.BeginTransaction())
            {
                // Both configuration tables are updated in one transaction, so a failure in either
                // update rolls back both.
                var dpmAdapter = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                dpmAdapter.SetConnection(connection, tx);
                dpmAdapter.Update(changes.DPM4Configuration);
                
                var pdrAdapter = new PRDM2ConfigTableAdapters.SpeechAirPDRConfigurationTableAdapter();
                pdrAdapter.SetConnection(connection, tx);
                pdrAdapter.Update(changes.SpeechAirPDRConfiguration);

                tx.Commit();

                return Request.CreateResponse(HttpStatusCode.OK);
            }
        }

        [HttpPost, Route("GetStartupReportValues")]
        public async Task<HttpResponseMessage> GetStartupReportValues()
        {
            LogHelpers.Enter(logger);

            using (var cn = await Database.OpenConnectionAsync())
            {
                // The batch returns six result sets, and the code below reads them strictly in
                // this order: configurations with a Serial or Login per LFH, templates per LFH,
                // then unit, WLAN and app counts, then images per Type.
                var cmd = new System.Data.SqlClient.SqlCommand(
                    "SELECT [LFH], COUNT([LFH]) AS N'COUNT' " +
                    "FROM [PRDM2_Configuration] " +
                    "WHERE [Serial] IS NOT NULL OR [Login] IS NOT NULL " +
                    "GROUP BY [LFH]; " +
                    "SELECT [LFH], COUNT([LFH]) AS N'COUNT' " +
                    "FROM [PRDM2_Template] " +
                    "GROUP BY [LFH]; " +
                    "SELECT COUNT(*) AS N'COUNT' FROM [PRDM2_OrganizationalUnit]; " +
                    "SELECT COUNT(*) AS N'COUNT' FROM [PRDM2_WLAN]; " +
                    "SELECT COUNT(*) AS N'COUNT' FROM [PRDM2_AndroidApp]; " +
                    "SELECT [Type], COUNT([Type]) AS N'COUNT' FROM [PRDM2_Image] GROUP BY [Type]; "
                    , cn);
                var reader = await cmd.ExecuteReaderAsync();

                var result = new StartupReportValues();

                // The iterator reads two int columns from the current result set until it runs
                // out. Each call is forced with ToArray before NextResultAsync moves on, because
                // moving on first would read the next set.
                IEnumerable<(int LFH, int Count)> extractResult()
                {
                    while (reader.Read())
                    {
                        int lfh = reader.GetInt32(0);
                        int count = reader.GetInt32(1);
                        yield return (lfh, count);
                    }
                }

                result.DeviceConfigurations = extractResult().ToArray();

                await reader.NextResultAsync();
                result.TemplateConfigurations = extractResult().ToArray();

                await reader.NextResultAsync();
                // Returns null when the current result set has no rows. The COUNT(*) queries
                // without GROUP BY always return one row, so the ?? 0 fallbacks only matter if
                // that changes.
                int? extractSingleItem()
                {
                    if (reader.Read())
                        return reader.GetInt32(0);
                    return null;
                }

                // The first two sets are read with extractResult, and the unit count is the third.
                result.OrganizationalUnitCount = extractSingleItem() ?? 0;

                await reader.NextResultAsync();
                // The WLAN count is reported only in Enterprise mode with the cached secure-mode
                // flag set. Otherwise WLANCount stays null, the fourth set is left unread, and the
                // next NextResultAsync skips it.
                bool connectedAndAuthenticated = EnterpriseLicenseManager.I.CurrentMode == LicensingMode.Enterprise
                    && ServerHelper.SecureModeCache.Get;
                result.WLANCount = connectedAndAuthenticated ? extractSingleItem() : null;

                await reader.NextResultAsync();
                result.ApplicationCount = extractSingleItem() ?? 0;

                await reader.NextResultAsync();
                // Image rows are grouped by Type: Type 1 sets the DPM4 welcome screen count and
                // Type 2 the wallpaper count, while any other type is ignored. For example, types
                // {1,1,2,3} give 2 and 1, and type 3 is dropped. A type with no images leaves its
                // property unset.
                extractResult().ToArray().ForEach(x =>
                {
                    switch (x.LFH)
                    {
                        case 1: result.DPM4WelcomeScreenCount = x.Count; break;
                        case 2: result.SpeechAirWallpaperCount = x.Count; break;
                    }
                });

                return ServerHelper.CreateJsonResponse(Request, result);
            }
        }
    }
}
