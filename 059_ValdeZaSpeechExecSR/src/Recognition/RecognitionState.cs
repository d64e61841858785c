/*
 * Five recognition states, numbered zero to four with Queued first.
 */
namespace ValdeZa.SpeechExec.SR.Recognition
{
public enum RecognitionState
{
    Queued,
    Converting,
    RecognitionInProgress,
    Completed,
    Rejected
}
}
