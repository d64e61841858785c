/*
 * Lists what a periodic health scan can report: no problem, a timeout, or a failure.
 */
namespace TORDALOR.Enterprise.HealthScannerInterface
{
    public enum PeriodicHealthScanProblem
    {
        NOPROBLEM = 0,
        TIMEOUT = 10,
        FAILURE = 20
    }
}
