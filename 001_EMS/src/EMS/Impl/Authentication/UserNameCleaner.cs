namespace EMS.Impl.Authentication
{
    /// <summary>
    /// Turns the login name a mobile client sends ("DOMAIN\jdoe", "jdoe@domain.com" or " JDoe ") into
    /// the SpeechExec Enterprise user name ("jdoe"): no domain, no surrounding blanks, lower case.
    /// </summary>
    public class UserNameCleaner
    {
        public string CleanUserName(string userName)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("UserNameCleaner", "CleanUserName", "userName: {0}", userName);

            string cleaned = (userName ?? "").Trim();
            cleaned = cleaned.Substring(cleaned.LastIndexOf('\\') + 1);
            int at = cleaned.IndexOf('@');
            if (at >= 0)
            {
                cleaned = cleaned.Substring(0, at);
            }
            return cleaned.ToLowerInvariant();
        }
    }
}
