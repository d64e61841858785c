/*
 * Empty event data for the notice that the server returned 401.
 */
namespace SpeechService.Common.Communication.EventHandling
{
    public class UnauthorizedResponseFromServerEventArgs : System.EventArgs
    {
    }
}
