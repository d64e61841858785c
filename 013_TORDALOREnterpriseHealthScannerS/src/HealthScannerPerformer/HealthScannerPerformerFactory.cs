/*
 * Builds the scanner for one configuration item. Create validates the settings first, then picks
 * the WorkflowManager or MobileServer performer by service type; any other type throws
 * InvalidOperationException. DeserializeSettingsFromJson turns a JSON string into such an item and
 * logs and rethrows any parse error.
 */
using Newtonsoft.Json;
using ValdeZa.SpeechExec;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Validation;
using System;

namespace TORDALOR.Enterprise.HealthScannerServer.HealthScannerPerformer
{
    public class HealthScannerPerformerFactory
	{
        /// <summary>
        /// Holds only the most recently created performer; each Create call replaces it.
        /// </summary>
        private HealthScannerPerformerBase _Performer;

        public HealthScannerPerformerBase Create(HealthScanConfigurationItem _Settings)
		{
			var factory = new ValidatorFactory();
			var validator = factory.Create(_Settings);
            validator.Validate();

			switch (_Settings.ServiceType)
			{
				case HealthScannerServiceType.WORKFLOWMANAGER:
					this._Performer = new HealthScannerPerformerWorkflowManager(_Settings);
                    return this._Performer;
                case HealthScannerServiceType.MOBILESERVER:
                    this._Performer = new HealthScannerPerformerMobileServer(_Settings);
                    return this._Performer;
                default:
					throw new InvalidOperationException("ServiceType");
			}
		}

        public HealthScanConfigurationItem DeserializeSettingsFromJson(String jsonItem)
        {
            try
            {
                return JsonConvert.DeserializeObject<HealthScanConfigurationItem>(jsonItem);
            }
            catch(Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }
    }
}
