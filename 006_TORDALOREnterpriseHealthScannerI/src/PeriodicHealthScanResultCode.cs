namespace TORDALOR.Enterprise.HealthScannerInterface
{
    /// <summary>
    /// Values go in steps of 10, leaving room between them for new codes.
    /// </summary>
    public enum PeriodicHealthScanResultCode
    {
        /// <summary>
        /// Periodic scan hasn't run yet
        /// </summary>
        UNCHECKED = 0,
        /// <summary>
        /// Periodic scan was completed sucessfully
        /// </summary>
        OK = 10,
        /// <summary>
        /// Periodic scan returned a problem.
        /// </summary>
        PROBLEM = 20
    }
}
