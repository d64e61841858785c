/*
 * Service endpoint implementing ISELiveService for uploading dictation files into the user's
 * finished folder and for reading dictation, attachment and settings information. Every public
 * operation first authenticates through a new Defender. Any exception is logged and turned into a
 * WCF fault by RegionalErrorHelper, and DictationChangedOnServerException gets its own fault.
 * Uploads take two calls: BeginUploadDictation checks the client's view against the dictation
 * cache and issues a transfer ID and chunk directory for each changed file. EndUploadDictation
 * checks again, merges and verifies each file, moves it into place, refreshes the cache and marks
 * the chunk directories done before they are queued for purge.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using EMS.Impl.CacheManagement;
using EMS.Impl.Controllers;
using EMS.Impl.Data;
using EMS.Impl.Exceptions;
using EMS.Impl.Helpers;
using Enterprise.ServiceCommon;
using Enterprise.ServiceCommon.Data;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Internal;
using SpExec.WebDrive.WebRole.Service;
using EMS.Impl.RegionalService.Faults;
using AttachmentInfo = SpExec.WebDrive.WebRole.Service.AttachmentInfo;


namespace EMS.Impl.RegionalService
{
    /// <summary>
    /// WCF endpoint for traffic to EMS.
    /// </summary>
    [ServiceBehaviorAttribute(AddressFilterMode = AddressFilterMode.Any)]
    public class WebDriveServer : ISELiveService
    {
        private const string CLASS_NAME = "WebDriveServer";


        /// <summary>
        /// Returns one entry only for files that are new or whose current hash differs from the
        /// original, so unchanged files get no token. Each returned TransferId names a chunk
        /// directory that EndUploadFile later reads the block list and merged chunks from.
        /// </summary>
        public BeginUploadResult[] BeginUploadDictation(Guid dictationId, Guid sourceFolderId, WebDriveFileClientStatusForUpload[] dictationFileStatus)
        {
            Trace.LogEnter(CLASS_NAME, "BeginUploadDictation", "dictationId: {0}", dictationId);

            try
            {
                // Authentication and the device check run before any file system work; if either
                // throws, the general catch turns it into a fault and nothing is created.
                var defender = new Defender();
                defender.AuthenticateUser();
                defender.CheckValidityOfConnectedDevice();

                var fileNameHelper = new DictationFileNameHelper();
                // Example: a single entry with OriginalFile null and a CurrentFile whose name is a
                // proper dictation XML name is rejected here, before the cache is consulted or any
                // directory is made.
                if (dictationFileStatus.Length == 1 && dictationFileStatus[0].OriginalFile == null && 
                    dictationFileStatus[0].CurrentFile != null && fileNameHelper.IsProperlyNamedXmlFile(dictationFileStatus[0].CurrentFile.Name))
                {
                    throw new DictationNotSupportedException("New dictation cannot be created by the dictation property file only.");
                }

                // Only the throwing matters here; the returned server info is rebuilt in
                // EndUploadDictation.
                ValidateDictation(dictationId, defender.FinishedFolderPath, dictationFileStatus);

                // A file is skipped only when it has an original and both hashes are equal byte
                // for byte; a file without an original is always included. CurrentFile is read for
                // every entry, so each entry needs a current file.
                var result = (from clientFile in dictationFileStatus
                              where !(clientFile.OriginalFile != null && clientFile.CurrentFile.Hash.SequenceEqual(clientFile.OriginalFile.Hash))
                              select new BeginUploadResult { Name = clientFile.CurrentFile.Name, UploadToken = new UploadToken { TransferId = Guid.NewGuid().ToString() } })
                    .ToArray();

                // Chunk directories are created up front so each transfer ID is ready when
                // returned; an existing directory is left as it is.
                foreach(var uploadResult in result)
                {
                    var chunkFileDir = fileNameHelper.GetDictationChunkFileDir(uploadResult.UploadToken.TransferId);
                    if (!DirectoryHelper.directoryExists(chunkFileDir))
                    {
                        DirectoryHelper.createDirectory(chunkFileDir);
                    }
                }

                return result;
            }
            catch (DictationChangedOnServerException exception)
            {
                Trace.LogError(exception);
                // Caught before the general handler so the client gets a fault carrying the
                // dictation and source folder IDs instead of the generic mapping.
                throw RegionalErrorHelper.CreateDictationChangedOnServerFault(dictationId, sourceFolderId, exception);
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);
            }
        }

        /// <summary>
        /// Second call of the upload: dictationFileStatus carries the tokens issued by
        /// BeginUploadDictation. Steps run in this order: check, move each changed file in, re-read
        /// the XML property file, update the cache, queue for the speech service, write .done
        /// markers, delete the listed originals. Temp cleanup runs whether these steps succeed or
        /// fail.
        /// </summary>
        public void EndUploadDictation(Guid dictationId, Guid sourceFolderId, Guid targetFolderId, WebDriveFileClientStatusForUploadWithToken[] dictationFileStatus, 
            WebDriveFileClientStatusForUploadWithToken[] filesToDelete)
        {
            Trace.LogEnter(CLASS_NAME, "EndUploadDictation", "dictationId: {0}", dictationId);

            try
            {
                var defender = new Defender();
                defender.AuthenticateUser();
                defender.CheckValidityOfConnectedDevice();

                var dictationFolderPath = defender.FinishedFolderPath;

                // The check is repeated because the server folder can change between
                // BeginUploadDictation and this call; it also supplies the server file list used
                // below.
                var serverDictInfo = ValidateDictation(dictationId, dictationFolderPath, dictationFileStatus);

                var changedClientFiles = DictationController.I.DetermineAllChangedFiles(dictationFileStatus, serverDictInfo.Files);
                var dictationFileNameHelper = new DictationFileNameHelper();
                // The code below treats the first sorted entry as the dictation XML property file,
                // so this ordering is required and not cosmetic.
                changedClientFiles = dictationFileNameHelper.SortEndUploadFiles(changedClientFiles.ToList());

                // This inner try lets the finally queue every chunk directory for purge even if a
                // hash check or move fails partway through.
                try
                {
                    foreach (var currentClientFile in changedClientFiles)
                    {
                        EndUploadFile(currentClientFile, serverDictInfo, dictationFolderPath);
                    }

                    // If no file changed, First throws InvalidOperationException, which the outer
                    // catch maps to a fault after the finally has run.
                    var xmlClientFile = changedClientFiles.First().CurrentFile;
                    var xmlFileServerFilePath = CombineWithinFolder(dictationFolderPath, xmlClientFile.Name);
                    Trace.LogC("DictationController.I.GetDictationProperty: $" + xmlFileServerFilePath, "EndUploadDictation");

                    // The properties are read back from the file's final location, so the cache
                    // and the speech-service queue see the server copy that was just moved in.
                    var dictationProperty = DictationController.I.GetDictationProperty(xmlFileServerFilePath);
                    DictationCacheManager.I.AddOrUpdateDictationCacheItem(dictationId, dictationFolderPath, dictationProperty);
                    SpeechServiceController.I.SendDictationToUploadQueueIfNeeded(dictationId, dictationProperty, defender.UserName, defender.Password, xmlFileServerFilePath, xmlClientFile.Hash);
                    // Recording download history is best effort: a failure is logged and does not
                    // fail the upload, because all files are already in place by now.
                    try
                    {
                        // The property file is saved again only when
                        // AddDpmDownloadedDictationInformation returns true.
                        if (BackEndHelper.I.AddDpmDownloadedDictationInformation(dictationProperty, Path.GetFileNameWithoutExtension(xmlFileServerFilePath)))
                        {
                            dictationProperty.SaveDictationProperties();
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.LogErrorC("add DictationHistory to xml failed:", e, "EndUploadDictation");
                    }


                    // Markers are written only after every file has been moved and the cache
                    // updated. Files that arrived without a token use the UploadToken that
                    // EndUploadFile assigned to them.
                    foreach (var currentClientFile in changedClientFiles)
                    {
                        var clientFileChunkDir = dictationFileNameHelper.GetDictationChunkFileDir(currentClientFile.UploadToken.TransferId);
                        var doneFilePath = Path.Combine(clientFileChunkDir, ".done");
                        Trace.LogC("Creating .done file: " + doneFilePath, "EndUploadDictation");
                        DirectoryHelper.createFile(doneFilePath);
                    }

                    // Originals are deleted last, and each name passes through
                    // CombineWithinFolder, so a name that resolves outside the dictation folder
                    // throws instead of deleting there.
                    foreach (var file in filesToDelete)
                    {
                        var fileToDeletePath = CombineWithinFolder(dictationFolderPath, file.OriginalFile.Name);
                        Trace.LogC("Deleting original file: " + fileToDeletePath, "EndUploadDictation");
                        DirectoryHelper.deleteFile(fileToDeletePath);
                    }
                }
                finally
                {
                    // Runs on success and on failure, handing the chunk directories to the
                    // background purge.
                    CleanupTemp(changedClientFiles);
                }
            }
            catch (DictationChangedOnServerException exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateDictationChangedOnServerFault(dictationId, sourceFolderId, exception);
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);
            }
        }

        /// <summary>
        /// Compares the client's file list with the cached dictation for this folder and throws a
        /// specific exception for each mismatch. If every file has an original but nothing is
        /// cached, the dictation was deleted on the server. If no file has an original but a cache
        /// item exists, the dictation already exists. An empty clientFileInfos satisfies both All
        /// checks, so it throws one of these two depending on the cache.
        /// </summary>
        private ServerDictationInfo ValidateDictation(Guid dictationID, string folderPath, WebDriveFileClientStatusForUpload[] clientFileInfos)
        {
            Trace.LogEnter(CLASS_NAME, "ValidateDictation", "dictationID: {0}", dictationID);

            var dictCacheItem = DictationCacheManager.I.GetCacheItem(dictationID, folderPath);

            if (clientFileInfos.All(x => x.OriginalFile != null) && dictCacheItem == null)
            {
                throw new DictationDeletedOnServerException();
            }

            if (clientFileInfos.All(x => x.OriginalFile == null) && dictCacheItem != null)
            {
                throw new DictationFileAlreadyExistsException();
            }

            if (dictCacheItem == null)
            {
                // Single requires exactly one name ending in .xml; zero or several throw
                // InvalidOperationException. The suffix match is case-sensitive.
                var clientFile = clientFileInfos.Single(x => x.CurrentFile.Name.EndsWith(".xml"));
                
                // If the dictation create is going to fail at the very end is better to do it now instead (Move dictation).
                if (DirectoryHelper.CommonFastFileExists(Path.Combine(folderPath, clientFile.CurrentFile.Hierarchy, Path.GetFileNameWithoutExtension(clientFile.CurrentFile.Name)),
                    FileExistsCheckMethod.FileExists))
                {
                    throw new DictationFileAlreadyExistsException();
                }
            }

            // Reached with a null cache item for a new dictation as well as with an existing one.
            var serverFiles = DictationController.I.GetDictationFilesForDictationCacheItem(dictCacheItem, folderPath);

            WebDriveFileInfoWithHash[] unexpectedServerFiles;
            WebDriveFileInfoWithHash[] notMatchingClientFiles;
            // Both out arrays are read with Length below, so CheckOriginalFilesMatching has to set
            // them to non-null arrays.
            DictationController.I.CheckOriginalFilesMatching(clientFileInfos, serverFiles, out unexpectedServerFiles, out notMatchingClientFiles);

            if (unexpectedServerFiles.Length > 0 || notMatchingClientFiles.Length > 0)
            {
                throw new DictationChangedOnServerException(unexpectedServerFiles, notMatchingClientFiles);
            }

            // The cache item and the server file list are handed back so EndUploadDictation can
            // diff and replace against them without another lookup.
            return new ServerDictationInfo {CacheItem = dictCacheItem, Files = serverFiles};
        }

        /// <summary>
        /// Brings one changed file into the dictation folder in three steps. First it gets a local
        /// copy in a chunk directory: merged from the uploaded chunks when a token exists,
        /// otherwise copied from the matching server file. Then it deletes that server file and
        /// moves the local copy into place. An uploaded file is checked against the client hash
        /// before anything on the server is touched.
        /// </summary>
        private void EndUploadFile(WebDriveFileClientStatusForUploadWithToken currentClientFile, ServerDictationInfo serverDictInfo, string folderPath)
        {
            // The null-conditional access only protects the log text; later lines read CurrentFile
            // directly.
            var fileName = currentClientFile?.CurrentFile?.Name;
            var fileLogString = "currentClientFile: " + fileName + " folderPath:" + folderPath;
            Trace.LogEnterC(fileLogString, CLASS_NAME, "EndUploadFile");
            Trace.LogC(fileLogString, "EndUploadFile");

            var dictationFileNameHelper = new DictationFileNameHelper();
            var currentFilePath = "";
            if (currentClientFile.UploadToken != null)
            {
                Trace.LogC("currentClientFile: " + fileName + " currentClientFile.UploadToken not null, calling GetDictationBlockListFilePath", "EndUploadFile");
                var transferID = currentClientFile.UploadToken.TransferId;
                var blockListFilePath = dictationFileNameHelper.GetDictationBlockListFilePath(transferID);
                var xmlDoc = new System.Xml.XmlDocument();
                // With no resolver, loading the block list does not fetch external entities or
                // DTDs.
                xmlDoc.XmlResolver = null;
                Trace.LogC("currentClientFile: " + fileName + " xmlDocument.Load", "EndUploadFile");
                // Throws if this transfer has no block list file, which aborts the whole
                // EndUploadDictation through its catch.
                xmlDoc.Load(blockListFilePath);
                Trace.LogC("currentClientFile: " + fileName + " XmlHelper.ReadBlockIDList", "EndUploadFile");
                var blockIDList = XmlHelper.ReadBlockIDList(xmlDoc);

                currentFilePath = CombineWithinFolder(dictationFileNameHelper.GetDictationChunkFileDir(transferID), currentClientFile.CurrentFile.Name);
                Trace.LogC("mergedDictationFilePath(chunkDir+currentFileName) before decrypt: " + currentFilePath, "EndUploadFile");
                // The chunks listed in the block list are merged into one decrypted file at
                // currentFilePath inside this transfer's chunk directory.
                FileChunkHelper.MergeDictationChunksAndDecrypt(transferID, blockIDList, currentFilePath);

                Trace.LogC("ComputeHash after decrypt: " + currentFilePath, "EndUploadFile");
                // A mismatch throws before the server file is deleted, so the existing dictation
                // file is kept.
                if (!FileHelper.ComputeHash(currentFilePath).SequenceEqual(currentClientFile.CurrentFile.Hash))
                {
                    throw new DictationFileHashCheckFailedException();
                }
            }

            Trace.LogC("currentClientFile: " + fileName + " GetMatchingDictationFileByExtension", "EndUploadFile");
            var currentServerFile = DictationController.I.GetMatchingDictationFileByExtension(currentClientFile.CurrentFile.Name, serverDictInfo.Files);
            if (currentServerFile != null)
            {
                var serverFilePath = Path.Combine(folderPath, currentServerFile.Name);
                Trace.LogC("  currentServerFile not null for " + serverFilePath, "EndUploadFile");

                // Without a token, the current server file becomes the source: it is copied into a
                // new chunk directory under the client's file name, so the final move places it
                // under that name.
                if (currentClientFile.UploadToken == null)
                {
                    Trace.LogC("  currentClientFile.UploadToken not null for " + serverFilePath, "EndUploadFile");
                    var transferID = Guid.NewGuid().ToString(); //Doesn't matter we give new uploadtoken to the client
                    // The new token is written back onto the client status so the .done loop and
                    // CleanupTemp find this chunk directory too.
                    currentClientFile.UploadToken = new UploadToken { TransferId = transferID };

                    var chunkDir = dictationFileNameHelper.GetDictationChunkFileDir(transferID);
                    if (!DirectoryHelper.directoryExists(chunkDir))
                    {
                        Trace.LogC("  Trying to create dirctory: " + chunkDir, "EndUploadFile");
                        DirectoryHelper.createDirectory(chunkDir);
                    }

                    currentFilePath = CombineWithinFolder(chunkDir, currentClientFile.CurrentFile.Name);

                    Trace.LogC("  copyFile source: " + serverFilePath + " target: " + currentFilePath, "EndUploadFile");
                    DirectoryHelper.copyFile(serverFilePath, currentFilePath);
                }

                Trace.LogC("  deleteFile: " + serverFilePath, "EndUploadFile");
                DirectoryHelper.deleteFile(serverFilePath);
            }

            Trace.LogC("Checking existence of " + folderPath, "EndUploadFile");
            // A missing dictation folder is created on demand; a creation failure is wrapped in
            // FolderNotFoundException so callers get a folder-specific exception type.
            if (!DirectoryHelper.directoryExists(folderPath))
            {
                Trace.LogC("Final directory " + folderPath + " doesn't seem to exist, try to create it", "EndUploadFile");
                try
                {
                    Trace.LogC("Calling DirectoryHelper.createDirectory( " + folderPath + " )", "EndUploadFile");
                    DirectoryHelper.createDirectory(folderPath);
                }
                catch (Exception e)
                {
                    Trace.LogErrorC("Exception from DirectoryHelper.createDirectory!!!", e, "EndUploadFile");
                    throw new FolderNotFoundException(e);
                }
            }
            // The client's file name is checked against the folder here, so a name containing ..
            // segments that leaves the folder throws UnauthorizedAccessException before the move.
            var finalDictationFilePath = CombineWithinFolder(folderPath, currentClientFile.CurrentFile.Name);
            Trace.LogC("finalDictationFilePath: " + finalDictationFilePath, "EndUploadFile");
            try
            {
                Trace.LogC("moveFile source: " + currentFilePath + " target: " + finalDictationFilePath, "EndUploadFile");
                // The catch only logs and rethrows with the original stack, leaving fault mapping
                // to EndUploadDictation.
                DirectoryHelper.moveFile(currentFilePath, finalDictationFilePath);
            }
            catch (Exception e)
            {
                Trace.LogErrorC("Exception from DirectoryHelper.moveFile:", e, "EndUploadFile");
                throw;
            }
        }

        /// <summary>
        /// Joins fileName to folderPath and throws if the resolved full path falls outside the
        /// folder. The base is normalised and given a trailing separator so a sibling folder whose
        /// name merely starts the same does not pass. Example: folder C:\Dict and name
        /// ..\Dict2\a.xml resolve to C:\Dict2\a.xml, which does not start with C:\Dict\ and throws.
        /// An empty folderPath is checked as the current directory. The unnormalised combined path
        /// is what is returned.
        /// </summary>
        private static string CombineWithinFolder(string folderPath, string fileName)
        {
            var combinedPath = Path.Combine(folderPath, fileName);
            var baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFullPath += Path.DirectorySeparatorChar;
            }
            var combinedFullPath = Path.GetFullPath(combinedPath);
            if (!combinedFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("File name points outside of the dictation folder.");
            }
            return combinedPath;
        }

        /// <summary>
        /// Queues each chunk directory for background purge instead of deleting it here. Exceptions
        /// are logged and swallowed, so cleanup running in a finally does not replace the failure
        /// that is already propagating.
        /// </summary>
        private static void CleanupTemp(IEnumerable<WebDriveFileClientStatusForUploadWithToken> changedClientFiles)
        {
            Trace.LogEnter(CLASS_NAME, "CleanupTemp");

            try
            {
                var dictationFileNameHelper = new DictationFileNameHelper();
                foreach (var fileClientStatus in changedClientFiles)
                {
                    var transferId = fileClientStatus.UploadToken.TransferId;
                    BackgroundPurgeHelper.AddToQueue(dictationFileNameHelper.GetDictationChunkFileDir(transferId));
                }
            }
            catch (Exception exception)
            {
                Trace.LogErrorC(exception, "CleanupTemp");
            }
        }

        /// <summary>
        /// Only authenticates, without the device check. It echoes the transfer ID back as the
        /// token ID and the access signature suffix, and adds the storage base URL from
        /// configuration; nothing is created on disk.
        /// </summary>
        public FileTransferToken GetBlobReferenceForUpload(Guid folderId, string transferId)
        {
            Trace.LogEnter(CLASS_NAME, "GetBlobReferenceForUpload", "transferId: {0}", transferId);
            try
            {
                var defender = new Defender();
                defender.AuthenticateUser();

                var storageAccount = ConfigurationHelper.GetBaseURL(EMSUrlType.StorageAccount);

                return new FileTransferToken { TransferId = transferId, AccessSignature = "?accessSignature=" + transferId, StorageAccount = storageAccount };
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);
            }
        }

        public TranscriptionServiceAccountSettingsContext GetTranscriptionServiceAccountSettings()
        {
            Trace.LogEnter(CLASS_NAME, "GetTranscriptionServiceAccountSettings");

            try
            {
                var defender = new Defender();
                defender.AuthenticateUser();

                var speechServiceSettings = SpeechServiceController.I.GetSpeechServiceSettings(defender.UserName);

                // When the speech service is disabled for the user, both flags are reported false
                // whatever their individual settings are.
                if (speechServiceSettings.IsSpeechServiceEnabled)
                {
                    return new TranscriptionServiceAccountSettingsContext
                    {
                        IsTranscriptionServiceEnabled = speechServiceSettings.IsTSEnabled,
                        IsMultiSpeakerTranscriptionEnabled = speechServiceSettings.IsMultiSpeakerTSEnabled
                    };
                }
                else
                {
                    return new TranscriptionServiceAccountSettingsContext
                    {
                        IsTranscriptionServiceEnabled = false,
                        IsMultiSpeakerTranscriptionEnabled = false
                    };
                }
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);
            }
        }

        public NdevSrSettingsContext GetNdevSrSettings()
        {
            Trace.LogEnter(CLASS_NAME, "GetNdevSrSettings");

            try
            {
                var defender = new Defender();
                defender.AuthenticateUser();

                var speechServiceSettings = SpeechServiceController.I.GetSpeechServiceSettings(defender.UserName);

                if (speechServiceSettings.IsSpeechServiceEnabled)
                {
                    // The same allowed language list is reported as both preferred and supported
                    // codes, joined with semicolons. Example: codes en-US and de-DE become
                    // "en-US;de-DE". A disabled service yields empty strings rather than null.
                    var joinedCustomTerminologyCodes = String.Join(";", speechServiceSettings.AllowedSRLanguageCodes);
                    return new NdevSrSettingsContext()
                    {
                        IsNdevSrEnabled = speechServiceSettings.IsSREnabled,
                        PreferredNdevLanguageCodes = joinedCustomTerminologyCodes,
                        SupportedNdevLanguageCodes = joinedCustomTerminologyCodes
                    };
                }
                else
                {
                    return new NdevSrSettingsContext
                    {
                        IsNdevSrEnabled = false,
                        PreferredNdevLanguageCodes = "",
                        SupportedNdevLanguageCodes = ""
                    };
                }
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);
            }
        }

        /// <summary>
        /// userEmail and userRole are only logged. After authentication every caller gets the same
        /// fixed layout: one Dictate folder owned by the caller, with a new random FolderId on
        /// every call.
        /// </summary>
        public UserSettingsContext GetUserSettings(string userEmail, SELive.Service.Web.Common.Types.UserRole userRole)
        {
            Trace.LogEnter(CLASS_NAME, "GetUserSettings", "userEmail: {0}, userRole: {1}", userEmail, userRole);

            try
            {
                var defender = new Defender();
                defender.AuthenticateUser();

                var settings = new UserSettingsContext()
                {
                    // THis reduces the complexity of client code as NULL is an error case
                    FolderConfiguration = new FolderConfiguration() {
                       Folders = new WebDriveFolder[] {
                            new WebDriveFolder() {
                                FolderId = System.Guid.NewGuid(),
                                FolderType = (int)WebDriveFolderType.Dictate,
                                IsOwnedByMe = true
                            }
                       }
                    }
                };

                return settings;
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);

            }
        }

        /// <summary>
        /// Makes sure both folders are being cached before reading. The finished folder is loaded
        /// only when it has no cache yet, while loading of the archive folder is started on every
        /// call. Items for the requested IDs are then merged from both folders.
        /// </summary>
        public DictationsContext GetDictationsInfo(Guid[] dictationIds)
        {
            Trace.LogEnter(CLASS_NAME, "GetDictationsInfo");

            try
            {
                var defender = new Defender();
                defender.AuthenticateUser();

                var dictationFolderPath = defender.FinishedFolderPath;
                var archiveFolderPath = defender.ArchiveFolderPath;

                if (!DictationCacheManager.I.IsCacheExistsForFolder(dictationFolderPath))
                {
                    DictationCacheManager.I.StartAddDictationsToCache(false, dictationFolderPath);
                }

                DictationCacheManager.I.StartAddDictationsToCache(false, archiveFolderPath);

                var mergedDictationCacheItems = DictationCacheManager.I.GetAllCacheItems(dictationIds, archiveFolderPath, dictationFolderPath);

                var dictationInfos = (from dictCacheItem in mergedDictationCacheItems
                                      select new DictationInfo
                                      {
                                          ID = dictCacheItem.DictationID,
                                          HasAttachment = dictCacheItem.HasAttachment,
                                          State = (int)dictCacheItem.State
                                      }).ToArray();

                return new DictationsContext { DictationInfos = dictationInfos };
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);
            }
        }

        /// <summary>
        /// Prepares the dictation's attachment for download. Rather than copying the file, it
        /// writes the attachment's full path into the info file of a new transfer directory and
        /// returns that transfer ID as the blob reference, together with the current file size.
        /// </summary>
        public AttachmentInfo GetAttachmentInfo(Guid dictationId)
        {
            Trace.LogEnter(CLASS_NAME, "GetAttachmentInfo", "dictationId: {0}", dictationId);

            try
            {
                var defender = new Defender();
                defender.AuthenticateUser();

                var dictationFileNameHelper = new DictationFileNameHelper();
                // The returned item's FolderPath and Hierarchy are combined below to locate the
                // attachment on disk.
                var cacheItemFullInfo = DictationCacheManager.I.GetCacheItemFromArchiveOrFinishedFolder(dictationId, defender.ArchiveFolderPath, defender.FinishedFolderPath);

                // The attachment is the file that is neither a properly named audio file nor a
                // properly named XML file. If more than one such file exists, SingleOrDefault
                // throws; if there is none, the result is null.
                var attachmentFileInfo = DictationController.I.GetDictationFilesForDictationCacheItem(cacheItemFullInfo.DictationCacheItem, cacheItemFullInfo.FolderPath)
                    .SingleOrDefault(x => !dictationFileNameHelper.IsProperlyNamedAudioFile(x.Name) && !dictationFileNameHelper.IsProperlyNamedXmlFile(x.Name));

                if (attachmentFileInfo == null)
                {
                    throw new DictationFileNotFoundException();
                }

                var transferId = Guid.NewGuid().ToString();
                var dictChunkFileDir = dictationFileNameHelper.GetDictationChunkFileDir(transferId);
                if (!DirectoryHelper.directoryExists(dictChunkFileDir))
                {
                    DirectoryHelper.createDirectory(dictChunkFileDir);
                }

                var openFilePath = Path.Combine(cacheItemFullInfo.FolderPath, cacheItemFullInfo.DictationCacheItem.Hierarchy, attachmentFileInfo.Name);
                FileHelper.WriteAllTextWithRetry(dictationFileNameHelper.GetDictationInfoFilePath(transferId), openFilePath);

                // The size is read after the info file has been written; FileInfo.Length throws if
                // the attachment file is no longer there.
                var fileSize = new FileInfo(openFilePath).Length;

                var attachmentInfo = new AttachmentInfo { FileName = attachmentFileInfo.Name, FileSize = fileSize };

                var storageAccount = ConfigurationHelper.GetBaseURL(EMSUrlType.StorageAccount);
                attachmentInfo.FileTransferToken = new FileTransferToken { TransferId = transferId, AccessSignature = "?accessSignature=" + transferId, StorageAccount = storageAccount, BlobReference = transferId }; 

                return attachmentInfo;
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw RegionalErrorHelper.CreateFaultForException(exception);
            }
        }
    }
}
