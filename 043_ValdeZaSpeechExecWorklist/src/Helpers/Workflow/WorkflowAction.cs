/*
 * Workflow actions numbered 0 to 8 in declared order; None is 0 and TranscriptionEditor is 8.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers.Workflow
{
  public enum WorkflowAction
  {
    None,
    None_DictationUsedBySomeoneElse,
    OnlineRecognizer,
    CorrectionWindow,
    SimplePlayer,
    Recorder,
    Player,
    PlayerLimited,
    TranscriptionEditor
  }
}
