namespace ValdeZa.SpeechExec.Enterprise.Router.TaskManagement;

using System;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Storage;
using ValdeZa.SpeechExec.Enterprise.Router.TaskManagement.Containers;
using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.TaskExecution;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling;
using Frequency = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;

/// <summary>
/// This class manages tasks.
/// </summary>
internal sealed class TasklistManager
{
    #region Delegates

    /// <summary>
    /// Raised after every change has been saved, including changes in priority and in state during
    /// execution.
    /// </summary>
    internal event TaskChangeHandler TaskChange;

    internal event TaskChangeHandler TaskDelete;

    #endregion

    #region Private Members

    /// <summary>
    /// This lock is static and guards both containers. UpdateTask takes m_runningTaskLock first and
    /// then this lock, and UpdateTaskBasedOnRunningTask does the same, so new code should keep that
    /// order.
    /// </summary>
    private static object m_containerLock;

    private object m_runningTaskLock = new object();

    private static TasklistManager m_instance;

    private long m_maxTaskId;

    private TaskQueue m_queue;

    private OrderedTaskList m_list;

    private Task m_runningTask;

    private bool m_abortExecution;

    private bool m_tasksLoaded;

    #endregion

    #region Constructors

    /// <summary>
    /// Private because the only instance is created by the static constructor and reached through
    /// I.
    /// </summary>
    private TasklistManager()
    {
        Trace.LogEnter("TasklistManager", "TasklistManager");
        this.m_queue = new TaskQueue();
        this.m_list = new OrderedTaskList();
        // The executor calls TaskProcess while a task runs, and that callback is how a cancel
        // request reaches it.
        TaskExecutor.I.TaskProcess += this.TaskProcess;
    }

