namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// The content of a licence file, and of the licence request the server exports.
    /// </summary>
    internal class LicenseFileDS : LicenseDataSet
    {
        public LicenseFileDS() : base("LicenseFileDS")
        {
        }
    }
}
