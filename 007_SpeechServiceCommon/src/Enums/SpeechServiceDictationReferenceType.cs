/*
 * How a dictation is referenced; a local file is the only option.
 */
namespace SpeechService.Common.Enums
{
    public enum SpeechServiceDictationReferenceType
    {
        LocalFile
    }
}
