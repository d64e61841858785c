/*
 * Choices for resolving a user synchronization error; numbering starts at 1, so 0 names no member.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal enum UserSyncErrorResolution
  {
    ExitApplication = 1,
    RetrySynchornization = 2,
    CreateNewUserXml = 3,
    UseLocalUserXml = 4,
  }
}
