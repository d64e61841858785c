/*
 * Three folder categories for modified dictations, numbered 0 to 2 in declared order.
 */
namespace ValdeZa.SpeechExec.Worklist.FolderManagement
{
  internal enum ModifiedDictationFolderType
  {
    TypistTrayInputFolder,
    WaitingList,
    Other,
  }
}
