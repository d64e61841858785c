namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    /// <summary>
    /// The roles a user of the configuration root holds.
    /// </summary>
    public enum UserRole
    {
        /// <summary>
        /// No role.
        /// </summary>
        None = -1,

        /// <summary>
        /// Dictating user.
        /// </summary>
        Author = 0,

        /// <summary>
        /// Transcribing user.
        /// </summary>
        Transcriptionist = 1,

        /// <summary>
        /// Author and transcriptionist.
        /// </summary>
        Both = 2,

        /// <summary>
        /// A user added by a tool (for example imported from the recognition server): a member of one group in
        /// both roles.
        /// </summary>
        User = Both
    }
}
