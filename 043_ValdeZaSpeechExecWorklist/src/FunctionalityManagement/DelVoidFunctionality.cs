/*
 * Parameterless, void-returning callback signature used within functionality management.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
  internal delegate void DelVoidFunctionality();
}
