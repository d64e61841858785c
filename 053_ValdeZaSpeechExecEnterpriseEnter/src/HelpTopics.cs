namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager
{
    /// <summary>
    /// Topics of the Enterprise Manager's help that dialogs open by their ID.
    /// </summary>
    internal enum HelpTopics
    {
        /// <summary>
        /// The synchronization of the SEE root with the domain.
        /// </summary>
        Tpc_ADSynchronize = 30,

        /// <summary>
        /// The synchronization of the mobile service's users.
        /// </summary>
        Tpc_EMSSynchronize = 31
    }
}
