namespace SpExec.Enterprise.ADSync
{
    /// <summary>
    /// The pages of the synchronization wizard (the keys of its tabs).
    /// </summary>
    public enum ADSynchronizationWizardPages
    {
        Welcome,
        PreviewChanges,
        EMSSyncResult,
        Result
    }
}
