namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    /// <summary>
    /// Who holds the repository lock, or for what kind of access it is held; written to the lock file as text.
    /// </summary>
    public enum LockingType
    {
        Unknown = 0,
        EnterpriseManager,
        UserRelationshipManager,
        SEADSyncTool,
        ImportSpeechMagicUsersTool,
        GroupManager,
        Licensing,
        Write,
        ReadWrite,
        External
    }
}
