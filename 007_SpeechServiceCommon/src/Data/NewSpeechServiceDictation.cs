using SpeechService.Common.Enums;
using System;

namespace SpeechService.Common.Data
{
    /// <summary>
    /// Provides set of properties to create new dictation 
    /// </summary>
    public class NewSpeechServiceDictation
    {
        /// <summary>
        /// Together with DictationReferenceType, this decides what DictationUri refers to.
        /// </summary>
        public SpeechServiceDictationType DictationType { get; set; }

        /// <summary>
        /// If we are creating request from the cloud client we must set Client Type as "CloudClient".
        /// </summary>
        public SpeechServiceClientType ClientType { get; set; }

        /// <summary>
        /// Depending on the dictation type it is assigned with Corrected dictation ID or Transcribed dictation ID (Aggregated dictation Id).
        /// </summary>
        public SpeechServiceDictationReferenceType DictationReferenceType { get; set; }
        /// <summary>
        /// Depending on the dictation type it is assigned with Corrected dictation ID or Transcribed dictation ID (Aggregated dictation Id).
        /// </summary>
        public string DictationUri { get; set; }
        /// <summary>
        /// This is separate from DictationUri, which holds the referenced dictation ID as text.
        /// </summary>
        public Guid DictationID { get; set; }

        /// <summary>
        /// The requested state is a flag referencing the E_TranscriptionTaskState. An integer is used here to allow other task states, which are handled by SpeechExec core.
        /// </summary>
        public int RequestedState { get; set; }

        /// <summary>
        /// Language code, eg en-US or fr-FR. for TranscriptionCorrection the default langauge is based on the original STT dictation.
        /// </summary>
        public string LanguageCode6Char { get; set; }

        /// <summary>
        /// Number of speakers to be identified in the requested audio
        /// </summary>
        public int NumberOfSpeakers { get; set; }

        /// <summary>
        /// File integrity checksum
        /// </summary>
        public string LocalHashInBase64 { get; set; }
    }
}
