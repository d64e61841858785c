namespace ValdeZa.SpeechExec.Internal
{
    /// <summary>
    /// The base addresses the mobile service hands to its clients: the blob storage of file chunks
    /// and the regional (WebDriveServer) service.
    /// </summary>
    public enum EMSUrlType
    {
        StorageAccount,
        Regional,
        RegionalService = Regional
    }
}
