/*
 * Gives each licence kind the server installs and checks the numeric id of the matching LicenseId
 * of the client library, so a LicenseType and a LicenseId cast into each other without any lookup.
 * The uint base type carries those ids unchanged.
 */
using LicenseId = ValdeZa.SpeechExec.Enterprise.LicenseClient.LicenseClient.LicenseId;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// The licence ids the server itself installs and checks, as the clients request them.
    /// </summary>
    internal enum LicenseType : uint
    {
        DictateClient = (uint)LicenseId.Dictate,
        TranscribeClient = (uint)LicenseId.Transcribe,
        SpeechRecognitionServer = (uint)LicenseId.SRServiceForDragon,
        MobileClient = (uint)LicenseId.EnterpriseMobileServiceCAL,
        SpeechKitClient = (uint)LicenseId.NuanceSpeechKitSRCAL,
        SpeechRecognitionForSpeechKitServer = (uint)LicenseId.SRServiceForSpeechKit,
        WorkflowManagerClient = (uint)LicenseId.WorkflowManager,
        StatisticsClient = (uint)LicenseId.StatisticsCAL,
        MobileServer = (uint)LicenseId.MobileServer,
        MobileUser = (uint)LicenseId.MobileServerUserCAL,
        UniversalClient = (uint)LicenseId.Universal
    }
}
