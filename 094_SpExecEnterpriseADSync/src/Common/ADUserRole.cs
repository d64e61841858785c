namespace SpExec.Enterprise.ADSync.Common
{
    /// <summary>
    /// What a domain account may administer in the SpeechExec enterprise root.
    /// </summary>
    public enum ADUserRole
    {
        /// <summary>
        /// No administrator.
        /// </summary>
        None,

        /// <summary>
        /// Administers the whole root: a member of the administrators' group itself.
        /// </summary>
        SuperAdmin,

        /// <summary>
        /// Administers the groups named like the groups of the administrators' group that the account is a member of.
        /// </summary>
        GroupAdmin
    }
}
