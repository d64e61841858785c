namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    using ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums;
    using System;

    /// <summary>
    /// Container class for result data passed back to the client, after sending the Login request to 
    /// the speech server services.
    /// </summary>
    public class LoginResponse : CommonServiceResult
    {
        /// <summary>
        /// Actual result code of login operation.
        /// </summary>
        public SpeechProfileServiceResultCodes ResultCode { get; set; }

        /// <summary>
        /// The expiration time of the user license, in UTC format.
        /// </summary>
        public DateTime LicenseExpirationDateTimeUtc { get; set; }

        /// <summary>
        /// The time when the offline logging is no longer possible in the client application and the license file will be removed, in UTC format
        /// </summary>
        public DateTime OfflineAllowedUntilDateTimeUtc { get; set; }

        /// <summary>
        /// The interval for sending the ping request. We need to continue sending the ping signal while the
        /// user is using the client application. 
        /// </summary>
        public int ClientPingIntervalMinutes { get; set; }

        /// <summary>
        /// Identifier rechanged back, to be used in sending the ping requests. 
        /// </summary>
        public Guid PingIdentifier { get; set; }

        /// <summary>
        /// Demographic information of the user. Is initiliased only when IsUserDemographicInfoAvailable flag is enabled in
        /// views.
        /// </summary>
        public UserDemographicInfo UserDemographicInfo { get; set; }

        /// <summary>
        /// Flag indicating whethe the user demographic information is initialsed in the structure.
        /// </summary>
        public bool IsUserDemographicInfoAvailable { get; set; }

        /// <summary>
        /// Flag indicating if Customer wants to confirm Auto renewal before login.
        /// The customer haven't agreed on auto renewals yet.
        /// </summary>
        public bool IsAutoRenewalConfirmationNeeded { get; set; }

        /// <summary>
        /// Constructor with standard results to complete the object.
        /// </summary>
        /// <param name="commonServiceResult"></param>
        public LoginResponse(CommonServiceResult commonServiceResult)
        {
            // A null result leaves every property at its default, so ResultCode keeps the enum's
            // default value rather than UnknownError.
            if (commonServiceResult != null)
            {
                StatusCode = commonServiceResult.StatusCode;
                IncidentNumber = commonServiceResult.IncidentNumber;

                // The service sends the code as text; an empty code is treated the same as an
                // unparsable one.
                if (!string.IsNullOrEmpty(commonServiceResult.ResultCode))
                {
                    try
                    {
                        // Enum.Parse is case-sensitive here and also accepts numeric strings, so
                        // "42" parses even if no member has that value.
                        ResultCode = (SpeechProfileServiceResultCodes)Enum.Parse(typeof(SpeechProfileServiceResultCodes), commonServiceResult.ResultCode);
                    }
                    catch
                    {
                        // Any name the enum does not define maps to UnknownError instead of
                        // failing the login flow.
                        ResultCode = SpeechProfileServiceResultCodes.UnknownError;
                    }
                }
                else
                {
                    ResultCode = SpeechProfileServiceResultCodes.UnknownError;
                }

                // Copied last so error details survive whatever the result code parsing decided.
                ErrorInformation = commonServiceResult.ErrorInformation;
            }
        }
    }
}
