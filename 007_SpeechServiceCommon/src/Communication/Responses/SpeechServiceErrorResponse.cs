/*
 * Response envelope that adds an error code, stored as the int value of the error code enum, and
 * an error text that defaults to empty.
 */
using SpeechService.Common.Enums;

namespace SpeechService.Common.Communication.Responses
{
    public class SpeechServiceErrorResponse : SpeechServiceResponse
    {
        
        public int ErrorCode { get; set; }
        public string ErrorText {get; set;}

        public SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes errorCode, string errorText = "")
        {
            this.ErrorCode = (int)errorCode;
            this.ErrorText = errorText;
        }

    }
}
