/*
 * Manages the files that make up a dictation on disk: directory scans, copy, move, delete, recycle
 * bin, split, join and audio format conversion. Copy, move, delete and convert share one pattern:
 * a Prepare step builds an SFileOperationInfo array, a perform step walks it and records each
 * entry's operation and status, a Reset step reads those records to roll back after an exception,
 * and a Finalize step applies attributes. Before a file changes, it is registered as a filter with
 * the DirectoryController under a directory id, unless that id is -1. DPM2Path decides per file
 * whether plain file calls or SPCAPIWrapper calls are used.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.DictController.API.Helpers;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;
using ValdeZa.SpeechExec.Common.Resources;


namespace ValdeZa.SpeechExec.DictController
{
    //-------------------------------------------------------------------------
    //! \brief		Does the actual file management
    //--------------------------------------------------------------------------
    internal class FileManager // FileManager
    {
        //! @var Contains the name of the currently processed source file
        private string m_sCurrentSrcPath;

        //! @var DPM2 path for moving files using SPCAPI, can be empty
        private string m_sDPM2Path;

        //! @var DirectoryController used to control the WMC Access and Modify times
        private ValdeZa.SpeechExec.DictController.DirectoryController.DirectoryController m_DirectoryController;


        // Structs for file operation
        //! Enumeration defining the various file operations
        protected enum FILEOPS
        {
            //! No file operation performed
            nNone = 0,

            //! Copy the files
            nCopy = 1,

            //! move the files
            nMove = 2,

            //! Delete the files
            nDelete = 3,

            //! Convert the files to another audio format
            nConvert = 4
        };

        //! Enumeration defining the status of a FILEOP operation
        protected enum FILEOP_STATUS { nNone = 0, nRunning = 1, nOK = 2, nFailed = 3 };

        //! Enumeration defining how the audio file should be converted
        protected enum CONVERSION_MODE
        {
            /// <summary>
            /// PrepareConversion picks this mode when the lowercased source and destination paths
            /// differ, and ConvertFiles then writes the converted audio straight to sDestFilePath,
            /// so rollback only has to delete that output.
            /// </summary>
            nNormal = 0,					//!< Normal conversion - used when not the same file is used for input and output
            /// <summary>
            /// Chosen when the lowercased source and destination paths are equal; ConvertFiles
            /// writes to sTempFilePath, and FinalizeConversionConsideringIntermediateFiles later
            /// moves the source aside, moves the temporary output onto the source path and deletes
            /// the renamed source.
            /// </summary>
            nViaIntermediate = 1,			//!< The conversion has to be performed using an intermediate file
            /// <summary>
            /// Used for files that are not converted, either because they are not marked for
            /// conversion or already have the target format, but whose destination path differs
            /// from the source; ConvertFiles copies them with overwrite.
            /// </summary>
            nCopy = 2						//!< Copy the file to destination path
        };

        //! Struct describing the file operation and the files
        protected struct SFileOperationInfo
        {
            //! Full path of the source file
            public string sSrcFilePath;

            //! Full path of the destination file
            public string sDestFilePath;

            //! status of the file operation
            public FILEOP_STATUS enStatus;

            //! File attributes of the source file
            public FileAttributes attr;

            //! The kind of the operation to be performed
            public FILEOPS enFileOperation;

            //! 'How' the conversion should be performed
            public CONVERSION_MODE enMode;

            //! Full path of the temporary file used during the conversion
            public string sTempFilePath;

            //! Flag if the file is a special instruction file
            public bool bIsSpecialInsFile;

            //! Full path of the temporary source file used during conversion.
            public string sTempSrcFilePath;

            //! Creation Time
            public DateTime stCreationTime;
        };


        #region Private-Variables
        //! Event that is triggered to report the conversion progress
        public event ConversionProgressDelegate ConversionProgressInternalEvent;

        //! Event that is triggered when a DPM2 file operation was performed that needs a delay
        public event DPM2FileOperationPerformedThatNeedsDelayDelegate DPM2FileOperationPerformedThatNeedsDelayEvent;
        #endregion //Private-Variables

        /// <summary>
        /// Wildcard patterns handed one by one to FindFirstFile by the CollectFiles overloads that
        /// use the standard list; each pattern is searched separately in every directory, and the
        /// matching function rechecks the extension for every hit.
        /// </summary>
        private readonly string[] HandledExtensionFileFilters = new string[]
        {
            "*.wav",
            "*.dss",
            "*.ds2",
            "*.mp3",
            "*.wma",
            "*.dra",
            "*.dir",
            "*.sfd",
            "*.xml",
            "*.m4a"
        };

        #region Public-Methods
        //---------------------------------------------------------------------
        /// <summary>
        ///	Constructor
        /// </summary>
        //---------------------------------------------------------------------
        public FileManager()
        {
            Trace.LogEnter("FileManager", "FileManager");

            // Empty strings rather than null, so CurrentFile works before any operation and the
            // DPM2Path.Length checks in MoveOperation, DeleteOperation and the conversion helpers
            // see 'no DPM2 volume'.
            m_sCurrentSrcPath = "";
            m_sDPM2Path = "";

            // Without a controller Copy, Move, Delete and Convert still run: their GetDirectoryId
            // calls fail on the null reference, the catch sets the id to -1, and every filter call
            // is then skipped by its id check.
            m_DirectoryController = null;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///	Constructor
        /// </summary>
        //---------------------------------------------------------------------
        public FileManager(ValdeZa.SpeechExec.DictController.DirectoryController.DirectoryController aDirController)
        {
            Trace.LogEnter("FileManager", "FileManager");

            m_sCurrentSrcPath = "";
            m_sDPM2Path = "";

            // Same starting state as the parameterless constructor, but with a controller, so
            // directory ids can be resolved and files filtered while they are being changed.
            m_DirectoryController = aDirController;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///	get the currently processed source file
        /// </summary>
        //---------------------------------------------------------------------
        public string CurrentFile
        {
            get
            {
                // Name part only. The copy and convert loops set the path just before working on a
                // file and reset it to empty afterwards or on failure, so between operations this
                // returns an empty string.
                return Path.GetFileName(m_sCurrentSrcPath);
            }
        }


        //---------------------------------------------------------------------
        /// <summary>
        ///	Get the source file path
        /// </summary>
        //---------------------------------------------------------------------
        public string CurrentSourcePath
        {
            get
            {
                // Full path with the same life cycle as CurrentFile; empty whenever no copy or
                // conversion step is working on a file.
                return m_sCurrentSrcPath;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///	Sets the DPM2 path; if empty, ordinary file copy is used
        /// </summary>
        //--------------------------------------------------------------------- 
        public string DPM2Path
        {
            get
            {
                // Read by every file operation through DPM2Path.Length, so the value should be an
                // empty string, not null, when no DPM2 volume is in use.
                return m_sDPM2Path;
            }
            set
            {
                // No check is made here. MoveOperation, DeleteOperation and the conversion helpers
                // compare only the root of this path with file roots, so any path on the same
                // drive counts; the recursive scan in CollectFiles compares the whole directory
                // instead.
                m_sDPM2Path = value;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///	Collects all dictation files in the directory and returns them as an array
        /// </summary>      
        /// <param name="sDirectory">directory to scan for dictation files</param>
        /// <param name="bRecursive">Recursive scan</param>
        /// <returns>array containing the dictation files</returns>
        //---------------------------------------------------------------------
        public string[] FindDictationFiles(string sDirectory, bool bRecursive)
        {
            Trace.LogEnter("FileManager", "FindDictationFiles", "{0}, {1}", sDirectory, bRecursive);

            // Filled by GetDictationFilePaths, which visits subdirectories first and leaves out
            // special instruction files.
            ArrayList alFiles = new ArrayList();

            // Passed by ref so every level of the recursion appends to the same list.
            GetDictationFilePaths(ref alFiles, sDirectory, bRecursive);

            // An array with no entries, never null, is returned when the directory does not exist,
            // since GetDictationFilePaths then returns without adding anything.
            return alFiles.ToArray(typeof(string)) as string[];
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Exclude the DPM Voice Prompt Directories from the 'directories' parameter. Return the reduced directory list.
        /// </summary>
        /// <param name="directories"></param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public string[] ExcludeDpmVoicePromptDirectories(string[] directories)
        {
            Trace.LogEnter("FileManager", "ExcludeDpmVoicePromptDirectories");

            ArrayList resultDirectories = new ArrayList();

            // Folder names compared case-insensitively against the last component of each path;
            // only a full component matches.
            string[] invalidDpmDirectories = new string[] { "DPM-WAVE", "WAVE-DE", "WAVE-FR", "WAVE-PR", "WAVE-SP", "WAVE-UK" };

            // A null input gives an empty array rather than null, so callers can use the result
            // directly.
            if (directories != null)
            {
                foreach (string d in directories)
                {
                    // Lowercasing, trimming and the trailing backslash from addMissingBackslash
                    // let the EndsWith check match whole components, e.g. C:\Root\Wave-DE becomes
                    // c:\root\wave-de\ and is dropped, while c:\root\xwave-de\ does not end with
                    // \wave-de\ and is kept.
                    string normalizedDirectory = DirectoryHelper.addMissingBackslash(d.ToLower().Trim());

                    bool valid = true;
                    foreach (string invalidDpmDirectory in invalidDpmDirectories)
                    {
                        if (normalizedDirectory.EndsWith("\\" + invalidDpmDirectory.ToLower() + "\\"))
                        {
                            valid = false;
                            break;
                        }
                    }
                    if (valid)
                    {
                        // The caller's own string, not the normalised one, goes into the result,
                        // so the returned paths look exactly as they were passed in.
                        resultDirectories.Add(d);
                    }
                }
            }
            return ((string[])resultDirectories.ToArray(typeof(string)));
        }

        /// <summary>
        /// Scans with the standard extension list, never rethrows directory listing errors, and
        /// accepts a found file only when its extension equals the filter's extension.
        /// </summary>
        private void CollectFiles(DirectoryInfo dirInfo, bool bRecursive, ref FileInfoHashtable hsh, bool ifRecursiveOnlyFirstLevelSubfolders = false)
        {
            Trace.LogEnter("FileManager", "CollectFiles", "{0}", bRecursive);

            // Rechecks the exact extension, because a FindFirstFile wildcard with a three-letter
            // extension can also match files whose extension merely starts with those letters
            // through their short names.
            Func<String, String, bool> isMatchingFileNameFunc = (_sFoundFileName, _sExtensionWithoutAsterisk) =>
            {
                return (Path.GetExtension(_sFoundFileName).ToLower() == _sExtensionWithoutAsterisk);
            };

            // throwException is false here, so a failed subfolder listing just ends the descent at
            // that folder.
            this.CollectFiles(dirInfo, bRecursive, ref hsh, false, HandledExtensionFileFilters, ifRecursiveOnlyFirstLevelSubfolders, new List<Func<String, String, bool>> { isMatchingFileNameFunc });
        }

        /// <summary>
        /// Core scan. For every wildcard filter it lists the folder, adds each file that passes all
        /// matching functions to the table keyed by full path, then optionally descends into
        /// subfolders. The matching functions receive the full path and the filter's extension
        /// without its asterisk; callers always pass a non-null list, since it is evaluated with
        /// All for each hit.
        /// </summary>
        private void CollectFiles(DirectoryInfo dirInfo, bool bRecursive, ref FileInfoHashtable hsh, bool throwException,
                                string[] handledExtensionFileFilters, bool ifRecursiveOnlyFirstLevelSubfolders = false,
                                    List<Func<String, String, bool>> isMatchingFileNameFuncList = null)
        {
            Trace.LogEnter("FileManager", "CollectFiles", "{0}, {1}", bRecursive, throwException);

            // A missing or unreachable directory counts as empty rather than as an error, so a
            // recursive scan passes over subfolders that disappear during the scan.
            if (dirInfo == null || !DirectoryHelper.directoryExistsWithTimeout(dirInfo.FullName))
            {
                return;
            }

            string path = dirInfo.FullName;

            try
            {
                // For '*.wav' this becomes '.wav', which the matching functions compare with the
                // found file's extension; for '*.*' it becomes '.'.
                string _sExtensionWithoutAsterisk = "";
                foreach (string _extFilter in handledExtensionFileFilters)
                {
                    _sExtensionWithoutAsterisk = _extFilter.Replace("*", "").ToLower();
                    WinAPI.WIN32_FIND_DATA data = new WinAPI.WIN32_FIND_DATA();
                    // FindFirstFile fills data with the first hit for path plus pattern; the same
                    // struct is refilled by each FindNextFile call at the end of the loop.
                    SafeFindHandle hFind = WinAPI.FindFirstFile(Path.Combine(path, _extFilter), out data);

                    // An invalid handle means nothing matched the pattern or the folder could not
                    // be searched; either way this filter is skipped and the next one is tried.
                    if (!hFind.IsInvalid)
                    {
                        try
                        {
                            String _sFoundFileName = "";
                            do
                            {
                                // cFileName holds only the name, so it is joined with the folder
                                // to form the full path used as the table key and as input to the
                                // matching functions.
                                _sFoundFileName = Path.Combine(path, data.cFileName);

                                // All functions must agree; e.g. in the DPM download scan the file
                                // must be a valid download file and the caller's cancel check must
                                // still return true.
                                if (isMatchingFileNameFuncList.All((f) => { return f(_sFoundFileName, _sExtensionWithoutAsterisk); }))
                                {
                                    // Fallback used when the time conversion below throws, so
                                    // every stored entry still has some last-write time.
                                    DateTime _dLastWriteTime = DateTime.Now;
                                    try
                                    {
                                        // Converts the UTC file time in place to local time before
                                        // splitting it into calendar fields, so the stored
                                        // LastWriteTime is local, unlike the UTC times used by
                                        // CopyOperation.
                                        WinAPI.FileTimeToLocalFileTime(ref data.ftLastWriteTime, out data.ftLastWriteTime);

                                        WinAPI.SYSTEMTIME systemTime = new WinAPI.SYSTEMTIME();
                                        WinAPI.FileTimeToSystemTime(ref data.ftLastWriteTime, out systemTime);

                                        // The DateTime constructor throws for out-of-range fields;
                                        // the catch then keeps the DateTime.Now fallback and only
                                        // traces the file name.
                                        _dLastWriteTime = new DateTime(
                                            systemTime.Year,
                                            systemTime.Month,
                                            systemTime.Day,
                                            systemTime.Hour,
                                            systemTime.Minute,
                                            systemTime.Second,
                                            systemTime.Milliseconds
                                        );
                                    }
                                    catch (Exception) { Trace.Log("FileManager.CollectFiles: couldn't create proper LastWriteTime for:" + _sFoundFileName); }

                                    // The size arrives as two unsigned 32-bit halves; multiplying
                                    // the high half by 2^32 and adding the low half rebuilds the
                                    // 64-bit length, e.g. high 1 and low 5 give 4294967301 bytes.
                                    Int64 _nFileSize = (Int64)(data.nFileSizeHigh) * (Int64)(4294967296) +
                                                       (Int64)(data.nFileSizeLow);

                                    // Each entry keeps the bare name, full path, local last-write
                                    // time and size; the key is the full path, compared with
                                    // whatever comparer the table was built with.
                                    hsh[_sFoundFileName] =
                                        new SimpleFileInfo(data.cFileName, _sFoundFileName, _dLastWriteTime, _nFileSize);
                                }
                            } while (WinAPI.FindNextFile(hFind, out data) == true);
                        }
                        finally
                        {
                            // Disposing the SafeFindHandle closes the search even when a matching
                            // function or the table insert throws part way through the listing.
                            hFind.Dispose();
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // OperationCanceledException passes through unwrapped, so a cancellation raised
                // inside a matching function reaches the caller as such instead of looking like a
                // scan failure.
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure, including one in a matching function, is wrapped in
                // ExInternalError and ends the whole scan, including the parent levels of a
                // recursive scan.
                ExInternalError ex1 = new ExInternalError("Creating data structure with filenames has failed. ", ex);

                Trace.LogError(ex1);
                throw ex1;
            }

            // Non-recursive scans stop after the files of this folder; subfolders are listed only
            // when bRecursive is true.
            if (!bRecursive) //in case of single directory search only
                return;

            string[] directories = null;
            try
            {
                // Subfolder paths come from DirNameCacheManager rather than from a fresh
                // DirectoryInfo listing.
                directories = Common.DirNameCaching.DirNameCacheManager.I.getDirectories(path);

                // When the folder being scanned is the DPM2 path itself, compared
                // case-insensitively with trailing backslashes, the folders named in
                // ExcludeDpmVoicePromptDirectories are removed before descending.
                if (DPM2Path != null && DirectoryHelper.addMissingBackslash(path.ToLower()) == DirectoryHelper.addMissingBackslash(DPM2Path.ToLower()))
                {
                    directories = ExcludeDpmVoicePromptDirectories(directories);
                }
            }
            catch
            {
                // Listing errors are swallowed unless throwException is set; if the listing itself
                // failed, directories stays null and the scan ends after this folder's files.
                if (throwException) { throw; }
            }

            if (directories != null)
            {
                DirectoryInfo aDir = null;
                for (int i = 0; i < directories.Length; i++)
                {
                    // A path that DirectoryInfo rejects is skipped instead of stopping the
                    // remaining subfolders.
                    try { aDir = new DirectoryInfo(directories[i]); }
                    catch { aDir = null; }

                    // The child's recursion flag is bRecursive and not
                    // ifRecursiveOnlyFirstLevelSubfolders: with the first-level option, direct
                    // subfolders are scanned but their own subfolders are not. Filters, functions
                    // and throwException carry over unchanged.
                    if (aDir != null && aDir.Exists) { CollectFiles(aDir, (bRecursive && (ifRecursiveOnlyFirstLevelSubfolders ? false : true)), ref hsh, throwException, handledExtensionFileFilters, ifRecursiveOnlyFirstLevelSubfolders, isMatchingFileNameFuncList); }
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Collects the information about the files in a directory
        /// </summary>
        /// <param name="sDirectory">directory</param>
        /// <param name="bRecursive">recursive scan (incl. sub-directories)</param>
        /// <returns>
        ///		A hashtable with keys as the filenames and the value is a reference
        ///		to a class with information about the file size, last write time...
        /// </returns>
        //---------------------------------------------------------------------
        internal FileInfoHashtable CollectFiles(string sDirectory, bool bRecursive, IComparer<string> dirNamesComparer = null, bool ifRecursiveOnlyFirstLevelSubfolders = false)
        {
            Trace.LogEnter("FileManager", "CollectFiles", "{0}, {1}", sDirectory, bRecursive);

            // Delegates with throwException false, so failed subfolder listings are ignored while
            // file-level scan errors still surface as ExInternalError.
            return CollectFiles(sDirectory, bRecursive, false, dirNamesComparer, ifRecursiveOnlyFirstLevelSubfolders);
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Collects the information about the files in a directory
        /// </summary>
        /// <param name="sDirectory">directory</param>
        /// <param name="bRecursive">recursive scan (incl. sub-directories)</param>
        /// <returns>
        ///		A hashtable with keys as the filenames and the value is a reference
        ///		to a class with information about the file size, last write time...
        /// </returns>
        //---------------------------------------------------------------------
        internal FileInfoHashtable CollectFiles(string sDirectory, bool bRecursive, bool throwException, IComparer<string> dirNamesComparer = null, bool ifRecursiveOnlyFirstLevelSubfolders = false)
        {
            Trace.LogEnter("FileManager", "CollectFiles", "{0}, {1}, {2}", sDirectory, bRecursive, throwException);

            FileInfoHashtable fileInfo;

            DirectoryInfo dir = null;
            // The DirectoryInfo constructor rejects malformed paths, which is reported as
            // ExIOError; a well-formed path to a folder that does not exist is handled below
            // instead.
            try { dir = new DirectoryInfo(sDirectory); }
            catch (Exception ex)
            {
                ExIOError ex1 = new ExIOError("Checking directory has failed", sDirectory, ex);

                Trace.LogError(ex1);
                throw ex1;
            }

            // Returns null, not an empty table, for a missing folder, so callers must tell 'no
            // folder' apart from 'no files'.
            if (dir == null || !DirectoryHelper.directoryExistsWithTimeout(sDirectory))
            {
                Trace.Log(String.Format("FileManager.CollectFiles: {0} does not exist!", sDirectory));
                return null;
            }

            // The optional comparer goes to the table's constructor and governs how the full-path
            // keys compare; without it the table's default is used.
            fileInfo = (dirNamesComparer != null ? new FileInfoHashtable(dirNamesComparer) : new FileInfoHashtable());

            // Both throwException and ifRecursiveOnlyFirstLevelSubfolders are passed on to the
            // directory scan.
            this.CollectFiles(dir, bRecursive, ref fileInfo, throwException, HandledExtensionFileFilters, ifRecursiveOnlyFirstLevelSubfolders,
                              new List<Func<String, String, bool>> { (_sFoundFileName, _sExtensionWithoutAsterisk) => Path.GetExtension(_sFoundFileName).ToLower() == _sExtensionWithoutAsterisk });

            return fileInfo;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Copies a dictation to another directory, but doesn't change the filenames
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sTargetFilePath">target path: valid directory (ending with \) or full path (incl. filename)</param>
        /// <param name="bOverwrite">if false: function will fail if destination files exist</param>       
        //---------------------------------------------------------------------
        public void Copy(Dictation dict, String sTargetFilePath, bool bOverwrite)
        {
            Trace.LogEnter("FileManager", "Copy", "{0}, {1}", sTargetFilePath, bOverwrite);

            String sFilename = "";

            // Only the name part of the sound file is checked here, to make sure the dictation has
            // a name at all; the file names written come from sTargetFilePath inside
            // CopyAndRename.
            sFilename = Path.GetFileName(dict.SoundFileName);
            // A native dictation without recorded sound has no sound file name, so its XML file
            // name is used for the check instead.
            if (sFilename.Length <= 0 && dict is NativeDictWOSound)
            {
                // must be a native dictation without sound conents as no dictation was recorded
                sFilename = Path.GetFileName(((NativeDictWOSound)dict).XMLFileName());
            }

            // Any other dictation with an empty sound file name cannot be copied and fails here
            // with ExArgument.
            if (sFilename.Length <= 0)
            {
                ExArgument ex = new ExArgument("FileManager.Copy: Target file name can't be determined.");
                Trace.LogError(ex);
                throw ex;
            }

            // sTargetFilePath is forwarded unchanged; CopyAndRename throws ExArgument when it has
            // no file-name part, so a bare directory ending in a backslash is rejected there.
            this.CopyAndRename(dict, sTargetFilePath, bOverwrite);
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Copies a dictation to another directory (incl. rename)
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sFullTargetPath">full-path to target file (directory + file name)</param>
        /// <param name="bOverwrite">if false: function will fail if destination files exist</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public void CopyAndRename(Dictation dict, String sFullTargetPath, bool bOverwrite)
        {
            Trace.LogEnter("FileManager", "CopyAndRename", "{0}, {1}", sFullTargetPath, bOverwrite);

            // A path ending in a separator has an empty file name and is rejected, e.g. c:\dir1\
            // fails while c:\dir1\01234.wav is accepted.
            if (Path.GetFileName(sFullTargetPath).Length <= 0)
            {
                ExArgument ex = new ExArgument("CopyAndRename requires a full path for the destionation parameter.");
                Trace.LogError(ex);
                throw ex;
            }

            // determine source directory

            String sSourceDir = "";
            // The source folder comes from the sound file, or from the XML file for a native
            // dictation without sound; any other dictation without a sound file leaves it empty
            // and fails below.
            if (dict.SoundFileName != "")
            {
                sSourceDir = DirectoryHelper.getDirectory(dict.SoundFileName);
            }
            else
            {
                NativeDictWOSound ndws = dict as NativeDictWOSound;
                if (ndws != null)
                {
                    sSourceDir = DirectoryHelper.getDirectory(ndws.XMLFileName());
                }
            }

            // Checked before any id lookup or file work, so a rejected call leaves no trace on
            // disk.
            if (sSourceDir == "")
            {
                ExArgument ex = new ExArgument("Source Directory empty.");
                Trace.LogError(ex);
                throw ex;
            }

            // Trailing backslash gives the folder the form the DirectoryController lookup receives
            // in the other operations too.
            sSourceDir = DirectoryHelper.addMissingBackslash(sSourceDir);

            Trace.Log("Copy from source directory: " + sSourceDir);

            // determine destination directory

            String sDestDir = "";
            if (sFullTargetPath == "")
            {
                ExArgument ex = new ExArgument("Target Directory empty.");
                Trace.LogError(ex);
                throw ex;
            }
            else
                sDestDir = DirectoryHelper.getDirectory(sFullTargetPath);

            Trace.Log("Copy to dest. directory: " + sDestDir);

            // determine the source and destination directory and file ids

            int lSourceDirId = -1;
            int lDestDirId = -1;

            // An unknown folder or a missing controller makes the lookup fail; the id then stays
            // -1, which later steps read as 'add no filters'. These failures never stop the copy.
            try { m_DirectoryController.GetDirectoryId(ref lSourceDirId, sSourceDir); }
            catch (Exception) { lSourceDirId = -1; }

            try { m_DirectoryController.GetDirectoryId(ref lDestDirId, sDestDir); }
            catch (Exception) { lDestDirId = -1; }

            // determine files to be copied
            SFileOperationInfo[] aoFileOpInfo = null;
            // Called outside the try: PrepareCopy throws before any file is written when a
            // destination exists and bOverwrite is false, so no rollback is needed for that case.
            PrepareCopy(dict, sFullTargetPath, bOverwrite, ref aoFileOpInfo, lSourceDirId, lDestDirId);

            // Modify the main document file name and copy every single file

            bool bMainDocFieldUpdated = false;
            try
            {
                string saved_mainDocFullFilename = null;

                // For a native dictation whose file name changes, MainDocumentFileName is
                // rewritten to the new name before copying, so the files copied afterwards carry
                // it; the source's value is put back once PerformCopy succeeds.
                if (dict is NativeDictation && Path.GetFileName(dict.SoundFileName).ToLower() != Path.GetFileName(sFullTargetPath))
                {
                    NativeDictation nativeDict = ((NativeDictation)dict);

                    if (nativeDict.MainDocumentExtension != "")
                    {
                        // E.g. target c:\out\0002.dss with extension .doc gives
                        // c:\out\0002.dss.doc, stored below as 0002.dss.doc after GetFileName.
                        string mainDocFullFilename = sFullTargetPath + nativeDict.MainDocumentExtension;
                        if (mainDocFullFilename != "")
                        {
                            //save the original main document filename for rollback
                            saved_mainDocFullFilename = ((DocumentType)nativeDict.GetDictationProperty("MainDocumentFileName")).Value;

                            mainDocFullFilename = Path.GetFileName(mainDocFullFilename);
                            DictationPropertyType prop = new DocumentType("MainDocumentFileName", mainDocFullFilename);
                            // SaveProperties writes the change to disk before PerformCopy runs, so
                            // the copy picks up the updated properties.
                            dict.SetDictationProperty(prop);
                            dict.SaveProperties();

                            bMainDocFieldUpdated = true;
                        }
                    }
                }

                // Throws on the first file that cannot be copied; the catch then deletes every
                // destination already started.
                PerformCopy(bOverwrite, ref aoFileOpInfo, lSourceDirId, lDestDirId);

                // Only the source dictation is reset after success; the copy keeps the new main
                // document name.
                if (saved_mainDocFullFilename != null)
                {
                    DictationPropertyType prop = new DocumentType("MainDocumentFileName", saved_mainDocFullFilename);
                    dict.SetDictationProperty(prop);
                    dict.SaveProperties();
                }
            }
            catch (Exception exLocal)
            {
                // rollback
                ResetCopy(ref aoFileOpInfo);

                // also rollback in case an earlier exception prevented updating the main document filename for
                // the dictation; leave a possibly corrupt dictation behind otherwise
                if (bMainDocFieldUpdated)
                {
                    // The rollback value is rebuilt from the dictation's own sound file name plus
                    // the extension, e.g. c:\in\0001.dss with .doc gives 0001.dss.doc, rather than
                    // taken from saved_mainDocFullFilename.
                    NativeDictation nativeDict = ((NativeDictation)dict);
                    String mainDocFullFilename = dict.SoundFileName + nativeDict.MainDocumentExtension;
                    if (mainDocFullFilename != "")
                    {
                        mainDocFullFilename = Path.GetFileName(mainDocFullFilename);
                        DictationPropertyType prop = new DocumentType("MainDocumentFileName", mainDocFullFilename);
                        dict.SetDictationProperty(prop);

                        dict.SaveProperties();
                        bMainDocFieldUpdated = true;
                    }
                }
                Trace.LogError(exLocal);
                // The copy failure is rethrown after the rollback and the property reset, so the
                // caller sees why the copy failed.
                throw exLocal;

            }

            // set the attributes of the copied files
            FinalizeCopy(ref aoFileOpInfo, lSourceDirId, lDestDirId);

            Trace.Log("Copy finished.");
        }


        //---------------------------------------------------------------------
        /// <summary>
        ///		Move a dictation to another directory (incl. renaming)
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sTargetFilePath">
        ///		<para>full path to target file (e.g. c:\dir1\01234.wav)</para>
        ///		<para>or target directory (c:\dir1\)</para>
        /// </param>
        /// <param name="bOverwrite">if false: function will fail if destination file exists</param>      
        //---------------------------------------------------------------------
        public void Move(Dictation dict, String sTargetFilePath, bool bOverwrite)
        {
            Trace.LogEnter("FileManager", "Move", "{0}, {1}", sTargetFilePath, bOverwrite);

            // Unlike CopyAndRename, a directory target such as c:\dir1\ is accepted; PrepareMove
            // then keeps each source file's name and only changes its folder.
            if (sTargetFilePath.Length <= 0)
            {
                ExArgument ex = new ExArgument("sTargetFilePath empty.");
                Trace.LogError(ex);
                throw ex;
            }

            // determine source directory
            String sSourceDir = "";
            // Same source rules as copying: the sound file's folder, or the XML file's folder for
            // a native dictation without sound.
            if (dict.SoundFileName.Length > 0) sSourceDir = DirectoryHelper.getDirectory(dict.SoundFileName);
            else if (dict is NativeDictWOSound) sSourceDir = DirectoryHelper.getDirectory(((NativeDictWOSound)dict).XMLFileName());

            if (sSourceDir.Length < 1)
            {
                ExArgument ex = new ExArgument("Source Directory empty.");
                Trace.LogError(ex);
                throw ex;
            }

            sSourceDir = DirectoryHelper.addMissingBackslash(sSourceDir);

            Trace.Log("Move from source directory: " + sSourceDir);

            // determine destination directory

            String sDestDir = "";

            // For a full file path this is its folder; an empty result means no usable folder
            // could be derived and is rejected below.
            sDestDir = DirectoryHelper.getDirectory(sTargetFilePath);

            if (sDestDir.Length < 1)
            {
                ExArgument ex = new ExArgument("Destination Directory empty.");
                Trace.LogError(ex);
                throw ex;
            }

            sDestDir = DirectoryHelper.addMissingBackslash(sDestDir);

            Trace.Log("Move to destination directory: " + sDestDir);

            // determine the source and destination directory and file ids

            int lSourceDirId = -1;
            int lDestDirId = -1;

            // Ids for both folders; -1 on any lookup failure, so filtering is skipped but the move
            // continues.
            try { m_DirectoryController.GetDirectoryId(ref lSourceDirId, sSourceDir); }
            catch (Exception) { lSourceDirId = -1; }

            try { m_DirectoryController.GetDirectoryId(ref lDestDirId, sDestDir); }
            catch (Exception) { lDestDirId = -1; }

            // determine files for copy and rename

            SFileOperationInfo[] aoFileOpInfo = null;
            // Outside the try: PrepareMove throws before any file moves when a destination exists
            // without bOverwrite, but it already filters and clears the read-only flag of each
            // source file it handles.
            PrepareMove(dict, sTargetFilePath, bOverwrite, ref aoFileOpInfo, lSourceDirId, lDestDirId);

            // Modify the main document file name and move every single file

            bool bMainDocFieldUpdated = false;
            try
            {
                // Same MainDocumentFileName rewrite as in CopyAndRename, but not reset after
                // success, because after the move the dictation lives under the new name.
                if (dict is NativeDictation && Path.GetFileName(dict.SoundFileName).ToLower() != Path.GetFileName(sTargetFilePath))
                {
                    NativeDictation nativeDict = ((NativeDictation)dict);

                    if (nativeDict.MainDocumentExtension != "")
                    {
                        string mainDocFullFilename = sTargetFilePath + nativeDict.MainDocumentExtension;
                        if (mainDocFullFilename != "")
                        {
                            mainDocFullFilename = Path.GetFileName(mainDocFullFilename);
                            DictationPropertyType prop = new DocumentType("MainDocumentFileName", mainDocFullFilename);
                            dict.SetDictationProperty(prop);

                            dict.SaveProperties();
                            bMainDocFieldUpdated = true;
                        }
                    }
                }

                // Moves the files one by one; on the first failure the catch calls ResetMove,
                // which moves the completed ones back.
                MoveFiles(bOverwrite, ref aoFileOpInfo, lSourceDirId, lDestDirId);
            }
            catch (Exception exLocal)
            {
                // rollback
                ResetMove(ref aoFileOpInfo);

                // also rollback in case an earlier exception prevented updating the main document filename for
                // the dictation; leave a possibly corrupt dictation behind otherwise
                if (bMainDocFieldUpdated)
                {
                    // Rewrites the property from the dictation's sound file name after ResetMove
                    // has run, so the name in the properties matches the files that were moved
                    // back.
                    NativeDictation nativeDict = ((NativeDictation)dict);
                    String mainDocFullFilename = dict.SoundFileName + nativeDict.MainDocumentExtension;
                    if (mainDocFullFilename != "")
                    {
                        mainDocFullFilename = Path.GetFileName(mainDocFullFilename);
                        DictationPropertyType prop = new DocumentType("MainDocumentFileName", mainDocFullFilename);
                        dict.SetDictationProperty(prop);

                        dict.SaveProperties();
                        bMainDocFieldUpdated = true;
                    }
                }

                Trace.LogError(exLocal);
                // The move failure is rethrown after rollback; FinalizeMove is not reached, so
                // restored files keep the attributes ResetMove gave them.
                throw exLocal;
            }

            // set the attributes of the moved files
            FinalizeMove(ref aoFileOpInfo, lSourceDirId, lDestDirId);

        }

        //---------------------------------------------------------------------
        /// <summary>
        ///	Delete the dictation completely
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="bNeglectROFiles">ignore read-only-attribute of file</param>
        //---------------------------------------------------------------------
        public void Delete(Dictation dict, bool bNeglectROFiles)
        {
            Trace.LogEnter("FileManager", "Delete", "{0}", bNeglectROFiles);

            // determine source directory
            String sSourceDir = "";

            // Same source rules as copy and move; the folder id below is looked up for this
            // folder.
            if (dict.SoundFileName.Length > 0) sSourceDir = DirectoryHelper.getDirectory(dict.SoundFileName);
            else if (dict is NativeDictWOSound) sSourceDir = DirectoryHelper.getDirectory(((NativeDictWOSound)dict).XMLFileName());

            if (sSourceDir.Length < 1)
            {
                ExArgument ex = new ExArgument("Delete Directory empty.");
                Trace.LogError(ex);
                throw ex;
            }

            sSourceDir = DirectoryHelper.addMissingBackslash(sSourceDir);

            Trace.Log("Delete from directory: " + sSourceDir);

            // determine the source directory id

            int lSourceDirId = -1;

            // -1 on failure; PrepareDelete and the delete steps then skip every filter call
            // through their id check.
            try { m_DirectoryController.GetDirectoryId(ref lSourceDirId, sSourceDir); }
            catch (Exception) { lSourceDirId = -1; }

            // determine the file names for delete
            SFileOperationInfo[] aoFileOpInfo = null;
            // Refuses read-only files unless bNeglectROFiles is set, picks a unique ~_NNNN name
            // for each file, filters it and clears its read-only flag, all before any rename.
            PrepareDelete(dict, bNeglectROFiles, ref aoFileOpInfo, lSourceDirId);

            // Two phases: every file is first renamed to its ~_NNNN name and only then are the
            // renamed files deleted, so a failure in the first phase leaves each file either
            // untouched or renamed and restorable.
            try
            {
                // Step 1: Rename source files by appending ~_<nr>
                RenameFilesForDelete(ref aoFileOpInfo, lSourceDirId);

                // Step 2: Delete renamed files
                DeleteRenamedFiles(ref aoFileOpInfo, lSourceDirId);
            }
            catch (Exception exLocal)
            {
                // Recovery renames the ~_NNNN files back to their former names and reapplies their
                // saved attributes.
                Trace.LogError("Delete has failed --> try to recover.", null);
                ResetDeleteOperation(ref aoFileOpInfo);
                // The delete failure is rethrown after recovery, and the final step is skipped.
                throw exLocal;
            }

            // Step 3: Some final processing
            FinalizeDeleteOperation(ref aoFileOpInfo);
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Moves the content of a folder to the recycle bin
        /// </summary>
        /// <param name="folderPath">the folder whose content should be moved to recycle bin</param>
        //---------------------------------------------------------------------
        public void MoveFolderContentToRecycleBin(string folderPath)
        {
            Trace.LogEnter("FileManager", "MoveFolderContentToRecycleBin", "{0}", folderPath);

            // Uses the shell file operation so the removed items can be restored from the recycle
            // bin.
            SHFILEOPSTRUCT lpFileOp = new SHFILEOPSTRUCT();

            lpFileOp.hwnd = IntPtr.Zero;
            lpFileOp.wFunc = FO_DELETE;
            // pFrom is a list of paths each ended by a null character, with one more null closing
            // the list; the * wildcard selects every file and subfolder inside the folder, while
            // the folder itself stays.
            lpFileOp.pFrom = DirectoryHelper.addMissingBackslash(folderPath) + "*\0\0";
            lpFileOp.pTo = null;
            // FOF_ALLOWUNDO sends items to the recycle bin instead of deleting them, and
            // FOF_NOCONFIRMATION answers any confirmation prompt with yes; FOF_SILENT and
            // FOF_NOERRORUI are not included.
            lpFileOp.fFlags = FOF_ALLOWUNDO | FOF_NOCONFIRMATION;
            lpFileOp.fAnyOperationsAborted = false;
            lpFileOp.hNameMappings = IntPtr.Zero;
            lpFileOp.lpszProgressTitle = null;

            int iRetVal = 0;

            iRetVal = SHFileOperationW(ref lpFileOp);
            // Any non-zero return is treated as failure; the raw code is put into the ExIOError
            // message without translation.
            if (iRetVal != 0)
            {
                ExIOError ex = new ExIOError("MoveFolderToRecycleBin(): SHFileOperation() has failed. Error Code: " + iRetVal);
                Trace.LogError(ex);
                throw ex;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Move a dictation to the recyle bin
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="bNeglectROFiles">ignore read-only-attribute of file</param>
        //---------------------------------------------------------------------
        public void MoveToRecycleBin(Dictation dict, bool bNeglectROFiles)
        {
            Trace.LogEnter("FileManager", "MoveToRecycleBin", "{0}", bNeglectROFiles);

            // Native dictations reload their properties first, so GetFilenames works from their
            // current state.
            if (dict is NativeDictation)
            {
                dict.ReadProperties();
            }

            // determine the file names for delete
            FileNode[] alDeleteFiles = dict.GetFilenames();

            // Move them to the recycle bin
            foreach (FileNode fileInfo in alDeleteFiles)
            {
                // One shell call per file; if one fails, the files already recycled stay in the
                // recycle bin and the rest remain in place.
                SHFILEOPSTRUCT lpFileOp = new SHFILEOPSTRUCT();

                lpFileOp.hwnd = IntPtr.Zero;
                lpFileOp.wFunc = FO_DELETE;
                // A single path followed by two null characters, the list form the shell expects.
                lpFileOp.pFrom = fileInfo.FullPath + "\0" + "\0";
                lpFileOp.pTo = null;
                lpFileOp.fFlags = FOF_ALLOWUNDO | FOF_NOCONFIRMATION;
                lpFileOp.fAnyOperationsAborted = false;
                lpFileOp.hNameMappings = IntPtr.Zero;
                lpFileOp.lpszProgressTitle = null;

                int iRetVal = 0;
                iRetVal = SHFileOperationW(ref lpFileOp);

                // The first failing file stops the loop with ExIOError carrying the shell's return
                // code.
                if (iRetVal != 0)
                {
                    ExIOError ex = new ExIOError("MoveToRecycleBin(): SHFileOperation() has failed. Error Code: " + iRetVal);
                    Trace.LogError(ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Unicode entry point of the shell function; the struct below is marshalled with
        /// CharSet.Unicode and LPWStr strings to match it.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHFileOperationW")]
        private static extern int SHFileOperationW([In] ref SHFILEOPSTRUCT lpFileOp);

        /// <summary>
        /// Managed copy of the shell's SHFILEOPSTRUCT; the sequential field order and types must
        /// match the native layout, because the struct is passed to native code by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public UInt32 wFunc;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String pFrom;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String pTo;
            /// <summary>
            /// A 16-bit flags field, matching the native WORD, so the FOF_ constants fit without
            /// widening.
            /// </summary>
            public ushort fFlags;
            /// <summary>
            /// A C# bool field marshals as a 4-byte BOOL by default, matching the native field.
            /// </summary>
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String lpszProgressTitle;
        }

        /// <summary>
        /// wFunc value for delete, the only shell operation used in this class.
        /// </summary>
        private const int FO_DELETE = 3;
        private const int FOF_ALLOWUNDO = 0x0040;        // Preserve undo information, if possible.
        private const int FOF_NOCONFIRMATION = 0x0010;    //Respond with Yes to All for any dialog box that is displayed.

        // HRESULT for ERROR_DISK_FULL
        private const int E_HANDLE_DISK_FULL = unchecked((int)0x80070070);

        //---------------------------------------------------------------------
        /// <summary>
        ///		Splits a dictation into several files	
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sDestinationPath">destination path</param>
        /// <param name="sPrefix">dictation number related: prefix (e.g. CR0996. In this case CR0996000.wav, CR0996001.wav...)</param>
        /// <param name="sPassword">password, when empty: dictation not encrypted</param>
        /// <param name="iSplitNumber">number of split files</param>
        /// <param name="iOverlap">the algorithm have an overlap of the split files for safety</param>
        //---------------------------------------------------------------------
        public void SplitDictation(Dictation dict, String sDestinationPath, string sPrefix, string sPassword, int iSplitNumber, int iOverlap)
        {
            Trace.LogEnter("FileManager", "SplitDictation", "{0}, {1}, {2}, {3}", sDestinationPath, sPrefix, iSplitNumber, iOverlap);

            // No progress callback is given to the split routines, so splitting reports no
            // progress and cannot be cancelled through cbFunc.
            SPCAPIWrapper.CallBack callback = null;
            int retVal = 0;

            uint uiOutNumOfFiles = 0;

            // Properties are read first so that DictationLength holds the current value.
            dict.ReadProperties();
            // Per-part length: DictationLength divided by 1000, plus one overlap for each of the
            // iSplitNumber - 1 joins, divided by the number of parts. E.g. 600000, 3 parts,
            // overlap 5: (600 + 2 * 5) / 3 = 203. Integer division drops the remainder, and
            // iSplitNumber must be at least 1.
            uint uiDictationLength = (uint)((((IntegerType)(dict.GetDictationProperty("DictationLength") as IntegerType)).Value / 1000 + (iSplitNumber - 1) * iOverlap) / iSplitNumber);

            string sFileExtension = Path.GetExtension(dict.SoundFileName).ToLower();

            if (sFileExtension == ".dss" || sFileExtension == ".ds2")
            {
                // The output name pattern is the prefix, a printf-style %03u placeholder and the
                // source extension, e.g. prefix CR0996 and .dss give CR0996%03u.dss; an empty
                // password is passed as null.
                retVal = SPCAPIWrapper.SMSPCSplitDSSFile(dict.SoundFileName,
                                                         sDestinationPath,
                                                         sPrefix + "%03u" + sFileExtension,
                                                         sPassword.Length == 0 ? null : sPassword,
                                                         uiDictationLength,
                                                         (uint)iOverlap,
                                                         (uint)iSplitNumber,
                                                         ref uiOutNumOfFiles,
                                                         callback,
                                                         0);
            }
            else if (sFileExtension == ".mp3")
            {
                // Same arguments as the DSS split except that no password is passed, since the MP3
                // split call takes none.
                retVal = SPCAPIWrapper.SMSPCSplitMP3File(dict.SoundFileName,
                                                         sDestinationPath,
                                                         sPrefix + "%03u" + sFileExtension,
                                                         uiDictationLength,
                                                         (uint)iOverlap,
                                                         (uint)iSplitNumber,
                                                         ref uiOutNumOfFiles,
                                                         callback,
                                                         0);
            }
            else
            {
                // Extensions other than .dss, .ds2 and .mp3 fail at once, with retVal still 0 in
                // the exception.
                throw new ExSPCAPIError(retVal, "SplitDictation() has failed. The following extension is not supported: " + dict.SoundFileName);
            }

            if (retVal != 0)
            {
                ExSPCAPIError ex;
                if (sFileExtension == ".dss" || sFileExtension == ".ds2")
                {
                    ex = new ExSPCAPIError(retVal, "SMSPCSplitDSSFile() has failed. File: " + dict.SoundFileName);
                }
                else
                {
                    ex = new ExSPCAPIError(retVal, "SMSPCSplitMP3File() has failed. File: " + dict.SoundFileName);
                }
                // Code 2 is not written to the error log but is still thrown; elsewhere in this
                // class 2 is the value cbFunc returns to cancel, and Convert treats it as a user
                // abort.
                if (retVal != 2) Trace.LogError(ex);
                throw ex;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Joins dictations into one file
        /// </summary>
        /// <param name="sDictationPartsList">list with the part of the dictation to join (separated by semicolon)</param>
        /// <param name="sFinalDictFileSpec">joined dictation file name</param>
        /// <param name="joinProgressCallback">Callback function to report the join progress</param>
        //---------------------------------------------------------------------
        public void JoinDictation(String sDictationPartsList, string sFinalDictFileSpec, JoinProgressDelegate joinProgressCallback)
        {
            Trace.LogEnter("FileManager", "JoinDictation", "{0}, {1}", sDictationPartsList, sFinalDictFileSpec);

            // A fresh performer per call keeps the stored progress delegate separate for each
            // join.
            DictationJoinPerformer performer = new DictationJoinPerformer();
            performer.JoinDictation(sDictationPartsList, sFinalDictFileSpec, joinProgressCallback);
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Converts a dictation to another audio format
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sDestinationPath">destination directory</param>
        /// <param name="wavFormatInfo">Target audio format</param>       
        /// <param name="rsNewDictationFileName">new dictation path-filename</param>
        //---------------------------------------------------------------------
        public void Convert(Dictation dict, String sDestinationPath, ref WAVEFORMATEX wavFormatInfo, ref String rsNewDictationFileName)
        {
            Trace.LogEnter("FileManager", "Convert", "{0}, {1}", sDestinationPath, rsNewDictationFileName);

            // Cleared first, so the caller sees an empty name on every failure and after a user
            // abort; only a completed conversion fills it in.
            rsNewDictationFileName = "";

            String sDestinationFile = "";
            String sFileExtension = "";
            SFileOperationInfo[] filesToBeConverted = null;
            bool bForceOverwrite = false;

            // determine target file extension
            if (wavFormatInfo.wFormatTag == 0x0121)
            {
                // For that format tag, QUALITYPLAY's sample rate selects .ds2 and any other rate
                // .dss; every other format tag converts to .wav.
                if (wavFormatInfo.nSamplesPerSec != SupportedAudioFormats.QUALITYPLAY.SamplesPerSec) sFileExtension = ".dss";
                else sFileExtension = ".ds2";
            }
            else sFileExtension = ".wav";

            // Needed because PrepareConversion builds destination paths by plain concatenation of
            // this folder and the file name.
            sDestinationPath = DirectoryHelper.addMissingBackslash(sDestinationPath);

            PrepareConversion(dict, sDestinationPath, sFileExtension, wavFormatInfo, ref filesToBeConverted, ref sDestinationFile);

            // An empty list means no file would change, e.g. all files already have the target
            // format at the same path; this is reported as ExAudioFormatIdentical and only traced,
            // not logged as an error.
            if (filesToBeConverted.Length == 0)
            {
                ExAudioFormatIdentical ex = new ExAudioFormatIdentical("Convert(): Nothing has to be done. Maybe the target is identical to the source (name and format).");
                Trace.Log(ex.Message);
                throw ex;
            }

            // Empty when no listed entry has the sound file's name, e.g. when the sound file
            // itself needs neither conversion nor copying.
            if (String.IsNullOrWhiteSpace(sDestinationFile))
            {
                ExInvalidFileName ex = new ExInvalidFileName("Convert(): PrepareConversion did not return the name of the new dictation file.");

                Trace.LogError(ex);
                throw ex;
            }

            // determine source directory
            string sSourceDirectory = "";
            // Unlike copy and move, only the sound file is considered, so a dictation without one
            // fails here.
            sSourceDirectory = DirectoryHelper.getDirectory(dict.SoundFileName);

            if (String.IsNullOrWhiteSpace(sSourceDirectory))
            {
                ExArgument ex = new ExArgument("Source Directory empty.");
                Trace.LogError(ex);
                throw ex;
            }

            sSourceDirectory = DirectoryHelper.addMissingBackslash(sSourceDirectory);

            Trace.Log("Convert from source directory: " + sSourceDirectory);

            // determine destination directory

            string sDestinationDirectory = "";

            sDestinationDirectory = DirectoryHelper.getDirectory(sDestinationPath);

            // Keeps the destination path as given when no folder can be derived from it.
            if (sDestinationDirectory == null) { sDestinationDirectory = sDestinationPath; }

            if (String.IsNullOrWhiteSpace(sDestinationDirectory))
            {
                ExArgument ex = new ExArgument("Destination Directory empty.");
                Trace.LogError(ex);
                throw ex;
            }

            sDestinationDirectory = DirectoryHelper.addMissingBackslash(sDestinationDirectory);

            Trace.Log("Convert to destination directory: " + sDestinationDirectory);

            // determine the source and destination directory and file ids

            int lSourceDirId = -1;
            int lDestDirId = -1;

            // Ids for both folders; -1 on failure, which disables the filter calls in ConvertFiles
            // and the finalize steps.
            try { m_DirectoryController.GetDirectoryId(ref lSourceDirId, sSourceDirectory); }
            catch (Exception) { lSourceDirId = -1; }

            try { m_DirectoryController.GetDirectoryId(ref lDestDirId, sDestinationDirectory); }
            catch (Exception) { lDestDirId = -1; }

            // Modify the main document file name
            bool bSampleUpdated = false;

            try
            {
                // Same MainDocumentFileName rewrite as in copy and move, triggered when the file
                // name changes, e.g. 0001.wav converted to 0001.dss.
                if (dict is NativeDictation && Path.GetFileName(dict.SoundFileName).ToLower() != Path.GetFileName(sDestinationFile) && ((NativeDictation)dict).MainDocumentExtension != "")
                {
                    string sMainDocFileName = sDestinationFile + ((NativeDictation)dict).MainDocumentExtension;
                    if (sMainDocFileName != "")
                    {
                        sMainDocFileName = Path.GetFileName(sMainDocFileName);
                        DictationPropertyType prop = new DocumentType("MainDocumentFileName", sMainDocFileName);
                        dict.SetDictationProperty(prop);

                        dict.SaveProperties();
                        bSampleUpdated = true;
                    }
                }

                // ConvertFiles writes all outputs first; FinalizeConversion then applies
                // attributes and, for same-path conversions, swaps the temporary output into place
                // of the source.
                ConvertFiles(ref filesToBeConverted, ref wavFormatInfo, lSourceDirId, lDestDirId);

                FinalizeConversion(ref filesToBeConverted, lSourceDirId, lDestDirId);
            }

            catch (ExSPCAPIError ex)
            {
                // Any SPCAPI code other than 2 rolls back and rethrows; code 2 skips rollback,
                // keeps whatever was written and ends Convert normally with an empty new file
                // name. Neither branch resets MainDocumentFileName; only the general catch below
                // does.
                if (ex.SPCAPIErrorCode != 2) { ResetConversion(ref filesToBeConverted); throw ex; }
                else
                {
                    // The process has been aborted by user.
                    bForceOverwrite = true;
                }
            }
            catch (Exception exLocal)
            {
                // The property is reset only if it was changed above, using the name derived from
                // the dictation's own sound file.
                if (bSampleUpdated)
                {
                    NativeDictation nativeDict = ((NativeDictation)dict);
                    String sMainDocFileName = dict.SoundFileName + nativeDict.MainDocumentExtension;
                    if (sMainDocFileName != "")
                    {
                        sMainDocFileName = Path.GetFileName(sMainDocFileName);
                        DictationPropertyType prop = new DocumentType("MainDocumentFileName", sMainDocFileName);
                        dict.SetDictationProperty(prop);

                        dict.SaveProperties();
                    }
                }

                Trace.LogError(exLocal);
                // Rollback runs after the property reset and the log entry, then the failure is
                // rethrown.
                ResetConversion(ref filesToBeConverted);
                throw exLocal;
            }

            // Check if new dictation file is okay
            if (!bForceOverwrite)
            {
                // Only set when the conversion ran to the end without the abort code.
                rsNewDictationFileName = sDestinationFile;

                // Confirms on disk that the reported file exists, e.g. that the swap of a
                // same-path conversion really produced it; otherwise ExInvalidFileName is thrown.
                if (!DirectoryHelper.CommonFastFileExists(rsNewDictationFileName, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    ExInvalidFileName ex = new ExInvalidFileName("Convert: New dictation file does not exist: " + rsNewDictationFileName);
                    Trace.LogError(ex);
                    throw ex;
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Converts a dictation to another audio format
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sDestPath">destination path</param>
        /// <param name="aFormat">new audio format</param>                
        /// <param name="rsNewDictationFileName">new dictation file name</param>
        //---------------------------------------------------------------------
        public void Convert(Dictation dict, String sDestPath, enAudioFormat aFormat, ref String rsNewDictationFileName)
        {
            Trace.LogEnter("FileManager", "Convert", "{0}, {1}", sDestPath, rsNewDictationFileName);

            rsNewDictationFileName = "";

            // The format struct is a local copy, so any adjustment the conversion routines make to
            // it does not reach the caller.
            WAVEFORMATEX wavFormatInfo = FormatConverter.EnumToWaveFormatEx(aFormat);
            Convert(dict, sDestPath, ref wavFormatInfo, ref rsNewDictationFileName);
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Returns if a given file is a special instruction of not
        /// </summary>
        /// <param name="sFileFullName">file path</param>
        /// <param name="htFileNames">
        ///		Hashtable with filenames scanned during hierarchy generation. 
        ///		If program is not called during scan --> use NULL
        /// </param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public IsSpecInstrRetVal IsSpecialInsFile(String sFileFullName, FileInfoHashtable htFileNames)
        {
            Trace.LogEnter("FileManager", "IsSpecialInsFile", "{0}", sFileFullName);

            // Content analysis is switched on, so files the naming rules cannot decide are checked
            // through SPCAPI.
            return (this.IsSpecialInsFile(sFileFullName, htFileNames, true));
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Returns if a given file is a special instruction of not
        /// </summary>
        /// <param name="sFileFullName">file path</param>
        /// <param name="htFileNames">
        ///		Hashtable with filenames scanned during hierarchy generation. 
        ///		If program is not called during scan --> use NULL
        /// </param>
        /// <param name="bAnalyzeFileContents">Analyze the file contents using SPCAPI</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public IsSpecInstrRetVal IsSpecialInsFile(String sFileFullName, FileInfoHashtable htFileNames, bool bAnalyzeFileContents)
        {
            Trace.LogEnter("FileManager", "IsSpecialInsFile", "{0}, {1}", sFileFullName, bAnalyzeFileContents);

            String sDummy = "";
            // The sound file path found by the full overload is discarded here.
            return (this.IsSpecialInsFile(sFileFullName, htFileNames, ref sDummy, bAnalyzeFileContents));
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Returns if a given file is a special instruction of not
        /// </summary>
        /// <param name="sFileFullName">file path</param>
        /// <param name="htFileNames">
        ///		Hashtable with filenames scanned during hierarchy generation. 
        ///		If program is not called during scan --> use NULL
        /// </param>
        /// <param name="rsSoundFilePath">Full-path of corresponding sound file, empty if special ins. file is stand-alone</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public IsSpecInstrRetVal IsSpecialInsFile(String sFileFullName, FileInfoHashtable htFileNames, ref String rsSoundFilePath)
        {
            Trace.LogEnter("FileManager", "IsSpecialInsFile", "{0}, {1}", sFileFullName, rsSoundFilePath);

            // Content analysis switched on, as in the two-argument overload.
            return (this.IsSpecialInsFile(sFileFullName, htFileNames, ref rsSoundFilePath, true));
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Returns if a given file is a special instruction of not
        /// </summary>
        /// <param name="sFileFullName">file path</param>
        /// <param name="htFileNames">
        ///		Hashtable with filenames scanned during hierarchy generation. 
        ///		If program is not called during scan --> use NULL
        /// </param>
        /// <param name="rsSoundFilePath">Full-path of corresponding sound file, empty if special ins. file is stand-alone</param>
        /// <param name="bAnalyzeFileContents">Analyze the file contents using SPCAPI</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public IsSpecInstrRetVal IsSpecialInsFile(String sFileFullName, FileInfoHashtable htFileNames, ref String rsSoundFilePath, bool bAnalyzeFileContents)
        {
            Trace.LogEnter("FileManager", "IsSpecialInsFile", "{0}, {1}, {2}", sFileFullName, rsSoundFilePath, bAnalyzeFileContents);

            String sName = "";
            // Only .wav, .dss and .ds2 can be special instruction files; the extension is
            // lowercased below, so the comparison ignores case.
            String sExt = Path.GetExtension(sFileFullName);
            IsSpecInstrRetVal retVal = new IsSpecInstrRetVal();

            sExt = sExt.ToLower();
            // Reset so that every return that finds no matching sound file leaves it empty.
            rsSoundFilePath = "";

            if (sExt == ".wav" || sExt == ".dss" || sExt == ".ds2")
            {
                String sFilename = Path.GetFileName(sFileFullName).ToLower();
                if (sExt == ".wav")
                {
                    // First naming rule, WAV only: the name ends in _i and an .sfd file with the
                    // name minus _i exists in the same folder, e.g. 0001_i.wav beside 0001.sfd.
                    sName = Path.GetFileNameWithoutExtension(sFileFullName);
                    if (sName.Length > 2 && sName.Substring(sName.Length - 2) == "_i")
                    {
                        //SmExec store name structure
                        String sDict = sName.Substring(0, sName.Length - 2);

                        if (Utilities.FileExists(DirectoryHelper.getDirectory(sFileFullName, true) + sDict + ".sfd", htFileNames))
                        {
                            Trace.Log("Is Special ins. file (SmExec naming convention + SFD exists.)");
                            // The path reported here is the instruction file's own path rebuilt
                            // from its name, e.g. ...\0001_i.wav, not the .sfd file.
                            rsSoundFilePath = DirectoryHelper.getDirectory(sFileFullName, true) + sName + ".wav";
                            retVal.IsSpecialInstruction = true;
                            return retVal;
                        }
                        // if file does not exist in hash --> we should not found a matching SD-File
                        // if sDict-File does not exist --> no ins file
                    }
                }

                // Records that the name looked like an instruction file; used only when the file
                // later turns out to be encrypted.
                bool bTempResult = false;
                sName = Path.GetFileNameWithoutExtension(sFileFullName);
                // Second naming rule: a name longer than two characters ending in i, e.g.
                // 0001i.dss. The check is case-sensitive, so 0001I.dss does not match.
                if (sName.Length > 2 && sName.Substring(sName.Length - 1) == "i")
                {
                    bTempResult = true;
                    //is it an sfd-file itself?
                    if (Utilities.FileExists(sFileFullName + ".xml", htFileNames))
                    {
                        // A file with its own companion XML, e.g. 0001i.dss.xml, is a dictation in
                        // its own right, not an instruction.
                        retVal.IsSpecialInstruction = false;
                        return retVal;
                    }
                    //No, check for sound_file_name
                    String sDict = sName.Substring(0, sName.Length - 1);
                    // The dictation base name is lowercased before the existence checks, e.g.
                    // 0001i gives 0001.
                    sDict = sDict.ToLower();

                    // Accepted when the matching dictation, e.g. 0001.dss for 0001i.dss, has a
                    // companion XML or, below, exists itself; the sound path then points to that
                    // dictation.
                    if (Utilities.FileExists(DirectoryHelper.getDirectory(sFileFullName, true) + sDict + sExt + ".xml", htFileNames))
                    {
                        rsSoundFilePath = DirectoryHelper.getDirectory(sFileFullName, true) + sDict + sExt;
                        retVal.IsSpecialInstruction = true;
                        return retVal;
                    }
                    if (Utilities.FileExists(DirectoryHelper.getDirectory(sFileFullName, true) + sDict + sExt, htFileNames))
                    {
                        rsSoundFilePath = DirectoryHelper.getDirectory(sFileFullName, true) + sDict + sExt;
                        retVal.IsSpecialInstruction = true;
                        return retVal;
                    }
                }
                else
                {
                    // A name without the i suffix that has its own XML is a plain dictation.
                    if (Utilities.FileExists(sFileFullName + ".xml", htFileNames))
                    {
                        retVal.IsSpecialInstruction = false;
                        return retVal;
                    }
                }
                // Without content analysis, files the naming rules did not settle are reported as
                // not special instructions.
                if (!bAnalyzeFileContents)
                {
                    return retVal;
                }

                //
                //	At this point we have to perform the fulltext search
                //

                // ...first step: check if file is encrypted
                retVal.IsEncrypted = Encryption.I.IsEncrypted(sFileFullName);
                // Marks the encryption flag as valid; the earlier returns leave it unset, so
                // callers should check this before reading IsEncrypted.
                retVal.IsEncryptedDetermined = true;

                // An encrypted file cannot be inspected by content, so the name-based guess in
                // bTempResult decides and no sound path is given.
                if (retVal.IsEncrypted)
                {
                    rsSoundFilePath = "";
                    retVal.IsSpecialInstruction = bTempResult;
                    return retVal;
                }

                // ...second step: check if file is a special instruction file
                int retVal1 = 0;
                SPCAPIWrapper.SMSPC_DPM2FILETYPE type = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;

                // Any non-zero code throws ExSPCAPIError; GetDictationFilePaths catches it and
                // skips the file.
                retVal1 = SPCAPIWrapper.SMSPCIsValidDPM2File(sFileFullName, ref type);

                if (retVal1 != 0)
                {
                    throw new ExSPCAPIError(retVal1, "SMSPCIsValidDPM2File has failed.", sFileFullName);
                }

                // Only the DPM2_INS type counts as a special instruction; every other type means
                // an ordinary file.
                if (type == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_INS)
                {
                    Trace.Log("Is special ins file (Determined using SPCAPI)");

                    // in some cases, we can determine the sound file name
                    if (sName.Length > 2 && sName.Substring(sName.Length - 1) == "i")
                    {
                        // Here only an existing dictation file, not its XML, supplies the sound
                        // path; if none exists the file is still an instruction, just without a
                        // sound file.
                        String sDict = sName.Substring(0, sName.Length - 1);
                        sDict = sDict.ToLower();

                        if (Utilities.FileExists(DirectoryHelper.getDirectory(sFileFullName, true) + sDict + sExt, htFileNames))
                        {
                            rsSoundFilePath = DirectoryHelper.getDirectory(sFileFullName, true) + sDict + sExt;
                        }
                    }
                    retVal.IsSpecialInstruction = true;
                    return retVal;
                }
                else
                {
                    // In all other cases --> no special instruction
                    retVal.IsSpecialInstruction = false;
                    return retVal;
                }
            }
            else
            {
                // Any other extension is never a special instruction file and is decided without
                // touching the disk.
                Trace.Log("No special ins. file (Special ins files only possible for WAV and DSS files)");
                retVal.IsSpecialInstruction = false;
                return retVal;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Progress callback for the SPCAPI-operations
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3">progress</param>
        /// <returns>2 if the operation should be aborted, otherwise 1</returns>
        //---------------------------------------------------------------------
        public int cbFunc(int param1, UInt16 param2, int param3)
        {
            // Progress callback handed to SPCAPIWrapper for files that are not special
            // instructions; param3 is forwarded as the progress value, while param1 and param2 are
            // not used.
            try
            {

                // With no subscriber the operation always continues.
                if (ConversionProgressInternalEvent != null)
                {
                    ConversionProgressEventArgs oArgs = new ConversionProgressEventArgs(param3);
                    ConversionProgressInternalEvent(oArgs);

                    if (oArgs.Cancel)
                    {
                        // Returning 2 asks the running SPCAPI routine to abort; Convert treats the
                        // resulting error code 2 as a user abort and skips rollback.
                        return 2;
                    }
                }

            }
            catch (ExecBaseException ex)
            {
                // Exceptions of the class's own hierarchy pass through unchanged; any other is
                // published and wrapped in ExInternalError.
                throw ex;
            }
            catch (Exception ex)
            {
                Trace.PublishException(ex);
                throw new ExInternalError("EncryptionDecryptionProgress has failed.", ex);
            }

            // 1 lets the operation continue.
            return 1;

        }


        #endregion //Public-Methods

        #region Protected-methods
        //---------------------------------------------------------------------
        /// <summary>	
        ///		Preparation of copy operation
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sFullDestPath">full-path (inkl. filename) of destination file</param>
        /// <param name="bOverwrite">if false: function will fail if destination files exist</param>
        /// <param name="aoFileOpInfo">preperation return value</param>       
        //---------------------------------------------------------------------
        protected void PrepareCopy(Dictation dict, String sFullDestPath, bool bOverwrite, ref SFileOperationInfo[] aoFileOpInfo, int iSourceDirID, int iDestinationDirID)
        {
            Trace.LogEnter("FileManager", "PrepareCopy", "{0}, {1}, {2}, {3}", sFullDestPath, bOverwrite, iSourceDirID, iDestinationDirID);

            ArrayList alOpInfo = new ArrayList();

            // Source and destination lists are paired by index, so GetFilenamesAfterRename must
            // return nodes in the same order as GetFilenames.
            FileNode[] sSourceFiles = dict.GetFilenames();
            FileNode[] sDestFiles = dict.GetFilenamesAfterRename(sFullDestPath);

            // Different counts would pair files wrongly, so the copy stops before anything is
            // written.
            if (sSourceFiles.Length != sDestFiles.Length)
            {
                ExInternalError ex = new ExInternalError("PrepareCopy: Number of files nodes after rename different.");
                Trace.LogError(ex);
                throw ex;
            }

            for (int i = 0; i < sSourceFiles.Length; i++)
            {
                // check: destination files must not exist
                if (DirectoryHelper.CommonFastFileExists(sDestFiles[i].FullPath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes) && bOverwrite == false)
                {
                    // Checked per file before copying starts, so an existing destination without
                    // bOverwrite aborts with nothing written and nothing to roll back.
                    m_sCurrentSrcPath = "";
                    ExIOError ex = new ExIOError("Copy can't be performed: Dest. file already exists." + sDestFiles[i].FullPath);
                    Trace.LogError(ex);
                    throw ex;
                }

                try
                {
                    SFileOperationInfo opInfo = new SFileOperationInfo();

                    opInfo.sSrcFilePath = sSourceFiles[i].FullPath;
                    opInfo.sDestFilePath = sDestFiles[i].FullPath;
                    // Status and operation stay nNone until PerformCopy starts the file; ResetCopy
                    // relies on this to leave alone any destination the copy never touched.
                    opInfo.enStatus = FILEOP_STATUS.nNone;

                    opInfo.enFileOperation = FILEOPS.nNone;
                    // Source attributes are captured now, so FinalizeCopy can apply them, plus
                    // Archive, to the copy.
                    opInfo.attr = DirectoryHelper.getFileAttributes(sSourceFiles[i].FullPath, true);
                    opInfo.enMode = CONVERSION_MODE.nNormal;
                    opInfo.sTempFilePath = "";
                    opInfo.bIsSpecialInsFile = sSourceFiles[i].IsSpecialInsFile;
                    opInfo.sTempSrcFilePath = "";

                    FileInfo oInfo = new FileInfo(sSourceFiles[i].FullPath);
                    // Creation time is captured here because the copy gets a new creation time;
                    // FinalizeCopy sets it back on the destination.
                    opInfo.stCreationTime = oInfo.CreationTime;

                    alOpInfo.Add(opInfo);
                }
                catch (Exception ex)
                {
                    // Any failure reading attributes or times is wrapped in ExIOError with the
                    // source path, before anything is copied.
                    m_sCurrentSrcPath = "";
                    ExIOError ex1 = new ExIOError("Preparing Copy operation has failed.", sSourceFiles[i].FullPath, ex);

                    Trace.LogError(ex1);
                    throw ex1;
                }
            }

            aoFileOpInfo = alOpInfo.ToArray(typeof(SFileOperationInfo)) as SFileOperationInfo[];
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		The actual copy operation
        /// </summary>
        /// <param name="bOverwrite">if false: function will fail if destination files exist</param>
        /// <param name="aoFileOpInfo">prepare copy return value</param>
        /// <param name="lSourceDirId">Source dir. Id (required for WMC update) or -1 if Id not known</param>
        /// <param name="lDestDirId">Dest.dir. Id (required for WMC update) or -1 if Id not known</param>
        //---------------------------------------------------------------------
        protected void PerformCopy(bool bOverwrite, ref SFileOperationInfo[] aoFileOpInfo, int lSourceDirId, int lDestDirId)
        {
            Trace.LogEnter("FileManager", "PerformCopy", "{0}, {1}, {2}", bOverwrite, lSourceDirId, lDestDirId);

            // Files are copied in list order; the first failure ends the loop, leaving later
            // entries at nNone so ResetCopy skips them.
            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                try
                {
                    // Set file infos

                    aoFileOpInfo[i].enFileOperation = FILEOPS.nCopy;
                    // nRunning before the copy starts means ResetCopy will delete the destination
                    // even if the copy stopped part way.
                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nRunning;

                    // if file exists with bOverwrite, do this before setting the filter,
                    // otherwise file will get filtered and DPMIE will delete it from the WMC...
                    if ((DirectoryHelper.CommonFastFileExists(aoFileOpInfo[i].sDestFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes) && bOverwrite == true))
                    {
                        // When overwriting, the destination is filtered and its read-only flag
                        // cleared first, so the copy can replace it without the change being
                        // reported.
                        if (lDestDirId != -1)
                        {
                            try
                            {
                                m_DirectoryController.AddFileFilterForDirectory(lDestDirId, aoFileOpInfo[i].sDestFilePath);
                            }
                            catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }
                        }

                        DirectoryHelper.clearReadOnlyFileAttribute(aoFileOpInfo[i].sDestFilePath);
                    }

                    // inform DPMIE
                    if (lSourceDirId != -1)
                    {
                        try
                        {
                            // The source is filtered under its lowercased path, while destination
                            // paths are passed as given.
                            m_DirectoryController.AddFileFilterForDirectory(lSourceDirId, aoFileOpInfo[i].sSrcFilePath.ToLower());
                        }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sSrcFilePath); }
                    }

                    if (lDestDirId != -1)
                    {
                        try
                        {
                            m_DirectoryController.AddFileFilterForDirectory(lDestDirId, aoFileOpInfo[i].sDestFilePath);
                        }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }
                    }

                    // Perform the actual operation
                    m_sCurrentSrcPath = aoFileOpInfo[i].sSrcFilePath;
                    Trace.Log("Copy file: " + aoFileOpInfo[i].sSrcFilePath + " to " + aoFileOpInfo[i].sDestFilePath);
                    // CopyOperation also gives the copy the source's last-write time.
                    CopyOperation(aoFileOpInfo[i].sSrcFilePath, aoFileOpInfo[i].sDestFilePath, bOverwrite);
                    m_sCurrentSrcPath = "";

                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nOK;
                }
                catch (Exception exLocal)
                {
                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nFailed;
                    m_sCurrentSrcPath = "";
                    // GetHRForException yields the HRESULT behind the exception; the disk-full
                    // code becomes ExOutOfDiskSpace, every other failure ExIOError.
                    if (Marshal.GetHRForException(exLocal) == E_HANDLE_DISK_FULL)
                    {
                        ExOutOfDiskSpace ex = new ExOutOfDiskSpace("Not enough diskspace available.", aoFileOpInfo[i].sDestFilePath, exLocal);
                        Trace.LogError(ex);
                        throw ex;
                    }


                    ExIOError ex1 = new ExIOError("Copy operation has failed.", aoFileOpInfo[i].sSrcFilePath, exLocal);

                    Trace.LogError(ex1);
                    throw ex1;
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Resetting the copy operation (rollback)
        /// </summary>
        /// <param name="aoFileOpInfo">prepare copy return value</param>
        //---------------------------------------------------------------------
        protected void ResetCopy(ref SFileOperationInfo[] aoFileOpInfo)
        {
            Trace.LogEnter("FileManager", "ResetCopy");

            // Delete created files
            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                try
                {
                    // Deletes destinations of entries that were started (nRunning, nOK or nFailed)
                    // and exist on disk; untouched entries are skipped, so destination files that
                    // existed before the copy survive.
                    if (aoFileOpInfo[i].enStatus != FILEOP_STATUS.nNone &&
                       DirectoryHelper.CommonFastFileExists(aoFileOpInfo[i].sDestFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                    {
                        // Clearing read-only first lets DeleteOperation remove copies of read-only
                        // sources.
                        DirectoryHelper.clearReadOnlyFileAttribute(aoFileOpInfo[i].sDestFilePath);

                        DeleteOperation(aoFileOpInfo[i].sDestFilePath);
                    }
                }
                catch (Exception exLocal)
                {
                    // A failed rollback step is logged and the loop goes on to the next file.
                    Trace.LogWarning("Copy: Exception has been risen during rollback");
                    Trace.LogError(exLocal);
                    // just go on
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Finalizes the copy operation
        /// </summary>
        /// <param name="aoFileOpInfo">prepare copy return value</param>
        /// <param name="iSourceDirID">directory ID of the source directory</param>
        /// <param name="iDestinationDirID">directory ID of the destination directory</param>
        //---------------------------------------------------------------------
        protected void FinalizeCopy(ref SFileOperationInfo[] aoFileOpInfo, int iSourceDirID, int iDestinationDirID)
        {
            Trace.LogEnter("FileManager", "FinalizeCopy", "{0}, {1}", iSourceDirID, iDestinationDirID);

            // get and set file attributes
            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                try
                { // add filter
                    // The destination is filtered once more before its times and attributes
                    // change.
                    if (iDestinationDirID != -1)
                    {

                        try
                        {
                            m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, aoFileOpInfo[i].sDestFilePath);
                        }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }

                    }

                    FileAttributes attr = aoFileOpInfo[i].attr;
                    // Archive is added to the source's attributes, e.g. ReadOnly becomes ReadOnly
                    // | Archive.
                    attr |= FileAttributes.Archive;

                    // Remove read only file attribute (workaround) before setting the creation time
                    // The call to "clearReadOnlyFileAttribute" does not work.
                    if (DirectoryHelper.isFileReadOnly(aoFileOpInfo[i].sDestFilePath))
                    {
                        // If the flag is still set after this, the exception below is caught and
                        // only logged, and neither the creation time nor the attributes are set
                        // for that file.
                        DirectoryHelper.clearReadOnlyFileAttributeSafe(aoFileOpInfo[i].sDestFilePath);
                        if (DirectoryHelper.isFileReadOnly(aoFileOpInfo[i].sDestFilePath))
                        {
                            throw (new Exception(string.Format("Could not remove read only flag from file '{0}'", aoFileOpInfo[i].sDestFilePath)));
                        }
                    }
                    // Creation time goes first, because the attributes applied next may include
                    // ReadOnly.
                    DirectoryHelper.SetCreationTime(aoFileOpInfo[i].sDestFilePath, aoFileOpInfo[i].stCreationTime);

                    DirectoryHelper.setFileAttributes(aoFileOpInfo[i].sDestFilePath, attr, 20u, 50u);
                }
                catch (Exception exLocal)
                {
                    // Failures are logged per file and never fail the copy, since the data is
                    // already in place.
                    Trace.LogWarning("Copy: Settings attributes for dest. file has failed.");
                    Trace.LogError(exLocal);
                    // do nothing, go on
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Preparation of move operation (incl. renaming)
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="sTargetFilePath">path + filename of target file or target directory</param>
        /// <param name="bOverwrite">if false: function will fail if destination file exists</param>
        /// <param name="aoFileOpInfo">prepare move return value</param>
        /// <param name="iSourceDirID">directory id of the source directory</param>
        /// <param name="iDestinationDirID">directory id of the destination directory</param>
        //---------------------------------------------------------------------
        protected void PrepareMove(Dictation dict, String sTargetFilePath, bool bOverwrite, ref SFileOperationInfo[] aoFileOpInfo, int iSourceDirID, int iDestinationDirID)
        {
            Trace.LogEnter("FileManager", "PrepareMove", "{0}, {1}, {2}, {3}", sTargetFilePath, bOverwrite, iSourceDirID, iDestinationDirID);

            ArrayList alOpInfo = new ArrayList();

            // An empty target cannot yield either a file name or a folder, so it is rejected
            // before any file is touched.
            if (sTargetFilePath.Length <= 0)
            {
                ExIOError ex = new ExIOError("Target path is empty, can't perform move.");
                Trace.LogError(ex);
                throw ex;
            }

            String sDestPath = "";
            FileNode[] sSourceFiles = dict.GetFilenames();

            FileNode[] sDestFiles = null;
            // A target with a file name renames through GetFilenamesAfterRename; a target ending
            // in a separator keeps each source name, e.g. c:\in\0001.dss to c:\dir1\ gives
            // c:\dir1\0001.dss.
            if (Path.GetFileName(sTargetFilePath).Length > 0)
            {
                sDestFiles = dict.GetFilenamesAfterRename(sTargetFilePath);
            }
            else
            {
                ArrayList osNodeCollection = new ArrayList();
                for (int i = 0; i < sSourceFiles.Length; i++)
                {
                    // Each new node keeps the source node's conversion and special-instruction
                    // flags.
                    FileNode oNode = new FileNode(DirectoryHelper.addMissingBackslash(DirectoryHelper.getDirectory(sTargetFilePath)) + Path.GetFileName(sSourceFiles[i].FullPath), sSourceFiles[i].ConsiderForConversionOperations, sSourceFiles[i].IsSpecialInsFile);
                    osNodeCollection.Add(oNode);
                }
                sDestFiles = osNodeCollection.ToArray(typeof(FileNode)) as FileNode[];
            }

            if (sSourceFiles.Length != sDestFiles.Length)
            {
                ExInternalError ex = new ExInternalError("Move: Internal error occurred when determing filenames for moved files.");
                Trace.LogError(ex);
                throw ex;
            }

            for (int i = 0; i < sSourceFiles.Length; i++)
            {
                sDestPath = sDestFiles[i].FullPath;

                // Checked for every file before any move, so an existing destination without
                // bOverwrite stops the move with nothing moved.
                if (!bOverwrite && DirectoryHelper.CommonFastFileExists(sDestPath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    m_sCurrentSrcPath = "";
                    ExIOError ex = new ExIOError("Move operation has failed: Destination file already exists: " + sDestPath);
                    Trace.LogError(ex);
                    throw ex;
                }

                SFileOperationInfo opInfo = new SFileOperationInfo();

                opInfo.sSrcFilePath = sSourceFiles[i].FullPath;
                opInfo.sDestFilePath = sDestPath;
                opInfo.enStatus = FILEOP_STATUS.nNone;
                // Captured before the read-only flag is cleared below, so FinalizeMove and
                // ResetMove can reapply the flags the file had, ReadOnly included.
                opInfo.attr = DirectoryHelper.getFileAttributes(sSourceFiles[i].FullPath, true);
                opInfo.enFileOperation = FILEOPS.nNone;
                opInfo.enMode = CONVERSION_MODE.nNormal;
                opInfo.sTempFilePath = "";
                opInfo.bIsSpecialInsFile = sSourceFiles[i].IsSpecialInsFile;
                opInfo.sTempSrcFilePath = "";

                // Filter this file for the WMC
                if (iDestinationDirID != -1)
                {
                    // The source path is registered under the destination folder's id; MoveFiles
                    // adds source and destination filters again just before moving.
                    try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, sSourceFiles[i].FullPath); }
                    catch (Exception) { Trace.LogWarning("Filtering file has failed: " + sSourceFiles[i].FullPath); }
                }

                // Done during preparation, so if a later file fails, earlier source files are
                // already without the flag; ResetMove only reapplies attributes on files it moves
                // back.
                DirectoryHelper.clearReadOnlyFileAttribute(sSourceFiles[i].FullPath); // little bit dangerous: Remove read only attribute before move
                alOpInfo.Add(opInfo);
            }

            aoFileOpInfo = alOpInfo.ToArray(typeof(SFileOperationInfo)) as SFileOperationInfo[];
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Performing the move operation
        /// </summary>
        /// <param name="bOverwrite">if false: function will fail if destination file exists</param>
        /// <param name="aoFileOpInfo">prepare move return value</param>
        /// <param name="iSourceDirID">directory ID of the source directory</param>
        /// <param name="iDestinationDirID">directory ID of the destination directory</param>
        //---------------------------------------------------------------------
        protected void MoveFiles(bool bOverwrite, ref SFileOperationInfo[] aoFileOpInfo, int iSourceDirID, int iDestinationDirID)
        {
            Trace.LogEnter("FileManager", "MoveFiles", "{0}, {1}, {2}", bOverwrite, iSourceDirID, iDestinationDirID);

            // Files are moved in list order; the first failure ends the loop and leaves later
            // entries at nNone.
            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                try
                {
                    aoFileOpInfo[i].enFileOperation = FILEOPS.nMove;
                    // nRunning before the move lets ResetMove decide, from whether the source
                    // still exists, how far a failed move got.
                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nRunning;

                    // if file exist:
                    // We have to delete it first!!! otherwise we can't update 
                    // the file information in the WMC 
                    if (DirectoryHelper.CommonFastFileExists(aoFileOpInfo[i].sDestFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                    {
                        // A destination that appeared after PrepareMove is still caught here when
                        // bOverwrite is false.
                        if (!bOverwrite)
                        {
                            ExFileExists ex = new ExFileExists("Move: The destination file already exists: " + aoFileOpInfo[i].sDestFilePath);
                            Trace.LogError(ex);
                            throw ex;
                        }
                        else
                        {
                            DirectoryHelper.clearReadOnlyFileAttribute(aoFileOpInfo[i].sDestFilePath);
                            if (iDestinationDirID != -1)
                            {
                                try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, aoFileOpInfo[i].sDestFilePath); }
                                catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }
                            }

                            // With overwrite the old destination is deleted for good; ResetMove
                            // does not bring it back.
                            DeleteOperation(aoFileOpInfo[i].sDestFilePath);
                        }
                    }

                    if (iSourceDirID != -1)
                    {
                        // The source is filtered under its lowercased path, the destination as
                        // given.
                        try { m_DirectoryController.AddFileFilterForDirectory(iSourceDirID, aoFileOpInfo[i].sSrcFilePath.ToLower()); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sSrcFilePath); }
                    }

                    if (iDestinationDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, aoFileOpInfo[i].sDestFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }
                    }

                    Trace.Log("Move File: " + aoFileOpInfo[i].sSrcFilePath);
                    // On the DPM2 volume MoveOperation copies and then deletes; elsewhere it
                    // renames with retries.
                    MoveOperation(aoFileOpInfo[i].sSrcFilePath, aoFileOpInfo[i].sDestFilePath);

                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nOK;
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denied is rethrown as FileOperationException with a user-facing
                    // message, and the entry's status stays nRunning, so ResetMove moves it back
                    // only if the source is gone.
                    string eMessage = "UnauthorizedAccessException in FileManager.MoveFiles";

                    string eMessageBox = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;

                    throw new FileOperationException(eMessage, eMessageBox);
                }
                catch (Exception exLocal)
                {
                    // Every other failure marks the entry nFailed and is wrapped in ExIOError
                    // naming both paths.
                    m_sCurrentSrcPath = "";
                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nFailed;

                    ExIOError ex1 = new ExIOError("Move operation has failed: rename file: " + aoFileOpInfo[i].sSrcFilePath + " to " + aoFileOpInfo[i].sDestFilePath, "", exLocal);

                    Trace.LogError(ex1);
                    throw ex1;
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Reset the move operation (rollback)
        /// </summary>
        /// <param name="aoFileOpInfo">prepare move return value</param>
        //---------------------------------------------------------------------
        protected void ResetMove(ref SFileOperationInfo[] aoFileOpInfo)
        {
            Trace.LogEnter("FileManager", "ResetMove");

            // Re-Rename files to old name and delete new files
            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                // Only entries MoveFiles has started are considered; nNone entries were never
                // moved.
                if (aoFileOpInfo[i].enStatus != FILEOP_STATUS.nNone && aoFileOpInfo[i].enFileOperation == FILEOPS.nMove)
                {
                    // Completed entries (nOK) are always moved back; failed or running ones only
                    // when the source no longer exists, meaning the move got that far. E.g.
                    // nFailed with the source still present is left alone.
                    if ((aoFileOpInfo[i].enStatus != FILEOP_STATUS.nFailed && aoFileOpInfo[i].enStatus != FILEOP_STATUS.nRunning) ||
                       !(DirectoryHelper.CommonFastFileExists(aoFileOpInfo[i].sSrcFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes)))
                    {
                        Trace.Log("Undo-Move: " + aoFileOpInfo[i].sDestFilePath + " to " + aoFileOpInfo[i].sSrcFilePath);
                        try
                        {
                            MoveOperation(aoFileOpInfo[i].sDestFilePath, aoFileOpInfo[i].sSrcFilePath);

                            // Reapplies the attributes captured in PrepareMove, which may put
                            // ReadOnly back on the source.
                            DirectoryHelper.setFileAttributes(aoFileOpInfo[i].sSrcFilePath, aoFileOpInfo[i].attr, 20u, 50u);
                        }
                        catch (Exception exLocal)
                        {
                            // A failed undo is logged and the rollback continues with the next
                            // file.
                            Trace.LogWarning("Exception has been raised during rollback of delete");
                            Trace.LogError(exLocal);
                            // just go on
                        }
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Finalization of the move operation
        /// </summary>
        /// <param name="aoFileOpInfo">prepare move return value</param>
        /// <param name="iSourceDirID">directory ID of the source directory</param>
        /// <param name="iDestinationDirID">directory ID of the destination directory</param>
        //---------------------------------------------------------------------
        protected void FinalizeMove(ref SFileOperationInfo[] aoFileOpInfo, int iSourceDirID, int iDestinationDirID)
        {
            Trace.LogEnter("FileManager", "FinalizeMove", "{0}, {1}", iSourceDirID, iDestinationDirID);

            // set file attributes for dest. files
            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                try
                {
                    // add filter
                    if (iDestinationDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, aoFileOpInfo[i].sDestFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }
                    }


                    // Archive is added to the captured attributes, as in FinalizeCopy.
                    FileAttributes attr = aoFileOpInfo[i].attr;

                    attr |= FileAttributes.Archive;

                    DirectoryHelper.setFileAttributes(aoFileOpInfo[i].sDestFilePath, attr, 20u, 50u);

                }
                catch (Exception exLocal)
                {
                    // Attribute failures are logged only, since the files have already moved.
                    Trace.LogWarning("Move: Settings attributes for dest. file has failed.");
                    Trace.LogError(exLocal);
                    // do nothing, go on
                }
            }

        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Determines all file names required for delete an sets opInfo
        /// </summary>
        /// <param name="dict">dictation</param>
        /// <param name="bNeglectROFiles">ignore read-only-attribute of file</param>
        /// <param name="aoFileOpInfo">Prepare-Delete return value</param>
        /// <param name="lDeleteDirectoryId">Directory id of the directory to delete ... or -1 if unknown</param>
        //---------------------------------------------------------------------
        protected void PrepareDelete(Dictation dict, bool bNeglectROFiles, ref SFileOperationInfo[] aoFileOpInfo, int lDeleteDirectoryId)
        {
            Trace.LogEnter("FileManager", "PrepareDelete", "{0}, {1}", bNeglectROFiles, lDeleteDirectoryId);

            ArrayList alOpInfo = new ArrayList();

            foreach (FileNode file in dict.GetFilenames())
            {
                // Read-only files abort the whole delete unless bNeglectROFiles is set; nothing
                // has been renamed yet at this point.
                if (DirectoryHelper.isFileReadOnly(file.FullPath) && bNeglectROFiles == false)
                {
                    m_sCurrentSrcPath = "";
                    ExIOError ex = new ExIOError("Delete operation has failed: Can't delete read-only file: " + file.FullPath);
                    Trace.LogError(ex);
                    throw ex;
                }

                SFileOperationInfo opInfo = new SFileOperationInfo();

                opInfo.sSrcFilePath = file.FullPath;
                // Picks the rename target now, e.g. c:\d\0001.dss becomes c:\d\0001.dss~_0000, or
                // ~_0001 if that name is taken.
                opInfo.sDestFilePath = CreateUniqueTempName(file.FullPath);
                opInfo.enStatus = FILEOP_STATUS.nNone;
                // Captured before the read-only flag is cleared below, so ResetDeleteOperation can
                // reapply the flags the file had.
                opInfo.attr = DirectoryHelper.getFileAttributes(file.FullPath, true);
                opInfo.enFileOperation = FILEOPS.nNone;
                opInfo.enMode = CONVERSION_MODE.nNormal;
                opInfo.sTempFilePath = "";
                opInfo.bIsSpecialInsFile = file.IsSpecialInsFile;
                opInfo.sTempSrcFilePath = "";

                // Filter this file for the WMC
                if (lDeleteDirectoryId > -1)
                {
                    // Filtered under the folder id so the coming rename and delete go unreported.
                    try { m_DirectoryController.AddFileFilterForDirectory(lDeleteDirectoryId, file.FullPath); }
                    catch (Exception) { Trace.LogWarning("Filtering file has failed: " + file.FullPath); }
                }

                // Done for every file during preparation, before it is known whether the later
                // steps succeed.
                DirectoryHelper.clearReadOnlyFileAttributeSafe(file.FullPath); // little bit dangerous: Remove read only attribute before delete

                alOpInfo.Add(opInfo);
            }

            aoFileOpInfo = alOpInfo.ToArray(typeof(SFileOperationInfo)) as SFileOperationInfo[];
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Rename the files to be deleted to tempory names
        /// </summary>
        /// <param name="aoFileOpInfo">Prepare-Delete return value</param>
        /// <param name="lDeleteDirectoryId">Directory id of the directory to delete ... or -1 if unknown</param>
        //---------------------------------------------------------------------
        protected void RenameFilesForDelete(ref SFileOperationInfo[] aoFileOpInfo, int lDeleteDirectoryId)
        {
            Trace.LogEnter("FileManager", "RenameFilesForDelete", "{0}", lDeleteDirectoryId);

            // Collects only the entries actually renamed; at the end the array is replaced by this
            // list, so DeleteRenamedFiles sees renamed files only.
            List<SFileOperationInfo> successfullyRenamedOpInfoList = new List<SFileOperationInfo>();

            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                // Files that no longer exist are skipped silently and dropped from the list.
                if (DirectoryHelper.CommonFastFileExists(aoFileOpInfo[i].sSrcFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    try
                    {
                        // set file infos
                        aoFileOpInfo[i].enFileOperation = FILEOPS.nMove; // Rename is not available
                        aoFileOpInfo[i].enStatus = FILEOP_STATUS.nRunning;

                        if (lDeleteDirectoryId > -1)
                        {
                            try
                            {
                                // Both names are filtered, since the file disappears under one
                                // name and appears under the other.
                                m_DirectoryController.AddFileFilterForDirectory(lDeleteDirectoryId, aoFileOpInfo[i].sSrcFilePath);
                                m_DirectoryController.AddFileFilterForDirectory(lDeleteDirectoryId, aoFileOpInfo[i].sDestFilePath);
                            }
                            catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }
                        }

                        Trace.Log("Rename File: " + aoFileOpInfo[i].sSrcFilePath);

                        // The third argument forces a plain rename even on the DPM2 volume, so no
                        // copy is made of a file about to be deleted.
                        MoveOperation(aoFileOpInfo[i].sSrcFilePath, aoFileOpInfo[i].sDestFilePath, true);

                        aoFileOpInfo[i].enStatus = FILEOP_STATUS.nOK;
                        successfullyRenamedOpInfoList.Add(aoFileOpInfo[i]);
                    }
                    catch (Exception exLocal)
                    {
                        m_sCurrentSrcPath = "";
                        aoFileOpInfo[i].enStatus = FILEOP_STATUS.nFailed;
                        Trace.LogError("Delete operation has failed: rename file: " + aoFileOpInfo[i].sSrcFilePath + " to " + aoFileOpInfo[i].sDestFilePath, null);
                        Trace.LogError(exLocal);
                        // On failure the array has not been replaced yet, so ResetDeleteOperation
                        // sees all entries and renames the earlier ones back.
                        throw new ExIOError(string.Format(CommonErrorStrings.ERROR_DICTATION_DELETE_HAS_FAILED, aoFileOpInfo[i].sSrcFilePath), aoFileOpInfo[i].sSrcFilePath, exLocal);
                    }
                }
            }

            // Replaces the caller's array through the ref parameter.
            aoFileOpInfo = successfullyRenamedOpInfoList.ToArray();

        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Deletes the previously renamed files
        /// </summary>
        /// <param name="aoFileOpInfo">Prepare-Delete return value</param>
        /// <param name="lDeleteDirectoryId">Directory id of the directory to delete ... or -1 if unknown</param>
        //---------------------------------------------------------------------
        protected void DeleteRenamedFiles(ref SFileOperationInfo[] aoFileOpInfo, int lDeleteDirectoryId)
        {
            Trace.LogEnter("FileManager", "DeleteRenamedFiles", "{0}", lDeleteDirectoryId);

            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {
                try
                {
                    // set file infos
                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nRunning;
                    // The operation switches to nDelete, which ResetDeleteOperation uses to tell
                    // the delete phase from the rename phase.
                    aoFileOpInfo[i].enFileOperation = FILEOPS.nDelete;

                    if (lDeleteDirectoryId > -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(lDeleteDirectoryId, aoFileOpInfo[i].sDestFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + aoFileOpInfo[i].sDestFilePath); }
                    }

                    Trace.Log("Delete File: " + aoFileOpInfo[i].sSrcFilePath);
                    // Deletes the ~_NNNN name, while the trace shows the file's former name.
                    DeleteOperation(aoFileOpInfo[i].sDestFilePath);

                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nOK;
                }
                catch (Exception exLocal)
                {
                    m_sCurrentSrcPath = "";
                    aoFileOpInfo[i].enStatus = FILEOP_STATUS.nFailed;

                    // The first failing delete stops the loop; files deleted before it cannot be
                    // restored.
                    ExIOError ex = new ExIOError("Delete operation has failed: Could not delete file: " + aoFileOpInfo[i].sDestFilePath, "", exLocal);

                    Trace.LogError(ex);
                    throw ex;
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Resets a the delete operation
        /// </summary>
        /// <param name="aoFileOpInfo">Prepare-Delete return value</param>
        //---------------------------------------------------------------------
        protected void ResetDeleteOperation(ref SFileOperationInfo[] aoFileOpInfo)
        {
            Trace.LogEnter("FileManager", "ResetDeleteOperation");

            // Nothing was renamed, so there is nothing to undo.
            if (aoFileOpInfo.Length == 0) return;

            // if delete was sucessfull: do nothing

            if (aoFileOpInfo[0].enFileOperation == FILEOPS.nDelete && !(DirectoryHelper.CommonFastFileExists(aoFileOpInfo[0].sDestFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes)))
                return;

            // Every entry with operation nMove or nDelete is renamed back; if its ~_NNNN file is
            // already gone the move throws, which is only logged.
            for (int i = 0; i < aoFileOpInfo.Length; i++)
            {

                if (aoFileOpInfo[i].enFileOperation == FILEOPS.nMove || aoFileOpInfo[i].enFileOperation == FILEOPS.nDelete)
                {
                    Trace.Log("Re-Rename: " + aoFileOpInfo[i].sDestFilePath + " to " + aoFileOpInfo[i].sSrcFilePath);
                    try
                    {
                        // Without the rename flag, MoveOperation may copy and delete on the DPM2
                        // volume.
                        MoveOperation(aoFileOpInfo[i].sDestFilePath, aoFileOpInfo[i].sSrcFilePath);
                        // Reapplies the attributes captured in PrepareDelete, including ReadOnly
                        // if the file had it.
                        DirectoryHelper.setFileAttributes(aoFileOpInfo[i].sSrcFilePath, aoFileOpInfo[i].attr, 20u, 50u);
                    }
                    catch (Exception exLocal)
                    {
                        Trace.LogWarning("Exception has been raised during rollback of delete");
                        Trace.LogError(exLocal);
                        // just go on
                    }
                }

            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Finalizes the delete operation
        /// </summary>
        /// <param name="aoFileOpInfo">Prepare-Delete return value</param>
        //---------------------------------------------------------------------
        protected void FinalizeDeleteOperation(ref SFileOperationInfo[] aoFileOpInfo)
        {
            // Only traces; once the renamed files are deleted there is nothing left to do.
            Trace.LogEnter("FileManager", "FinalizeDeleteOperation");
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Creates a unique temporary name
        /// </summary>
        /// <param name="sFullPath">desired filename</param>
        /// <returns>
        ///		Appends the desired filename with ~_<number> so that we have a unique temp. name
        /// </returns>
        //---------------------------------------------------------------------
        protected string CreateUniqueTempName(string sFullPath)
        {
            Trace.LogEnter("FileManager", "CreateUniqueTempName", "{0}", sFullPath);

            int count = 0;
            string sDestName = "";
            bool bDestNameOK = false;

            do
            {
                // The counter is written with four digits: 0 gives ~_0000 and 12 gives ~_0012;
                // from 10000 on it simply gets longer.
                sDestName = sFullPath + "~_" + count.ToString("0000");
                // Loops until a free name is found, with no upper limit on the counter.
                if (!(DirectoryHelper.CommonFastFileExists(sDestName, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes)))
                {
                    bDestNameOK = true;
                }
                else
                {
                    count++;
                }
            }
            while (!bDestNameOK);

            return sDestName;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Preparation of conversion operation
        /// </summary>
        /// <param name="dict">dictation to be converted</param>
        /// <param name="sDestinationPath">destination directory</param>
        /// <param name="sDestinationExtension">file extension of destination file</param>
        /// <param name="wavFormatInfo">target audio format</param>
        /// <param name="aFilesToBeConverted">array with information about the files to be converted</param>
        /// <param name="rsNewDictationFileName">The file name of the new dictation</param>
        //---------------------------------------------------------------------
        protected void PrepareConversion(Dictation dict, String sDestinationPath, String sDestinationExtension, WAVEFORMATEX wavFormatInfo, ref SFileOperationInfo[] aFilesToBeConverted, ref String rsNewDictationFileName)
        {
            Trace.LogEnter("FileManager", "PrepareConversion", "{0}, {1}, {2}", sDestinationPath, sDestinationExtension, rsNewDictationFileName);

            // Stays empty if no entry has the sound file's name; Convert then throws
            // ExInvalidFileName.
            rsNewDictationFileName = "";

            ArrayList alFilesToBeConverted = new ArrayList();

            foreach (FileNode file in dict.GetFilenames())
            {
                Trace.Log("Soundfile: " + dict.SoundFileName);
                // For speech files we have to check if the file should be converted or moved

                if (file.ConsiderForConversionOperations && !this.IsSameAudioFormat(file.FullPath, sDestinationExtension, wavFormatInfo))
                {
                    // convert the file to the other format

                    SFileOperationInfo opInfo = new SFileOperationInfo();

                    opInfo.sSrcFilePath = file.FullPath;
                    // Destination is the target folder, the source base name and the target
                    // extension, e.g. c:\in\0001.wav with c:\out\ and .dss gives c:\out\0001.dss.
                    opInfo.sDestFilePath = sDestinationPath + Path.GetFileNameWithoutExtension(file.FullPath) + sDestinationExtension;
                    opInfo.enStatus = FILEOP_STATUS.nNone;

                    opInfo.attr = DirectoryHelper.getFileAttributes(file.FullPath, true);
                    opInfo.enFileOperation = FILEOPS.nNone;

                    // Both paths are lowercased, so the comparisons below ignore case and the
                    // files written later get lowercase names.
                    opInfo.sSrcFilePath = opInfo.sSrcFilePath.ToLower();
                    opInfo.sDestFilePath = opInfo.sDestFilePath.ToLower();

                    opInfo.bIsSpecialInsFile = file.IsSpecialInsFile;

                    // Equal paths mean converting in place, e.g. c:\in\0001.dss to another DSS
                    // format in c:\in\.
                    if (opInfo.sSrcFilePath == opInfo.sDestFilePath)
                    {
                        Trace.Log("Source and destination file are the same.");

                        // The same file is used for input and output --> conversion is only possible using an intermediate file

                        opInfo.enMode = CONVERSION_MODE.nViaIntermediate;
                        // The intermediate output gets a temporary file name with the destination
                        // extension appended, so the conversion routines see the right target
                        // type.
                        opInfo.sTempFilePath = DirectoryHelper.getTemporaryFileNameWithPath() + Path.GetExtension(opInfo.sDestFilePath);
                    }
                    else
                    {
                        Trace.Log("Conversion can be performed without intermediate file.");
                        // File can be converted --> direct conversion are used
                        opInfo.enMode = CONVERSION_MODE.nNormal;
                        opInfo.sTempFilePath = "";
                    }

                    alFilesToBeConverted.Add(opInfo);

                    // The entry whose file name matches the sound file's becomes the new dictation
                    // file name.
                    if (Path.GetFileName(opInfo.sSrcFilePath.ToLower()) == Path.GetFileName(dict.SoundFileName.ToLower()))
                    {
                        rsNewDictationFileName = opInfo.sDestFilePath;
                    }
                }
                else
                {
                    // move the file to the other location

                    string sSourceFileName = file.FullPath;
                    string sSourceFileExtension = Path.GetExtension(file.FullPath.ToLower());
                    string sSourceFileNameToUse = file.FullPath.ToLower();

                    // Files without a media extension follow the renamed sound file: the media
                    // extension inside their name is replaced with the target one.
                    if (!(ExtensionConstants.fileHasMediaExtension(sSourceFileExtension)))
                    {
                        // E.g. c:\in\0001.wav.xml with target .dss: removing .xml gives
                        // c:\in\0001.wav, its base name is 0001, and 0001 + .dss + .xml gives
                        // 0001.dss.xml.
                        sSourceFileNameToUse = (Path.GetFileNameWithoutExtension(sSourceFileName.Substring(0, sSourceFileName.Length - Path.GetExtension(sSourceFileName).Length).ToLower()) + sDestinationExtension + sSourceFileExtension);
                    }

                    string sDestinationFilename = sDestinationPath + Path.GetFileName(sSourceFileNameToUse);

                    sSourceFileName = sSourceFileName.ToLower();
                    sDestinationFilename = sDestinationFilename.ToLower();

                    // Files already at their destination are left out, so an in-place conversion
                    // does not list unchanged companion files.
                    if (sSourceFileName != sDestinationFilename)
                    {
                        SFileOperationInfo opInfo = new SFileOperationInfo();

                        opInfo.sSrcFilePath = sSourceFileName;
                        opInfo.sDestFilePath = sDestinationFilename;
                        opInfo.enStatus = FILEOP_STATUS.nNone;
                        opInfo.attr = DirectoryHelper.getFileAttributes(file.FullPath, true);
                        opInfo.enFileOperation = FILEOPS.nNone;
                        opInfo.sTempFilePath = "";
                        // Copied, not converted, by ConvertFiles.
                        opInfo.enMode = CONVERSION_MODE.nCopy;
                        opInfo.bIsSpecialInsFile = file.IsSpecialInsFile;
                        opInfo.sTempSrcFilePath = "";

                        alFilesToBeConverted.Add(opInfo);

                        if (Path.GetFileName(opInfo.sSrcFilePath.ToLower()) == Path.GetFileName(dict.SoundFileName.ToLower()))
                        {
                            rsNewDictationFileName = opInfo.sDestFilePath;
                        }
                    }
                }
            }

            aFilesToBeConverted = alFilesToBeConverted.ToArray(typeof(SFileOperationInfo)) as SFileOperationInfo[];
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		The conversion operation
        /// </summary>
        /// <param name="alFilesToBeConverted">preparation return value</param>
        /// <param name="wavFormatInfo">target audio format</param>
        /// <param name="iSourceDirID">directory ID of the source directory</param>
        /// <param name="iDestinationDirID">directory ID of the destination directory</param>
        //---------------------------------------------------------------------
        protected void ConvertFiles(ref SFileOperationInfo[] alFilesToBeConverted, ref WAVEFORMATEX wavFormatInfo, int iSourceDirID, int iDestinationDirID)
        {
            Trace.LogEnter("FileManager", "ConvertFiles", "{0}, {1}", iSourceDirID, iDestinationDirID);

            // Entries are processed in list order; the first exception ends the loop and reaches
            // Convert's handlers.
            for (int i = 0; i < alFilesToBeConverted.Length; i++)
            {
                string sCurrentSrcFileName = "";
                string sCurrentDestFileName = "";

                sCurrentSrcFileName = alFilesToBeConverted[i].sSrcFilePath;

                // For in-place entries the output goes to the temporary file; the source is only
                // replaced later by FinalizeConversion.
                if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    sCurrentDestFileName = alFilesToBeConverted[i].sTempFilePath;
                }
                else
                {
                    sCurrentDestFileName = alFilesToBeConverted[i].sDestFilePath;
                }

                // Set file infos
                alFilesToBeConverted[i].enFileOperation = FILEOPS.nConvert;
                alFilesToBeConverted[i].enStatus = FILEOP_STATUS.nRunning;

                // Entries that only move location are copied with overwrite; the target format is
                // not involved.
                if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nCopy)
                {
                    Trace.Log("Copy has to be performed.");
                    // Copy has to be performed
                    if (iSourceDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iSourceDirID, alFilesToBeConverted[i].sSrcFilePath.ToLower()); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + alFilesToBeConverted[i].sSrcFilePath); }
                    }

                    if (iDestinationDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, alFilesToBeConverted[i].sDestFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + alFilesToBeConverted[i].sDestFilePath); }
                    }

                    CopyOperation(alFilesToBeConverted[i].sSrcFilePath, alFilesToBeConverted[i].sDestFilePath, true); // always with overwrite, overwrite is done during prepare stage
                }
                else
                {
                    Trace.Log("Conversion has to be performed.");

                    // Conversion of the files
                    // depending on source and destination file extension we have to start different 
                    // conversion services.

                    string sSourceFileExtension = Path.GetExtension(sCurrentSrcFileName);
                    // The pair of extensions selects one of eight conversion routines; paths are
                    // lowercase from PrepareConversion, so these literal comparisons match.
                    string sDestinationFileExtension = Path.GetExtension(alFilesToBeConverted[i].sDestFilePath);
                    SPCAPIWrapper.CallBack callback = null;

                    // Special instruction files get no callback, so they neither report progress
                    // nor can be cancelled.
                    if (alFilesToBeConverted[i].bIsSpecialInsFile == false)
                    {
                        callback = new SPCAPIWrapper.CallBack(cbFunc);
                    }

                    // Makes CurrentFile report this file while the conversion runs.
                    m_sCurrentSrcPath = sCurrentSrcFileName;

                    if (iSourceDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iSourceDirID, sCurrentSrcFileName); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + sCurrentSrcFileName); }
                    }

                    if (iDestinationDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, sCurrentDestFileName); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + sCurrentDestFileName); }
                    }

                    try
                    {
                        // For WAV-to-WAV and WAV-to-DSS(I) a permanent temp. file will be created so its necessary to check, if the
                        // destination directory has no ro-attribute and so the process will fail immediately before the actual DSS/WAV
                        // output has been written. 
                        // We can't remove the temp. files cause there are others accessing files too!
                        if (!(DirectoryHelper.directoryWritable(Path.GetDirectoryName(sCurrentDestFileName))))
                        {
                            // Fails early when the output folder is not writable; Convert's
                            // general catch then rolls back.
                            throw new UnauthorizedAccessException();
                        }

                        // The destination extension, not the temporary file's, decides the
                        // routine, so an in-place entry picks the same routine as a normal one.
                        if ((sSourceFileExtension == ".dss" || sSourceFileExtension == ".ds2") && sDestinationFileExtension == ".wav")
                        {
                            Trace.Log("Convert DSS/DS2 to WAV.");
                            DSSToWAVOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, callback, 0);
                        }
                        else if (sSourceFileExtension == ".wav" && sDestinationFileExtension == ".wav")
                        {
                            Trace.Log("Convert WAV to WAV.");
                            WAVToWAVOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, callback, 0);
                        }
                        else if (sSourceFileExtension == ".wav" && (sDestinationFileExtension == ".dss" || sDestinationFileExtension == ".ds2"))
                        {
                            Trace.Log("Convert WAV to DSS/DS2.");
                            short sHeaders = 0;
                            if (alFilesToBeConverted[i].bIsSpecialInsFile) sHeaders = 2;			// voice instruction with header
                            else sHeaders = 3;				// data with header, but without data format chunk (its a binary file)

                            WAVToDSSOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, sHeaders, callback, 0);

                        }
                        else if ((sSourceFileExtension == ".dss" || sSourceFileExtension == ".ds2") && (sDestinationFileExtension == ".dss" || sDestinationFileExtension == ".ds2"))
                        {
                            Trace.Log("Convert DSS/DS2 to DSS/DS2.");
                            DSSToDSSOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, callback, 0);
                        }
                        else if (sSourceFileExtension == ".mp3" && sDestinationFileExtension == ".wav")
                        {
                            Trace.Log("Convert MP3 to WAV.");
                            MP3ToWAVOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, callback, 0);
                        }
                        else if (sSourceFileExtension == ".wma" && sDestinationFileExtension == ".wav")
                        {
                            Trace.Log("Convert WMA to WAV.");
                            WMAToWAVOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, callback, 0);
                        }
                        else if (sSourceFileExtension == ".mp3" && (sDestinationFileExtension == ".dss" || sDestinationFileExtension == ".ds2"))
                        {
                            Trace.Log("Convert MP3 to DSS.");
                            // MP3 and WMA sources go to DSS through a temporary WAV; the
                            // special-instruction flag lets those routines choose the DSS header
                            // type themselves.
                            MP3ToDSSOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, alFilesToBeConverted[i].bIsSpecialInsFile, callback, 0);
                        }
                        else if (sSourceFileExtension == ".wma" && (sDestinationFileExtension == ".dss" || sDestinationFileExtension == ".ds2"))
                        {
                            Trace.Log("Convert WMA to DSS.");
                            WMAToDSSOperation(sCurrentSrcFileName, sCurrentDestFileName, ref wavFormatInfo, alFilesToBeConverted[i].bIsSpecialInsFile, callback, 0);
                        }
                        else
                        {
                            // Unsupported pairs, such as DSS to MP3, raise
                            // ExConversionNotSupported before any output is written.
                            ExConversionNotSupported ex = new ExConversionNotSupported("Can't perform this conversion: " + sSourceFileExtension + "-->" + sDestinationFileExtension);
                            Trace.LogError(ex);
                            throw ex;
                        }
                    }
                    catch (Exception exLocal)
                    {
                        m_sCurrentSrcPath = "";
                        throw exLocal; // just pass through the exception
                    }

                    // Only converted entries are set to nOK; copied entries stay nRunning after
                    // success, which ResetConversion treats the same because it only checks for
                    // nNone.
                    alFilesToBeConverted[i].enStatus = FILEOP_STATUS.nOK;
                    m_sCurrentSrcPath = "";
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Reset conversion operation (rollback)
        /// </summary>
        /// <param name="alFilesToBeConverted">preparation return value</param>
        //---------------------------------------------------------------------
        protected void ResetConversion(ref SFileOperationInfo[] alFilesToBeConverted)
        {
            Trace.LogEnter("FileManager", "ResetConversion");

            bool bIntermediate = false;

            for (int i = 0; i < alFilesToBeConverted.Length; i++)
            {
                // If any entry is in-place, the whole rollback goes to
                // ResetConversionConsideringIntermediateFiles, which handles only nViaIntermediate
                // entries.
                if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    bIntermediate = true;
                    break;
                }
            }

            if (bIntermediate == true)
            {
                ResetConversionConsideringIntermediateFiles(ref alFilesToBeConverted);
                return;
            }

            for (int i = 0; i < alFilesToBeConverted.Length; i++)
            {
                try
                {
                    // Only entries ConvertFiles has reached carry nConvert; untouched entries are
                    // skipped.
                    if (alFilesToBeConverted[i].enFileOperation == FILEOPS.nConvert)
                    {
                        if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nNormal)
                        {
                            // File has been created delete it ...
                            if (alFilesToBeConverted[i].enStatus != FILEOP_STATUS.nNone &&
                               DirectoryHelper.CommonFastFileExists(alFilesToBeConverted[i].sSrcFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes) &&
                           DirectoryHelper.CommonFastFileExists(alFilesToBeConverted[i].sDestFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                            {
                                // The output is deleted only while the source still exists, so the
                                // one remaining copy of the audio is never removed.
                                DirectoryHelper.clearReadOnlyFileAttributeSafe(alFilesToBeConverted[i].sDestFilePath);
                                DeleteOperation(alFilesToBeConverted[i].sDestFilePath);
                            }
                        }
                        else if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nCopy)
                        {
                            // File has been created delete it ...
                            if (alFilesToBeConverted[i].enStatus != FILEOP_STATUS.nNone &&
                               DirectoryHelper.CommonFastFileExists(alFilesToBeConverted[i].sSrcFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes) &&
                               DirectoryHelper.CommonFastFileExists(alFilesToBeConverted[i].sDestFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                            {
                                DirectoryHelper.clearReadOnlyFileAttributeSafe(alFilesToBeConverted[i].sDestFilePath);
                                DeleteOperation(alFilesToBeConverted[i].sDestFilePath);
                            }
                        }
                        else if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nViaIntermediate)
                        {
                            // In-place entries never reach this loop because of the scan above;
                            // the throw is caught below and only logged.
                            ExInternalError ex = new ExInternalError("ResetConversion: Intermediate files are handled by a separate function.");
                            Trace.LogError(ex);
                            throw ex;
                        }
                        else
                        {
                            ExInternalError ex = new ExInternalError("ResetConversion(): Unknown conversion mode: " + alFilesToBeConverted[i].enMode.ToString());
                            Trace.LogError(ex);
                            throw ex;
                        }
                    }
                }
                catch (Exception exLocal)
                {
                    // A failed rollback step is logged and the loop continues.
                    Trace.LogWarning("Convert: Exception has been risen during rollback");
                    Trace.LogError(exLocal);
                    // just go on
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Reset conversion operation (rollback) considering intemediate files
        /// </summary>
        /// <param name="alFilesToBeConverted">preparation return value</param>
        //---------------------------------------------------------------------
        protected void ResetConversionConsideringIntermediateFiles(ref SFileOperationInfo[] alFilesToBeConverted)
        {
            Trace.LogEnter("FileManager", "ResetConversionConsideringIntermediateFiles");

            for (int i = 0; i < alFilesToBeConverted.Length; i++)
            {
                // Only started in-place entries are considered; others of the same run are not
                // rolled back here.
                if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nViaIntermediate && alFilesToBeConverted[i].enStatus != FILEOP_STATUS.nNone)
                {
                    bool bCurSrcFileExist = false;
                    bool bCurDestFileExist = false;
                    bool bTempSrcFileExist = false;

                    // bCurDestFileExist tracks the temporary output (sTempFilePath), not the final
                    // destination.
                    bCurSrcFileExist = DirectoryHelper.CommonFastFileExists(alFilesToBeConverted[i].sSrcFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes);
                    bTempSrcFileExist = DirectoryHelper.CommonFastFileExists(alFilesToBeConverted[i].sTempSrcFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes);
                    bCurDestFileExist = DirectoryHelper.CommonFastFileExists(alFilesToBeConverted[i].sTempFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes);

                    // sTempSrcFilePath is filled only by
                    // FinalizeConversionConsideringIntermediateFiles when it renames the source
                    // aside, so it is still unset when the failure happened inside ConvertFiles.
                    if (bTempSrcFileExist)
                    {
                        // Restore source file
                        if (bCurSrcFileExist) DeleteOperation(alFilesToBeConverted[i].sSrcFilePath);
                        // Whatever sits at the source path, possibly the new output, was deleted
                        // just above, so the renamed source can take its place again.
                        MoveOperation(alFilesToBeConverted[i].sTempSrcFilePath, alFilesToBeConverted[i].sSrcFilePath);
                        DirectoryHelper.setFileAttributes(alFilesToBeConverted[i].sSrcFilePath, alFilesToBeConverted[i].attr, 20u, 50u);

                        // Delete temp. dest file
                        if (bCurDestFileExist)
                        {
                            // A temporary output that cannot be deleted is only logged.
                            try { DeleteOperation(alFilesToBeConverted[i].sTempFilePath); }
                            catch { Trace.LogWarning("ResetConversionConsideringInetrmediateFiles: Error deleting temp. file."); }
                        }
                    }
                    else if (bCurSrcFileExist)
                    {

                        // The source was never touched, so only the temporary output has to go.
                        if (bCurDestFileExist)
                        {
                            // Delete temp. dest file
                            try { DeleteOperation(alFilesToBeConverted[i].sTempFilePath); }
                            catch { Trace.LogWarning("ResetConversionConsideringInetrmediateFiles: Error deleting temp. file."); }
                        }
                    }

                }
            }

        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Finalize the conversion operation
        /// </summary>
        /// <param name="alFilesToBeConverted">preparation return value</param>
        /// <param name="iSourceDirID">directory ID of the source directory</param>
        /// <param name="iDestinationDirID">directory ID of the destination directory</param>
        //---------------------------------------------------------------------
        protected void FinalizeConversion(ref SFileOperationInfo[] alFilesToBeConverted, int iSourceDirID, int iDestinationDirID)
        {
            Trace.LogEnter("FileManager", "FinalizeConversion", "{0}, {1}", iSourceDirID, iDestinationDirID);

            bool bIntermediate = false;

            foreach (SFileOperationInfo cur in alFilesToBeConverted)
            {
                // Any in-place entry sends the whole finalize step to the intermediate-file
                // variant, which works only on nViaIntermediate entries.
                if (cur.enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    bIntermediate = true;
                    break;
                }
            }

            if (bIntermediate == true)
            {
                FinalizeConversionConsideringIntermediateFiles(ref alFilesToBeConverted, iSourceDirID, iDestinationDirID);
                return;
            }

            foreach (SFileOperationInfo cur in alFilesToBeConverted)
            {
                // Copied entries get no filter or attribute changes here.
                if (cur.enMode == CONVERSION_MODE.nCopy)
                {
                    Trace.Log("No action for file that has been copied: " + cur.sDestFilePath);
                }
                else if (cur.enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    Trace.Log("Intermediate conversion has taken plase. Src file: " + cur.sSrcFilePath);
                    ExInternalError ex = new ExInternalError("FinalizeConversion: Intermediate files are handled by a separate function.");
                    Trace.LogError(ex);
                    throw ex;
                }
                else
                {
                    Trace.Log("'Normal' conversion has taken plase. Src file: " + cur.sSrcFilePath);

                    // Filtered under the destination id before the attributes change.
                    if (iDestinationDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, cur.sDestFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + cur.sDestFilePath); }
                    }

                    try
                    {
                        FileAttributes attr = cur.attr;
                        // Archive is added to the source's attributes, as for copies and moves.
                        attr |= FileAttributes.Archive;

                        DirectoryHelper.setFileAttributes(cur.sDestFilePath, attr, 20u, 50u);
                    }
                    catch (Exception)
                    {
                        // Attribute failures only produce a warning; the conversion still counts
                        // as done.
                        Trace.LogWarning("FinalizeConversion(): Applying file attributes of source files to destination file has failed.");
                    }
                }
            }

        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Finalize the conversion operation considering intermediate files
        /// </summary>
        /// <param name="alFilesToBeConverted">preparation return value</param>
        /// <param name="iSourceDirID">directory ID of the source directory</param>
        /// <param name="iDestinationDirID">directory ID of the destination directory</param>
        //---------------------------------------------------------------------
        protected void FinalizeConversionConsideringIntermediateFiles(ref SFileOperationInfo[] alFilesToBeConverted, int iSourceDirID, int iDestinationDirID)
        {
            // Swaps in-place outputs into position in passes over all entries: every source is
            // first renamed aside to a free N_ name, then every temporary output moves onto the
            // source path, then the renamed sources are deleted, and attributes come last. All
            // renames happen before any move.
            Trace.LogEnter("FileManager", "FinalizeConversionConsideringIntermediateFiles", "{0}, {1}", iSourceDirID, iDestinationDirID);

            // Rename the source files

            for (int i = 0; i < alFilesToBeConverted.Length; i++)
            {
                if (alFilesToBeConverted[i].enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    // Stored in the array element itself, so
                    // ResetConversionConsideringIntermediateFiles can find the renamed source
                    // through this field.
                    alFilesToBeConverted[i].sTempSrcFilePath = GetTempSrcFileName(alFilesToBeConverted[i].sSrcFilePath);

                    if (iSourceDirID != -1)
                    {
                        try
                        {
                            m_DirectoryController.AddFileFilterForDirectory(iSourceDirID, alFilesToBeConverted[i].sSrcFilePath);
                            m_DirectoryController.AddFileFilterForDirectory(iSourceDirID, alFilesToBeConverted[i].sTempSrcFilePath);
                        }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + alFilesToBeConverted[i].sTempSrcFilePath); }
                    }

                    bool bRESet = false;
                    // Clears read-only so the rename and the later delete succeed; the captured
                    // attributes restore the flag in the last pass.
                    Utilities.RemoveROFlag(alFilesToBeConverted[i].sSrcFilePath, ref bRESet);

                    // File.Move is called directly, without the retries or the DPM2
                    // copy-and-delete path of MoveOperation.
                    File.Move(alFilesToBeConverted[i].sSrcFilePath, alFilesToBeConverted[i].sTempSrcFilePath);
                }
            }

            // Finalizing the temp. files

            foreach (SFileOperationInfo cur in alFilesToBeConverted)
            {
                if (cur.enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    if (iDestinationDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, cur.sDestFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + cur.sDestFilePath); }
                    }

                    // The temporary output takes the source's place; on the DPM2 volume
                    // MoveOperation copies and then deletes.
                    MoveOperation(cur.sTempFilePath, cur.sDestFilePath);
                }
            }

            foreach (SFileOperationInfo cur in alFilesToBeConverted)
            {
                if (cur.enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    if (iSourceDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iSourceDirID, cur.sTempSrcFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + cur.sTempSrcFilePath); }
                    }

                    // A failed delete of the renamed source is ignored, leaving the N_ file in the
                    // folder.
                    try { DeleteOperation(cur.sTempSrcFilePath); }
                    catch { }
                }
            }

            // Set the file attributes

            foreach (SFileOperationInfo cur in alFilesToBeConverted)
            {
                if (cur.enMode == CONVERSION_MODE.nViaIntermediate)
                {
                    if (iDestinationDirID != -1)
                    {
                        try { m_DirectoryController.AddFileFilterForDirectory(iDestinationDirID, cur.sDestFilePath); }
                        catch (Exception) { Trace.LogWarning("Filtering file has failed: " + cur.sDestFilePath); }
                    }

                    // The source's attributes are applied without adding Archive, unlike the other
                    // finalize steps.
                    try { DirectoryHelper.setFileAttributes(cur.sDestFilePath, cur.attr, 20u, 50u); }
                    catch { }
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Recursive function for retriving all dictation files in a directory
        /// </summary>       
        /// <param name="rFileInfos">all dictation files are stored in this arraylist</param>
        /// <param name="sDirectory">directory to scan for dictation files</param>
        /// <param name="bRecursive">If true: Recursive scan</param>
        //---------------------------------------------------------------------
        protected void GetDictationFilePaths(ref ArrayList rFileInfos, String sDirectory, bool bRecursive)
        {
            Trace.LogEnter("FileManager", "GetDictationFilePaths", "{0}, {1}", sDirectory, bRecursive);

            Trace.Log("Scan in " + sDirectory);

            DirectoryInfo dir = null;

            try
            {
                dir = new DirectoryInfo(sDirectory);
                // A missing folder simply contributes no files.
                if (!dir.Exists) return;
            }
            catch (Exception ex)
            {
                ExIOError ex1 = new ExIOError("Checking directory has failed", sDirectory, ex);

                Trace.LogError(ex1);
                throw ex1;
            }

            // we have a valid directory
            if (bRecursive)
            {
                Trace.Log("Scan for sub-dirs");
                try
                {
                    // Subfolders are fully processed before this folder's own files, so deeper
                    // files come first in the result.
                    foreach (DirectoryInfo cur in dir.GetDirectories("*")) { GetDictationFilePaths(ref rFileInfos, cur.FullName, true); }
                }
                catch (ExecBaseException ex) { throw ex; }
                catch (Exception ex)
                {
                    // Other failures while scanning subfolders are wrapped in ExIOError; the
                    // class's own exceptions pass through above.
                    ExIOError ex1 = new ExIOError("Scanning sub-dirs has failed", "", ex);

                    Trace.LogError(ex1);
                    throw ex1;
                }
            }

            // Exceptions from GetFiles are not wrapped here and reach the caller as they are.
            foreach (FileInfo oFileInfo in dir.GetFiles())
            {
                string sExt = oFileInfo.Extension.ToLower();

                // Only media files are candidates; companion files are never returned.
                if (ExtensionConstants.fileHasMediaExtension(oFileInfo.Name))
                {
                    IsSpecInstrRetVal retVal;

                    try
                    {
                        // Content analysis is on and no table is passed, so undecided files are
                        // checked on disk through SPCAPI.
                        retVal = this.IsSpecialInsFile(oFileInfo.FullName, null);
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be classified is skipped, not included.
                        Trace.LogError("IsSpecialInsFile has thrown an exception --> skip this file.", null);
                        Trace.LogError(ex);
                        continue;
                    }

                    // Special instruction files are left out, so only dictation sound files
                    // remain.
                    if (!retVal.IsSpecialInstruction) rFileInfos.Add(oFileInfo.FullName);
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		A simple copy operation between path
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="bOverwrite">allow overwrite</param>
        //---------------------------------------------------------------------
        protected void CopyOperation(string sFullSourcePath, string sFullDestinationPath, bool bOverwrite)
        {
            Trace.LogEnter("FileManager", "CopyOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, bOverwrite);

            // Preserve the Last Write Time    
            bool bGetSetToLocalTime = false;
            DateTime sLocalTime = DateTime.Now;

            try
            {
                // The last-write time is read in UTC, so restoring it below does not depend on the
                // time zone or daylight saving.
                sLocalTime = File.GetLastWriteTimeUtc(sFullSourcePath);
                bGetSetToLocalTime = true;

            }
            catch { bGetSetToLocalTime = false; }

            Trace.Log("DirectoryHelper.copyFile START");

            // Overwrites only when bOverwrite is true; DPM2Path plays no part in this copy.
            DirectoryHelper.copyFile(sFullSourcePath, sFullDestinationPath, bOverwrite);
            Trace.Log("DirectoryHelper.copyFile END");


            // Restore the Last Write Time if possible  
            if (bGetSetToLocalTime == true)
            {
                try
                {
                    // The copy may carry the source's read-only flag, which would block setting
                    // its time.
                    bool bIsSetReadOnly = DirectoryHelper.isFileReadOnly(sFullDestinationPath);

                    if (bIsSetReadOnly == true)
                    {
                        DirectoryHelper.clearReadOnlyFileAttributeSafe(sFullDestinationPath);
                        // If the flag cannot be cleared, the exception below is caught and only
                        // logged; the copy itself stands.
                        if (DirectoryHelper.isFileReadOnly(sFullDestinationPath) == true)
                        {
                            throw (new Exception(string.Format("Could not remove read only flag from file '{0}'", sFullDestinationPath)));
                        }
                    }

                    DirectoryHelper.SetLastWriteTimeUTC(sFullDestinationPath, sLocalTime);

                    // Restore the Read-only Attribute if it was previously set
                    if (bIsSetReadOnly == true) { DirectoryHelper.setReadOnlyFileAttributeSafe(sFullDestinationPath); }
                }
                catch (Exception oEx)
                {
                    // Failing to restore the time is logged, never thrown.
                    Trace.LogError("FileManager.CopyOperation: unable to set back LastWriteDateTimeUTC to dest. file!", null);
                    Trace.LogError(oEx.Message, null);
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		A simple copy operation between path (formerly used until
        ///     readaptation to DST working in 1.9.X, 2014-09-24.)
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="bOverwrite">allow overwrite</param>
        //---------------------------------------------------------------------
        [Obsolete]
        protected void CopyOperationOld(string sFullSourcePath, string sFullDestinationPath, bool bOverwrite)
        {
            // Chooses between copyFile and SMSPCCopyFile depending on the destination's drive; its
            // trace entry is named CopyOperation.
            Trace.LogEnter("FileManager", "CopyOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, bOverwrite);

            bool bUseDPM2Path = false; // Indicate if the fast copy method a.k.a SPCCopy should be used .
            bool bUpdateDPM2Access = false;	// Indicate if DPM2 access information has to be updated.

            if (DPM2Path.Length == 0)
            {
                bUseDPM2Path = false;
                bUpdateDPM2Access = false;
            }
            else
            {
                string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
                string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
                string sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

                // The SPCAPI copy and the DPM2 access update are chosen only when the destination
                // shares its root with DPM2Path, e.g. DPM2Path e:\dpm and destination
                // e:\x\0001.dss.
                if (sDPM2RootPart.Length == 0)
                {
                    bUseDPM2Path = false;
                    bUpdateDPM2Access = false;
                }
                else if (sDestinationRootPart == sDPM2RootPart)
                {
                    bUseDPM2Path = true;
                    bUpdateDPM2Access = true;
                }
                else
                {
                    bUseDPM2Path = false;
                    bUpdateDPM2Access = false;
                }
            }


            // determine if the file can be copied with the fast .Net function.
            // The fast function is used when its not a DPM-file operation 
            // in case of a DPM operation the function is used when a text file will be copied
            // or the file is encrypted. In all others cases the SPCAPI has to be used.
            bool bUseFastAPI = false;
            bUseFastAPI = false;
            // XML files and encrypted files are always copied with copyFile, even on the DPM2
            // root.
            if (Path.GetExtension(sFullSourcePath).ToLower() == ".xml")
            {
                bUseFastAPI = true;
            }
            if (!bUseFastAPI)
            {
                // same for encrypted files
                try
                {
                    // If the encryption check throws, the plain copy is used as well.
                    if (Encryption.I.IsEncrypted(sFullSourcePath)) bUseFastAPI = true;
                }
                catch { bUseFastAPI = true; }
            }

            bool bGetSetToLocalTime = false;
            DateTime sLocalTime = DateTime.Now;

            try
            {
                sLocalTime = File.GetLastWriteTimeUtc(sFullSourcePath);

                bGetSetToLocalTime = true;

            }
            catch { bGetSetToLocalTime = false; }

            // Plain copy whenever the destination is off the DPM2 root or the file qualified for
            // the fast copy above.
            if (!bUseDPM2Path || bUseFastAPI)
            {
                Trace.Log("DirectoryHelper.copyFile START");

                DirectoryHelper.copyFile(sFullSourcePath, sFullDestinationPath, bOverwrite);
                Trace.Log("DirectoryHelper.copyFile END");
            }
            else
            {
                // SMSPCCopyFile is not asked to overwrite: an existing destination is deleted
                // first when bOverwrite is true, otherwise ExFileExists is thrown.
                if (DirectoryHelper.CommonFastFileExists(sFullDestinationPath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    if (bOverwrite)
                    {
                        // first delete it, the copy function will not overwrite it to avoid inconsistencies
                        DeleteOperation(sFullDestinationPath);
                    }
                    else
                    {
                        ExFileExists ex = new ExFileExists("CopyOperation(): The file already exists. File: " + sFullDestinationPath);
                        Trace.LogError(ex);
                        throw ex;
                    }
                }

                // Perform the copy operation with SPCAPI
                int retVal = 0;

                // bUpdateDPM2Access is always true when this branch runs, given how the flags are
                // set above.
                retVal = SPCAPIWrapper.SMSPCCopyFile(sFullSourcePath, sFullDestinationPath, bUpdateDPM2Access);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, "CopyOperation(): SMSPCCopyFile() has failed.");
                    Trace.LogError(ex);
                    throw ex;
                }

                // Subscribers are notified asynchronously with BeginInvoke, without waiting for
                // them.
                if (bUpdateDPM2Access && DPM2FileOperationPerformedThatNeedsDelayEvent != null)
                    DPM2FileOperationPerformedThatNeedsDelayEvent.BeginInvoke(null, null);
            }

            // Restore the Last Write Time if possible  
            if (bGetSetToLocalTime == true)
            {
                try
                {
                    bool bIsSetReadOnly = DirectoryHelper.isFileReadOnly(sFullDestinationPath);

                    if (bIsSetReadOnly == true)
                    {
                        DirectoryHelper.clearReadOnlyFileAttributeSafe(sFullDestinationPath);
                        if (DirectoryHelper.isFileReadOnly(sFullDestinationPath) == true)
                        {
                            throw (new Exception(string.Format("Could not remove read only flag from file '{0}'", sFullDestinationPath)));
                        }
                    }

                    DirectoryHelper.SetLastWriteTimeUTC(sFullDestinationPath, sLocalTime);

                    // Restore the Read-only Attribute if it was previously set
                    if (bIsSetReadOnly == true) DirectoryHelper.setReadOnlyFileAttributeSafe(sFullDestinationPath);
                }
                catch (Exception oEx)
                {
                    Trace.LogError("FileManager.CopyOperation: unable to set back LastWriteDateTimeUTC to dest. file!", null);
                    Trace.LogError(oEx.Message, null);
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		A simple move operation between path
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        //---------------------------------------------------------------------
        protected void MoveOperation(string sFullSourcePath, string sFullDestinationPath)
        {
            Trace.LogEnter("FileManager", "MoveOperation", "{0}, {1}", sFullSourcePath, sFullDestinationPath);

            // The two-argument form never forces a plain rename.
            MoveOperation(sFullSourcePath, sFullDestinationPath, false);
        }

        /// <summary>
        /// bPrepareDeleteOperation forces a plain rename even on DPM2 paths; RenameFilesForDelete
        /// passes true.
        /// </summary>
        protected void MoveOperation(string sFullSourcePath, string sFullDestinationPath, bool bPrepareDeleteOperation)
        {
            Trace.LogEnter("FileManager", "MoveOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, bPrepareDeleteOperation);

            bool bUseDPM2Path = false; // Indicate if one of the paths is on the DPM2 device

            if (DPM2Path.Length == 0)
            {
                bUseDPM2Path = false;
            }
            else
            {
                // Unlike copying, either end on the DPM2 root selects copy and delete, e.g.
                // DPM2Path e:\dpm with source c:\a.dss and destination e:\b.dss.
                string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
                string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
                string sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

                // A DPM2Path without a root, such as a relative path, switches the DPM2 handling
                // off.
                if (sDPM2RootPart.Length == 0)
                {
                    bUseDPM2Path = false;
                }
                else if (sSourceRootPart == sDPM2RootPart || sDestinationRootPart == sDPM2RootPart)
                {
                    bUseDPM2Path = true;
                }
                else
                {
                    bUseDPM2Path = false;
                }
            }

            // Off the DPM2 root, or when forced, the file is renamed in place with retries.
            if (!bUseDPM2Path || bPrepareDeleteOperation)
            {
                MoveFileWithRetry(sFullSourcePath, sFullDestinationPath);
            }
            else
            {
                // Copy without overwrite, then delete the source: if the copy throws, the source
                // is untouched; if the delete throws, the file exists at both paths.
                CopyOperation(sFullSourcePath, sFullDestinationPath, false);
                DeleteOperation(sFullSourcePath);
            }
        }

        /// <summary>
        /// Being virtual, it can be overridden to change how a single file is renamed.
        /// </summary>
        protected virtual void MoveFileWithRetry(string sFullSourcePath, string sFullDestinationPath)
        {
            Trace.LogEnter("FileManager", "MoveFileWithRetry", "{0}, {1}", sFullSourcePath, sFullDestinationPath);

            int iRetries = 0;
            // Waits grow by 10 percent per retry and are truncated: 50, 55, 60, 66, 72 ms and so
            // on.
            int iSleepTimeRetry = 50;

            while (true)
            {
                try { File.Move(sFullSourcePath, sFullDestinationPath); }
                catch (Exception ex)
                {
                    // The trace messages carry the name DictationPropertiesXMLFile rather than
                    // this class.
                    Trace.Log($"DictationPropertiesXMLFile.MoveFileWithRetry failed, check if retry is enabled (Err: {ex.Message})");

                    // Only exceptions that isRetryableException accepts are retried; others are
                    // rethrown at once with their stack intact.
                    if (DirectoryHelper.isRetryableException(ex) == false) { throw; }

                    iRetries += 1;
                    Trace.Log($"DictationPropertiesXMLFile.MoveFileWithRetry - {iRetries}. retry");

                    Thread.Sleep(iSleepTimeRetry);
                    iSleepTimeRetry = (int)(iSleepTimeRetry * 1.1f);

                    // The limit is checked after sleeping, so there are 21 attempts in all with 21
                    // sleeps of 3031 ms combined before the last exception is rethrown.
                    if (iRetries > 20)
                    {
                        Trace.LogError($"DictationPropertiesXMLFile.MoveFileWithRetry: file move failed after {iRetries} retries!", null);
                        Trace.LogError($"DictationPropertiesXMLFile.MoveFileWithRetry: file move failed from {sFullSourcePath} to {sFullDestinationPath}", null);
                        throw;
                    }
                    continue;
                }
                // Leaves the loop after the first successful move.
                break;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		DSS to *.WAV File conversion via SPCAPI
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void DSSToWAVOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "DSSToWAVOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, lCallback);

            string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
            string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
            string sDPM2RootPart = "";

            // Stays empty without a DPM2Path, which routes every conversion to the direct branch.
            if (DPM2Path.Length > 0) sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

            int retVal = 0;

            // Sanity check
            if (pwfxDst.wFormatTag == 1)
            {
                // For format tag 1 the extra-info size is forced to 0; since the struct is passed
                // by ref, the caller's copy changes too.
                pwfxDst.extraInfoSize = 0;
            }

            // When the output lands on the DPM2 root, the conversion writes to a temporary file
            // and CopyOperation then places it, so the SPCAPI routine never writes to that drive
            // itself.
            if (sDPM2RootPart.Length > 0 && sDestinationRootPart == sDPM2RootPart)
            {
                string sTempFilePath = "";
                string sTempPath = Path.GetTempPath();
                if (sTempPath.Length == 0)
                {
                    ExIOError ex = new ExIOError("Could not determine temp. file path.");
                    Trace.LogError(ex);
                    throw ex;
                }

                // A new GUID gives a unique name in the temp folder, and the destination's
                // extension is kept.
                sTempFilePath = Path.Combine(sTempPath, Guid.NewGuid().ToString() + Path.GetExtension(sFullDestinationPath));
                retVal = SPCAPIWrapper.SMSPCDSSToWAV(sFullSourcePath, sTempFilePath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    // Code 2 is thrown without an error log entry, in line with the abort handling
                    // in Convert.
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCDSSToWAV()", ex);
                    }
                    throw ex;
                }
                // move file to correct dpm2 location.
                CopyOperation(sTempFilePath, sFullDestinationPath, false);

                // The copy runs without overwrite, so an existing destination fails it and the
                // temporary file stays; a failed delete of the temporary file is only logged.
                try
                {
                    DeleteOperation(sTempFilePath);
                }
                catch (Exception)
                {
                    Trace.LogWarning("DSSToWAVExOperation(): Deleting intermediate file has failed.");
                }
            }
            else
            {
                // Direct conversion into the destination; errors are handled the same way as in
                // the DPM2 branch.
                retVal = SPCAPIWrapper.SMSPCDSSToWAV(sFullSourcePath, sFullDestinationPath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCDSSToWAV()", ex);
                    }

                    throw ex;
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		*.WAV to *.WAV File conversion via SPCAPI		
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void WAVToWAVOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "WAVToWAVOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, lCallback);

            string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
            string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
            string sDPM2RootPart = "";

            if (DPM2Path.Length > 0) sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

            int retVal = 0;

            // Same temporary-file routing as DSSToWAVOperation, without the extra-info adjustment.
            if (sDPM2RootPart.Length > 0 && sDestinationRootPart == sDPM2RootPart)
            {
                string sTempFilePath = "";
                string sTempPath = Path.GetTempPath();
                if (sTempPath.Length == 0)
                {
                    ExIOError ex = new ExIOError("Could not determine temp. file path.");
                    Trace.LogError(ex);
                    throw ex;
                }

                // GUID name in the temp folder with the destination's extension.
                sTempFilePath = Path.Combine(sTempPath, Guid.NewGuid().ToString() + Path.GetExtension(sFullDestinationPath));
                retVal = SPCAPIWrapper.SMSPCWAVToWAV(sFullSourcePath, sTempFilePath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCWAVToWAV()", ex);
                    }

                    throw ex;
                }
                // move file to correct dpm2 location.
                CopyOperation(sTempFilePath, sFullDestinationPath, false);

                // The temporary file is removed after the copy; a failure here is only logged.
                try
                {
                    DeleteOperation(sTempFilePath);
                }
                catch (Exception)
                {
                    Trace.LogWarning("WAVToWAVOperation(): Deleting intermediate file has failed.");
                }
            }
            else
            {
                // Direct conversion; code 2 is thrown without logging, like the other routines.
                retVal = SPCAPIWrapper.SMSPCWAVToWAV(sFullSourcePath, sFullDestinationPath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCWAVToWAV()", ex);
                    }

                    throw ex;
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		*.DSS to *.DSS File conversion via SPCAPI	
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void DSSToDSSOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "DSSToDSSOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, lCallback);

            string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
            string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
            string sDPM2RootPart = "";

            if (DPM2Path.Length > 0) sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

            int retVal = 0;

            // Same temporary-file routing as the other conversion routines when the output lands
            // on the DPM2 root.
            if (sDPM2RootPart.Length > 0 && sDestinationRootPart == sDPM2RootPart)
            {
                string sTempFilePath = "";
                string sTempPath = Path.GetTempPath();
                if (sTempPath.Length == 0)
                {
                    ExIOError ex = new ExIOError("Could not determine temp. file path.");
                    Trace.LogError(ex);
                    throw ex;
                }

                sTempFilePath = Path.Combine(sTempPath, Guid.NewGuid().ToString() + Path.GetExtension(sFullDestinationPath));
                retVal = SPCAPIWrapper.SMSPCDSSToDSS(sFullSourcePath, sTempFilePath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCDSSToDSS()", ex);
                    }

                    throw ex;
                }
                // move file to correct dpm2 location.
                CopyOperation(sTempFilePath, sFullDestinationPath, false);

                try
                {
                    DeleteOperation(sTempFilePath);
                }
                catch (Exception)
                {
                    Trace.LogWarning("DSSToDSSOperation(): Deleting intermediate file has failed.");
                }
            }
            else
            {
                // Direct conversion into the destination when it is off the DPM2 root or no
                // DPM2Path is set.
                retVal = SPCAPIWrapper.SMSPCDSSToDSS(sFullSourcePath, sFullDestinationPath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCDSSToDSS()", ex);
                    }

                    throw ex;
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		*.WAV to *.DSS file conversion via SPCAPI
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="sHeaders">DSS header type</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void WAVToDSSOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, Int16 sHeaders, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "WAVToDSSOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, lCallback);

            string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
            string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
            string sDPM2RootPart = "";

            if (DPM2Path.Length > 0) sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

            int retVal = 27; // 27 = "SMSPC_HE_DSS_SUBFORMAT_WRONG" - an possible status code

            // Same temporary-file routing as the other routines; here the temp folder check
            // compares with an empty string.
            if (sDPM2RootPart.Length > 0 && sDestinationRootPart == sDPM2RootPart)
            {
                string sTempFilePath = "";
                string sTempPath = Path.GetTempPath();
                if (sTempPath == "")
                {
                    ExIOError ex = new ExIOError("Could not determine temp. file path.");
                    Trace.LogError(ex);
                    throw ex;
                }

                sTempFilePath = Path.Combine(sTempPath, Guid.NewGuid().ToString() + Path.GetExtension(sFullDestinationPath));
                try
                {
                    // If the SPCAPI call throws, the exception is only traced and retVal keeps its
                    // starting value 27, so the failure surfaces below as ExSPCAPIError 27.
                    retVal = SPCAPIWrapper.SMSPCWAVToDSS(sFullSourcePath, sTempFilePath, ref pwfxDst, sHeaders, pfnCallback, lCallback);
                }
                catch (Exception ex)
                {
                    traceWavToDssSPCAPIEx(ex);
                }

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCWAVToDSS()", ex);
                    }

                    throw ex;
                }
                // Places the DSS output on the DPM2 drive without overwrite.
                CopyOperation(sTempFilePath, sFullDestinationPath, false);

                try
                {
                    DeleteOperation(sTempFilePath);
                }
                catch (Exception)
                {
                    Trace.LogWarning("WAVToDSSOperation(): Deleting intermediate file has failed.");
                }
            }
            else
            {
                try
                {
                    // Same exception handling as the DPM2 branch: a thrown exception becomes
                    // ExSPCAPIError with code 27.
                    retVal = SPCAPIWrapper.SMSPCWAVToDSS(sFullSourcePath, sFullDestinationPath, ref pwfxDst, sHeaders, pfnCallback, lCallback);
                }
                catch (Exception ex)
                {
                    traceWavToDssSPCAPIEx(ex);
                }

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCWAVToDSS()", ex);
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Logs the exception without rethrowing; the caller then reports the failure through
        /// retVal.
        /// </summary>
        private void traceWavToDssSPCAPIEx(Exception ex)
        {
            Trace.LogError("SPCAPI in WAVToDSSOperation() has thrown an exception.", null);
            Trace.LogError(ex);
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		*.MP3 to *.WAV file conversion via SPCAPI	
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void MP3ToWAVOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "MP3ToWAVOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, lCallback);

            string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
            string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
            string sDPM2RootPart = "";

            if (DPM2Path.Length > 0) sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

            int retVal = 0;

            // Same temporary-file routing as the other conversion routines.
            if (sDPM2RootPart.Length > 0 && sDestinationRootPart == sDPM2RootPart)
            {
                string sTempFilePath = "";
                string sTempPath = Path.GetTempPath();
                if (sTempPath.Length == 0)
                {
                    ExIOError ex = new ExIOError("Could not determine temp. file path.");
                    Trace.LogError(ex);
                    throw ex;
                }

                sTempFilePath = Path.Combine(sTempPath, Guid.NewGuid().ToString() + Path.GetExtension(sFullDestinationPath));
                retVal = SPCAPIWrapper.SMSPCMP3ToWAV(sFullSourcePath, sTempFilePath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCMP3ToWAV()", ex);
                    }

                    throw ex;
                }
                // Copy without overwrite, then delete the temporary file; only the delete failure
                // is tolerated.
                CopyOperation(sTempFilePath, sFullDestinationPath, false);

                try
                {
                    DeleteOperation(sTempFilePath);
                }
                catch (Exception)
                {
                    Trace.LogWarning("MP3ToWAVOperation(): Deleting intermediate file has failed.");
                }
            }
            else
            {

                retVal = SPCAPIWrapper.SMSPCMP3ToWAV(sFullSourcePath, sFullDestinationPath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    // Code 19 in the direct branch becomes ExDriverNotInstalled; in the DPM2
                    // branch the same code is a plain ExSPCAPIError.
                    if (retVal == 19)
                    {
                        ExDriverNotInstalled ex = new ExDriverNotInstalled("Compression id not supported. Driver cannot be found.");
                        Trace.LogError(ex);
                        throw ex;
                    }
                    else
                    {
                        ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                        if (retVal != 2)
                        {
                            Trace.LogError("SPCAPIWrapper.SMSPCMP3ToWAV()", ex);
                        }

                        throw ex;
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		*.WMA to *.WAV file conversion via SPCAPI	
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void WMAToWAVOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "WMAToWAVOperation", "{0}, {1}, {2}", sFullSourcePath, sFullDestinationPath, lCallback);

            string sSourceRootPart = Path.GetPathRoot(sFullSourcePath.ToLower());
            string sDestinationRootPart = Path.GetPathRoot(sFullDestinationPath.ToLower());
            string sDPM2RootPart = "";

            if (DPM2Path.Length > 0) sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

            int retVal = 0;

            // Same temporary-file routing as the other conversion routines.
            if (sDPM2RootPart.Length > 0 && sDestinationRootPart == sDPM2RootPart)
            {
                string sTempFilePath = "";
                string sTempPath = Path.GetTempPath();
                if (sTempPath.Length == 0)
                {
                    ExIOError ex = new ExIOError("Could not determine temp. file path.");
                    Trace.LogError(ex);
                    throw ex;
                }

                sTempFilePath = Path.Combine(sTempPath, Guid.NewGuid().ToString() + Path.GetExtension(sFullDestinationPath));
                retVal = SPCAPIWrapper.SMSPCWMAToWAV(sFullSourcePath, sTempFilePath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCWMAToWAV()", ex);
                    }

                    throw ex;
                }
                CopyOperation(sTempFilePath, sFullDestinationPath, false);

                try
                {
                    DeleteOperation(sTempFilePath);
                }
                catch (Exception)
                {
                    Trace.LogWarning("WMAToWAVOperation(): Deleting intermediate file has failed.");
                }
            }
            else
            {

                // Direct conversion; code 2 is thrown without logging.
                retVal = SPCAPIWrapper.SMSPCWMAToWAV(sFullSourcePath, sFullDestinationPath, ref pwfxDst, pfnCallback, lCallback);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED);
                    if (retVal != 2)
                    {
                        Trace.LogError("SPCAPIWrapper.SMSPCWMAToWAV()", ex);
                    }

                    throw ex;
                }
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        ///		*.MP3 to *.DSS file conversion via SPCAPI
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="isSpecialInstruction">true if the file is a special instruction</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void MP3ToDSSOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, bool isSpecialInstruction, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "MP3ToDSSOperation", "{0}, {1}, {2}, {3}", sFullSourcePath, sFullDestinationPath, isSpecialInstruction, lCallback);

            // Two steps through a WAV in the temp folder: MP3 to the PCM16Bit11025HzMono format,
            // then WAV to DSS in the requested format.
            String sTempWavFilename = null;

            try
            {
                // The temporary name reuses the source's base name, e.g. c:\in\0001.mp3 gives
                // 0001.wav in the temp folder, so a file left there earlier is deleted first.
                sTempWavFilename = DirectoryHelper.addMissingBackslash(Path.GetTempPath()) + Path.GetFileNameWithoutExtension(sFullSourcePath) + ".wav";

                // during long runs of previous calls this has been identified to fail with exceptions
                // since the file cannot be deleted (the temporary files do stick around)
                // we've observed in 1.14 that the return code actually is true, but the file still in place
                // the prev code does now loop 50 times on the TryDeleteFile; but the underlying issue still
                // is present 
                if (DirectoryHelper.CommonFastFileExists(sTempWavFilename, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    DirectoryHelper.deleteFileSafe(sTempWavFilename);
                }

                // A local copy of the format, so the first step does not touch the caller's
                // pwfxDst.
                WAVEFORMATEX defaultFormat = SupportedAudioFormats.PCM16Bit11025HzMono.WaveFormatEx;

                // The same callback reports progress for both steps, and each step receives 0 as
                // its callback value whatever lCallback was.
                MP3ToWAVOperation(sFullSourcePath, sTempWavFilename, ref defaultFormat, pfnCallback, 0);
                // Header type as in ConvertFiles: 2 for special instructions, 3 otherwise.
                Int16 sHeaders = isSpecialInstruction ? (short)2 : (short)3;
                WAVToDSSOperation(sTempWavFilename, sFullDestinationPath, ref pwfxDst, sHeaders, pfnCallback, 0);

                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The temporary WAV is removed whether the steps succeed or fail.
                if (DirectoryHelper.CommonFastFileExists(sTempWavFilename, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    DirectoryHelper.deleteFileSafe(sTempWavFilename);
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		*.WMA to *.DSSfile conversion via SPCAPI
        /// </summary>
        /// <param name="sFullSourcePath">source file name</param>
        /// <param name="sFullDestinationPath">destination file name</param>
        /// <param name="pwfxDst">Target audio format</param>
        /// <param name="isSpecialInstruction">true if the file is a special instruction</param>
        /// <param name="pfnCallback">callback function</param>
        /// <param name="lCallback">user-value for callback</param>
        //---------------------------------------------------------------------
        protected void WMAToDSSOperation(string sFullSourcePath, string sFullDestinationPath, ref WAVEFORMATEX pwfxDst, bool isSpecialInstruction, SPCAPIWrapper.CallBack pfnCallback, int lCallback)
        {
            Trace.LogEnter("FileManager", "WMAToDSSOperation", "{0}, {1}, {2}, {3}", sFullSourcePath, sFullDestinationPath, isSpecialInstruction, lCallback);

            // Same two-step route as MP3ToDSSOperation, with WMAToWAVOperation as the first step.
            String sTempWavFilename = null;

            try
            {
                sTempWavFilename = DirectoryHelper.addMissingBackslash(Path.GetTempPath()) + Path.GetFileNameWithoutExtension(sFullSourcePath) + ".wav";

                // during long runs of previous calls this has been identified to fail with exceptions
                // since the file cannot be deleted (the temporary files do stick around)
                // we've observed in 1.14 that the return code actually is true, but the file still in place
                // the prev code does now loop 50 times on the TryDeleteFile; but the underlying issue still
                // is present 
                if (DirectoryHelper.CommonFastFileExists(sTempWavFilename, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    DirectoryHelper.deleteFileSafe(sTempWavFilename);
                }

                WAVEFORMATEX defaultFormat = SupportedAudioFormats.PCM16Bit11025HzMono.WaveFormatEx;

                // First step into the fixed intermediate WAV format; the requested format applies
                // only to the DSS step.
                WMAToWAVOperation(sFullSourcePath, sTempWavFilename, ref defaultFormat, pfnCallback, 0);
                Int16 sHeaders = isSpecialInstruction ? (short)2 : (short)3;
                WAVToDSSOperation(sTempWavFilename, sFullDestinationPath, ref pwfxDst, sHeaders, pfnCallback, 0);

                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The temporary WAV is removed on success and failure alike.
                if (DirectoryHelper.CommonFastFileExists(sTempWavFilename, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    DirectoryHelper.deleteFileSafe(sTempWavFilename);
                }
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		File deletion	
        /// </summary>
        /// <param name="sFullPath">file name</param>
        //---------------------------------------------------------------------
        protected void DeleteOperation(string sFullPath)
        {
            Trace.LogEnter("FileManager", "DeleteOperation", "{0}", sFullPath);

            // Files on the same root as DPM2Path, e.g. e:\x\0001.dss with DPM2Path e:\dpm, are
            // deleted through SMSPCDeleteFile; all others through deleteFile.
            bool bUseDPM2Path = false; // Indicate if the file is on the DPM2 device and SPCAPI has to be used

            if (DPM2Path.Length == 0)
            {
                bUseDPM2Path = false;
            }
            else
            {
                string sSourceRootPart = Path.GetPathRoot(sFullPath.ToLower());
                string sDPM2RootPart = Path.GetPathRoot(DPM2Path.ToLower());

                // Only the root part is compared, so any folder on the DPM2 drive counts.
                if (sSourceRootPart == sDPM2RootPart)
                {
                    bUseDPM2Path = true;
                }
                else
                {
                    bUseDPM2Path = false;
                }
            }

            if (!bUseDPM2Path)
            {
                //use normal deleteFile, retry within signature call AND in helper
                DirectoryHelper.deleteFile(sFullPath, 20u, 50u);
            }
            else
            {
                // A non-zero code throws ExSPCAPIError and the event below is not raised.
                int retVal = SPCAPIWrapper.SMSPCDeleteFile(sFullPath);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, "DeleteOperation(): SMSPCDeleteFile() has failed.");
                    Trace.LogError(ex);
                    throw ex;
                }

                // Subscribers are notified asynchronously after each successful DPM2 delete,
                // without waiting.
                if (DPM2FileOperationPerformedThatNeedsDelayEvent != null) DPM2FileOperationPerformedThatNeedsDelayEvent.BeginInvoke(null, null);
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Compares the audio format of a file with a given audio format
        /// </summary>
        /// <param name="sFileName">file name</param>
        /// <param name="sDestinationExtension">extension of the destination file</param>
        /// <param name="wavFormatInfo">audio format to compare the file with</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        private bool IsSameAudioFormat(string sFileName, string sDestinationExtension, WAVEFORMATEX wavFormatInfo)
        {
            Trace.LogEnter("FileManager", "IsSameAudioFormat", "{0}, {1}", sFileName, sDestinationExtension);

            string sSourceFileExtension = Path.GetExtension(sFileName).ToLower();
            string sDestinationFileExtension = sDestinationExtension.ToLower();

            // Different extensions never count as the same format, so a .wav to .dss request
            // always converts.
            if (sSourceFileExtension != sDestinationFileExtension) return false;

            SoundFile file = null;

            // Each supported type is opened with its SoundFile class to read the format stored in
            // the file.
            if (sSourceFileExtension == ".dss" || sSourceFileExtension == ".ds2")
            {
                DSSFile dssFile = new DSSFile();
                dssFile.Initialize(sFileName);

                file = dssFile;
            }
            else if (sSourceFileExtension == ".wav")
            {
                WAVFile wavFile = new WAVFile();
                wavFile.Initialize(sFileName);

                file = wavFile;
            }
            else if (sSourceFileExtension == ".mp3")
            {
                MP3File mp3File = new MP3File();
                mp3File.Initialize(sFileName);

                file = mp3File;
            }
            else if (sSourceFileExtension == ".wma")
            {
                WMAFile wmaFile = new WMAFile();
                wmaFile.Initialize(sFileName);

                file = wmaFile;
            }
            else
            {
                // Matching extensions other than .dss, .ds2, .wav, .mp3 and .wma are rejected with
                // ExArgument.
                ExArgument ex = new ExArgument("IsSameAudioFormat(): Invalid destination file extension: " + sDestinationFileExtension);
                Trace.LogError(ex);
                throw ex;
            }

            // Audio properties are read only when Initialize has not loaded them already.
            if (!file.AudioPropertiesInitialized) file.ReadAudioProperties();

            // All seven fields must match, including the extra-info size; e.g. the same sample
            // rate with a different nAvgBytesPerSec counts as a different format and is converted.
            if (file.AudioProperties.wFormatTag == wavFormatInfo.wFormatTag &&
               file.AudioProperties.nChannels == wavFormatInfo.nChannels &&
               file.AudioProperties.nSamplesPerSec == wavFormatInfo.nSamplesPerSec &&
               file.AudioProperties.nAvgBytesPerSec == wavFormatInfo.nAvgBytesPerSec &&
               file.AudioProperties.nBlockAlign == wavFormatInfo.nBlockAlign &&
               file.AudioProperties.wBitsPerSample == wavFormatInfo.wBitsPerSample &&
               file.AudioProperties.cbSize == wavFormatInfo.extraInfoSize)
            {
                return true;
            }
            return false;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///		Determines a temp. filename for the source file based on the original filename
        ///		by prepending a number as a prefix
        /// </summary>
        /// <param name="sSrcFilePath">initial file name</param>		
        /// <returns></returns>
        //---------------------------------------------------------------------
        private string GetTempSrcFileName(string sSrcFilePath)
        {
            Trace.LogEnter("FileManager", "GetTempSrcFileName", "{0}", sSrcFilePath);

            int iTempNo = 0;
            string sTempFilename = "";
            bool bOKFlag = false;

            // Tries prefixes 0_ to 9999_ in the source's own folder, e.g. c:\in\0001.dss gives
            // c:\in\0_0001.dss, or c:\in\1_0001.dss if that exists.
            while (iTempNo < 10000 && bOKFlag == false)
            {
                sTempFilename = Path.Combine(DirectoryHelper.getDirectory(sSrcFilePath), iTempNo.ToString() + "_" + Path.GetFileName(sSrcFilePath));
                if (!DirectoryHelper.CommonFastFileExists(sTempFilename, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    bOKFlag = true;
                }
                else
                {
                    iTempNo++;
                }
            }

            // When all 10000 names are taken, ExIndexOutOfRange is thrown and no file is renamed.
            if (bOKFlag == false)
            {
                ExIndexOutOfRange ex = new ExIndexOutOfRange("GetTempSrcFileName: Could not create unique temp. filename for: " + sSrcFilePath);
                Trace.LogError(ex);
                throw ex;
            }

            return sTempFilename;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///     Collects the files inside the specified directory that are valid
        ///     for a download from DPM.
        ///     
        ///     Called when downloading from DPM.
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="bRecursive"></param>
        /// <param name="isNotCanceled"></param>
        /// <returns></returns>
        internal FileInfoHashtable CollectFilesForDPMDownloadOverWTS(DirectoryInfo dirInfo, bool bRecursive, Func<string, string, bool> isNotCanceled)
        {
            // dirInfo may be null: the trace uses ?. and CollectFiles returns at once, giving an
            // empty table.
            Trace.LogEnter("FileManager", "CollectFilesForDPMDownloadOverWTS", "{0}, {1}", dirInfo?.FullName, bRecursive);

            FileInfoHashtable oFiles = new FileInfoHashtable();
            // Lists every file with *.*, keeps those that pass both IsValidFileOnDPMForDownload
            // and the caller's isNotCanceled, and never rethrows listing errors; unlike the string
            // overloads it returns an empty table, not null, for a missing folder.
            this.CollectFiles(dirInfo, bRecursive, ref oFiles, false, new string[] { "*.*" }, false, new List<Func<string, string, bool>> { IsValidFileOnDPMForDownload, isNotCanceled });

            return oFiles;
        }

        //---------------------------------------------------------------------
        private bool IsValidFileOnDPMForDownload(String _sFoundFileName, String _sExtensionWithoutAsterisk)
        {
            Trace.LogEnter("FileManagerHelper", "IsValidFileOnDPMForDownload", "{0}, {1}", _sFoundFileName, _sExtensionWithoutAsterisk);

            // Everything from the first dot of the string on counts as the extension, so double
            // extensions stay whole, e.g. a path whose only dots are in 0001.dss.xml gives
            // .dss.xml.
            int extStartIndex = _sFoundFileName.IndexOf('.');

            // A name without any dot is never a download candidate.
            if (extStartIndex == -1)
            {
                return false;
            }

            string fileExtLowercase = _sFoundFileName.Substring(extStartIndex).ToLower();

            // Accepted when the file has a media extension, or when its extension part starts with
            // a listed media extension followed by a dot, e.g. .dss.xml if MediaExtensions holds
            // .dss.
            return ExtensionConstants.fileHasMediaExtension(_sFoundFileName) ||
                   ExtensionConstants.MediaExtensions.Any(x => fileExtLowercase.StartsWith(x + "."));
        }

        #endregion //Protected-methods

        #region Extra classes

        /// <summary>
        /// Holds the caller's progress delegate for one join, so the instance callback handed to
        /// native code can forward progress to it.
        /// </summary>
        internal class DictationJoinPerformer
        {
            private JoinProgressDelegate m_ProgressCallback;
            internal void JoinDictation(string sDictationPartsList, string sFinalDictFileSpec, JoinProgressDelegate joinProgressCallback)
            {
                Trace.LogEnter("DictationJoinPerformer", "JoinDictation", "{0}, {1}", sDictationPartsList, sFinalDictFileSpec);

                int retVal = 0;
                // Stored before the call, since the native join reports progress through
                // innerJoinProgressCallback while it runs.
                m_ProgressCallback = joinProgressCallback;
                // Joins the listed parts into the final file, creating the callback delegate for
                // this call; the last three arguments are passed as 0, 0 and 100.
                retVal = SPCAPIWrapper.SMSPCJoinDSS(sDictationPartsList, sFinalDictFileSpec, new SPCAPIWrapper.CallBack(this.innerJoinProgressCallback), 0, 0, 100);

                if (retVal != 0)
                {
                    ExSPCAPIError ex = new ExSPCAPIError(retVal, "SMSPCJoinDSS() has failed. File: " + sFinalDictFileSpec);
                    // Code 2 is thrown without an error log entry, like the other SPCAPI calls in
                    // this class.
                    if (retVal != 2)
                    {
                        Trace.LogError(ex);
                    }
                    throw ex;
                }
            }

            private int innerJoinProgressCallback(int param1, UInt16 param2, int param3)
            {
                // param3 is the progress forwarded to the delegate; param1 and param2 are only
                // traced or ignored.
                Trace.LogEnter("DictationJoinPerformer", "innerJoinProgressCallback", "{0}, {1}", param1, param3);

                if (m_ProgressCallback != null)
                {
                    JoinProgressEventArgs args = new JoinProgressEventArgs(param3);
                    m_ProgressCallback.Invoke(args);

                }
                // Always returns 0, whatever the delegate does with the progress arguments.
                return 0;
            }
        }
        #endregion Extra classes

    } // FileManager

} // namespace ValdeZa.SpeechExec.DictController
