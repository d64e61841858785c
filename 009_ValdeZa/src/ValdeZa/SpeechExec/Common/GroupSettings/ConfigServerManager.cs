/*
 * Talks to a configuration server over HTTP in three ways: it downloads a zipped settings root
 * into a new temp folder, uploads a user settings file, and queries a master data service by ID.
 * Config server URLs come from the registry settings, are validated, and have the user role
 * appended as a query parameter. Every request goes through WebApiHelper with a shared error
 * callback that turns any failure into SEEConfigServerConnectionException. Any non-OK response
 * also throws that exception, with a reason text from GetErrorReasonText. After a download,
 * GroupSettingsManager.TempSEERootDir points at the extracted folder and UseConfigService is set,
 * and CleanupTempSEERoot later deletes that folder.
 */
using System.Net;
using System.IO;
using System.IO.Compression;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.ExtensionMethods;
using ValdeZa.SpeechExec.Common.GroupSettings.Exceptions;
using ValdeZa.SpeechExec.Common.SystemSettings;
using System;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common;
using SpExec.Common.Environment;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Shared;
using Enterprise.ServiceCommon.MasterData;
using Newtonsoft.Json;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    public class ConfigServerManager
    {
        /// <summary>
        /// Returns true only when the root key opens and holds a SEE_ConfigServerURL value of
        /// string type. A missing key, a missing or non-string value, or any exception gives false.
        /// </summary>
        public bool ConfigServerURLExistsInRegistry()
        {
            Trace.LogEnter("ConfigServerManager", "ConfigServerURLExistsInRegistry");

            RegistryKey registryKeySpeechExec = null;
            try
            {
                // The key is opened read-only, and the finally block closes it on every path,
                // including the early return and the catch.
                registryKeySpeechExec = Registry.LocalMachine.OpenSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY, false);

                string serverUrl = "";
                if (registryKeySpeechExec != null)
                    serverUrl = registryKeySpeechExec.GetValue("SEE_ConfigServerURL") as string;
                else // key does not exist in registry
                    return false;

                // An empty string still counts as present, because only a missing or non-string
                // value becomes null through the `as` cast.
                return serverUrl != null;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (registryKeySpeechExec != null)
                {
                    try
                    {
                        registryKeySpeechExec.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        public void DownloadSEERoot()
        {
            Trace.LogEnter("ConfigServerManager", "DownloadSEERoot");

            // If URL validation throws, or the download or unzip throws, UseConfigService is never
            // set. The flag therefore only becomes true after a completed extraction.
            var configServerUrl = PrepareConfigServerUrl();

            DownloadZipToTemp(configServerUrl);

            GroupSettingsManager.UseConfigService = true;
        }
        
        public void CleanupTempSEERoot()
        {
            Trace.LogEnter("ConfigServerManager", "CleanupTempSEERoot");

            try
            {
                // Failures are logged and not rethrown, so a cleanup error never reaches the
                // caller.
                DirectoryHelper.deleteDirectory(GroupSettingsManager.TempSEERootDir);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        public void UploadUserConfig(string userSettingsFilePath)
        {
            Trace.LogEnter("ConfigServerManager", "UploadUserConfig");

            // The upload uses the same role-specific user URL as the download. The file is then
            // posted as raw bytes.
            var configServerUrl = PrepareConfigServerUrl();

            DoUploadUserConfigXml(configServerUrl,userSettingsFilePath);
        }

        public MasterDataResponse QueryMasterDataInfo(string masterDataServiceUrl, string id)
        {
            Trace.LogEnter("MasterDataController", "QueryMasterDataInfo");

            MasterDataResponse response = null;
            // The id is appended exactly as given, without escaping. An empty id produces a URL
            // ending in a slash.
            string url = PrepareMasterDataServiceUrl(masterDataServiceUrl) + "/" + id;

            // The error callback always throws, so request failures surface as
            // SEEConfigServerConnectionException rather than returning null.
            WebApiHelper.Get(url, 10, true, null, 
                ex => { CommonConfigServerExceptionHandler(ex, url); },
                responseStream =>
                {
                    // Validate whether responseStream contains status code "OK" or else throw exception

                    using (Stream s = responseStream.GetResponseStream())
                    {
                        if (responseStream.StatusCode == HttpStatusCode.OK)
                        {
                            using (StreamReader reader = new StreamReader(s))
                            {
                                string responseString = reader.ReadToEnd();
                                // The body is parsed as JSON into MasterDataResponse. This only
                                // happens for an OK status; any other status throws with a reason
                                // text.
                                response = JsonConvert.DeserializeObject<MasterDataResponse>(responseString);
                            }
                        }
                        else
                            throw new SEEConfigServerConnectionException(url, GetErrorReasonText(responseStream.StatusCode, s));
                    }
                }, null);

            return response;
        }

        /// <summary>
        /// Example: a base of "base/" for an author becomes "base/user?userRole=N", where N is the
        /// integer value of enWorklistUserRoleEnum.Author.
        /// </summary>
        private string PrepareConfigServerUrl()
        {
            Trace.LogEnter("ConfigServerManager", "PrepareConfigServerUrl");

            var configServerUrl = CommonRegistrySettings.CommonInstance.SEEConfigServerURL;
            
            if (!SEERootDirHelper.ValidateServiceUrl(configServerUrl))
                throw new InvalidSEEConfigServerUrlException(configServerUrl);

            // Any application type that is not author is treated as transcriptionist.
            enWorklistUserRoleEnum role = AppType.I.IsAuthor ? enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Transcriptionist;

            // TrimEnd removes every trailing slash, so exactly one slash separates the base from
            // "/user".
            return configServerUrl.TrimEnd('/')+ string.Format("/user?userRole={0}", (int)role);
        }

        private string PrepareMasterDataServiceUrl(string masterDataServiceUrl)
        {
            Trace.LogEnter("ConfigServerManager", "PrepareMasterDataServiceUrl");

            if (!SEERootDirHelper.ValidateServiceUrl(masterDataServiceUrl))
                throw new InvalidSEEConfigServerUrlException(masterDataServiceUrl);

            // Example: "base//" becomes "base/masterdata/dataitems", and QueryMasterDataInfo then
            // appends "/" plus the id.
            return masterDataServiceUrl.TrimEnd('/') + "/masterdata/dataitems";
        }

        private void DownloadZipToTemp(string url)
        {
            Trace.LogEnter("ConfigServerManager", "DownloadZipToTemp", "url: {0}", url);
            
            // Only an OK response is extracted. Any other status throws, and the response stream
            // is disposed either way.
            WebApiHelper.Get(url, 10, true, null, ex => { CommonConfigServerExceptionHandler(ex, url); },
                responseStream =>
                    {
                        using (Stream s = responseStream.GetResponseStream())
                        {
                            if (responseStream.StatusCode == HttpStatusCode.OK)
                                UnzipSEERoot(s);
                            else
                                throw new SEEConfigServerConnectionException(url, GetErrorReasonText(responseStream.StatusCode, s));
                        }
                    }, null);
        }


        /// <summary>
        /// The stream starts with a fixed-size version header, followed by the zip archive. The
        /// header is checked before anything is written to disk, and the remainder is read fully
        /// into memory before the archive is opened.
        /// </summary>
        private void UnzipSEERoot(Stream responseStream)
        {
            Trace.LogEnter("ConfigServerManager", "UnzipSEERoot");

            var tempDir = GetTempSEERootDir();

            // Read config server version data 
            var versionData = new byte[ConfigServerVersionValidator.ConfigServerVersionSize];
            // The header is 42 bytes: a 36-character guid, "_", a 4-character version, and "_". It
            // must match ConfigServerVersionValidator exactly, or the download is rejected.
            responseStream.Read(versionData, 0, versionData.Length);
            if (!ConfigServerVersionValidator.ValidateVersionData(versionData))
                throw new InvalidSEEConfigServerVersionException();

            var rootPath = Path.GetFullPath(tempDir);
            // The trailing separator stops a sibling such as "C:\t\config\XY" from passing the
            // StartsWith check against the root "C:\t\config\X".
            var rootPrefix = rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? rootPath : rootPath + Path.DirectorySeparatorChar;

            // Extract zip
            using (MemoryStream ms = new MemoryStream(responseStream.ReadFully()))
            {
                using (var zipArchive = new ZipArchive(ms, ZipArchiveMode.Read))
                {
                    foreach (var entry in zipArchive.Entries)
                    {
                        // GetFullPath resolves ".." segments, so an entry like "..\a.xml" lands
                        // outside the root and is rejected before anything is written. The
                        // comparison ignores case.
                        var destinationPath = Path.GetFullPath(Path.Combine(rootPath, entry.FullName));
                        if (!destinationPath.StartsWith(rootPrefix, StringComparison.OrdinalIgnoreCase))
                            throw new InvalidDataException("Zip entry is outside of the target directory: " + entry.FullName);

                        // Folder entries have length 0 and a name ending in a separator; they
                        // are created as directories and nothing is written for them.
                        if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                        {
                            Directory.CreateDirectory(destinationPath);
                            continue;
                        }

                        // Each file entry is buffered whole, at its uncompressed length, before it
                        // is written.
                        var fileData = new byte[entry.Length];

                        using (var stream = entry.Open())
                        {
                            int offset = 0, read;
                            // A single Read may return fewer bytes than requested, so the loop
                            // continues until the buffer is full or the stream ends.
                            while (offset < fileData.Length && (read = stream.Read(fileData, offset, fileData.Length - offset)) > 0)
                                offset += read;
                        }

                        var fullFolderPath = Path.GetDirectoryName(destinationPath);

                        // Parent folders are created here for files whose directory had no folder
                        // entry of its own in the archive.
                        if (!Directory.Exists(fullFolderPath))
                            Directory.CreateDirectory(fullFolderPath);

                        using (var writer = File.OpenWrite(destinationPath))
                        {
                            writer.Write(fileData, 0, fileData.Length);
                        }
                    }
                }
            }
            // This is set only after every entry is extracted. A failure midway leaves the
            // property unchanged, while the partly filled folder stays on disk.
            GroupSettingsManager.TempSEERootDir = tempDir;
        }


        private string GetTempSEERootDir()
        {
            Trace.LogEnter("ConfigServerManager", "GetTempSEERootDir");

            // The folder name is a 12-digit yyMMddHHmmss timestamp, then "_", then 8 characters of
            // a random file name. This makes two downloads in the same second unlikely to share a
            // folder.
            var timestamp = string.Format("{0}_{1}", DateTime.Now.ToString("yyMMddHHmmss"), Path.GetRandomFileName().Substring(0, 8));
            var subFolder = AppType.I.IsAuthor ? "a_" : "t_";
            // Authors and transcriptionists get separate temp roots, under "a_" and "t_"
            // respectively, each with a "config" subfolder.
            var tempRootFolder = new UserFolderHelper(false).TEMP_FOLDER(subFolder);
            return Path.Combine(tempRootFolder, "config", timestamp);
        }

        private void DoUploadUserConfigXml(string url, string userSettingsFilePath)
        {
            Trace.LogEnter("ConfigServerManager", "DoUploadUserConfigXml", "url: {0}, userSettingsFilePath: {1}", url, userSettingsFilePath);

            WebApiHelper.Post(url, 10, true, request =>
                {
                    // The settings file is read whole inside the request callback and written as
                    // the request body.
                    var config = File.ReadAllBytes(userSettingsFilePath);
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(config, 0, config.Length);
                    }
                }, ex => { CommonConfigServerExceptionHandler(ex, url); }, 
                responseStream =>
                {
                    using (var s = responseStream.GetResponseStream())
                    {
                        // Any non-OK status throws with a reason text. The body of an OK response
                        // is not read.
                        if (responseStream.StatusCode != HttpStatusCode.OK)
                            throw new SEEConfigServerConnectionException(url, GetErrorReasonText(responseStream.StatusCode, s));
                    }
                }, null);
        }

        /// <summary>
        /// This handler never returns normally. It uses the HTTP status and body when the
        /// WebException carries an HttpWebResponse, and the exception message in every other case.
        /// </summary>
        private void CommonConfigServerExceptionHandler(Exception ex, string configServerUrl)
        {
            Trace.LogEnter("ConfigServerManager", "CommonConfigServerExceptionHandler", "configServerUrl: {0}", configServerUrl);

            if (ex is WebException)
            {
                // Retrieve the status code and status description returned by config server
                WebException webEx = ex as WebException;
                if (webEx.Response != null)
                {
                    HttpWebResponse response = webEx.Response as HttpWebResponse;
                    if (response != null)
                    {
                        using (var s = response.GetResponseStream())
                        {
                            // The stream is handed to GetErrorReasonText, which reads it only for
                            // status 566.
                            throw new SEEConfigServerConnectionException(configServerUrl, GetErrorReasonText(response.StatusCode, s));
                        }
                    }
                    else
                    {
                        throw new SEEConfigServerConnectionException(configServerUrl, ex.Message);
                    }
                }
                else
                    throw new SEEConfigServerConnectionException(configServerUrl, ex.Message);
            }
            else
                throw new SEEConfigServerConnectionException(configServerUrl, ex.Message);
        }

        /// <summary>
        /// Maps the listed status codes to localized messages. Any other code yields an empty
        /// string.
        /// </summary>
        private string GetErrorReasonText(HttpStatusCode statusCode, Stream responseStream)
        {
            Trace.LogEnter("ConfigServerManager", "GetErrorReasonText", "statusCode: {0}", statusCode);
            string error = "";

            switch (statusCode)
            {
                case HttpStatusCode.BadRequest:
                    error = CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_BAD_REQUEST;
                    break;
                case HttpStatusCode.Unauthorized:
                    error = CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_UNAUTHORIZED;
                    break;
                case HttpStatusCode.NotFound:
                    error = CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_NOT_FOUND;
                    break;
                case HttpStatusCode.Gone:
                    // The Gone message is formatted with the current Windows user name and the
                    // localized role text.
                    string role = ApplicationInfo.I.Role == Role.Author ? CommonStrings.TEXT_AUTHOR : CommonStrings.TEXT_TRANSCRIPTIONIST;
                    error = string.Format(CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_GONE, Environment.UserName, role);
                    break;
                case HttpStatusCode.InternalServerError:
                    error = CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_INTERNAL_SERVER_ERROR;
                    break;
                // For status 566 the body is a JSON list of SEERootValidationResult. The message
                // comes from the resource named by the prefix plus the StepID of the first step
                // whose result is "FAIL". Example: StepID "3" looks up
                // "MESSAGE_ERROR_SEE_CONFIG_SERVER_566_3". If no step fails, the error text stays
                // empty.
                case (HttpStatusCode)566:
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        var errorString = reader.ReadToEnd();
                        var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SEERootValidationResult>>(errorString);
                        foreach (var item in result)
                        {                            
                            if (StringHelper.compare(item.StepResult, "FAIL", true))
                            {
                                error = CommonStrings.ResourceManager.GetString("MESSAGE_ERROR_SEE_CONFIG_SERVER_566_"+ item.StepID);
                                // This break leaves only the foreach; the switch is left by the
                                // break after the using block.
                                break;
                            }
                        }                        
                    }                    
                    break;
            }
            return error;
        }
    }


    /// <summary>
    /// This is the shape of each item in a 566 response body. Only StepID and StepResult are read
    /// here.
    /// </summary>
    public class SEERootValidationResult
    {
        public string StepID { get; set; }
        public string StepResult { get; set; }
        public string StepDescription { get; set; }
    }
}
