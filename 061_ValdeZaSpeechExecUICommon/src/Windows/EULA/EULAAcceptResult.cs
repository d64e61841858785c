/*
 * Outcome of the EULA prompt: Accepted is 0, Declined is 1.
 */
namespace ValdeZa.SpeechExec.UICommon.Windows.EULA
{
    public enum EULAAcceptResult
    {
        Accepted = 0,
        Declined = 1,
    }
}
