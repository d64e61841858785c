using System;

namespace TORDALOR.Enterprise.HealthScannerInterface.Validation
{
	/// <summary>
	/// Contains validation functions specific to Workflow Manager
	/// </summary>
	internal class ValidatorWorkflowManager : ValidatorBase
	{
		/// <summary>
		/// Constructor for ValidatorWorkflowManager
		/// </summary>
		/// <param name="itemToTest">Item to validate against Workflow Manager</param>
		public ValidatorWorkflowManager(HealthScanConfigurationItem itemToTest) : base(itemToTest) { }
		
		/// <summary>
		/// Validates the item specific to the Work Flow Manager criteria
		/// </summary>
		/// <returns>Result of the validation operation</returns>
		public override ValidationResult Validate()
		{
			// The workflow manager needs only the shared URL and port checks; the service type
			// check below only guards against being used for another type.
			var baseResult = base.Validate();
			if (!baseResult.Valid)
				return baseResult;

			ValidationResult validationResult = new ValidationResult()
			{
				Valid = false
			};

			if (m_itemToTest.ServiceType != HealthScannerServiceType.WORKFLOWMANAGER)
				throw new InvalidOperationException("Invalid validator created");

			validationResult.Valid = true;

			return validationResult;
		}
	}
}
