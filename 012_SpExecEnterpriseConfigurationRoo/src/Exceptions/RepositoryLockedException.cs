namespace SpExec.Enterprise.ConfigurationRoot.Exceptions
{
    using System;
    using ValdeZa.SpeechExec.Core.Exceptions;
    using SpExec.Enterprise.ConfigurationRoot.Storage;
    using SpExec.Enterprise.ConfigurationRoot.Properties;

    /// <summary>
    /// Exception thrown when the repository is locked by other utility tools and therefore not
    /// accessible by the called user.
    /// </summary>
    public class RepositoryLockedException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Gets or sets the lock holding application.
        /// </summary>
        /// <value>
        /// The lock holder.
        /// </value>
        public LockData LockingData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryLockedException"/> class.
        /// </summary>
        /// <param name="lockData">The lock data.</param>
        public RepositoryLockedException(LockData lockData)
            : base(
            string.Format(
            "Currently another administrator is changing the Enterprise system configuration. UserName: {0}, Application: {1}, Workstation: {2}",
            lockData.UserName,
            lockData.Application,
            lockData.Workstation),
            string.Format(
            lockData.Application == LockingType.Unknown ? Resources.TextRepositoryLockedByUnknownApplication : Resources.TextRepositoryLockedByAnotherApplication,
            lockData.UserName,
            lockData.Application.LocalizedName(),
            lockData.Workstation))
        {
            // The lock data is kept so that callers can show or compare the holder of the lock.
            this.LockingData = lockData;
        }
    }
}
