namespace TORDALOR.Enterprise.HealthScannerInterface.Validation
{
    /// <summary>
    /// Client side validation result
    /// </summary>
    public class ValidationResult
    {
        /// <summary>True if validation successful. False if error occurred. </summary>
        public bool Valid;

        /// <summary>The error code in case of unsuccessful validation. As new error codes can be added, check for the invalid codes on the client side as well which can this way provide a better 
        /// resolution to the user for missing newly added error codes</summary>
        public ValidationErrorCode ErrorCode;

        ///<summary>Description of the error code</summary>
        public string ErrorDescription;
    }
}
