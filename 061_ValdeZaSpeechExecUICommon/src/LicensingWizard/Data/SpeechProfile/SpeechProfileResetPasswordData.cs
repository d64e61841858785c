namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    using System;

    /// <summary>
    /// Password reset payload; NewPasswordBase64 is Base64 text, not a hash.
    /// </summary>
    public class SpeechProfileResetPasswordData
    {
        /// <summary>
        /// CRI of the client machine where the request is made.
        /// </summary>
        public Guid CRI { get; set; }

        /// <summary>
        /// email of the user for whom the password needs to be reset
        /// </summary>
        public string ProfileEmail { get; set; }

        /// <summary>
        /// The base 64 encoded password 
        /// </summary>
        public string NewPasswordBase64 { get; set; }

        /// <summary>
        /// The language code to be used for sending the email. if not initialised, english will be used.
        /// </summary>
        public string CommunicationLanguageCode { get; set; }
    }
}
