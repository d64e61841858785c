/*
 * Result of checking a new dictation: Valid, the zero default, or one named reason it is invalid.
 */
namespace SpeechService.Common.Enums
{
    public enum NewSpeechServiceDictationValidity
    {
        Valid,
        UndefinedDictationType,
        UndefinedDictationReferenceType,
        InvalidDictationUri,
        InvalidDictationID,
        InvalidDictationState,
        InvalidSRLanguageCodeFormat,
        InvalidTSNumberOfSpeakers,
        InvalidLocalHash
    }
}
