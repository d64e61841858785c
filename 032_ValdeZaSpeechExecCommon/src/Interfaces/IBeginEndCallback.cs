/*
 * Callback contract whose Begin call is paired with a matching End.
 */
namespace ValdeZa.SpeechExec.Common.Interfaces
{
    public interface IBeginEndCallback
    {
        void Begin();
        void End();
    }
}
