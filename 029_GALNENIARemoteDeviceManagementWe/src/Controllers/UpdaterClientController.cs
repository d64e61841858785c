using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using NLog;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Server;
using GALNENIA.RemoteDeviceManagement.WebService.Logging;
using GALNENIA.RemoteDeviceManagement.WebService.WebCommon;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Crypto;

namespace GALNENIA.RemoteDeviceManagement.WebService.Controllers
{
    /// <summary>
    /// Replace the remoting interface of ManagementServer with Web APIs
    /// </summary>
    [RoutePrefix("api/UpdaterClient")]
    [UserAccessFilter]
    public class UpdaterClientController : ApiController
    {
        /// <summary>
        /// Logger instance for this class
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Equivalent to the CheckServerForUpdater() remoting interface
        /// </summary>
        /// <param name="clientVersion">The client version string</param>
        [HttpPost]
        [Route("CheckServerForUpdater")]
        public HttpResponseMessage CheckServerForUpdater([FromBody] string clientVersion)
        {
            LogHelpers.Enter(logger, nameof(CheckServerForUpdater));
            // new Version also throws on malformed text such as "1" or "a.b", so a non-empty
            // string can still be rejected.
            if(String.IsNullOrEmpty(clientVersion))
                throw new ArgumentException("Cannot be empty", nameof(clientVersion));
            
            ServerHelper.OldImplementation.CheckServerForUpdater(new Version(clientVersion));
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Equivalent to the GetConfigurationForUpdater() remoting interface
        /// </summary>
        /// <param name="userNameBase64">The current user name, base64 encoded</param>
        [HttpPost]
        [Route("GetConfigurationForUpdater/{*userNameBase64}")]
        public async Task<HttpResponseMessage> GetConfigurationForUpdater(string userNameBase64)
        {
            LogHelpers.Enter(logger, nameof(GetConfigurationForUpdater));
            // The catch-all segment lets the Base64 text contain '/'. Invalid Base64 throws a
            // FormatException before the body is read. For example, "YWRtaW4=" decodes to "admin".
            var userName = Encoding.UTF8.GetString(Convert.FromBase64String(userNameBase64));
            // The body must be a diffgram of UpdaterHelperDataTable with the matching
            // X-PRDM-DataTable headers, or the call throws.
            var updaterHelperDataTable = await Request.ConvertContentToDataTable<PRDM2Config.UpdaterHelperDataTable>();
            var result = ServerHelper.OldImplementation.GetConfigurationForUpdater(userName, updaterHelperDataTable);
            return Request.CreateDataSetResponse(result);
        }

        /// <summary>
        /// Equivalent to UploadLastKnownValue() remoting interface
        /// </summary>
        [HttpPost]
        [Route("UploadLastKnownValue")]
        public async Task<HttpResponseMessage> UploadLastKnownValue()
        {
            LogHelpers.Enter(logger, nameof(UploadLastKnownValue));
            // The body must be a PRDM2Config diffgram with the X-PRDM-DataSet headers set, or the
            // call throws before anything is stored.
            var configuration = await Request.ConvertContentToDataSet<PRDM2Config>();
            ServerHelper.OldImplementation.UploadLastKnownValue(configuration);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Direct download of file to client
        /// </summary>
        /// <param name="type">The kind of file to download (FW or SW)</param>
        /// <param name="id">Database ID of the file to download</param>
        /// <returns>The response containing the requested binary file</returns>
        [HttpPost]
        [Route("DownloadFile/{type}/{id:int}")]
        public HttpResponseMessage DownloadFile(string type, int id)
        {
            LogHelpers.Enter(logger, nameof(DownloadFile));
            // Firmware is returned with its SpeechAir header intact, unlike the SpeechAir GET
            // endpoint.
            return Request.CreateDatabaseFileResponse(type, id, false);
        }

        /// <summary>
        /// Resource for retrieval and customization of serial level information
        /// </summary>
        [HttpPost]
        [Route("GetSerialConfigurationForUpdater")]
        public HttpResponseMessage GetSerialConfigurationForUpdater([FromBody] SerialConfigID id)
        {
            LogHelpers.Enter(logger, nameof(GetSerialConfigurationForUpdater));
            var result = ServerHelper.OldImplementation.GetSerialConfigurationForUpdater(id);
            return Request.CreateDataSetResponse(result);
        }

        /// <summary>
        /// Resource for simplified creation of serial level information
        /// </summary>
        [HttpPost]
        [Route("GetSpeechAirConfigurationForSerial/{serial}/{updaterClientComputerName}/{OSOutConfigLength:int}")]
        public Task<HttpResponseMessage> GetSpeechAirConfigurationForSerial(string serial, string updaterClientComputerName, int OSOutConfigLength)
        {
            // The route without LFH uses 1100 as the LFH value.
            return GetSpeechAirConfigurationForSerial(1100, serial, updaterClientComputerName, OSOutConfigLength);
        }

        /// <summary>
        /// This overload takes LFH explicitly, for example
        /// /GetSpeechAirConfigurationForSerial/1100/serial/host/512.
        /// </summary>
        [HttpPost]
        [Route("GetSpeechAirConfigurationForSerial/{LFH:int}/{serial}/{updaterClientComputerName}/{OSOutConfigLength:int}")]
        public async Task<HttpResponseMessage> GetSpeechAirConfigurationForSerial(int LFH, string serial, string updaterClientComputerName, int OSOutConfigLength)
        {
            LogHelpers.Enter(logger, nameof(GetSpeechAirConfigurationForSerial));

            // Get the content as a byte array so that we can split it into two sections:
            //   the first OSOutConfigLength bytes are the OS out.config, the remainder (if any) is the PDR out.config
            var byteArray = await Request.Content.ReadAsByteArrayAsync();
            if (byteArray == null)
            {
                // Guard against this potential error
                throw new ArgumentException("Missing or invalid content in GetSpeechAirConfigurationForSerial");
            }
            // The OS part cannot be longer than the body. For example, a length of 600 with a
            // 500-byte body is rejected.
            if (OSOutConfigLength < 0 || OSOutConfigLength > byteArray.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(OSOutConfigLength), OSOutConfigLength, "OS out.config length does not match the content length in GetSpeechAirConfigurationForSerial");
            }

            // A zero length gives an empty OS array rather than null.
            var osOutData32 = new byte[OSOutConfigLength];
            byte[] configOutData32 = null;

            Array.Copy(byteArray, osOutData32, OSOutConfigLength);
            // The PDR part stays null when the body holds only the OS config. For example, a
            // 800-byte body with OSOutConfigLength 512 gives 512 OS bytes and 288 PDR bytes.
            if (byteArray.Length > OSOutConfigLength)
            {
                configOutData32 = new byte[byteArray.Length - OSOutConfigLength];
                Array.Copy(byteArray, OSOutConfigLength, configOutData32, 0, configOutData32.Length);
            }

            var result = SpeechAirPDRConfigurationManager.GetConfigurationForSerial(LFH, serial, osOutData32, configOutData32, updaterClientComputerName);
            return Request.CreateDataSetResponse(result);
        }
    }
}
