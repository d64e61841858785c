/*
 * Marks an envelope as a response; it adds no fields to the base.
 */
using SpeechService.Common.Communication.Requests;

namespace SpeechService.Common.Communication.Responses
{
    public class SpeechServiceResponse : SpeechServiceTransferObjectBase
    {
        public SpeechServiceResponse()
            : base()
        {
        }
    }
}
