/*
 * Synchronization modes numbered 0 to 2 in declared order; Normal is the default value 0.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
  internal enum SynchronizationType
  {
    Normal,
    AskBeforeMovingDictations,
    AlwaysShowFolderChoosingDialog,
  }
}
