/*
 * Kind of dictation handled; SELiveEnterprise is the only member.
 */
namespace SpeechService.Common.Enums
{
    public enum SpeechServiceDictationType
    {
        SELiveEnterprise
    }
}
