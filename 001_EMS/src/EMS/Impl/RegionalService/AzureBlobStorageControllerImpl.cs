/*
 * Serves a small part of the Azure Blob Storage REST protocol over Web API. Uploaded blocks are
 * stored as local chunk files, and an encrypted dictation file is served back in byte ranges.
 * Every action first requires accessSignature to equal fileBlobRef, ignoring case, and answers 400
 * otherwise. Uploads and commits go through DoActionWithReadRequestStream, which reads the body
 * synchronously, runs a callback, turns a null result into 200 and any exception into 500. HEAD
 * builds the encrypted file and passes its length to HeadHandler through a request property; GET
 * then reads ranges from that same encrypted path.
 */
using ValdeZa.SpeechExec.Common.Utility;

namespace EMS.Impl.RegionalService {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Web.Http;
    using System.Xml;
    using EMS.Impl.Helpers;
    using ValdeZa.SpeechExec.Common.Enums;
    
    public class AzureBlobStorageControllerImpl : ApiController
    {
        #region AzureBlobStorageControllerProperties
        /// <summary>
        /// Key shared with HeadHandler; both sides must use this constant, or the stored length
        /// never reaches the response header.
        /// </summary>
        public const string AzureBlobStorageControllerEncryptedFileLengthKey =
            "AzureBlobStorageController_EncryptedFileLength";
        #endregion
        #region AzureBlobStorageControllerMethods
        //  PUT http://{ip}:{port}/{fileBlobRef}?comp=block&{AccessSignatureType}
        [System.Web.Http.HttpPut]
        public HttpResponseMessage UploadBlobChunk(string fileBlobRef, string accessSignature, string comp, string blockid, string timeout)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("AzureBlobStorageControllerImpl", "UploadBlobChunk", "fileBlobRef: {0}, comp: {1}, blockid: {2}, timeout: {3}", new object[] { fileBlobRef, comp, blockid, timeout });

            // The signature check is a case-insensitive equality with fileBlobRef, and a mismatch
            // stops the request before the body is read.
            if (!StringHelper.compare(accessSignature, fileBlobRef, true))
                return new HttpResponseMessage(HttpStatusCode.BadRequest);


            return DoActionWithReadRequestStream(requestStream =>
            {
                var helper = new DictationFileNameHelper();
                // The chunk path depends on both fileBlobRef and blockid, so blocks of one blob
                // are kept apart by their ids until CommitBlob checks them.
                string chunkFilePath = helper.GetDictationChunkFilePath(fileBlobRef, blockid);
                FileChunkHelper.SaveDictationChunk(requestStream, chunkFilePath);

                // Returning null lets DoActionWithReadRequestStream answer 200 OK.
                return null;
            });
        }

        //  PUT http://{ip}:{port}/{fileBlobRef}?comp={xml_data}   
        [System.Web.Http.HttpPut]
        public HttpResponseMessage CommitBlob(string fileBlobRef, string accessSignature, string comp, string timeout)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("AzureBlobStorageControllerImpl", "CommitBlob", "fileBlobRef: {0}, comp: {1}, timeout: {2}", new object[] { fileBlobRef, comp, timeout });

            if (!StringHelper.compare(accessSignature, fileBlobRef, true))
                return new HttpResponseMessage(HttpStatusCode.BadRequest);

            // Only comp=blocklist is accepted here; any other value gets 400.
            if (!StringHelper.compare(comp, "blocklist", true))
                return new HttpResponseMessage(HttpStatusCode.BadRequest);

