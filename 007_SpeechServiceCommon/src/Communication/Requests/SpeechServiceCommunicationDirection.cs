/*
 * Marks whether a message is a request or a response.
 */
using System.Net.Http.Headers;

namespace SpeechService.Common.Communication.Requests
{
    public enum SpeechServiceCommunicationDirection
    {
        Request,
        Response
    }
}