    static TasklistManager()
    {
        m_containerLock = new object();
        // m_containerLock has to be assigned before the constructor runs, because the instance
        // uses it.
        m_instance = new TasklistManager();
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Initialize the TasklistManager.
    /// </summary>
    internal void Initialize()
    {
        Trace.LogEnter("TasklistManager", "Initialize");
        this.m_abortExecution = false;
    }

    /// <summary>
    /// Loads the specified task entries.
    /// </summary>
    /// <param name="arTasks">The task entries to load.</param>
    internal void LoadTasks( Task[] arTasks )
    {
        Trace.LogEnter("TasklistManager", "LoadTasks");

        // Any failure from AddTask reaches the caller unchanged, and the containers stay partly
        // filled.
        try
        {
            // Resetting the MaxTask ID.
            this.m_maxTaskId = 0;

            // Erase all existing entries.
            lock (m_containerLock)
            {
                this.m_list.Clear();
                this.m_queue.Clear();
            }

            // Add tasks from the persistent storage.
            foreach (Task task in arTasks)
            {
                // An error flag from an earlier run is cleared here, but AddTask sets it again if
                // validation fails.
                task.ErrorOccured = false;
                // Loaded tasks keep their stored TaskIds. The list assigns Order again in the
                // sequence of the array, so the stored order is kept only as long as the array
                // stays in priority order.
                AddTask(task, true, true);

                // Update the MaxTask ID if necessary.
                if (this.m_maxTaskId < task.TaskId)
                {
                    // After loading, m_maxTaskId holds the largest loaded id, so GetNextTaskId
                    // continues from it. For ids 3, 7 and 5 the next new id is 8.
                    this.m_maxTaskId = task.TaskId;
                }
            }
        }
        catch( Exception )
        {
            throw;
        }
    }

    /// <summary>
    /// Loads Tasks from the persistent storage.
    /// </summary>
    internal void LoadTasks()
    {
        Trace.LogEnter("TasklistManager", "LoadTasks");
        // This flag is set before loading, so the saves made while each task is added already
        // write the partly filled list.
        this.m_tasksLoaded = true;
        this.LoadTasks(TaskStoreManager.I.LoadTasks());
    }

    /// <summary>
    /// Saving the task entries to the persistent storage.
    /// </summary>
    internal void SaveTasks()
    {
        Trace.LogEnter("TasklistManager", "SaveTasks");

        // Nothing is saved until a load has happened, so an empty list at startup never overwrites
        // the stored tasks.
        if (this.m_tasksLoaded)
        {
            TaskStoreManager.I.SaveTasks(this.Tasks);
        }
    }


    /// <summary>
    /// DeInitializes the TasklistManager.
    /// </summary>
    internal void DeInitialize()
    {
        Trace.LogEnter("TasklistManager", "DeInitialize");
    }

    /// <summary>
    /// Is raised when a task is deleted.
    /// </summary>
    /// <param name="task">The deleted task.</param>
    private void OnTaskDelete(Task task)
    {
        Trace.LogEnter("TasklistManager", "OnTaskDelete");

        // Persist the TaskEntries.
        I.SaveTasks();

        // Raise the delete event.
        if (this.TaskDelete != null)
        {
            this.TaskDelete(task);
        }
    }

    /// <summary>
    /// Is raised when a task has changed.
    /// </summary>
    /// <param name="task">The changed task.</param>
    private void OnTaskChange(Task task)
    {
        Trace.LogEnter("TasklistManager", "OnTaskChange");

        // Persist the TaskEntries.
        I.SaveTasks();

        // Raise the change event.
        if (this.TaskChange != null)
        {
            this.TaskChange(task);
        }
    }

    /// <summary>
    /// Remvoes the task from containers.
    /// </summary>
    /// <param name="task">The task which must be removed.</param>
    private void DeleteTaskFromContainers( Task task )
    {
        Trace.LogEnter("TasklistManager", "DeleteTaskFromContainers");

        lock (m_containerLock)
        {
            this.m_list.RemoveTask(task);
            this.m_queue.RemoveTask(task);
        }

        OnTaskDelete(task);
    }

    /// <summary>
    /// Deletes a task.
    /// </summary>
    /// <param name="task">The task to delete.</param>
    /// <param name="cancelIfRunning">Indicates if a running task should be cancelled before deletion.</param>
    internal void DeleteTask(Task task, bool cancelIfRunning)
    {
        Trace.LogEnter("TasklistManager", "DeleteTask", "{0}", new object[] { cancelIfRunning });

        lock (this)
        {
            if (cancelIfRunning)
            {
                Task runningTask = GetRunningTask();
                if ((runningTask != null) && (runningTask.TaskId == task.TaskId))
                {
                    // The executor sees this flag through TaskProcess and cancels only the task
                    // whose reference equals the running clone.
                    this.m_abortExecution = true;

                    // Wait until the task has been aborted.
                    while (GetRunningTask() != null)
                    {
                        System.Threading.Thread.Sleep(200);
                    }

                    this.m_abortExecution = false;
                }

                // The task is removed here even when it was not running.
                DeleteTaskFromContainers(task);
            }
            else
            {
                Task runningTask = GetRunningTask();
                if ((runningTask != null) && (runningTask.TaskId == task.TaskId))
                {
                    // A running task is only marked Deleted. ExecuteTask sees the mark once the
                    // run ends and removes the task from the containers then.
                    Task taskToSetState = this.m_list.GetTask(task.TaskId);
                    taskToSetState.State = TaskState.RunningAndPendingForDeletion;
                    OnTaskChange(taskToSetState);
                }
                else
                {
                    DeleteTaskFromContainers(task);
                }
            }
        }
    }

    /// <summary>
    /// Interrupts the execution (aborts the running task). A new running task will be loaded.
    /// </summary>
    internal void InterruptExecution()
    {
        Trace.LogEnter("TasklistManager", "InterruptExecution");
        lock (this)
        {
            this.m_abortExecution = true;
        }
    }

    /// <summary>
    /// This method is called by the TaskExecutor. The sole purpose is check if it should cancel execution.
    /// </summary>
    /// <param name="args"></param>
    private void TaskProcess( TaskProcessEventArgs args )
    {
        // The flag is read without a lock, and it stays true until something resets it: the end of
        // ExecuteTask, DeleteTask or Initialize.
        if (this.m_abortExecution == true)
        {
            // This compares references: args.Task has to be the same clone that ExecuteTask handed
            // to the executor.
            if (GetRunningTask() == args.Task)
            {
                args.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Executes a task if one is readily available;
    /// </summary>
    internal void ExecuteTask()
    {
        Trace.LogEnter("TasklistManager", "ExecuteTask");
        try
        {
            Task qTask;
            lock (this.m_runningTaskLock)
            lock (m_containerLock)
            {
                qTask = this.m_queue.Peek();
                // Only the head of the queue is considered, which is the earliest due time and,
                // within that time, the lowest Order. At most one task runs per call.
                if ((qTask != null) && (qTask.Schedule.NextScheduledDateTime <= DateTime.Now))
                {
                    switch (qTask.Schedule.DailyFrequency.DailyFrequencyType)
                    {
                        case Frequency.DailyFrequencyType.Fixed:
                            // A clone is stored, so the executor works on a copy and the list
                            // entry changes only through UpdateTaskBasedOnRunningTask.
                            SetRunningTask(qTask);
                            this.m_queue.Dequeue();
                            break;
                        
                        case Frequency.DailyFrequencyType.TimeRange:
                            if (ScheduleHelper.IsTimeRangedTaskExecutableNow(qTask.Schedule.DailyFrequency as Frequency.TimeRangeDailyFrequency))
                            {
                                SetRunningTask(qTask);
                                this.m_queue.Dequeue();
                            }
                            else
                            {
                                // A time-ranged task that is due but outside its window is
                                // scheduled again instead of run, so the head of the queue moves
                                // on.
                                ScheduleTask(qTask, false, false);
                            }

                            break;
                    }
                }
            }

            // This reads the field without m_runningTaskLock. Here it is the clone that was set
            // above, or null.
            if (m_runningTask != null)
            {
                if (ScheduleHelper.IsTaskRunningReachable(m_runningTask))
                {
                    // State changes are made on the clone and then copied into the list entry,
                    // which keeps a Deleted mark.
                    m_runningTask.State = TaskState.Running;
                    m_runningTask.ErrorOccured = false;


                    this.UpdateTaskBasedOnRunningTask();
                    this.OnTaskChange(this.m_runningTask);
                    // This call blocks. Cancellation comes back only through TaskProcess.
                    TaskExecutor.I.ExecuteTask(m_runningTask);

                    ((Schedule)this.m_runningTask.Schedule).LastExecutionDateTime = DateTime.Now;
                    // Once the run has finished, the state and the last run time are copied back
                    // and saved before the task is scheduled again.
                    this.m_runningTask.State = TaskState.Stopping;
                    this.UpdateTaskBasedOnRunningTask();
                    this.OnTaskChange(this.m_runningTask);
                }

                lock (m_containerLock)
                {
                    // The task is looked up again by id because it may have been deleted, marked
                    // Deleted or replaced while it ran.
                    Task task = this.m_list.GetTask(this.m_runningTask.TaskId);

                    if (task != null)
                    {
                        if (task.State == TaskState.RunningAndPendingForDeletion)
                        {
                            // If the task is deleted we will exit immediately.
                            this.DeleteTaskFromContainers(task);
                            // The finally block still clears the running task after this return.
                            return;
                        }
                        else
                        {
                            // Update the LastExecutionDateTime of the task.
                            ((Schedule)task.Schedule).LastExecutionDateTime = this.m_runningTask.Schedule.LastExecutionDateTime;

                            // Schedule the task again.
                            this.ScheduleTask(task, false, false);
                        }
                    }
                }
            }
        }
        finally
        {
            this.SetRunningTask(null);
            this.m_abortExecution = false;
        }
    }


    /// <summary>
    /// Sets the running task.
    /// </summary>
    private void SetRunningTask(Task task)
    {
        Trace.LogEnter("TasklistManager", "SetRunningTask");

        lock (this.m_runningTaskLock)
        {
            if (task != null)
            {
                // A clone is stored so that other threads reading through GetRunningTask never see
                // the list entry change while the task runs.
                this.m_runningTask = task.Clone();
            }
            else
            {
                this.m_runningTask = null;
            }
        }
    }

    /// <summary>
    /// Gets the running task (thread safe).
    /// </summary>
    private Task GetRunningTask()
    {
        Trace.LogEnter("TasklistManager", "GetRunningTask");
        lock (this.m_runningTaskLock)
        {
            return this.m_runningTask;
        }
    }

    /// <summary>
    /// Updates the task (based on the runningtask) in the containers.
    /// </summary>
    private void UpdateTaskBasedOnRunningTask()
    {
        Trace.LogEnter("TasklistManager", "UpdateTaskBasedOnRunningTask");

        lock (this.m_runningTaskLock)
        {
            if (this.m_runningTask != null)
            {
                lock (m_containerLock)
                {
                    Task task = this.m_list.GetTask(this.m_runningTask.TaskId);

                    if (task != null)
                    {
                        // A Deleted mark set during the run must survive, so the next pass in
                        // ExecuteTask can remove the task.
                        if (task.State != TaskState.RunningAndPendingForDeletion)
                        {
                            task.State = this.m_runningTask.State;
                        }

                        task.ErrorOccured = this.m_runningTask.ErrorOccured;
                        ((Schedule)task.Schedule).LastExecutionDateTime = this.m_runningTask.Schedule.LastExecutionDateTime;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the specified task.
    /// </summary>
    /// <param name="task">The to check for consistency and co.</param>
    private void CheckTask(Task task)
    {
        Trace.LogEnter("TasklistManager", "CheckTask");
        task.Validate();
    }

    /// <summary>
    /// Determine the state when we want to schedule a Task.
    /// </summary>
    /// <param name="task">The task to schedule.</param>
    /// <param name="isNewTaskForSchedule">If false, the Task will NOT be reordered in the Schedule-Container. <see cref="ScheduleHelper"/>
    /// <param name="isNewTaskForContainers">If false, the Schedule-container will NOT be updated. <see cref="OrderedTaskList"/>
    private void ScheduleTask(Task task, bool isNewTaskForSchedule, bool isNewTaskForContainers)
    {
        Trace.LogEnter("TasklistManager", "ScheduleTask", "{0}, {1}", new object[] { isNewTaskForSchedule, isNewTaskForContainers });

        if (task.Enabled == true)
        {
            // This runs outside the container lock and changes the task's schedule before the task
            // is put in the list and the queue.
            ScheduleHelper.I.ScheduleTask(task, isNewTaskForSchedule);

            if (ScheduleHelper.IsTaskRunningReachable(task))
            {
                task.State = TaskState.Queued;
            }
            else
            {
                task.State = TaskState.Stopped;
            }
        }
        else
        {
            task.State = TaskState.Stopped;

            Schedule scheduler = task.Schedule as Schedule;

            if (scheduler != null)
            {
                scheduler.NextScheduledDateTime = DateTime.MinValue;
            }
        }

        lock (m_containerLock)
        {
            // Add or Update the Container 
            if (isNewTaskForContainers)
            {
                this.m_list.AddTask(task);
            }
            else
            {
                this.m_list.UpdateTask(task);
            }

            // Add and Remove task from the schedule queue/container.
            switch (task.State)
            {
                case TaskState.Queued:
                case TaskState.Running:
                case TaskState.Stopping:
                    // ApplyTask removes the entry and adds it again, so a changed
                    // NextScheduledDateTime moves it to the right time slot.
                    this.m_queue.ApplyTask(task);
                    break;

                case TaskState.Stopped:
                    this.m_queue.RemoveTask(task);
                    break;

                default:
                    break;
            }
        }

        OnTaskChange(task);
    }

    /// <summary>
    /// Checks the Task and Schedules the task accordingly.
    /// </summary>
    /// <param name="task">The task to add for scheduling.</param>
    /// <param name="isNewTaskForSchedule">If false, the Task will NOT be reordered in the Schedule-Container. <see cref="ScheduleHelper"/>
    /// <param name="isNewTaskForContainers">If false, the Schedule-container will NOT be updated. <see cref="OrderedTaskList"/>
    private void AddTask(Task task, bool isNewTaskForSchedule, bool isNewTaskForContainers)
    {
        Trace.LogEnter("TasklistManager", "AddTask", "{0}, {1}", new object[] { isNewTaskForSchedule, isNewTaskForContainers });

        try
        {
            this.CheckTask(task);
        }
        catch (Exception exc)
        {
            Trace.LogError("Could not validate task.", null);
            Trace.LogError(exc);
            // A task that fails validation is still added, but disabled, so it is kept and saved
            // instead of being lost.
            task.ErrorOccured = true;
            task.Enabled = false;
        }

        ScheduleTask(task, isNewTaskForSchedule, isNewTaskForContainers);
    }

    /// <summary>
    /// Adds a task and schedules it.
    /// </summary>
    /// <param name="task">The task which will be scheduled.</param>
    internal void AddTask(Task task)
    {
        Trace.LogEnter("TasklistManager", "AddTask");
        lock (m_containerLock)
        {
            // A new id is given when the id is 0 or already in use. The rest of the task is left
            // as it is.
            if ((this.m_list.GetTask(task.TaskId) != null) || (task.TaskId == 0))
            {
                task.TaskId = this.GetNextTaskId();
            }
        }

        AddTask(task, true, true);
    }

    /// <summary>
    ///  Move the task to the queue so highest priority is applied.
    /// </summary>
    /// <param name="task"></param>
    internal void MoveTaskToHigherPriority(Task task)
    {
        Trace.LogEnter("TasklistManager", "MoveTaskToHigherPriority");
        lock (m_containerLock)
        {
            this.m_list.MoveTaskToHigherPriority(task);
        }

        // This raises the change only for the moved task, although its neighbour's Order changed
        // too. Both are saved.
        OnTaskChange(task);
    }

    /// <summary>
    ///  Move the task to the queue so lowest priority is applied.
    /// </summary>
    /// <param name="task"></param>
    internal void MoveTaskToLowerPriority(Task task)
    {
        Trace.LogEnter("TasklistManager", "MoveTaskToLowerPriority");
        lock (m_containerLock)
        {
            this.m_list.MoveTaskToLowerPriority(task);
        }

        OnTaskChange(task);
    }

    /// <summary>
    /// Gets the specified task.
    /// </summary>
    /// <param name="taskId">The ID of the task.</param>
    /// <returns>A copy of the requested task.</returns>
    internal Task GetCopyOfTask(long taskId)
    {
        Trace.LogEnter("TasklistManager", "GetCopyOfTask");
        // A clone is returned so callers cannot change the live entry. An unknown id throws
        // TaskNotFoundException.
        return GetTask(taskId).Clone();
    }

    /// <summary>
    /// Gets the specified task.
    /// </summary>
    /// <param name="taskId">The ID of the task.</param>
    /// <returns>The task reference requested .</returns>
    private Task GetTask(long taskId)
    {
        Trace.LogEnter("TasklistManager", "GetTask");
        Task task = this.m_list.GetTask(taskId);

        // A missing id throws instead of returning null. The first message uses the "en" resource
        // and the second the session language.
        if (task == null)
        {
            throw new TaskNotFoundException(string.Format(SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_NOT_FOUND_IT_MAY_BE_DELETED, "en"), taskId),
                                            string.Format(SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_NOT_FOUND_IT_MAY_BE_DELETED), taskId));
        }

        return task;
    }

    /// <summary>
    /// Schedules the specified task again.
    /// </summary>
    /// <param name="task">The task to schedule again.</param>
    internal void UpdateTask(Task task)
    {
        Trace.LogEnter("TasklistManager", "UpdateTask");

        // Validation errors are thrown back to the caller here, unlike AddTask, which disables the
        // task instead.
        this.CheckTask(task);

        lock (m_runningTaskLock)
        {
            lock (m_containerLock)
            {
                // Check if we are trying to update the running task.
                if ((this.m_runningTask != null) && (this.m_runningTask.TaskId == task.TaskId))
                {
                    // While the task runs, the caller's state is overwritten by the running state,
                    // and a Deleted mark wins. The queue and the schedule are not changed.
                    task.State = this.m_runningTask.State;

                    // Check if the task has been deleted while we were executing it.
                    Task containerTask = this.m_list.GetTask(this.m_runningTask.TaskId);
                    if ((containerTask != null) && (containerTask.State == TaskState.RunningAndPendingForDeletion))
                    {
                        task.State = TaskState.RunningAndPendingForDeletion;
                    }

                    this.m_list.UpdateTask(task);
                    OnTaskChange(task);
                }
                else
                {
                    Task oldTask = GetTask(task.TaskId);
                    // The task's position in the schedule is computed again only when the schedule
                    // itself changed.
                    if (!task.Schedule.Equals(oldTask.Schedule))
                    {
                        ScheduleTask(task, true, false);
                    }
                    else
                    {
                        ScheduleTask(task, false, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gets an empty task with an unique task ID.
    /// </summary>
    /// <returns>An empty task.</returns>
    internal Task GetEmptyTask()
    {
        Trace.LogEnter("TasklistManager", "GetEmptyTask");
        return new Task() { TaskId = GetNextTaskId() };
    }

    /// <summary>
    /// Calculates the next available unique TaskID.
    /// </summary>
    /// <returns>A guaranteed unique TaskID.</returns>
    private long GetNextTaskId()
    {
        Trace.LogEnter("TasklistManager", "GetNextTaskId");
        // The incremented value is read again without Interlocked, so two callers at the same time
        // can get the same id.
        System.Threading.Interlocked.Increment(ref this.m_maxTaskId);
        return this.m_maxTaskId;
    }

    /// <summary>
    /// Returns an array with all tasks.
    /// </summary>
    internal Task[] Tasks
    {
        get
        {
            return this.m_list.Tasks;
        }
    }

    /// <summary>
    /// TasklistManager instance.
    /// </summary>
    internal static TasklistManager I
    {
        get
        {
            return m_instance; 
        }
    }

    #endregion
}
