namespace TORDALOR.Enterprise.HealthScannerInterface
{
    /// <summary>
    ///     Supported protocol schemes of health candidates
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(RestrictedStringEnumConverter))]
    public enum HealthScannerProtocolType
    {
        /// <summary>
        /// TCP is 0, the default, so an item with no protocol set counts as TCP.
        /// </summary>
        TCP = 0,
        
        /// <summary>
        /// This has been added to support Mobile Server functionality
        /// </summary>
        HTTP
    }
}
