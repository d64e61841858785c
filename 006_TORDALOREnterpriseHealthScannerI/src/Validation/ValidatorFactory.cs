using System;

namespace TORDALOR.Enterprise.HealthScannerInterface.Validation
{
    /// <summary>
    ///     A validator factory for creating validators on the client side. 
    /// </summary>
    public class ValidatorFactory
    {
        /// <summary>
        ///     Create the validator based on the service type
        /// </summary>
        /// <param name="itemToTest">Contains the service deatils to validate</param>
        /// <returns>A validator</returns>
        public virtual IValidator Create(HealthScanConfigurationItem itemToTest)
        {
            if (itemToTest == null)
                throw new ArgumentNullException("itemToTest");

            // Each service type gets its own validator, and every one of them runs the shared base
            // checks first.
            switch (itemToTest.ServiceType)
            {
                case HealthScannerServiceType.WORKFLOWMANAGER:
                    return new ValidatorWorkflowManager(itemToTest);
                case HealthScannerServiceType.MOBILESERVER:
                    return new ValidatorMobileServer(itemToTest);
                default:
                    // A service type with no validator throws instead of returning null.
                    throw new ArgumentOutOfRangeException("Invalid service type: " + itemToTest.ServiceType);
            }
        }
    }
}
