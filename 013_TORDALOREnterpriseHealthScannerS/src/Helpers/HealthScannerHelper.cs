/*
 * Looks up configuration items by service identifier and turns them into display text for logs and
 * mails. GetSettingsBasedOnServiceIdentifier matches on both ID and ServiceType and returns the
 * first match or null. The other two methods build on it:
 * GetServiceDescriptionStringBasedOnIdentifier produces a "type name (url[:port])" string, and
 * GetServiceFriendlyName returns the configured friendly name with the type name as fallback.
 */
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerServer.Logging;
using System;
using System.Linq;

namespace TORDALOR.Enterprise.HealthScannerServer.Helpers
{
    public class HealthScannerHelper
    {
        public HealthScanConfigurationItem GetSettingsBasedOnServiceIdentifier(HealthScannerServiceIdentifier serviceIdentifier, HealthScanConfigurationItem[] healthScanSettings)
        {
            using (var l = new HealthScannerLogger())
            {
                l.LogEnter(this.GetType().ToString(), "GetSettingsBasedOnServiceIdentifier");

                try
                {
                    // Both ID and ServiceType must match, so items that share an ID under
                    // different types stay distinct. A null array throws inside the try and yields
                    // null after logging.
                    return healthScanSettings.Where(x => x.ID == serviceIdentifier.ID && x.ServiceType == serviceIdentifier.ServiceType).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    l.LogError(ex);

                    return null;
                }
            }
        }

        public string GetServiceDescriptionStringBasedOnIdentifier(HealthScannerServiceIdentifier serviceIdentifier, HealthScanConfigurationItem[] healthScanSettings)
        {
            using (var l = new HealthScannerLogger())
            {
                l.LogEnter(this.GetType().ToString(), "GetServiceDescriptionStringBasedOnIdentifier");

                // Falls back to "UNKNOWN()" when the identifier cannot be read; when no item
                // matches, the type name is kept with empty parentheses. Example: a workflow
                // manager at host srv, port 8000, gives its type name followed by "(srv:8000)".
                var retVal = "UNKNOWN";
                var serverURL = "";

                try
                {
                    retVal = serviceIdentifier.ServiceType.GetServiceTypeFriendlyName();
                    var serviceSettings = this.GetSettingsBasedOnServiceIdentifier(serviceIdentifier, healthScanSettings);

                    serverURL = serviceSettings.ServerURL;
                    if (!String.IsNullOrWhiteSpace(serverURL))
                    {
                        // Only workflow manager descriptions get the port; other service types
                        // show the URL as configured.
                        if (serviceIdentifier.ServiceType == HealthScannerServiceType.WORKFLOWMANAGER)
                        {
                            serverURL += ":" + serviceSettings.ServerPort;
                        }
                    }
                }
                catch (Exception ex)
                {
                    l.LogError(ex);
                }

                retVal += "(" + serverURL + ")";

                return retVal;
            }
        }

        /// <summary>
        /// Returns an empty string when no item matches, and the type's friendly name when
        /// FriendlyName is blank. Unlike the other two methods, this one neither logs nor catches
        /// exceptions.
        /// </summary>
        public string GetServiceFriendlyName(HealthScannerServiceIdentifier serviceIdentifier, HealthScanConfigurationItem[] healthScanSettings)
        {
            var serviceSettings = this.GetSettingsBasedOnServiceIdentifier(serviceIdentifier, healthScanSettings);

            if (serviceSettings != null)
            {
                if (!String.IsNullOrWhiteSpace(serviceSettings.FriendlyName))
                {
                    return serviceSettings.FriendlyName;
                }
                else
                {
                    return serviceSettings.ServiceType.GetServiceTypeFriendlyName();
                }
            }

            return String.Empty;
        }
    }
}
