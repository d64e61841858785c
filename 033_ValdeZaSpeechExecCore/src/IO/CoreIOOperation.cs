using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.Threading;

namespace ValdeZa.SpeechExec.Core.IO
{
    /// <summary>
    /// It is an object to represent the io component
    /// Base class for all persistent data manager, so encapsulating the duplicate call
    /// </summary>
    public class CoreIOOperation
    {
        #region Fields
        /// <summary>
        /// Guards the lazy creation of the shared pool so that concurrent first calls build only
        /// one instance.
        /// </summary>
        static object _ThreadPoolLock = new object();
        /// <summary>
        /// At most this many network directory probes run at once; further requests queue behind
        /// them.
        /// </summary>
        const int NumberOfThreadsInThreadPool = 5;
        /// <summary>
        /// Default wait in milliseconds for a network directory probe before the folder is reported
        /// as missing.
        /// </summary>
        public const int ThreadTimeout = 1000;
        /// <summary>
        /// Prefix put in front of every file name that GetNewTempFile builds.
        /// </summary>
        public const string TempPrefix = "~";
        static LimitedThreadPool _ThreadPool;
        #endregion

        #region Public methods

        #region DirectoryExists
        /// <summary>
        /// Checks whether directory exists or not.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="threadTimeout"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public virtual bool DirectoryExists(string path, int threadTimeout = CoreIOOperation.ThreadTimeout)
        {
            // The pool is static and shared by every instance, so its creation must happen under
            // the lock.
            lock (_ThreadPoolLock)
            {
                if (_ThreadPool == null)
                {
                    _ThreadPool = new LimitedThreadPool(NumberOfThreadsInThreadPool);
                }
            }

            // searching network folder would hang the client completely (even with a timeout of 1 second like this threadpoll.
            // when opening dialogs with we interested in myLSSPDoc and myRec network folders.
            if (IsOnLocalDrive(path))
            {
                // Local fixed drives answer quickly, so they are checked on the calling thread
                // without a timeout.
                return Directory.Exists(path);
            }

            DirectoryExistsArg argument = new DirectoryExistsArg { Path = path };

            // Network paths are probed on a pool thread so that an unreachable share cannot block
            // the caller past the timeout.
            WaitingCallback wc = _ThreadPool.QueueUserWorkItem(this.ThreadFuncDirectoryExists, argument);

            bool ThreadDidNotTimeout = wc.WaitForThreadOperationFinish(threadTimeout);

            // A timed-out probe counts as "does not exist"; the result is read only when the
            // worker finished in time.
            return ThreadDidNotTimeout && ((DirectoryExistsArg)wc.State).DoesExist;
        }

        /// <summary>
        /// Thread function for DirectoryExists
        /// </summary>
        /// <param name="o"></param>
        private void ThreadFuncDirectoryExists(Object o)
        {
            // Runs on a pool thread and reports back by writing into the shared argument object.
            DirectoryExistsArg argument = (DirectoryExistsArg)o;

            argument.DoesExist = Directory.Exists(argument.Path);
        }


        /// <summary>
        /// Checks whether stringPath is local path or network path
        /// </summary>
        /// <param name="path">Path to check</param>
        /// <returns>true if path is local, false otherwise</returns>
        public bool IsOnLocalDrive(string path)
        {
            // A path counts as local only for a fixed drive letter or a UNC path naming this
            // machine; everything else, including removable drives and relative paths, is treated
            // as remote.
            Trace.LogEnter("CoreIOOperation", "IsOnLocalDrive", "{0}", path);

            // Null, empty and whitespace-only paths are rejected instead of being classified.
            if (string.IsNullOrEmpty(path) || path.Trim().Length == 0)
            {
                throw new ArgumentException("Input parameter is null or length of input parameter is zero.");
            }

            bool result = false;
            bool blnIsValidPathToDrive = true;

            string pathTrimmed = path.Trim();

            // On Unix a rooted path is on a local drive unless the file system it is mounted from is a network one.
            if (Path.DirectorySeparatorChar == '/' && pathTrimmed[0] == '/')
            {
                return IsOnLocalUnixFileSystem(pathTrimmed);
            }

            // check if it is a drive letter path
            if (Char.IsLetter(pathTrimmed, 0))
            {
                // A bare letter such as "C" or a path with a colon at index 1 such as "C:\x" is
                // handled as a drive letter, so the flag is cleared here.
                if (pathTrimmed.Length == 1 || (pathTrimmed.Length > 1 &&
                                                pathTrimmed.IndexOf(":") == 1))
                {
                    blnIsValidPathToDrive = false;
                }
            }

            if (blnIsValidPathToDrive)
            {
                // UNC form: for "\\HOST\share", the machine name must begin right after the two
                // leading backslashes.
                if (pathTrimmed.Length > 2 &&
                    pathTrimmed.IndexOf(@"\\") == 0)
                {
                    // check if it is localhost
                    if (pathTrimmed.ToLower().IndexOf(Environment.MachineName.ToLower()) == 2)
                    {
                        result = true;
                    }
                }
            }
            else
            {
                try
                {
                    // Only the drive letter is passed to DriveInfo; network-mapped, removable and
                    // CD drives all give false.
                    DriveInfo strDriveInfo = new DriveInfo(pathTrimmed.Substring(0, 1));
                    if (strDriveInfo.DriveType == DriveType.Fixed)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }

                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    blnIsValidPathToDrive = false;
                }
            }

