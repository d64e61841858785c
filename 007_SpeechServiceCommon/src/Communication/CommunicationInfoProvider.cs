using System;

namespace SpeechService.Common.Communication
{
    public static class CommunicationInfoProvider
    {
        /// <summary>
        ///  This constant string provides the SpeechService version
        /// </summary>
        public const string SPEECH_SERVICE_VERSION = "6.0";
        /// <summary>
        /// This uses hyphens instead of colons and ends in milliseconds, giving 23 characters. The
        /// other side must format timestamps the same way for HMAC values to match.
        /// </summary>
        public const string SPEECH_SERVICE_TIMESTAMP_FORMAT = "yyyy-MM-dd HH-mm-ss-fff";

        /// <summary>
        /// This function will provide the time stamp which will be used for HMAC value calculation.
        /// </summary>
        public static string TimeStampUtcFromDateTimeNow()
        {
            // Uses UTC, so the value does not depend on the server's time zone.
            return DateTime.UtcNow.ToString(SPEECH_SERVICE_TIMESTAMP_FORMAT);
        }
    }
}
