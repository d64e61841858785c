namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// The IIS session and Active Directory user a web call takes its licence for; the server sees them as
    /// "IISSessionID_Domain\User".
    /// </summary>
    public class IISUserInfoForWebLicence
    {
        public string IISSessionID { get; set; }
        public string ADUserDomain { get; set; }
        public string ADUserName { get; set; }
    }
}
