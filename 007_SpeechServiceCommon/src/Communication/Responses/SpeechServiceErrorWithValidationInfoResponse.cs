/*
 * Error response fixed to VALIDATION_ERROR whose JsonPayload holds the serialized
 * ValidationResult. A client can therefore re-read the error body as this type and recover the
 * validation details from the payload.
 */
using Newtonsoft.Json;
using SpeechService.Common.Enums;
using SpeechService.Common.Settings.Validation;

namespace SpeechService.Common.Communication.Responses
{
    public class SpeechServiceErrorWithValidationInfoResponse : SpeechServiceErrorResponse
    {
        public SpeechServiceErrorWithValidationInfoResponse(ValidationResult validationResults, string errorText = "")
            : base(SpeechServiceCommonConfigurationErrorCodes.VALIDATION_ERROR, errorText)
        {
            JsonPayload = JsonConvert.SerializeObject(validationResults);
        }
    }
}
