namespace SpExec.Enterprise.ConfigurationRoot
{
    using System;
    using System.IO;
    using ValdeZa.SpeechExec;
    using SpExec.Enterprise.ConfigurationRoot.Exceptions;
    using SpExec.Enterprise.ConfigurationRoot.Interfaces;
    using SpExec.Enterprise.ConfigurationRoot.Storage;

    /// <summary>
    /// Locks the repository with a lock file in the system configuration folder of the SpeechExec enterprise root.
    /// The file holds the <see cref="LockData"/> of the holder; it exists as long as the lock is held.
    /// </summary>
    public class RepositoryAccessProvider : IRepositoryAccessProvider
    {
        /// <summary>
        /// Name of the lock file in the system configuration folder.
        /// </summary>
        public const string LockFileName = "SpeechExecEnterprise.lock";

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryAccessProvider"/> class.
        /// </summary>
        /// <param name="systemConfigurationPath">
        /// The system configuration folder of the SpeechExec enterprise root.
        /// </param>
        public RepositoryAccessProvider(string systemConfigurationPath)
        {
            Trace.LogEnter("RepositoryAccessProvider", "RepositoryAccessProvider", "{0}", systemConfigurationPath);
            this.LockFilePath = Path.Combine(systemConfigurationPath, LockFileName);
        }

        /// <summary>
        /// Gets the full path of the lock file.
        /// </summary>
        public string LockFilePath { get; private set; }

        /// <summary>
        /// Creates the lock file for the current user and workstation; throws <see cref="RepositoryLockedException"/>
        /// with the holder's data when the file exists already.
        /// </summary>
        /// <param name="lockingType">
        /// The kind of lock.
        /// </param>
        /// <returns>
        /// The handle that removes the lock file when disposed.
        /// </returns>
        public IDisposable LockRepository(LockingType lockingType)
        {
            Trace.LogEnter("RepositoryAccessProvider", "LockRepository", "{0}", lockingType);
            LockData lockData = new LockData(string.Join(
                Environment.NewLine, Environment.UserName, lockingType.ToString(), Environment.MachineName, Guid.NewGuid().ToString()));
            try
            {
                using (StreamWriter writer = new StreamWriter(new FileStream(this.LockFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read)))
                {
                    writer.Write(lockData.ToString());
                }
            }
            catch (IOException) when (File.Exists(this.LockFilePath))
            {
                throw new RepositoryLockedException(new LockData(ReadLockFile(this.LockFilePath)));
            }

            return new LockHandle(this.LockFilePath, lockData);
        }

        private static string ReadLockFile(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (IOException)
            {
                // The holder is still writing or has just removed the file.
                return string.Empty;
            }
        }

        /// <summary>
        /// A held lock; removes the lock file if it still holds this lock.
        /// </summary>
        private sealed class LockHandle : IDisposable
        {
            private readonly string _path;
            private LockData _lockData;

            internal LockHandle(string path, LockData lockData)
            {
                this._path = path;
                this._lockData = lockData;
            }

            public void Dispose()
            {
                Trace.LogEnter("RepositoryAccessProvider.LockHandle", "Dispose");
                if (this._lockData != null && File.Exists(this._path) && new LockData(ReadLockFile(this._path)) == this._lockData)
                {
                    File.Delete(this._path);
                }

                this._lockData = null;
            }
        }
    }
}
