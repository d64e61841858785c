namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using SpExec.Enterprise.ConfigurationRoot.Properties;

    /// <summary>
    /// <see cref="LockingType"/> extension methods.
    /// </summary>
    public static class LockingApplicationExtension
    {
        /// <summary>
        /// Returns the localized name of the locking application where the value is initialized with.
        /// </summary>
        /// <param name="lockingApplication">
        /// The this parameter.
        /// </param>
        /// <returns>
        /// The localized name of the application.
        /// </returns>
        public static string LocalizedName(this LockingType lockingApplication)
        {
            switch (lockingApplication)
            {
                case LockingType.Unknown:
                    return Resources.TextLockApplicationUnknown;
                case LockingType.EnterpriseManager:
                    return Resources.TextLockApplicationEnterpriseManager;
                case LockingType.UserRelationshipManager:
                    return Resources.TextLockApplicationUserRelationshipManager;
                case LockingType.SEADSyncTool:
                    return Resources.TextLockApplicationSEADSyncTool;
                case LockingType.ImportSpeechMagicUsersTool:
                    return Resources.TextLockApplicationImportSpeechMagicUsersTool;
                // Values added to LockingType later fall back to the "unknown" text instead of
                // throwing.
                default:
                    return Resources.TextLockApplicationUnknown;
            }
        }
    }
}
