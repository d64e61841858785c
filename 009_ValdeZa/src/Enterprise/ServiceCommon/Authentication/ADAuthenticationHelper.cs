using System;
using System.Web;
using ValdeZa.SpeechExec;

namespace Enterprise.ServiceCommon.Authentication
{
    /// <summary>
    /// The caller of a web service as IIS's Windows authentication hands it in: the logon user
    /// ("DOMAIN\user") of the request, empty for an anonymous request; and the domain's check of an
    /// account's password.
    /// </summary>
    public class ADAuthenticationHelper
    {
        /// <summary>
        /// True when the request comes from an authenticated Windows account.
        /// </summary>
        public bool AuthenticateUser()
        {
            Trace.LogEnter("ADAuthenticationHelper", "AuthenticateUser");

            return !string.IsNullOrEmpty(GetLogonUser());
        }

        /// <summary>
        /// The caller's account name without its domain: "DOMAIN\jdoe" gives "jdoe".
        /// </summary>
        public string GetWindowsUserName()
        {
            Trace.LogEnter("ADAuthenticationHelper", "GetWindowsUserName");

            string logonUser = GetLogonUser();
            if (string.IsNullOrEmpty(logonUser))
            {
                throw new UnauthorizedAccessException("The request has no authenticated Windows user.");
            }

            return logonUser.Substring(logonUser.LastIndexOf('\\') + 1);
        }

        /// <summary>
        /// True when the domain accepts the password of the account ("DOMAIN\user", "user@domain" or "user").
        /// </summary>
        public bool ValidateCredentials(string userName, string password)
        {
            Trace.LogEnter("ADAuthenticationHelper", "ValidateCredentials", "userName: {0}", userName);

            return ActiveDirectory.Domain.ValidateCredentials(userName, password);
        }

        private string GetLogonUser()
        {
            return HttpContext.Current?.Request.ServerVariables["LOGON_USER"];
        }
    }
}
