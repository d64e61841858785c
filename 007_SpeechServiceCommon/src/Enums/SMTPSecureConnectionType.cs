/*
 * SMTP encryption choices, written to and read from JSON as names, not numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SpeechService.Common.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SMTPSecureConnectionType
    {
        OFF,
        TLSIfAvailable,
        TLS,
        SSL
    }
}
