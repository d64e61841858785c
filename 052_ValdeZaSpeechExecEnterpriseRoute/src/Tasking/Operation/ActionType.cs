/*
 * Kinds of action a task runs, from copying dictations to e-mail warnings.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation
{
    public enum ActionType
    {
        CopyDictation = 0,
        DeleteDictation = 1,
        MoveDictation = 2,
        MaintainCache = 3,
        EmailWarning = 4
    }
}
