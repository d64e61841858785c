namespace TORDALOR.Enterprise.HealthScannerInterface
{
    /// <summary>
    ///     Supported services that health scanner can handle http/web and tcp[future] services
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(RestrictedStringEnumConverter))]
    public enum HealthScannerServiceType
    {
        /// <summary>
        /// Workflow manager
        /// </summary>
        WORKFLOWMANAGER = 0,

        /// <summary>
        /// Mobile server
        /// </summary>
        MOBILESERVER
    }
}
