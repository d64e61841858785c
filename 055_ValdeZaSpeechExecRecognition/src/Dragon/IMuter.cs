/*
 * Declares a muted flag that implementers expose for both reading and writing.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public interface IMuter
    {
        bool IsMuted
        {
            get;
            set;
        }
    }
}
