using System.Linq;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using SpExec.WebDrive.WebRole.Service;
using System.IO;
using System.Collections.Generic;
using ValdeZa.SpeechExec.WebDrive.WebRole.Service;
using EMS.Impl.Helpers;
using EMS.Impl.CacheManagement;
using SELive.Manager.Dictation.Helpers;
using System;

namespace EMS.Impl.Controllers
{
    /// <summary>
    /// Handling initalising the client upload process
    /// </summary>
    public class DictationController
    {
        #region Singleton

        /// <summary>
        /// The singleton is built in the static constructor, so a failure loading the property
        /// configuration surfaces as a TypeInitializationException on first use.
        /// </summary>
        private static DictationController _Instance;

        public DictationController()
        {
            Trace.LogEnter(nameof(DictationController), nameof(DictationController));

            string dictPropConfigPath = Path.Combine(ObjectFactory.GetInstance<ConfigurationHelper>(false).SEERoot,
                "DictationProperties", "GALNENIA.SpeechExec.DictationPropConfiguration.xml");

            _dictPropControl = new DictationPropertyControl();
            _dictPropControl.InitializeWithMasterDataPropertiesInjected(dictPropConfigPath);

            // The file manager is obtained from the property control, so both share the
            // configuration loaded above.
            _dictPropControl.GetDictationFileManager(ref _dictFileMananager);
        }

        static DictationController()
        {
            if (_Instance == null)
            {
                _Instance = new DictationController();
            }
        }

        public static DictationController I
        {
            get
            {
                return _Instance;
            }
        }

        #endregion

        private DictationPropertyControl _dictPropControl;
        private IDictationFileManager _dictFileMananager;

