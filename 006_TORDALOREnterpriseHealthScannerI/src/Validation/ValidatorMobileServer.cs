using System;

namespace TORDALOR.Enterprise.HealthScannerInterface.Validation
{
	/// <summary>
	/// Validates item as required by the Mobile Server
	/// </summary>
	internal class ValidatorMobileServer : ValidatorBase
	{
		/// <summary>
		/// Constructor of the ValidatorMobileServer
		/// </summary>
		/// <param name="itemToTest">Item to validate</param>
		public ValidatorMobileServer(HealthScanConfigurationItem itemToTest) : base(itemToTest) { }

		/// <summary>
		/// Validates the item specific to the Mobile Server criteria
		/// </summary>
		/// <returns>Result of the validation operation</returns>
		public override ValidationResult Validate()
		{
			// The shared URL and port checks run first, and their failure is returned unchanged.
			ValidationResult baseResult = base.Validate();
			if (!baseResult.Valid)
				return baseResult;

			var validationResult = new ValidationResult();
			validationResult.Valid = false;

			// These checks throw instead of returning a result, because they signal a wrongly
			// built item or validator rather than bad user input.
			if (m_itemToTest.ServiceType != HealthScannerServiceType.MOBILESERVER)
				throw new InvalidOperationException("Invalid valdator created");

			if (m_itemToTest.ProtocolType != HealthScannerProtocolType.HTTP)
				throw new InvalidOperationException("Mobile Server only supports HTTP ProtocolType");

			if (!m_itemToTest.ServerURL.ToLower().StartsWith("http://") && !m_itemToTest.ServerURL.ToLower().StartsWith("https://"))
			{
				validationResult.ErrorCode = ValidationErrorCode.VALIDATION_ERROR_SERVER_URL_MUST_START_WITH_HTTP_OR_HTTPS;
				validationResult.ErrorDescription = "Server URL must start with http:// or https://";
				return validationResult;
			}

			validationResult.Valid = true;
			return validationResult;
		}
	}
}
