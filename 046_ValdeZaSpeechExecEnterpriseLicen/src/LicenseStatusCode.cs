/*
 * An int-backed two-value outcome code: Success is 0 and Failure is 1.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient;

public enum LicenseStatusCode : int
{
    Success = 0,
    Failure = 1,
}