            return result;
        }

        private static bool IsOnLocalUnixFileSystem(string path)
        {
            try
            {
                DriveInfo mount = null;
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    string root = drive.RootDirectory.FullName.TrimEnd('/') + "/";
                    if ((path + "/").StartsWith(root, StringComparison.Ordinal)
                        && (mount == null || root.Length > mount.RootDirectory.FullName.TrimEnd('/').Length + 1))
                    {
                        mount = drive;
                    }
                }
                return mount == null || mount.DriveType != DriveType.Network;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return true;
            }
        }

        #endregion

        #region GetFiles
        /// <summary>
        /// Get the file in the folder
        /// </summary>
        /// <param name="dirPath">Given folder path</param>
        /// <param name="searchPatterh">Pattern to search</param>
        /// <returns>Array of file path names</returns>
        public virtual string[] GetFiles(string dirPath, string searchPatterh)
        {
            Trace.LogEnter("CoreIOOperation", "GetFiles", "{0}, {1}", dirPath, searchPatterh);

            return System.IO.Directory.GetFiles(dirPath, searchPatterh);
        }

        #endregion GetFiles

        #region GetDirectories

        /// <summary>
        /// Find all directory inside a given directory
        /// </summary>
        /// <param name="dirPath">Path to search from</param>
        /// <returns>Array of directory path search found</returns>
        public virtual string[] GetDirectories(string dirPath)
        {
            Trace.LogEnter("CoreIOOperation", "GetDirectories", "{0}", dirPath);

            return System.IO.Directory.GetDirectories(dirPath);
        }
        #endregion GetDirectories

        #region MoveDirectory

        /// <summary>
        /// Method to move a directory from one location to another.
        /// </summary>
        /// <param name="source">Path of the directory to move</param>
        /// <param name="destination">Path of the new directory location</param>
        public virtual void MoveDirectory(string source, string destination)
        {
            Trace.LogEnter("CoreIOOperation", "MoveDirectory", "{0}, {1}", source, destination);

            System.IO.Directory.Move(source, destination);
        }

        #endregion MoveDirectory

        /// <summary>
        /// Renames (moves) a directory; a directory that is not there is left as it is.
        /// </summary>
        public virtual void DirectoryRename(string oldPath, string newPath)
        {
            Trace.LogEnter("CoreIOOperation", "DirectoryRename", "{0}, {1}", oldPath, newPath);

            if (System.IO.Directory.Exists(oldPath))
            {
                System.IO.Directory.Move(oldPath, newPath);
            }
        }

        /// <summary>
        /// Copies the files and subdirectories of a directory into another (created if needed), leaving out the
        /// files of the given names; existing files are overwritten.
        /// </summary>
        public virtual void CopyDirectoryContent(string source, string destination, string[] excludedFileNames)
        {
            Trace.LogEnter("CoreIOOperation", "CopyDirectoryContent", "{0}, {1}", source, destination);

            System.IO.Directory.CreateDirectory(destination);
            foreach (string file in System.IO.Directory.GetFiles(source))
            {
                string name = System.IO.Path.GetFileName(file);
                if (excludedFileNames == null || Array.IndexOf(excludedFileNames, name) < 0)
                {
                    System.IO.File.Copy(file, System.IO.Path.Combine(destination, name), true);
                }
            }
            foreach (string directory in System.IO.Directory.GetDirectories(source))
            {
                CopyDirectoryContent(directory, System.IO.Path.Combine(destination, System.IO.Path.GetFileName(directory)), excludedFileNames);
            }
        }



        #region CreateFile

        /// <summary>
        /// Method to create a file and set the content of this file
        /// </summary>
        /// <param name="path">Path to create the file</param>
        /// <param name="content">Text content of this file</param>
        public virtual void CreateFile(string path, string content)
        {
            // The whole file content goes to the trace log.
            Trace.LogEnter("CoreIOOperation", "CreateFile", "{0}, {1}", path, content);

            System.IO.File.WriteAllText(path, content);
        }

        /// <summary>
        /// Creates an empty file.
        /// </summary>
        public virtual void CreateFile(string path)
        {
            CreateFile(path, string.Empty);
        }

        #endregion CreateFile

        #region CreateTempFile

        /// <summary>
        /// Method to create a temporary file
        /// </summary>
        /// <param name="content">Content of the temporary file as array of byte (binary)</param>
        /// <returns>Path of the temporary file created</returns>
        public virtual String CreateTempFile(byte[] content)
        {
            Trace.LogEnter("CoreIOOperation", "CreateTempFile");

            // GetTempFileName already creates an empty file; File.Create then truncates and
            // rewrites it.
            String tempPath = System.IO.Path.GetTempFileName();

            using (FileStream outFile = File.Create(tempPath))
            {
                MemoryStream inMemStream = new MemoryStream(content);
                try
                {
                    inMemStream.WriteTo(outFile);
                    inMemStream.Flush();
                }
                finally
                {
                    inMemStream.Close();
                }
            }

            return tempPath;
        }

        /// <summary>
        /// Method to create a temporary file
        /// </summary>
        /// <param name="content">Content of the temporary file as a string</param>
        /// <returns>Path of the temporary file created</returns>
        public virtual String CreateTempFile(String content)
        {
            // The whole content goes to the trace log.
            Trace.LogEnter("CoreIOOperation", "CreateTempFile", "{0}", content);

            String tempPath = System.IO.Path.GetTempFileName();
            // CreateText writes UTF-8 and replaces the zero-length file made by GetTempFileName.
            using (StreamWriter stream = File.CreateText(tempPath))
            {
                stream.Write(content);
            }

            return tempPath;
        }

        #endregion CreateTempFile

        /// <summary>
        /// Get directory creation date
        /// </summary>
        /// <param name="path">Path to get its creation time</param>
        /// <returns>DateTime value</returns>
        public virtual System.DateTime GetDirectoryCreationTime(string path)
        {
            Trace.LogEnter("CoreIOOperation", "GetDirectoryCreationTime", "{0}", path);

            DirectoryInfo info = new DirectoryInfo(path);

            return info.CreationTime;
        }

        #region MoveFile

        /// <summary>
        /// Method to move a file from one location to another, filename are considered.
        /// </summary>
        /// <param name="fileSource">File path to move from</param>
        /// <param name="fileDestination">File path to move to</param>
        public virtual void MoveFile(string fileSource, string fileDestination)
        {
            Trace.LogEnter("CoreIOOperation", "MoveFile", "{0}, {1}", fileSource, fileDestination);

            System.IO.File.Move(fileSource, fileDestination);
        }

        #endregion

        #region ReadAllText

        /// <summary>
        /// Method to read a text file with FileAccess being just 
        /// the Read
        /// </summary>
        /// <param name="filePath">Path of the text file to read</param>
        /// <returns>The content of the text file as a string</returns>
        public virtual string ReadAllText(string filePath)
        {
            Trace.LogEnter("CoreIOOperation", "ReadAllText", "{0}", filePath);
            // The file is opened read-only, but other handles may keep writing while it is read.
            using (FileStream file = new FileStream(filePath,
                                                    FileMode.Open,
                                                    FileAccess.Read,
                                                    // the client should be able to write to the file
                                                    // this is needed for writing the check sum
                                                    FileShare.ReadWrite))
            {
                using (StreamReader stream = new StreamReader(file))
                {
                    return stream.ReadToEnd();
                }
            }
        }
        #endregion

        #region TryDeleteFile

        /// <summary>
        /// Deletes a file and in case of any exception it debug log stating the 
        /// exception and exits 
        /// </summary>
        /// <param name="filePath">File path to delete</param>
        public virtual void TryDeleteFile(string filePath)
        {
            Trace.LogEnter("CoreIOOperation", "TryDeleteFile", "{0}", filePath);

            // All failures are swallowed, so callers cannot tell whether the file was actually
            // removed.
            try
            {
                File.Delete(filePath);
            }
            catch
            {
                // Exceptions are ignored because file could be temporary file.which may be not deleted successfully.
                // Will be deleted by speechexec temp folder cleaning later.
            }
        }

        #endregion

        #region GetSpecialFolderPath

        /// <summary>
        /// Returns the path for a special folder like My Music.
        /// </summary>
        /// <param name="specialFolderType">Type of special folder</param>
        /// <returns>Path to the special folder</returns>
        public virtual string GetSpecialFolderPath(Environment.SpecialFolder specialFolderType)
        {
            Trace.LogEnter("CoreIOOperation", "GetSpecialFolderPath");
            return Environment.GetFolderPath(specialFolderType);
        }

        #endregion

        #region ReadNextWord

        /// <summary>
        /// Reads the next word from the StreamReader passed. i.e it takes from the first non whitespace till
        /// just before the next whitespace
        /// </summary>
        /// <param name="s">The stream reader from which to read</param>
        /// <returns>The word read</returns>
        public virtual string ReadNextWord(StreamReader s)
        {
            Trace.LogEnter("CoreIOOperation", "ReadNextWord");

            // Read returns -1 at end of stream, so the value is held as an int before it is
            // converted to a char.
            int intCurrentChar;

            // read leading white spaces
            do
            {
                intCurrentChar = s.Read();
            }
            while
            (intCurrentChar != -1 &&
                Char.IsWhiteSpace(Convert.ToChar(intCurrentChar)));

            // Check for EOF
            if (intCurrentChar == -1)
            {
                return string.Empty;
            }

            // Reading stops at the first whitespace character, and that character is consumed;
            // after "ab cd", the next call starts at "cd".
            StringBuilder stbWord = new StringBuilder();
            // read till whitespace or eof
            for (; intCurrentChar != -1 && !Char.IsWhiteSpace(Convert.ToChar(intCurrentChar));
               intCurrentChar = s.Read())
            {
                stbWord.Append(Convert.ToChar(intCurrentChar));
            }
            return stbWord.ToString();
        }

        #endregion

        /// <summary>
        /// Directory create method with time out configuration.
        /// </summary>
        /// <param name="path">Path to create directory</param>
        /// <param name="timeOutMillisec"></param>
        /// <returns>If successful returns true, otherwise false</returns>
        public virtual bool DirectoryCreateWithTimeOut(string path, int timeOutMillisec)
        {
            // Directory creation runs on a task so that a slow network path cannot block past the
            // timeout.
            var task = Task<bool>.Factory.StartNew(() =>
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    catch (Exception)
                    {
                        // If any problem occurred for any ioexceptions , return false for further usage.
                        return false;
                    }

                    return true;
                });

            // On timeout the method returns false, but the task keeps running and may still create
            // the directory later.
            return task.Wait(timeOutMillisec) && task.IsCompleted && task.Result;
        }

        /// <summary>
        /// The name is made from the prefix, the tick count and a GUID, for example "~123456_&lt;32
        /// hex digits&gt;". The file itself is not created here.
        /// </summary>
        public virtual ITemporaryFile GetNewTempFile(string tempFolderPath = null)
        {
            Trace.LogEnter("CoreIOOperation", "GetNewTempFile");

            return new TemporaryFile(this, Path.Combine(tempFolderPath ?? Path.GetTempPath(),
                                                        CoreIOOperation.TempPrefix + Environment.TickCount + "_" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// A new temporary file name in the same form, without folder and extension.
        /// </summary>
        public virtual string GetNewTempFileName()
        {
            return CoreIOOperation.TempPrefix + Environment.TickCount + "_" + Guid.NewGuid().ToString("N");
        }

        #endregion

        #region Nested type: TemporaryFile

        /// <summary>
        /// Disposing this object deletes the file through TryDeleteFile, so any delete error is
        /// ignored.
        /// </summary>
        class TemporaryFile : ITemporaryFile
        {
            readonly CoreIOOperation _ioOperation;

            public TemporaryFile(CoreIOOperation ioOperation, string filePath)
            {
                _ioOperation = ioOperation;
                FilePath = filePath;
            }

            #region Implementation of ITemporaryFile

            /// <summary>
            /// result of GetTempFileName
            /// </summary>
            public string FilePath { get; private set; }

            public void Dispose()
            {
                _ioOperation.TryDeleteFile(FilePath);
            }

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// Carries the path into the probe thread and carries the result back out.
    /// </summary>
    public class DirectoryExistsArg : IComparable
    {
        public string Path { get; set; }

        public bool DoesExist { get; set; }

        /// <summary>
        /// Compares by path equality only; there is no ordering, since unequal values always give
        /// -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is DirectoryExistsArg)
            {
                return ((((obj as DirectoryExistsArg).Path == this.Path))) ? 0 : -1;
            }
            return -1;
        }
    }
}
