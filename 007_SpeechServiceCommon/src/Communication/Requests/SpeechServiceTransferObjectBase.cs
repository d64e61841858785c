/*
 * Common envelope fields for requests and responses. Each new instance is stamped with the version
 * string and a timestamp string from CommunicationInfoProvider, while JsonPayload and
 * AdditionalInfo start as null.
 */
namespace SpeechService.Common.Communication.Requests
{
    public abstract class SpeechServiceTransferObjectBase
    {
        public string Version { get; set; }
        public string TimestampUtc { get; set; }
        public string JsonPayload { get; set; }
        public string AdditionalInfo { get; set; }

        public SpeechServiceTransferObjectBase()
        {
            Version = "6.0";
            TimestampUtc = CommunicationInfoProvider.TimeStampUtcFromDateTimeNow();
        }
    }
}
