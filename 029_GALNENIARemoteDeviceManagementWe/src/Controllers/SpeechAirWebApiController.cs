using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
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
    /// Provides support for the SpeechAir related Web APIs
    /// </summary>
    [UserAccessFilter]
    public class SpeechAirWebApiController : ApiController
    {
        /// <summary>
        /// Logger instance for this class
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Called by SpeechAir clients (currently OS dictation or recorder)
        /// </summary>
        [HttpPost]
        [Route("api/PRDMConfiguration")]
        public async Task<HttpResponseMessage> PRDMConfiguration()
        {
            // The request stream stays open for the whole call, because the catch block and the
            // debug logging both save it to a file.
            LogHelpers.Enter(logger, nameof(PRDMConfiguration));

            using (var requestStream = await Request.Content.ReadAsStreamAsync())
            {
                try
                {
                    using (var decryptedRequest = new MemoryStream())
                    {
                        // config.out[.xml] in, config.in[.xml] out
                        /* Since we will be getting these files from two locations:
                           1.) config.out.xml/config.in.xml from DR
                           2.) config.out/config.in from OS
                           we need to piece together the configurations into a common cross platform format for OS
                           xml for DR, everything else is stored in binary, so the encryption prefix will be used to determine the result.*/
                        ConfigurationEncryption.HeaderPrefixType prefix;
                        // Decrypt reports which signature prefix the request carried. That prefix
                        // picks the response builder and is reused to encrypt the reply, so the
                        // client gets back the format it sent.
                        ConfigurationEncryption.Decrypt(requestStream, decryptedRequest, out prefix);

                        // Seek back to beginning after decryption
                        decryptedRequest.Seek(0, SeekOrigin.Begin);
                        MemoryStream decryptedConfigResponse;
                        // The prefix decides the format: the OS signature gets the OS binary
                        // response, and each PDR signature gets the dictation recorder response
                        // with its own ConfigurationType.
                        switch (prefix)
                        {
                            case ConfigurationEncryption.HeaderPrefixType.TSP_OS_SIGNATURE:
                                decryptedConfigResponse = SpeechAirPDRConfigurationManager.CreateSpeechAirOSResponse(decryptedRequest);
                                break;
                            case ConfigurationEncryption.HeaderPrefixType.TSP_PDR_SIGNATURE:
                                decryptedConfigResponse = SpeechAirPDRConfigurationManager.CreateDictationRecorderResponse(decryptedRequest, ConfigurationType.SpeechAirPDR);
                                break;
                            case ConfigurationEncryption.HeaderPrefixType.TSP_PDR_OGGS_SIGNATURE:
                                decryptedConfigResponse = SpeechAirPDRConfigurationManager.CreateDictationRecorderResponse(decryptedRequest, ConfigurationType.AndroidPDR);
                                break;
                            case ConfigurationEncryption.HeaderPrefixType.TSP_PDR_OPUS_SIGNATURE:
                                decryptedConfigResponse = SpeechAirPDRConfigurationManager.CreateDictationRecorderResponse(decryptedRequest, ConfigurationType.iOSPVR);
                                break;
                            default:
                                // An unrecognized prefix fails the whole request instead of
                                // answering in a format the client did not send.
                                throw new InvalidOperationException($"INTERNAL ERROR: unknown prefix type {prefix}");
                        }

                        HttpResponseMessage response;
                        MemoryStream encryptedCOnfigResponse = null;
                        // A null result from the configuration manager means there is nothing to
                        // send back, which is answered with 204 No Content.
                        if (decryptedConfigResponse == null)
                        {
                            response = Request.CreateResponse(HttpStatusCode.NoContent);
                        }
                        else
                        {
                            encryptedCOnfigResponse = new MemoryStream();
                            ConfigurationEncryption.Encrypt(decryptedConfigResponse, prefix, encryptedCOnfigResponse);
                            // The stream is rewound so StreamContent sends the encrypted bytes
                            // from the start.
                            encryptedCOnfigResponse.Position = 0;
                            response = Request.CreateResponse(HttpStatusCode.OK);
                            response.Content = new StreamContent(encryptedCOnfigResponse);
                            response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                        }
                        if (logger.IsDebugEnabled)
                        {
                            // This saves the request stream from its current position, which is
                            // after decryption has read it.
                            var inSavedName = SDKLog.SaveToFile(requestStream);
                            logger.Debug($"parsed out.config: {inSavedName}");
                            if (encryptedCOnfigResponse != null)
                            {
                                var outSavedName = SDKLog.SaveToFile(encryptedCOnfigResponse);
                                // SaveToFile moves the response stream, so it is rewound again
                                // before the response content is sent.
                                encryptedCOnfigResponse.Position = 0;
                                logger.Debug($"generated in.config: {outSavedName}");
                            }

                        }

                        return response;
                    }
                }
                catch(Exception e)
                {
                    // The request is saved to a file so a failing configuration can be examined
                    // later; the exception is then rethrown unchanged.
                    var savedName = SDKLog.SaveToFile(requestStream);
                    LogHelpers.Exception(logger, e, $"parsing out.config: {savedName}");
                    throw;
                }
            }
        }

        /// <summary>
        /// Direct download of file to client
        /// </summary>
        /// <param name="type">The kind of file to download (FW or SW)</param>
        /// <param name="id">Database ID of the file to download</param>
        /// <returns>The response containing the requested binary file</returns>
        [HttpGet]
        [Route("api/DownloadFile/{type}/{id:int}")]
        public HttpResponseMessage DownloadFile(string type, int id)
        {
            LogHelpers.Enter(logger, nameof(DownloadFile));
            // This is the GET endpoint for devices, so the SpeechAir firmware header is stripped.
            // The updater client's POST endpoint sends the file whole.
            return Request.CreateDatabaseFileResponse(type, id, true);
        }
    }
}
