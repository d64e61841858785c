namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    using System;

    /// <summary>
    ///  Container class for data sent when the client requests for retrieval of customer's (logged-in) demographic information from
    /// license files system.
    /// </summary>
    public class UserDemographicInfoQueryData
    {
        /// <summary>
        /// CRI of the client machine where the request is made.
        /// </summary>
        public Guid CRI { get; set; }

        /// <summary>
        /// email of the user
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// The base 64 encoded password 
        /// </summary>
        public string PasswordBase64 { get; set; }
    }
}
