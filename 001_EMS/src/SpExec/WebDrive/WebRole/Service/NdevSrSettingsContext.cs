using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole.Service
{
    /// <summary>
    /// NuanceDevice Speech Recognition settings.
    /// </summary>
    [DataContract]
    public class NdevSrSettingsContext
    {
        /// <summary>
        /// Indicates whether NdevSr is enabled on client side.
        /// </summary>
        [DataMember]
        public bool IsNdevSrEnabled { get; set; }

        /// <summary>
        /// All enabled and supported language codes by SELive (in CSV format).
        /// </summary>
        [DataMember]
        public string SupportedNdevLanguageCodes { get; set; }

        /// <summary>
        /// User preferred language codes (in CSV format)
        /// </summary>
        [DataMember]
        public string PreferredNdevLanguageCodes { get; set; }
    }

    /// <summary>
    /// Transcription services settings for an account (subscription)
    /// </summary>
    [DataContract]
    public class TranscriptionServiceAccountSettingsContext
    {
        /// <summary>
        /// Indicates whether TranscriptionService is enabled on client side.
        /// </summary>
        [DataMember]
        public bool IsTranscriptionServiceEnabled { get; set; }

        /// <summary>
        /// Indicates whether TranscriptionService is enabled for multi-speaker
        /// dictations on the client side.
        /// </summary>
        [DataMember]
        public bool IsMultiSpeakerTranscriptionEnabled { get; set; }
    }
}
