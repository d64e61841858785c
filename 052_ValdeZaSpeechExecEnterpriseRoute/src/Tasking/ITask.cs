/*
 * Contract for a task that pairs a schedule and a rule with an action, carrying its state, order
 * and id. TaskState lists its possible states, including running while pending deletion.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking
{
    using System;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;


    public interface ITask
    {
        string Comment{ get; set;}
        bool Enabled { get; set;}
        int Order { get;}
        TaskState State { get;}
        long TaskId { get;}
        ISchedule Schedule { get; }
        Rule Rule { get; }
        Operation.Action Action { get; set;}

        bool Validate();

        bool ErrorOccured { get;}

        string TaskExtraAsJSON { get; set; }
    }

    public delegate void TaskEventHandler( TaskEventArgs args);

    public enum TaskState
    {
        Queued = 0,
        Running = 1,
        Stopping = 2,
        Stopped = 3,
        RunningAndPendingForDeletion = 4
    }
}
