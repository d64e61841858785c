namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// The rows of the ClientInfo table the server adds to its answers: which client the row is for; its Licensed
    /// column says whether the server's licence lets the client apply configurations.
    /// </summary>
    public enum ClientInformationRowID
    {
        UpdaterClient = 1
    }
}
