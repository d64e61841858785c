namespace TORDALOR.Enterprise.HealthScannerInterface
{
    /// <summary>
    ///     Results of the health scan operation
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(RestrictedStringEnumConverter))]
    public enum HealthScanResultCode
    {
        /// <summary>
        ///     The step failed, see messages.
        /// </summary>
        FAILED = 0,

        /// <summary>
        ///     The step succeeded.
        /// </summary>
        SUCCESSFUL = 1,

        /// <summary>
        ///     The step was skipped because of preceding failure.
        /// </summary>
        SKIPPED = 2,
    }
}
