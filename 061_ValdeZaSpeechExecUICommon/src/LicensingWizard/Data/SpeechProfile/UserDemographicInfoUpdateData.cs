namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    /// <summary>
    /// Container class for updating the customer's (logged-in) demographic information .
    /// </summary>
    public class UserDemographicInfoUpdateData : UserDemographicInfoQueryData
    {
        /// <summary>
        /// Actual demographic info of the user, to be updated.
        /// </summary>
        public UserDemographicInfo UpdatedUserDemographicInfo { get; set; } 
    }
}
