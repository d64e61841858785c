/*
 * Carries a speech profile service ping reply, adding a SpeechProfileServiceResultCodes value to
 * whatever CommonServiceResult holds.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    using System.Diagnostics.CodeAnalysis;
    using Enums;

    [ExcludeFromCodeCoverage]
    public class PingResponse : CommonServiceResult
    {
        public SpeechProfileServiceResultCodes  ResultCode { get; set; }
    }
}
