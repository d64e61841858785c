namespace ValdeZa.SpeechExec.Enterprise.Router.DictationIdentityCheck
{
    /// <summary>
    /// The DictationIdentityCheckResult enumeration
    /// contains the different results of the "identity check".
    /// </summary>
    internal enum DictationIdentityCheckResult
    {

        /// <summary>
        /// The file to check does not exist on disc
        /// </summary>
        DoesNotExist,

        /// <summary>
        /// The file to check exists on disc but the content is different
        /// </summary>
        ExistsButDifferent,

        /// <summary>
        /// The file to check exists on disc and the contents are identical
        /// </summary>
        ExistsAndIdentical
    }
}
