/*
 * Result codes returned by the SpeechProfile services, each with an explicit number. The codes
 * fall into numeric bands by area, such as 15xx for product keys and 18xx for login. A few general
 * codes sit at 1 and at 9997 to 9999.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums
{
    /// <summary>
    /// Defines result codes returned by SpeechProfile RestFUL services.
    /// </summary>
    public enum SpeechProfileServiceResultCodes
    {
        /// <summary>
        /// Successful is 1, so zero matches no member and is what an uninitialized value of this
        /// enum holds.
        /// </summary>
        Successful = 1,
        /// <summary>
        /// Codes 9997 to 9999 sit apart from the area bands, at the top of the numeric range.
        /// </summary>
        DatabaseOperationFailed = 9997,
        RequestContentNull = 9998,
        UnknownError = 9999,

        // Activation-related result codes
        MissingCRI = 1115,
        EmailOrPasswordSyntaxError = 1120,
        MissingActivationRequestRecord = 1125,
        InvalidActivationRequestRecord = 1130,
        MissingCommunicationLanguageCode = 1135,
        NotSupportedCommunicationLanguageCode = 1140,

        /// <summary>
        /// Codes 1205 to 1220 cover profile email and new password input.
        /// </summary>
        MissingProfileEmail = 1205,
        InvalidProfileEmailSyntax = 1210,
        MissingNewPassword = 1215,
        InvalidNewPasswordHashSyntax = 1220,

        // Product-key-validation-related result codes
        MissingAppTypeAndVersion = 1505,
        MissingProductKey = 1510,
        InvalidAppTypeAndVersion = 1515,
        InvalidProductKeyLength = 1520,
        IncompatibleProductKeyForAppTypeAndVersion = 1525,
        ProductKeyNotInDB = 1530,
        /// <summary>
        /// PkSyntaxError, at 1605, lies alone between the 15xx product-key band and the 17xx band.
        /// </summary>
        PkSyntaxError = 1605,

        MissingUserDemographicInfo = 1705,
        MissingCountryCode = 1710,
        MissingDealerID = 1715,

        // SpeechProfile login-related result codes
        MissingMachineIdentifier = 1805,
        WrongUsernameOrPassword = 1810,
        SpeechProfileNotActivated = 1815,
        ProductKeyNotAssignedToSpeechProfile = 1820,
        SpeechProfileIsTrial = 1825,
        ProductKeyExpired = 1830,
        LicenseTransferRefusedByPolicy = 1835,
        LicenseAssignedToAnotherMachine = 1840,
        LicenseTransferRequired = 1845,
        InvalidLicenseTransferRequest = 1850,
        InvalidLoginFeedbackRequest = 1855,

        MissingPingIdentifier = 1905,
        PingIdentifierNotFoundInClientInfoHistory = 1910,
        PingIdentifierMismatch = 1915,

        SpeechProfileNotFound = 2005,
        InvalidPasswordForExistingSpeechProfile = 2010,

        /// <summary>
        /// Three members of the 30xx band carry the FlexEra_ prefix, and 3105 and 3110 continue the
        /// product-key checks.
        /// </summary>
        FlexEra_ReceiveDataContentEmpty = 3005,
        FlexEra_ReceiveDataContainsError = 3010,
        FlexEra_ReceiveDataReachedTimeout = 3015,
        ProductKeyCheckFailed = 3105,
        ProductKeyNotAvailableInFlexEra = 3110,

        // Login/registration-result-related result codes
        ProfileAlreadyExists = 5105,
        AuthenticationFailed = 5110,
        GenericActivationError = 5115,
        TrialExpired = 5120,
        TrialExistsAndActive = 5125,
        ProductAlreadyActivatedForThisSpeechProfile = 5130,
        ProductAlreadyActivatedForDifferentSpeechProfile = 5135,
        /// <summary>
        /// The 51xx band mixes names like AuthenticationFailed with names like
        /// EmailSuccessfullySent, so a code from this band does not by itself mean failure.
        /// </summary>
        EmailSuccessfullySent = 5140,
        TrialAddedToExistingSpeechProfile = 5145,
        ActivationAddedToExistingSpeechProfile = 5150,

        // Update license registration section
        NotModified = 6000,
        SourceEntityNotFound = 6010,
        TargetEntityNotFound = 6020,
        InvalidNewExpirationDateTimeUTC = 6030,
    }
}
