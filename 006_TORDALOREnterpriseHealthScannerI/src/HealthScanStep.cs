using System.Linq;

namespace TORDALOR.Enterprise.HealthScannerInterface
{
    /// <summary>
    ///     Steps executed to verify health.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(RestrictedStringEnumConverter))]
    public enum HealthScanStep
    {
        /// <summary>
        /// Values go in steps of 10 and follow the order in which the scan runs them, so later
        /// steps can be marked SKIPPED after a failure.
        /// </summary>
        VALIDATE_SETTINGS = 0,

        /// <summary>
        /// Used for TCP services, where CREATE_HTTP_CLIENT is used for HTTP ones.
        /// </summary>
        CREATE_REMOTING_INTERFACE = 10,

        /// <summary>
        /// Verifies connection and creates remote service object.
        /// </summary>
        CREATE_HTTP_CLIENT = 20,

        /// <summary>
        /// Http/Web servcies:  verify http response is 200 OK. If not try a GET against the same service URL
        /// Verifies service exists at pinted parameters.
        /// </summary>
        VERIFY_HTTP_RESPONSE = 30,

        /// <summary>
        /// Http/Web servcies:  verify expected response from service. If not try a GET against the same service URL
        /// In case of Mobile Server, verify expected response against the same service URL
        /// In case of Workflow Manager, verify expected response against a different service URL
        /// </summary>
        TEST_SERVER_STATUS = 40
    }
}
