/*
 * Gives remote clients access to the health scan configuration: reading and replacing the stored
 * JSON item list, and running a one-off scan for a single item. Because it derives from
 * MarshalByRefObject, callers in another application domain work through a proxy to this instance.
 * The list it stores is the HealthScannerSettings value that HealthScannerManager also reads from
 * its store.
 */
using System;
using Newtonsoft.Json;
using ValdeZa.SpeechExec;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Configuration;
using TORDALOR.Enterprise.HealthScannerInterface.Validation;

namespace TORDALOR.Enterprise.HealthScannerServer.Server
{
    public class HealthScannerServer : MarshalByRefObject, IHealthScanner
    {
        private ILicenseServerSettings _LicenseServerSettingsStore;
        public Version InterfaceVersion => new Version(1, 0);

        public HealthScannerServer(ILicenseServerSettings LicenseServerSettings)
        {
            _LicenseServerSettingsStore = LicenseServerSettings;
        }

        public string GetHealthScanItems()
        {
            string jsonItems = _LicenseServerSettingsStore.HealthScannerSettings;
            // An empty setting is returned as a serialized empty array, so clients always receive
            // a JSON array.
            if (string.IsNullOrWhiteSpace(jsonItems))
            {
                return JsonConvert.SerializeObject(new HealthScanConfigurationItem[] { });
            }

            return jsonItems;
        }

        /// <summary>
        /// Every enabled item must pass validation before anything is saved; disabled items are not
        /// checked. Any failure, including unreadable or null JSON, is logged and surfaces as an
        /// ArgumentException with no message, and the stored value stays unchanged. On success the
        /// client's original string is stored and saved, not a re-serialized copy.
        /// </summary>
        public void SetHealthScanItems(string jsonItemList)
        {
            try
            {
                HealthScanConfigurationItem[] items =
                    JsonConvert.DeserializeObject<HealthScanConfigurationItem[]>(jsonItemList);
                ValidatorFactory validatorFactory = new ValidatorFactory();
                foreach (HealthScanConfigurationItem item in items)
                {
                    IValidator validator = validatorFactory.Create(item);
                    if (item.IsEnabled && !validator.Validate().Valid)
                    {
                        throw new Exception("Invalid settings from client");
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new ArgumentException();
            }

            _LicenseServerSettingsStore.HealthScannerSettings = jsonItemList;
            _LicenseServerSettingsStore.Save();
        }

        public string TestHealthScanConnection(string jsonTestSettings)
        {
            HealthScannerPerformer.HealthScannerPerformerFactory performerFactory =
                new HealthScannerPerformer.HealthScannerPerformerFactory();
            HealthScanConfigurationItem settings; 
            // This prepared FAILED result at the VALIDATE_SETTINGS step is returned for JSON that
            // cannot be read and for settings that fail validation.
            var msg = new HealthScanResult()
            {
                ScanResults = new ScanResult[]
                {
                    new ScanResult()
                    {
                        ResultCode = HealthScanResultCode.FAILED,
                        ScanStep   = HealthScanStep.VALIDATE_SETTINGS,
                        ResultDetails = new ResultDetail()
                        {
                            Exception = "",
                            MessageNonLocalized = ""
                        }
                    }
                }
            };
            try
            {
                settings = performerFactory.DeserializeSettingsFromJson(jsonTestSettings);
                ValidatorFactory validatorFactory = new ValidatorFactory();
                var validator = validatorFactory.Create(settings);
                if (validator.Validate().Valid == false)
                {
                    return JsonConvert.SerializeObject(msg);
                }
            }
            catch (Exception)
            {
                return JsonConvert.SerializeObject(msg);
            }

            // Valid settings run a real scan on the calling thread with no timeout applied here,
            // and its full result is returned as JSON.
            HealthScannerPerformer.HealthScannerPerformerBase performer = performerFactory.Create(settings);
            return JsonConvert.SerializeObject(performer.PerformHealthScan());
        }
    }
}
