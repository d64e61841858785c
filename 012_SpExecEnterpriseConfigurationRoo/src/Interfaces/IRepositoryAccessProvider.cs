namespace SpExec.Enterprise.ConfigurationRoot.Interfaces
{
    using System;
    using SpExec.Enterprise.ConfigurationRoot.Storage;

    /// <summary>
    /// Gives exclusive access to the enterprise configuration repository.
    /// </summary>
    public interface IRepositoryAccessProvider
    {
        /// <summary>
        /// Locks the repository for the caller until the returned handle is disposed.
        /// </summary>
        /// <param name="lockingType">
        /// The kind of lock, stored in the lock file for other administrators to see.
        /// </param>
        /// <returns>
        /// The lock handle; disposing it releases the lock.
        /// </returns>
        /// <exception cref="Exceptions.RepositoryLockedException">
        /// Another application holds the lock.
        /// </exception>
        IDisposable LockRepository(LockingType lockingType);
    }
}
