namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// Contains information about an installed device application.
    /// </summary>
    public interface IInstalledApp
    {
        /// <summary>
        /// Gets the name of the package.
        /// </summary>
        string PackageName { get; }

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the version of the application
        /// </summary>
        string VersionName { get; }

        /// <summary>
        /// Gets the versioncode of the package.
        /// </summary>
        long VersionCode { get; }
    }
}
