/*
 * Contract for managing the router's task list and its executor. Tasks cross this interface as
 * byte arrays, either one task at a time or the whole list through GetSerializedTaskList and
 * SetSerializedTaskList.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface
{
    
    using System;

    public interface IRouterManager
    {
        byte[] Tasks { get; }
        Version Version { get; }
        long TaskListVersion { get; }

        void AddNewTask( byte[] taskInBytes);
        void DeleteTask( byte[] taskInBytes, bool cancelIfRunning);
        byte[] GetCopyOfTask( long taskId);
        void MoveTaskToHigherPriority( byte[] taskInBytes);
        void MoveTaskToLowerPriority( byte[] taskInBytes);
        byte[] GetEmptyTask();
        void UpdateTask( byte[] taskInBytes);

        void StartExecutor();
        void StopExecutor();
        bool IsExecutorRunning{ get;}

        byte[] GetSerializedTaskList();
        void SetSerializedTaskList( byte[] bytes);

        void UpdateTaskExtended(byte[] taskInBytes);
    }
}
