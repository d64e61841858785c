namespace ValdeZa.SpeechExec.Enterprise.LicenseClient;

/// <summary>
/// Every RequestLicense call should be paired with a FreeLicense call so the license taken is
/// returned.
/// </summary>
public interface ILicenseClient
{
    /// <summary>
    /// Reguest license per this license client
    /// </summary>
    /// <param name="timeout">time in seconds</param>
    void RequestLicense(int timeout = 5);

    /// <summary>
    /// Free license taken by this license client
    /// </summary>
    void FreeLicense();
}

/// <summary>
/// Enumerates values that indicate license expiration type.
/// </summary>
public enum LicenseExpirationType
{
    /// <summary>
    /// The license is valid permanently (doesn't timeout.
    /// </summary>
    Permanent = 0,

    /// <summary>
    /// The license is valid until the expiration date.
    /// </summary>
    ValidUntilDate = 1
}
