/*
 * Contract for licensing state: whether a license is held or offline, its settings and status
 * version, and the license server.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface
{
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Licensing;


    public interface IWorkflowLicensing
    {
        bool IsLicenseAcquired { get; }

        void SetLicenseServer( string serverAddress, int port);

        LicenseSettings LicenseSettings { get; }

        long LicenseStatusVersion { get; }

        bool IsOfflineLicense { get; }           
    }
}
