using System.Runtime.Serialization;
using SELive.SELiveBroker.Service;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// The user is unknown, the password is wrong, or the user may not use the service.
    /// </summary>
    [DataContract]
    public class UserDoesNotExistOrPasswordIsInvalidFault : WebDriveServerBaseFault
    {
        public UserDoesNotExistOrPasswordIsInvalidFault() { }

        public UserDoesNotExistOrPasswordIsInvalidFault(AuthenticationErrors error)
        {
            AuthenticationFaultCode = error.ToString();
        }

        /// <summary>
        /// Set when the reason is known to the client, e.g. EMSLicenseAuthenticationFailed.
        /// </summary>
        [DataMember]
        public string AuthenticationFaultCode { get; set; }
    }
}
