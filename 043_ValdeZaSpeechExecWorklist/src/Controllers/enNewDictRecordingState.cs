/*
 * Recording states with fixed values 1, 5 and 9; RECORD_PAUSE (9) is declared before RECORD (5).
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal enum enNewDictRecordingState
  {
    STOP = 1,
    RECORD_PAUSE = 9,
    RECORD = 5,
  }
}
