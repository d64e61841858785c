/*
 * Kinds of client application that can talk to the speech service.
 */
namespace SpeechService.Common.Enums
{
    public enum SpeechServiceClientType
    {
        SEEMobileService,
        SEEnterpriseDictate,
        SEEnterpriseTranscribe,
        SEEWebAccessAuthor,
        SEEWebAccessTranscriptionist
    }
}
