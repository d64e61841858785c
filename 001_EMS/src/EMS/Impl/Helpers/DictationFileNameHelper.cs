/*
 * Builds the temp-folder paths used for uploaded dictation chunks and checks dictation file names.
 * The temp root is read once, at construction, from ConfigurationHelper's configured folder type.
 * Every path builder goes through CombineWithinFolder, which rejects any result that leaves its
 * base folder. For each dictation, files live in a folder named after fileBlobRef: chunk files are
 * named by block ID plus ".tmp", and the ".blocklist", ".info" and ".encrypted" files are named
 * after fileBlobRef. SortEndUploadFiles reorders an upload list so XML files come first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ValdeZa.SpeechExec.BackEndProxy;
using SpExec.WebDrive.WebRole.Service;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common.Utility;
using System.Linq;
using Trace = ValdeZa.SpeechExec.Trace;

namespace EMS.Impl.Helpers
{
    public class DictationFileNameHelper
    {
        /// <summary>
        /// Entries are lowercase with a leading dot, because they are matched against the
        /// lowercased result of Path.GetExtension.
        /// </summary>
        public static readonly string[] MediaExtensions = new string[]
                           {
                               ".mp3",
                               ".wav",
                               ".dss",
                               ".ds2",
                               ".wma",
                               ".dra",
                               ".m4a"
                           };

        private string _TempRootFolderPath;
        /// <summary>
        /// The root is fixed for the lifetime of this instance, so later configuration changes are
        /// not picked up.
        /// </summary>
        public DictationFileNameHelper()
        {
            ConfigurationHelper cfgHelper = ObjectFactory.GetInstance<ConfigurationHelper>();
            _TempRootFolderPath = cfgHelper.GetTempRootFolderPath(cfgHelper.TempRootFolderType);
    
        }

        public bool IsProperlyNamedXmlFile(string xmlFileName)
        {
            Trace.LogEnter("DictationFileNameHelper", "IsProperlyNamedXmlFile");

            // The match ignores case, so "Dict.XML" passes; only the ending of the name is
            // checked.
            return xmlFileName.EndsWith(".xml", true, null);
        }

        public bool IsProperlyNamedAudioFile(string audioFileName)
        {
            Trace.LogEnter("DictationFileNameHelper", "IsProperlyNamedAudioFile");

            // A name without an extension gives an empty string, which matches no entry and
            // returns false.
            string audioFileExtension = Path.GetExtension(audioFileName).ToLowerInvariant();
            return DictationFileNameHelper.MediaExtensions.Contains(audioFileExtension);
        }

        public string GetEMSTempRootPath()
        {
            Trace.LogEnter("DictationFileNameHelper", "GetEMSTempRootPath");
            return _TempRootFolderPath;
        }

        public string GetDictationChunkFileDir(string fileBlobRef)
        {
            Trace.LogEnter("DictationFileNameHelper", "GetDictationChunkFileDir");

            return CombineWithinFolder(GetEMSTempRootPath(), fileBlobRef);
        }

        /// <summary>
        /// Both paths are made absolute and the base gets exactly one trailing separator. A base of
        /// C:\R therefore accepts C:\R\ab but rejects C:\R2\ab and the C:\x produced by "..\x". A
        /// rooted relativePath replaces the base in Path.Combine and is rejected the same way. An
        /// empty relativePath resolves to the base itself, which lacks the trailing separator, so
        /// it throws. An empty base means the current directory, and the combined path is returned,
        /// not the full one.
        /// </summary>
        private static string CombineWithinFolder(string baseDir, string relativePath)
        {
            string combined = Path.Combine(baseDir, relativePath);
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(combined) ? "." : combined);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The resulting path is outside of its base folder.", nameof(relativePath));
            }
            return combined;
        }

        public string GetDictationChunkFilePath(string fileBlobRef, string blockID)
        {
            Trace.LogEnter("DictationFileNameHelper", "GetDictationChunkFilePath",
                "fileBlobRef: {0}, blockID: {1}", fileBlobRef, blockID);

            // Both segments are checked: fileBlobRef against the temp root, then blockID plus
            // ".tmp" against that folder, giving for example root\ref\00001.tmp.
            return CombineWithinFolder(GetDictationChunkFileDir(fileBlobRef), blockID + ".tmp");
        }

        public string GetDictationBlockListFilePath(string fileBlobRef)
        {
            Trace.LogEnter("DictationFileNameHelper", "GetDictationBlockListFilePath",
                "fileBlobRef: {0}", fileBlobRef);

            return CombineWithinFolder(GetDictationChunkFileDir(fileBlobRef), fileBlobRef + ".blocklist");
        }
        
        public string GetDictationInfoFilePath(string fileBlobRef)
        {
            Trace.LogEnter("DictationFileNameHelper", "GetDictationBlockListFilePath", "fileBlobRef: {0}", fileBlobRef);

            return CombineWithinFolder(GetDictationChunkFileDir(fileBlobRef), fileBlobRef + ".info");
        }
        public string GetDictationEncryptedFilePath(string fileBlobRef)
        {
            Trace.LogEnter("DictationFileNameHelper", "GetDictationBlockListFilePath", "fileBlobRef: {0}", fileBlobRef);

            return CombineWithinFolder(GetDictationChunkFileDir(fileBlobRef), fileBlobRef + ".encrypted");
        }


        /// <summary>
        /// Sorts the list in place and returns the same instance. List.Sort is unstable, so files
        /// within the XML group or the non-XML group may not keep their earlier order. Lists of
        /// zero or one items are returned untouched.
        /// </summary>
        public virtual List<WebDriveFileClientStatusForUploadWithToken> SortEndUploadFiles(List<WebDriveFileClientStatusForUploadWithToken> changedClientFiles)
        {
            //sort end - upload queue
            if (changedClientFiles.Count > 1)
            {
                changedClientFiles.Sort((fileInfo1, fileInfo2) =>
                {
                    // here, xml files should go to the front of the "queue"
                    if (fileInfo1.CurrentFile.Name.EndsWith(".xml", true, null) && !fileInfo2.CurrentFile.Name.EndsWith(".xml", true, null))
                    {
                        return -1;
                    }
                    else if (fileInfo2.CurrentFile.Name.EndsWith(".xml", true, null) && !fileInfo1.CurrentFile.Name.EndsWith(".xml", true, null))
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
            return changedClientFiles;
        }

    }
}
