namespace TORDALOR.Enterprise.HealthScannerInterface.Validation
{
    /// <summary>
    /// Interface for the service validation
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        ///     Validates a service 
        /// </summary>
        /// <returns>Validation result</returns>
        ValidationResult Validate();
    }
}