            return DoActionWithReadRequestStream(requestStream =>
            {
                var requestData = new XmlDocument();
                // With XmlResolver set to null, the loader resolves no external entities or DTDs
                // referenced by the uploaded XML.
                requestData.XmlResolver = null;
                requestData.Load(requestStream);

                IList<string> blockIDList = XmlHelper.ReadBlockIDList(requestData);
                // Every listed block must already have a chunk file, checked with the default
                // FileExistsCheckMethod. The first missing one aborts with 410 Gone before
                // anything is saved, so an incomplete list never reaches the block list file.
                foreach (string blockID in blockIDList)
                {
                    if (!DirectoryHelper.CommonFastFileExists(
                        new DictationFileNameHelper().GetDictationChunkFilePath(fileBlobRef, blockID),
                        default(FileExistsCheckMethod)))
                        return new HttpResponseMessage(HttpStatusCode.Gone);
                }

                string blockListFilePath = new DictationFileNameHelper().GetDictationBlockListFilePath(fileBlobRef);
                // The received XML is saved unchanged as the block list file. A list with no block
                // ids passes the loop and is still saved.
                requestData.Save(blockListFilePath);

                return null;
            });
        }

        //  HEAD http://{ip}:{port}/{fileBlobRef}?{AccessSignatureType}    
        [System.Web.Http.HttpHead]
        public HttpResponseMessage GetEncryptedBlobSize(string fileBlobRef, string accessSignature, string timeout)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("AzureBlobStorageControllerImpl", "GetEncryptedBlobSize", "fileBlobRef: {0}, timeout: {1}", new object[] { fileBlobRef, timeout });

            if (!StringHelper.compare(accessSignature, fileBlobRef, true))
                return new HttpResponseMessage(HttpStatusCode.BadRequest);

            long encryptedFileLength = 0;
            try
            {
                var helper = new DictationFileNameHelper();
                // The info file text, read with retries, and the encrypted file path both go to
                // EncryptFileAndGetLength. Any failure is logged and answered with 500, and then
                // no length property is set for HeadHandler.
                string fileInfo = FileHelper.ReadAllTextWithRetry(helper.GetDictationInfoFilePath(fileBlobRef));
                string encryptedFilePath = helper.GetDictationEncryptedFilePath(fileBlobRef);
                encryptedFileLength = FileChunkHelper.EncryptFileAndGetLength(fileInfo, encryptedFilePath);
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

            // Remember encryped file size to set content length field in the response header in the HeadHandler class.
            // There is no other was to set content length field when empty content is returned.
            base.Request.Properties.Add(AzureBlobStorageControllerEncryptedFileLengthKey, encryptedFileLength);

            // The one-byte body only gives the response a Content object. HeadHandler writes to
            // response.Content.Headers and replaces this length with the stored one.
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(new byte[1]) };
        }

        //  GET http://{ip}:{port}/{fileBlobRef}?{AccessSignatureType}
        [System.Web.Http.HttpGet]
        public HttpResponseMessage DownloadBlobChunk(string fileBlobRef, string accessSignature, string timeout)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("AzureBlobStorageControllerImpl", "DownloadBlobChunk", "fileBlobRef: {0}, timeout: {1}", new object[] { fileBlobRef, timeout });

            if (!StringHelper.compare(accessSignature, fileBlobRef, true))
                return new HttpResponseMessage(HttpStatusCode.BadRequest);

            RangeItemHeaderValue header = null;
            // A missing or malformed x-ms-range header makes GetRequestHeaderRange throw, and this
            // is answered with 400 rather than 500.
            try
            {
                header = GetRequestHeaderRange();
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }

            byte[] chunk;
            try
            {
                string encryptedFilePath = new DictationFileNameHelper().GetDictationEncryptedFilePath(fileBlobRef);
                // The end passed is To + 1, so the inclusive range bytes=0-1023 becomes 0 and
                // 1024, one past the last byte. The casts rely on both bounds being set, and
                // GetRequestHeaderRange always sets them.
                chunk = FileChunkHelper.GetEncryptedFileChunk(
                    encryptedFilePath,
                    (long)header.From,
                    (long)header.To + 1);
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

            // The chunk is returned as the whole body with status 200.
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(chunk) };
        }
        #endregion
        #region AzureBlobStorageControllerPrivateMethods
        private RangeItemHeaderValue GetRequestHeaderRange()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("AzureBlobStorageControllerImpl", "GetRequestHeaderRange");

            // Only the first x-ms-range value is used, and HttpHeaders.GetValues throws when the
            // header is absent. Everything after the first '=' is split on '-', so bytes=100-199
            // gives from 100 and to 199. A value without '-' fails on fromTo[1].
            string range = Request.Headers.GetValues("x-ms-range").ToArray()[0];
            string[] fromTo = range.Substring(range.IndexOf('=') + 1).Split('-');
            long from = int.Parse(fromTo[0]);
            long to = int.Parse(fromTo[1]);

            return new RangeItemHeaderValue(from, to);
        }

        /// <summary>
        /// Gives body-reading actions uniform error handling. A failure to get the stream, or any
        /// exception from the action, is logged and answered with 500. A non-null action result is
        /// returned as is, and null becomes 200 OK.
        /// </summary>
        private HttpResponseMessage DoActionWithReadRequestStream(Func<Stream, HttpResponseMessage> action)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("AzureBlobStorageControllerImpl", "DoActionWithReadRequestStream");

            Stream requestStream;
            try
            {
                // https://stackoverflow.com/questions/12954239/how-to-properly-read-the-request-stream-in-a-webapi-controller
                // Needs to be read synchronously
                Task<Stream> readTask = Request.Content.ReadAsStreamAsync();
                // Wait rethrows a failed read wrapped in an AggregateException, which the catch
                // below turns into 500.
                readTask.Wait();
                requestStream = readTask.Result;
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

            try
            {
                HttpResponseMessage result = action(requestStream);
                if (result != null)
                    return result;
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
            finally
            {
                // Runs on every path once the stream was obtained, including when the action
                // returns its own response.
                requestStream.Close();
                requestStream.Dispose();
            }

            return new HttpResponseMessage(HttpStatusCode.OK);
        }        
        #endregion
    }
}
