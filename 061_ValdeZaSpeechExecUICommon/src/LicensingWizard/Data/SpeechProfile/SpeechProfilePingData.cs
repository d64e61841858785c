namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    using System;

    /// <summary>
    /// Keep-alive payload sent every ClientPingIntervalMinutes using the PingIdentifier from the
    /// login response.
    /// </summary>
    public class SpeechProfilePingData
    {
        /// <summary>
        /// CRI cookie stored in the client machine, the one used to signin with. 
        /// </summary>
        public Guid CRI { get; set; }

        /// <summary>
        /// The ping identifier obtained in the login response.
        /// </summary>
        public Guid PingIdentifier { get; set; }

        /// <summary>
        /// if, Logout is true the provided pingIdentifier will be erased from the Database.
        /// </summary>
        public bool? Logout { get; set; }
    }
}
