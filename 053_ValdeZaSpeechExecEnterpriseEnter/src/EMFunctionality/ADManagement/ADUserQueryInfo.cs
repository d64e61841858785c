namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement
{
    /// <summary>
    /// A user whose names are looked up in the domain, with the state of the lookup.
    /// </summary>
    internal class ADUserQueryInfo
    {
        internal string UserName { get; set; }

        internal string DisplayName { get; set; }

        internal string FirstName { get; set; }

        internal string LastName { get; set; }

        /// <summary>
        /// True while a lookup for this user runs.
        /// </summary>
        internal bool IsUpdating { get; set; }

        /// <summary>
        /// The failed lookups so far.
        /// </summary>
        internal int TrialsCount { get; set; }
    }
}
