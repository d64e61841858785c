namespace SpExec.Enterprise.ADSync
{
    /// <summary>
    /// How a group or user of the enterprise root changes when it is synchronized with the domain.
    /// </summary>
    public enum ADChangeState
    {
        Intact = 0,
        Added = 1,
        Deleted = 2,
        Changed = 3,
        UsersChanged = 4
    }
}
