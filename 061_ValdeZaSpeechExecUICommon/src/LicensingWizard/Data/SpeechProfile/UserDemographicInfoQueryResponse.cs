namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    /// <summary>
    /// Container class for result data for query on retrieval customer's (logged-in) demographic  information.
    /// </summary>
    public class UserDemographicInfoQueryResponse : CommonServiceResult
    {
        /// <summary>
        /// Code identifying the language passed in the related received request.
        /// </summary>
        public string LangCode { get; set; }

        /// <summary>
        /// Actual demographic info of the user.
        /// </summary>
        public UserDemographicInfo LatestUserDemographicInfo { get; set; }

        /// <summary>
        /// Constructor with standard results to complete the object.
        /// </summary>
        /// <param name="commonServiceResult"></param>
        public UserDemographicInfoQueryResponse(CommonServiceResult commonServiceResult)
        {
            // Unlike LoginResponse, the result code stays a raw string here and is not validated,
            // so callers must compare strings themselves.
            if (commonServiceResult != null)
            {
                // With a null argument these stay at their defaults and LangCode and
                // LatestUserDemographicInfo stay null.
                StatusCode = commonServiceResult.StatusCode;
                IncidentNumber = commonServiceResult.IncidentNumber;
                ResultCode = commonServiceResult.ResultCode;
                ErrorInformation = commonServiceResult.ErrorInformation;
            }
        }
    }
}