        public IDictationProperty GetDictationProperty(string dictationXmlFilePath)
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetDictationProperty),
                "dictationXmlFilePath: {0}",
                dictationXmlFilePath);

            // Only .xml property files are accepted; passing an audio path throws.
            if (!dictationXmlFilePath.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase))
                throw new ArgumentException("dictationXmlFilePath must end with .xml");
            var returnvalue = _dictPropControl.GetDictationProperty(dictationXmlFilePath);
            
            return returnvalue;
        }

        public string[] GetDictationXmlFilesInFolder(string path)
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetDictationXmlFilesInFolder), "path: {0}", path);

            string[] dictationFilesFullpath = null;
            _dictFileMananager.ReadFolder(ref dictationFilesFullpath, path, true);

            // ReadFolder yields paths without the ".xml" suffix, and it is added back here.
            return dictationFilesFullpath.
                Select(dictFullPath => (string)dictFullPath + ".xml").
                ToArray();
        }

        /// <summary>
        /// Get dict properties for all files in folder and it's subfolder.
        /// Files are filtered using IsDictationFileToBeIncluded.
        /// </summary>
        /// <returns>The dictation properties of all dictation files in the folder.</returns>
        /// <param name="folderPath">Folder path.</param>
        /// <param name="dirNamesComparer">An <see cref="IComparer{string}"/> implementation to use when ordering <paramref name="folderPath"/> subfolders so the result files are returned in a certain order.</param>
        /// <param name="tryToGetDictsFromCache">Whether the <see cref="DictationPropertyControl"/> may take a dictation's properties from its cache instead of parsing the file.</param>
        /// <returns>All the dictation properties for each file inside all folders.</returns>
        public IEnumerable<IDictationProperty> GetDictationPropertiesOfAllFiles(string folderPath, IComparer<string> dirNamesComparer,
            bool tryToGetDictsFromCache)
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetDictationPropertiesOfAllFiles),
                "folderPath: {0}", folderPath);

            return _dictPropControl.GetDictationPropertiesOfAllFilesFast(folderPath,
                withChildrenFolders: true, tryToGetDictsFromCache: tryToGetDictsFromCache,
                foldersComparer: dirNamesComparer);
        }

        public WebDriveFileInfoWithHash[] GetDictationFilesForDictationCacheItem(DictationCacheItem serverDict, string folderPath)
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetDictationFilesForDictationCacheItem),
               "folderPath: {0}", folderPath);

            // A null cache item means nothing exists on the server, so the client receives an
            // empty list.
            if (serverDict == null)
                return new WebDriveFileInfoWithHash[0];

            List<WebDriveFileInfoWithHash> fileInfoWithHashes = new List<WebDriveFileInfoWithHash>();

            string wavFileName = serverDict.AudioFileName;
            // Server files are named from the audio name: "<audio>.xml" next to "<audio>".
            // Hierarchy is taken from the cache item, and hashes are computed from the files on disk on each
            // call.
            string xmlFileName = serverDict.AudioFileName + ".xml";
            string xmlFilePath = Path.Combine(folderPath, serverDict.Hierarchy, xmlFileName);

            fileInfoWithHashes.Add(new WebDriveFileInfoWithHash
            {
                Name = xmlFileName,
                Hierarchy = serverDict.Hierarchy,
                Hash = FileHelper.ComputeHash(xmlFilePath)
            });

            fileInfoWithHashes.Add(new WebDriveFileInfoWithHash
            {
                Name = wavFileName,
                Hierarchy = serverDict.Hierarchy,
                Hash = FileHelper.ComputeHash(Path.Combine(folderPath, serverDict.Hierarchy, wavFileName))
            });

            if (serverDict.HasAttachment)
            {
                // The attachment name is read from the dictation XML, so the XML must exist when
                // HasAttachment is true.
                string attachmentFileName = GetDictationProperty(xmlFilePath).MainDocumentFileName;
                fileInfoWithHashes.Add(new WebDriveFileInfoWithHash
                {
                    Name = attachmentFileName,
                    Hierarchy = serverDict.Hierarchy,
                    Hash = FileHelper.ComputeHash(Path.Combine(folderPath, serverDict.Hierarchy, attachmentFileName))
                });
            }

            return fileInfoWithHashes.ToArray();
        }

        /// <summary>
        /// Return the files that need to be downloaded or deleted by the client.
        /// </summary>
        /// <param name="clientFileInfos">Fileinfo sent by the client</param>
        /// <param name="serverDictFiles">Server file info</param>
        /// <param name="filesToDownload">Files that need to be downloaded</param>
        /// <param name="filesToDelete">Files that need to be deleted</param>
        public void CheckOriginalFilesMatching(WebDriveFileClientStatusForUpload[] clientFileInfos,
            WebDriveFileInfoWithHash[] serverDictFiles,
            out WebDriveFileInfoWithHash[] filesToDownload,
            out WebDriveFileInfoWithHash[] filesToDelete)
        {
            Trace.LogEnter(nameof(DictationController), nameof(CheckOriginalFilesMatching));

            List<WebDriveFileInfoWithHash> file_downloads = new List<WebDriveFileInfoWithHash>();
            List<WebDriveFileInfoWithHash> file_deletes = new List<WebDriveFileInfoWithHash>();

            // SingleOrDefault throws if the client sends more than one original XML.
            WebDriveFileInfoWithHash xmlFile = GetOriginalXmlFileInfo(clientFileInfos);

            if (xmlFile == null)
            {
                // With no original XML the client is treated as not having this dictation at all;
                // every server file is downloaded and nothing is deleted.
                if (clientFileInfos.Any(f => f.OriginalFile != null))
                    throw new ArgumentException($"If no .XML specified in {nameof(clientFileInfos)} then all OriginalFiles must be null", nameof(clientFileInfos));

                if (serverDictFiles != null && serverDictFiles.Length > 0)
                    file_downloads.AddRange(serverDictFiles);
            }
            else
            {
                foreach (WebDriveFileClientStatusForUpload fileInfo in clientFileInfos)
                {
                    WebDriveFileInfoWithHash clientFileInfo = fileInfo.OriginalFile;

                    // Client has file, but the server not..
                    if (clientFileInfo != null)
                    {
                        // the filename & hash must not be empty.
                        WebDriveFileInfoWithHash serverFileInfo = GetMatchingDictationFileByExtension(clientFileInfo.Name, serverDictFiles);

                        if (serverFileInfo == null)
                        {
                            // The client has a file of this kind but the server does not, so the
                            // client must delete it.
                            file_deletes.Add(clientFileInfo);
                        }
                        else
                        {
                            // check if the server file has been renamed
                            if (string.Compare(clientFileInfo.Name, serverFileInfo.Name, true) != 0 ||
                                    string.Compare(clientFileInfo.Hierarchy, serverFileInfo.Hierarchy, true) != 0)
                                file_deletes.Add(clientFileInfo);

                            //if the name is different then we will ignore the hash verfiy and must download
                            if (string.Compare(clientFileInfo.Name, serverFileInfo.Name, true) != 0 ||
                                !clientFileInfo.Hash.SequenceEqual(serverFileInfo.Hash))
                                file_downloads.Add(serverFileInfo);
                        }
                    }
                }
            }

            filesToDownload = file_downloads.ToArray();
            filesToDelete = file_deletes.ToArray();
        }

        /// <summary>
        /// Checks all dictation files to return a list of all the changed files, either due to a rename, or new/delete.\n
        /// The server will create files that are missing from the client due a rename situation. Since we do not know how the client archived, we should give the server the lead\n
        /// The server filelist may contain more files, e.g. the attachments that have been cleared on the client.\n
        /// The client filelist may contain more files, e.g. the dictation has been deleted on the server.
        /// </summary>
        /// <param name="dictationFileStatus"></param>
        /// <param name="serverDictFiles"></param>
        /// <returns></returns>
        public IEnumerable<WebDriveFileClientStatusForUploadWithToken> DetermineAllChangedFiles(WebDriveFileClientStatusForUploadWithToken[] dictationFileStatus, WebDriveFileInfoWithHash[] serverDictFiles)
        {
            // This expects exactly one properly named XML among the current files; zero leaves
            // xmlFile null, and FileRenamed(null) then throws below.
            WebDriveFileClientStatusForUploadWithToken xmlFile = dictationFileStatus.SingleOrDefault(x => new DictationFileNameHelper().IsProperlyNamedXmlFile(x.CurrentFile.Name));

            // A file counts as changed if it has an active upload token or was renamed. The query
            // is lazy and is re-evaluated by Count and by each SingleOrDefault.
            IEnumerable<WebDriveFileClientStatusForUploadWithToken> changedFiles = dictationFileStatus.Where
                                                        (file => file.UploadToken != null && !string.IsNullOrWhiteSpace(file.UploadToken.TransferId)
                                                        ||
                                                        FileRenamed(file)
                                                        );

            // The server may hold files the client did not report, such as attachments cleared on
            // the client. These are only synthesized when the XML itself was renamed, so they
            // follow the new name.
            if (changedFiles.Count() != serverDictFiles.Length && FileRenamed(xmlFile))
            {
                string dictFileNamePrefix = GetDictationFileNamePrefix(xmlFile.CurrentFile.Name);

                List<WebDriveFileClientStatusForUploadWithToken> missingRemoteFiles = new List<WebDriveFileClientStatusForUploadWithToken>();
                foreach (WebDriveFileInfoWithHash serverFile in serverDictFiles)
                {
                    WebDriveFileClientStatusForUploadWithToken matchedClientfile = changedFiles.SingleOrDefault(x => x.OriginalFile != null
                                                                                   && string.Compare(serverFile.Name, x.OriginalFile.Name, true) == 0);
                    if (matchedClientfile == null)
                    {
                        string serverDictFileNamePrefix = GetDictationFileNamePrefix(serverFile.Name);
                        matchedClientfile = new WebDriveFileClientStatusForUploadWithToken
                        {
                            OriginalFile = new WebDriveFileInfoWithHash() { Name = serverFile.Name, Hierarchy = serverFile.Hierarchy, Hash = serverFile.Hash },

                            // for the attachments we will need to modify the new name based on the rename
                            CurrentFile = new WebDriveFileInfoWithHash() { Name = serverFile.Name.Replace(serverDictFileNamePrefix, dictFileNamePrefix), Hierarchy = xmlFile.CurrentFile.Hierarchy, Hash = serverFile.Hash }
                        };

                        missingRemoteFiles.Add(matchedClientfile);
                    }
                }

                // The synthesized entries come first, followed by the client's own changed files.
                missingRemoteFiles.AddRange(changedFiles);
                changedFiles = missingRemoteFiles;
            }

            return changedFiles;
        }

        private bool FileRenamed(WebDriveFileClientStatusForUploadWithToken fileInfo)
        {
            // Files without an original are new and never count as renamed. Comparison ignores
            // case, so a case-only rename is not detected.
            return (fileInfo.OriginalFile != null && string.Compare(fileInfo.OriginalFile.Name, fileInfo.CurrentFile.Name, true) != 0)
                                                        ||
                                                        (fileInfo.OriginalFile != null && string.Compare(fileInfo.OriginalFile.Hierarchy, fileInfo.CurrentFile.Hierarchy, true) != 0)
                                                        ;
        }
        /// <summary>
        /// Gets the prefix part, in most cases a data/time/uniqueuid combo
        /// </summary>
        /// <param name="dictationFileName"></param>
        /// <returns></returns>
        private string GetDictationFileNamePrefix(string dictationFileName)
        {
            //first remove extension
            if (!new DictationFileNameHelper().IsProperlyNamedAudioFile(dictationFileName))
                dictationFileName = dictationFileName.Remove(dictationFileName.LastIndexOf('.'));

            //then remove remainder (attachments)
            return dictationFileName.Remove(dictationFileName.LastIndexOf('.'));
        }

        public WebDriveFileInfoWithHash GetMatchingDictationFileByExtension(string clientDictFileName, WebDriveFileInfoWithHash[] serverDictFiles)
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetMatchingDictationFileByExtension),
                "clientDictFileName: {0}", clientDictFileName);

            DictationFileNameHelper dictFileNameHelper = new DictationFileNameHelper();
            // Files are matched by kind (XML, audio, or anything else), not by name.
            // SingleOrDefault throws if the server holds two files of the same kind, for example
            // two attachments.
            if (dictFileNameHelper.IsProperlyNamedXmlFile(clientDictFileName))
                return serverDictFiles.SingleOrDefault(x => dictFileNameHelper.IsProperlyNamedXmlFile(x.Name));

            if (dictFileNameHelper.IsProperlyNamedAudioFile(clientDictFileName))
                return serverDictFiles.SingleOrDefault(x => dictFileNameHelper.IsProperlyNamedAudioFile(x.Name));

            return serverDictFiles.SingleOrDefault(x => !dictFileNameHelper.IsProperlyNamedXmlFile(x.Name) && !dictFileNameHelper.IsProperlyNamedAudioFile(x.Name));
        }

        private WebDriveFileInfoWithHash GetOriginalXmlFileInfo(WebDriveFileClientStatusForUpload[] clientFileInfos)
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetOriginalXmlFileInfo));

            DictationFileNameHelper dictFileNameHelper = new DictationFileNameHelper();
            return clientFileInfos.Where(clientFile => clientFile.OriginalFile != null && dictFileNameHelper.IsProperlyNamedXmlFile(clientFile.OriginalFile.Name))
                .Select(clientFile => clientFile.OriginalFile).SingleOrDefault();
        }
    }
}
