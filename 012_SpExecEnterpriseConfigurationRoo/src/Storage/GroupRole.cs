namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    /// <summary>
    /// The role a group is restricted to; the values are those of the GRP_ROLE column of the group definition file.
    /// </summary>
    public enum GroupRole
    {
        /// <summary>
        /// The group serves every role.
        /// </summary>
        None = -1,

        /// <summary>
        /// Group of authors.
        /// </summary>
        Author = 0,

        /// <summary>
        /// Group of transcriptionists.
        /// </summary>
        Transcriptionist = 1
    }
}
