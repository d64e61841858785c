/*
 * Checks the URL and port of a health scan configuration item, and the service-specific validators
 * run this check first. Missing data, or enum values outside the defined members, throw an
 * exception. Problems the user can fix instead return Valid false with an error code and a
 * description, and the check stops at the first one found, in this order: empty URL, URL
 * characters, empty port, numeric port, port range.
 */
using System;

namespace TORDALOR.Enterprise.HealthScannerInterface.Validation
{
    /// <summary>
    /// Contains common validation functionalities
    /// </summary>
    public class ValidatorBase : IValidator
    {
        /// <summary>
        /// Internal so that derived validators can run their own checks on the same item after the
        /// base pass.
        /// </summary>
        internal HealthScanConfigurationItem m_itemToTest;

        /// <summary>
        /// Url and port should not have the following characters 
        /// </summary>
        internal char[] invalidCharacters = { '`', '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '=', '+', '_', '[', ']', '{', '}', '|', ';', '\'', '"', ',', '<', '>', '?'};

        /// <summary>
        /// Constructor of a validation using an item
        /// </summary>
        /// <param name="itemToTest"></param>
        public ValidatorBase(HealthScanConfigurationItem itemToTest)
        {
            m_itemToTest = itemToTest;
        }
        
        /// <summary>
        /// does the base functionality of validating the HealthScanConfigurationItem
        /// </summary>
        /// <returns>Result of the validation operation</returns>
        public virtual ValidationResult Validate()
        {
            var validationResult = new ValidationResult();
            // Starts as false so that every early return reports a failure; only the last step
            // sets it to true.
            validationResult.Valid = false;

            if (m_itemToTest == null)
                throw new ArgumentNullException("m_itemToTest");

            if (m_itemToTest.ServerPort == null)
                throw new ArgumentNullException("ServerPort");

            if (m_itemToTest.ServerURL == null)
                throw new ArgumentNullException("ServerURL");

            // Casting an integer to the enum can produce an undefined value such as
            // (HealthScannerProtocolType)5, which these checks reject with an exception instead of
            // an error code.
            if (m_itemToTest.ProtocolType != HealthScannerProtocolType.HTTP && m_itemToTest.ProtocolType != HealthScannerProtocolType.TCP)
                throw new ArgumentOutOfRangeException("ProtocolType");

            if (m_itemToTest.ServiceType != HealthScannerServiceType.WORKFLOWMANAGER && m_itemToTest.ServiceType != HealthScannerServiceType.MOBILESERVER)
                throw new ArgumentOutOfRangeException("ServiceType");

            string url = m_itemToTest.ServerURL.Trim();
            if(url == string.Empty)
            {
                validationResult.ErrorCode = ValidationErrorCode.VALIDATION_ERROR_SERVER_URL_EMPTY;
                validationResult.ErrorDescription = "Server URL cannot be empty!";
                return validationResult;
            }

            if (url.IndexOfAny(invalidCharacters) != -1 || url.Contains(" "))
            {
                validationResult.ErrorCode = ValidationErrorCode.VALIDATION_ERROR_SERVER_URL_INVALID_CHAR;
                validationResult.ErrorDescription = "Server URL contains invalid character!";
                return validationResult;
            }

            string port = m_itemToTest.ServerPort.Trim();
            if (port == string.Empty)
            {
                validationResult.ErrorCode = ValidationErrorCode.VALIDATION_ERROR_PORT_EMPTY;
                validationResult.ErrorDescription = "Port number cannot be empty!";
                return validationResult;
            }

            int portNumber;

            // int.TryParse accepts a leading sign and surrounding whitespace, so "-5" passes this
            // check and is rejected by the range check instead.
            if (!int.TryParse(port, out portNumber))
            {
                validationResult.ErrorCode = ValidationErrorCode.VALIDATION_ERROR_PORT_INVALID;
                validationResult.ErrorDescription = "Port number must be numeric!";
                return validationResult;
            }

            if (!IsPortValueInRange(port))
            {
                validationResult.ErrorCode = ValidationErrorCode.VALIDATION_ERROR_PORT_INVALID;
                validationResult.ErrorDescription = "Port out of range (1-65535)";
                return validationResult;
            }

            validationResult.Valid = true;

            return validationResult;
        }

        /// <summary>
        /// Parses the string again instead of reusing the number from Validate, so a non-numeric
        /// port throws ArgumentException here instead of returning false. The accepted range is 1
        /// through 65535: "0" gives false and "65535" gives true.
        /// </summary>
        public bool IsPortValueInRange(string port)
        {
            int portNumber = -1;

            if (!int.TryParse(port, out portNumber))
            {
                throw new ArgumentException("port");
            }

            if (portNumber > 0 && portNumber <= 65535)
                return true;

            return false;
        }
    }
}
