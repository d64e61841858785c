/*
 * Extends ILicenseClient with reading and updating a user-count license, plus DeInitialize.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient;

public interface IMobileServerLicenseClient : ILicenseClient
{
    CommonLicenseInfo GetUserLicenseInfo();
    CommonLicenseResult SetUserLicenseInfo(uint currentCount);
    void DeInitialize();
}
