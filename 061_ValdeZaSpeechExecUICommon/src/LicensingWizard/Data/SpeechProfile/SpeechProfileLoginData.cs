namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    using System;

    /// <summary>
    /// Login request payload; the password travels as a Base64 string, which is an encoding and not
    /// encryption.
    /// </summary>
    public class SpeechProfileLoginData
    {

        /// <summary>
        /// CRI cookie stored in the client machine. 
        /// </summary>
        public Guid CRI { get; set; }

        /// <summary>
        /// email of user of the speech profile resource server.
        /// </summary>
        public string ProfileEmail { get; set; }

        /// <summary>
        /// password corresponding to the email of the user of SpeechProfile resource server.
        /// </summary>
        public string PasswordBase64 { get; set; }

        /// <summary>
        /// The product key that's to be used with this request. 
        /// </summary>
        public string ProductKey { get; set; }

        /// <summary>
        /// Machine identifier of the client system sending the request.
        /// </summary>
        public string MachineIdentifier { get; set; }
    }
}
