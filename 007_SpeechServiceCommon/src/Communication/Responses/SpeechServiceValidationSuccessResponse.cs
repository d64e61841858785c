/*
 * Success response whose JsonPayload is the serialized ValidationResult, the payload type the test
 * calls in CommunicationManager deserialize.
 */
using Newtonsoft.Json;
using SpeechService.Common.Settings.Validation;

namespace SpeechService.Common.Communication.Responses
{
    public class SpeechServiceValidationSuccessResponse : SpeechServiceResponse
    {
        public SpeechServiceValidationSuccessResponse(ValidationResult validationResults)
            : base()
        {
            JsonPayload = JsonConvert.SerializeObject(validationResults);
        }
    }
}
