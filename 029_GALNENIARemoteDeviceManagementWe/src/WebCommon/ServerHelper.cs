using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NLog;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using GALNENIA.RemoteDeviceManagement.Server;
using GALNENIA.RemoteDeviceManagement.WebService.Logging;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.RemoteDeviceManagement.WebService.WebCommon
{
    /// <summary>
    /// Contains all the logic common to all management Web API controllers
    /// </summary>
    internal static class ServerHelper
    {
        /// <summary>
        /// Logger instance for this class
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates a new IManagement2 instance
        /// </summary>
        internal static IManagement2 OldImplementation => new ManagementServerInterface();

        /// <summary>
        /// A simple check that won't blow up even if the database is not yet configured
        /// </summary>
        private static bool GetSecureMode()
        {
            // Returns false when the database is not configured or its schema predates the
            // SecureModeEnabled column, so callers can poll this before setup has finished.
            LogHelpers.Enter(logger, nameof(GetSecureMode));

            // A simple check that won't blow up even if the database is not yet configured
            if (!Database.Configured)
            {
                // Not even initialized yet, so not secure either
                return false;
            }

            // Check if the database schema version allows the columns we want to read
            SqlConnection conn = null;
            // The connection is closed in finally so that neither the early return for an old
            // schema nor an exception from the query leaves it open.
            try
            {
                conn = Database.Connection;
                var systemInfoTableAdapter = new SystemInfoTableAdapter();
                systemInfoTableAdapter.SetConnection(conn);

                // A null schema version is not treated as old, so the SecureModeEnabled column is
                // read and any failure surfaces as an exception.
                var schemaVersion = systemInfoTableAdapter.GetDatabaseVersion();
                // We need at least schema version 40 or higher to look for the SecureModeEnabled column
                if (schemaVersion.HasValue && schemaVersion.Value <= 39)
                {
                    // Not even updated yet, so not secure either
                    return false;
                }

                // ReSharper disable once PossibleNullReferenceException
                return systemInfoTableAdapter.GetData().Single().SecureModeEnabled;
            }
            finally
            {
                // Only close a connection that was obtained and is not already closed; if reading
                // Database.Connection threw, conn is still null here.
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Cached secure mode state, refreshed every 10 seconds
        /// </summary>
        internal static ConcurrentCache<bool> SecureModeCache { get; } = new ConcurrentCache<bool>(TimeSpan.FromSeconds(10), GetSecureMode);

        /// <summary>
        /// Serializes a managed object to JSON and pushes it back as the response content
        /// </summary>
        /// <param name="request">The current request</param>
        /// <param name="statusCode">The response status code</param>
        /// <param name="data">The object to serialize to JSON</param>
        /// <returns>A response message</returns>
        internal static HttpResponseMessage CreateJsonResponse(this HttpRequestMessage request, HttpStatusCode statusCode, object data)
        {
            // The X-PRDM-JSON header marks the body as JSON for the client, mirroring the DataSet
            // and DataTable markers below.
            var response = request.CreateResponse(statusCode);
            response.Headers.Add("X-PRDM-JSON", "Yes");
            response.Content = new PushStreamContent(
                (stream, content, context) =>
                {
                    // Disposing the writer flushes the JSON and closes the pushed stream, which is
                    // what ends the response; without it the client would wait for more content.
                    using (var writer = new StreamWriter(stream, Encoding.UTF8))
                    {
                        new JsonSerializer().Serialize(writer, data);
                    }
                },
                "application/json");
            return response;
        }

        /// <summary>
        /// Serializes a managed object to JSON and pushes it back as the response content
        /// </summary>
        /// <param name="request">The current request</param>
        /// <param name="data">The object to serialize to JSON</param>
        /// <returns>A response message</returns>
        internal static HttpResponseMessage CreateJsonResponse(this HttpRequestMessage request, object data) =>
            request.CreateJsonResponse(HttpStatusCode.OK, data);

        /// <summary>
        /// Deserializes the content of a request into an object of the specified type
        /// </summary>
        internal static TResult ConvertJsonContentToType<TResult>(Stream jsonContent)
        {
            // Both readers dispose the underlying stream as well, so the caller must not reuse
            // jsonContent afterwards.
            using (var streamReader = new StreamReader(jsonContent, Encoding.UTF8))
            {
                using (var jsonReader = new JsonTextReader(streamReader))
                {
                    return new JsonSerializer().Deserialize<TResult>(jsonReader);
                }
            }
        }

        /// <summary>
        /// Pushes back the DataSet as the response content
        /// </summary>
        /// <param name="request">The current request</param>
        /// <param name="data">The DataSet to serialize as XML (diffgram)</param>
        /// <returns>A response message</returns>
        internal static HttpResponseMessage CreateDataSetResponse(this HttpRequestMessage request, DataSet data)
        {
            var response = request.CreateResponse(HttpStatusCode.OK);
            // ConvertContentToDataSet on the receiving side rejects content unless this marker is
            // exactly "Yes" (ignoring case).
            response.Headers.Add("X-PRDM-DataSet", "Yes");
            // Emit the actual type we're handling, as opposed to the name of the TDataSet function/API
            response.Headers.Add("X-PRDM-DataSet-Type", data.GetType().FullName);
            response.Content = new PushStreamContent(
                (stream, content, context) =>
                {
                    try
                    {
                        // The diffgram format keeps row states and original values, so the
                        // receiver can see which rows were added, changed or deleted.
                        data.WriteXml(stream, XmlWriteMode.DiffGram);
                    }
                    finally
                    {
                        // PushStreamContent completes the response only when its stream is closed,
                        // so it is closed here even if writing fails.
                        stream.Close();
                    }
                },
                "application/xml");
            return response;
        }

        /// <summary>
        /// Deserializes the content of a request into an object of the specified type, expecting XML diffgram
        /// </summary>
        /// <typeparam name="TResult">A type deriving from DataSet</typeparam>
        /// <param name="request">The current request</param>
        /// <returns>The deserialized dataset</returns>
        internal static async Task<TResult> ConvertContentToDataSet<TResult>(this HttpRequestMessage request) where TResult : DataSet, new()
        {
            IEnumerable<string> headers;
            // Exactly one "Yes" value is required. SingleOrDefault throws if more than one value
            // matches, and two distinct values leave no match and give the exception below.
            if (!request.Headers.TryGetValues("X-PRDM-DataSet", out headers) || headers.SingleOrDefault(h => string.Compare(h, "Yes", StringComparison.OrdinalIgnoreCase) == 0) == null)
            {
                throw new RemoteDeviceManagementInternalException("DataSet content expected");
            }
            string requestDataSetType;
            // A repeated type header makes SingleOrDefault throw, so the sender must send exactly
            // one value.
            if (!request.Headers.TryGetValues("X-PRDM-DataSet-Type", out headers) || ((requestDataSetType = headers.SingleOrDefault()) == null))
            {
                throw new RemoteDeviceManagementInternalException("DataSet type header expected");
            }
            // The full type name must match exactly. For example, a PRDM2Config body sent to an
            // endpoint expecting another DataSet type is rejected before any XML is read.
            if (typeof(TResult).FullName != requestDataSetType)
            {
                throw new RemoteDeviceManagementInternalException($"DataSet type mismatch: expected='{requestDataSetType}' current='{typeof(TResult).FullName}'");
            }
            var stream = await request.Content.ReadAsStreamAsync();
            var result = new TResult();
            // Reading as a diffgram restores the row states written by CreateDataSetResponse on
            // the sending side.
            result.ReadXml(stream, XmlReadMode.DiffGram);
            return result;
        }

        /// <summary>
        /// Pushes back the DataTable as the response content
        /// </summary>
        /// <param name="request">The current request</param>
        /// <param name="data">The DataTable to serialize as XML (diffgram)</param>
        /// <returns>A response message</returns>
        internal static HttpResponseMessage CreateDataTableResponse(this HttpRequestMessage request, DataTable data)
        {
            var response = request.CreateResponse(HttpStatusCode.OK);
            response.Headers.Add("X-PRDM-DataTable", "Yes");
            // Emit the actual type we're handling, as opposed to the name of the TDataSet function/API
            response.Headers.Add("X-PRDM-DataTable-Type", data.GetType().FullName);
            response.Content = new PushStreamContent(
                (stream, content, context) =>
                {
                    try
                    {
                        // The DataTable is written as a diffgram, the same format used for
                        // DataSets above.
                        data.WriteXml(stream, XmlWriteMode.DiffGram);
                    }
                    finally
                    {
                        // Closing the stream ends the pushed response; without it the client would
                        // not see the end of the content.
                        stream.Close();
                    }
                },
                "application/xml");
            return response;
        }

        /// <summary>
        /// Deserializes the content of a request into an object of the type specified, expecting XML diffgram
        /// </summary>
        /// <typeparam name="TResult">A type deriving from DataTable</typeparam>
        /// <param name="request">The current request</param>
        /// <returns>The deserialized DataTable</returns>
        internal static async Task<TResult> ConvertContentToDataTable<TResult>(this HttpRequestMessage request) where TResult : DataTable, new()
        {
            IEnumerable<string> headers;
            // These are the same header rules as ConvertContentToDataSet, applied to the DataTable
            // headers.
            if (!request.Headers.TryGetValues("X-PRDM-DataTable", out headers) || headers.SingleOrDefault(h => string.Compare(h, "Yes", StringComparison.OrdinalIgnoreCase) == 0) == null)
            {
                throw new RemoteDeviceManagementInternalException("DataTable content expected");
            }
            string requestDataTableType;
            if (!request.Headers.TryGetValues("X-PRDM-DataTable-Type", out headers) || ((requestDataTableType = headers.SingleOrDefault()) == null))
            {
                throw new RemoteDeviceManagementInternalException("DataTable type header expected");
            }
            if (typeof(TResult).FullName != requestDataTableType)
            {
                throw new RemoteDeviceManagementInternalException($"DataTable type mismatch: expected='{requestDataTableType}' current='{typeof(TResult).FullName}'");
            }
            var stream = await request.Content.ReadAsStreamAsync();
            var result = new TResult();
            // Unlike the DataSet reader, no XmlReadMode is passed here, so the format is detected
            // from the content.
            result.ReadXml(stream);
            return result;
        }

        /// <summary>
        /// Parsing of an enum value
        /// </summary>
        /// <typeparam name="TEnum">The enum type</typeparam>
        /// <param name="value">The value to parse</param>
        /// <returns>The parsed enum value</returns>
        /// <exception cref="ArgumentException">Throws an ArgumentException on failure</exception>
        internal static TEnum ToEnum<TEnum>(this string value) where TEnum : struct
        {
            TEnum result;
            // Enum.TryParse also accepts numeric strings and matches names case-sensitively. For
            // example, "5" parses even if no member has the value 5.
            if (Enum.TryParse(value, out result))
            {
                return result;
            }
            throw new ArgumentException($"Invalid enum value '{value}' for type '{typeof(TEnum).FullName}'");
        }

        /// <summary>
        /// Creates a file response downoladed from the database
        /// </summary>
        /// <param name="request">The current request</param>
        /// <param name="fileType">Firmware or Software file type</param>
        /// <param name="fileId">Database ID of the file</param>
        /// <param name="skipSAFWHeader">If true and the file is a SpeechAir firmware, the SAFW header is skipped from the output</param>
        /// <returns>A response message</returns>
        internal static HttpResponseMessage CreateDatabaseFileResponse(this HttpRequestMessage request, string fileType, int fileId, bool skipSAFWHeader)
        {
            // The type is upper-cased before lookup, so "fw" and "FW" find the same file.
            var fileStream = ServerFileManager.OpenFile(fileId, fileType.ToUpper(), true);

            // SpeechAir firmware has a header that has to be skipped
            long headerLength = 0;
            // The header is only stripped for an "FW" request whose stream is SpeechAir firmware.
            // In every other case the flag is cleared, so the original file name is used below.
            if (skipSAFWHeader && string.Compare(fileType, "FW", StringComparison.OrdinalIgnoreCase) == 0 && fileStream.IsSpeechAirFirmware)
            {
                // Check file type as SpeechAir FW, and move the start pointer past the header
                headerLength = FirmwareFile.ReadHeader(fileStream, null);
            }
            else
            {
                skipSAFWHeader = false;
            }

            var response = request.CreateResponse(HttpStatusCode.OK);
            // Length and size leave out the skipped header. For example, a 1000-byte file with a
            // 64-byte header is sent as 936 bytes, starting from the position ReadHeader left the
            // stream at.
            response.Content = new StreamContent(fileStream)
            {
                Headers =
                {
                    ContentType = new MediaTypeHeaderValue("application/octet-stream"),
                    ContentDisposition = new ContentDispositionHeaderValue("attachment")
                    {
                        FileName = skipSAFWHeader ? "update.img" : fileStream.OriginalName,
                        Size = fileStream.Length - headerLength
                    },
                    ContentLength = fileStream.Length - headerLength
                }
            };

            return response;
        }
    }
}
