/*
 * Turns the JsonPayload string of a request or response envelope into a typed object, returning a
 * result that holds either the object or an error response instead of throwing. Three cases fail:
 * a null envelope, a null payload, and a payload that Json.NET cannot deserialize into T. Each
 * case has a request code and a response code, chosen by whether the envelope is a
 * SpeechServiceResponse. Every failure returns default(T) alongside the error.
 */
using Newtonsoft.Json;
using ValdeZa.SpeechExec;
using SpeechService.Common.Communication.Responses;
using SpeechService.Common.Enums;
using System;

namespace SpeechService.Common.Communication.Requests
{
    public static class SpeechServiceTranferObjectBaseExtensions
    {
        public static SpeechServiceJsonPayloadDeserializeResult<T> GetDeserializedPayload<T>(this SpeechServiceTransferObjectBase transferObjectBase)
        {
            Trace.LogEnter("SpeechServiceTranferObjectBaseExtensions", "GetDeserializedPayload");

            SpeechServiceCommunicationDirection communicationDirection = SpeechServiceCommunicationDirection.Request;

            // Any SpeechServiceResponse subclass, including the error responses, selects the
            // response-side codes; every other envelope is treated as a request.
            if (transferObjectBase as SpeechServiceResponse != null)
            {
                communicationDirection = SpeechServiceCommunicationDirection.Response;
            }

            // Extension methods can be called on null, so a null envelope reaches this check and
            // returns a failed result instead of a NullReferenceException.
            if (transferObjectBase == null)
            {
                SpeechServiceErrorResponse errorResponse;

                if (communicationDirection == SpeechServiceCommunicationDirection.Request)
                {
                    errorResponse = new SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes.REQUEST_IS_NULL, "Request is null");
                }
                else
                {
                    errorResponse = new SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes.RESPONSE_IS_NULL, "Response is null");
                }

                return new SpeechServiceJsonPayloadDeserializeResult<T>(default(T), errorResponse);
            }

            // An empty string passes this check and goes on to the deserializer.
            if (transferObjectBase.JsonPayload == null)
            {
                SpeechServiceErrorResponse errorResponse;

                if (communicationDirection == SpeechServiceCommunicationDirection.Request)
                {
                    errorResponse = new SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes.REQUEST_PAYLOAD_IS_NULL, "Request JsonPayload is null");
                }
                else
                {
                    errorResponse = new SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes.RESPONSE_PAYLOAD_IS_NULL, "Response JsonPayload is null");
                }

                return new SpeechServiceJsonPayloadDeserializeResult<T>(default(T), errorResponse);
            }

            T deserializedObject;

            try
            {
                // Any exception thrown here, not only a JSON format error, is logged and mapped to
                // the DESERIALIZE_FAILED code for the direction.
                deserializedObject = JsonConvert.DeserializeObject<T>(transferObjectBase.JsonPayload);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                SpeechServiceErrorResponse errorResponse;

                if (communicationDirection == SpeechServiceCommunicationDirection.Request)
                {
                    errorResponse = new SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes.REQUEST_PAYLOAD_DESERIALIZE_FAILED, "Failed to deserialize Request JsonPayload");
                }
                else
                {
                    errorResponse = new SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes.RESPONSE_PAYLOAD_DESERIALIZE_FAILED, "Failed to deserialize Response JsonPayload");
                }

                return new SpeechServiceJsonPayloadDeserializeResult<T>(default(T), errorResponse);
            }

            // Passing null as the error marks the result successful.
            return new SpeechServiceJsonPayloadDeserializeResult<T>(deserializedObject, null);
        }
    }
}
