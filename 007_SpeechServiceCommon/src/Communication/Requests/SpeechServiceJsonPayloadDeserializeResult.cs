/*
 * Outcome of unpacking a JSON payload: either the typed object or an error response describing why
 * it could not be produced.
 */
using SpeechService.Common.Communication.Responses;

namespace SpeechService.Common.Communication.Requests
{
    public class SpeechServiceJsonPayloadDeserializeResult<T>
    {
        public T DeserializedJsonPayload { get; private set; }
        public bool DeserializationSuccessful { get; private set; }
        public SpeechServiceErrorResponse ErrorResponse { get; private set; }

        public SpeechServiceJsonPayloadDeserializeResult(T deserializedJsonPayload, SpeechServiceErrorResponse errorResponse = null)
        {
            this.DeserializedJsonPayload = deserializedJsonPayload;
            this.ErrorResponse = errorResponse;
            // Success means only that no error was passed. A payload of "null" therefore yields a
            // successful result with a null object.
            this.DeserializationSuccessful = (errorResponse == null);
        }
    }
}
