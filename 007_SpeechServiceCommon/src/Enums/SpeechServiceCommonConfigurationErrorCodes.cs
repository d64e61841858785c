namespace SpeechService.Common.Enums
{
    /// <summary>
    /// Error codes that may appear as result of the communication between the Configuration Console and the SpeechService
    /// </summary>
    public enum SpeechServiceCommonConfigurationErrorCodes
    {
        /// <summary>
        /// Values are explicit and grouped by range: 100s general, 300 validation, 401
        /// authentication (the same number as the HTTP status), 1000s request, 1100s response,
        /// 2000s account granting, 3000 service settings. Keep existing numbers stable when adding
        /// codes, since both the Configuration Console and the SpeechService read them.
        /// </summary>
        UNKNOWN_ERROR = 100,            // when SpeechService unexpectedly couldn't retrieve its status
        UNEXPECTED_ERROR = 101,         // when SpeechService unexpectedly couldn't execute successfully the requested operation
        SERVER_CONFIGURATION_INCORRECT = 102,   // when SpeechService doesn't have its respective destination on the server

        VALIDATION_ERROR = 300,

        AUTHENTICATION_ERROR = 401,     // User can't be authenticated

        HTTP_REQUEST_TYPE_NOT_ALLOWED = 1000,   // When the type / method of the HTTP request is not POST or GET or whatever has been allowed
        REQUEST_IS_NULL = 1010,  // Server detected that request on SpeechService was null, has to be NetFrameworkRequest
        REQUEST_PAYLOAD_IS_NULL = 1020,  // Server detected that payload object is null on the received request
        REQUEST_PAYLOAD_DESERIALIZE_FAILED = 1030,  // Server tried to deserialize the payload object, but failed

        RESPONSE_IS_NULL = 1110,  // Server detected that response on SpeechService was null, has to be NetFrameworkResponse
        RESPONSE_PAYLOAD_IS_NULL = 1120,  // Server detected that payload object is null on the response
        RESPONSE_PAYLOAD_DESERIALIZE_FAILED = 1130,  // Server tried to deserialize the response payload object, but failed

        SPEECHLIVE_FAILED_TO_CONNECT = 2000,    // SEE Root Connection to Prod SpeechLiveBroker failed
        SPEECHLIVE_NO_ACCOUNT_RETURNED = 2010,  // SpeechLive Broker/Server failed to grant account (does not find account)
        SPEECHLIVE_MULTIPLE_ACCOUNTS_RETURNED = 2020,  // SpeechLive Broker/Server failed to grant account (multiple accounts were granted)
        SPEECHLIVE_NON_ENTERPRISE_ACCOUNT_RETURNED = 2030,  // SpeechLive Broker/Server failed to grant account (non-Enterprise account was granted)
        SPEECHLIVE_ACCOUNT_NOT_EXISTS_IN_DB = 2100,   // Account in service settings does not exist in Database

        SERVICE_SETTINGS_INVALID_OR_NOT_ACCESSABLE_SEEROOT = 3000, // Root files invalid or not accessable for the service
    }
}
