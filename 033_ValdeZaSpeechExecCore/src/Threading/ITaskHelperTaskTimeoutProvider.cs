/*
 * Supplies the task timeout, in milliseconds, through one method.
 */
namespace ValdeZa.SpeechExec.Core.Threading
{

    public interface ITaskHelperTaskTimeoutProvider
    {
        int GetTaskTimeoutInMiliseconds();
    }
}
