namespace ValdeZa.SpeechExec.Enterprise.Router.TaskManagement.Containers;

using System;
using System.Collections.Generic;
using System.Linq;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

/// <summary>
/// Contains all tasks ordered in the viewing order.
/// </summary>
internal sealed class OrderedTaskList
{
    #region Private Members

    /// <summary>
    /// The key is Order, from 1 to Count with no gaps, which ReSyncOrderNumbers keeps. It sorts
    /// tasks by user priority.
    /// </summary>
    private SortedList<int, Task> m_list;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="OrderedTaskList"/> class.
    /// </summary>
    internal OrderedTaskList()
    {
        Trace.LogEnter("OrderedTaskList", "OrderedTaskList");
        this.m_list = new SortedList<int, Task>();
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Erases all TaskEntries.
    /// </summary>
    internal void Clear()
    {
        Trace.LogEnter("OrderedTaskList", "Clear");
        lock (this)
        {
            this.m_list.Clear();
        }
    }

    /// <summary>
    /// Swaps priorities with previous Task
    /// </summary>
    /// <param name="task"></param>
    internal void MoveTaskToHigherPriority(Task task)
    {
        Trace.LogEnter("OrderedTaskList", "MoveTaskToHigherPriority");
        lock (this)
        {
            Task taskToMove = GetTask(task.TaskId);
            int idx = this.m_list.IndexOfKey(taskToMove.Order);

            // For an unknown task GetTask returns null and taskToMove.Order throws
            // NullReferenceException.
            if ((idx == 0) || (this.m_list.Count == 1))
            {
                // Already highest priority.
                return;
            }

            int currentIdx = this.m_list.Keys[idx];
            int higherIdx = this.m_list.Keys[idx - 1];

            Task higherTask = this.m_list[higherIdx];

            // Swap
            this.m_list[higherIdx] = taskToMove;
            this.m_list[currentIdx] = higherTask;
            ReSyncOrderNumbers();
        }
    }

    /// <summary>
    /// Swaps priorities with next Task
    /// </summary>
    /// <param name="task"></param>
    internal void MoveTaskToLowerPriority( Task task )
    {
        Trace.LogEnter("OrderedTaskList", "MoveTaskToLowerPriority");
        lock (this)
        {
            Task taskToMove = GetTask(task.TaskId);
            int idx = this.m_list.IndexOfKey(taskToMove.Order);

            if ((idx == (this.m_list.Count - 1)) || (this.m_list.Count == 1))
            {
                // Already lowest priority.
                return;
            }

            int currentIdx = this.m_list.Keys[idx];
            int lowerIdx = this.m_list.Keys[idx + 1];

            Task lowerTask = this.m_list[lowerIdx];

            // Swap
            this.m_list[lowerIdx] = taskToMove;
            this.m_list[currentIdx] = lowerTask;
            ReSyncOrderNumbers();
        }
    }

    /// <summary>
    /// Updates the specified task in the containers.
    /// </summary>
    /// <param name="task">The task to update.</param>
    internal void UpdateTask(Task task)
    {
        Trace.LogEnter("OrderedTaskList", "UpdateTask");
        lock (this)
        {
            // If the dictionary contains the Key, but not the TaskID, something is wrong.
            if (this.m_list.ContainsKey(task.Order))
            {
                if (this.m_list[task.Order].TaskId != task.TaskId)
                {
                    throw new TaskAlreadyExistsException(SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ORDER_NUMBER, "en"),
                                                         SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ORDER_NUMBER));
                }
                this.m_list[task.Order] = task;
            }
            else
            {
                // Locate the old task object, to remove it.
                RemoveTask(task);

                // Add the "new" task object.
                AddTask(task);
            }

        }
    }

    /// <summary>
    /// Gets the specified task.
    /// </summary>
    /// <param name="taskId">The id of the task.</param>
    /// <returns>The first task found with the specified id, else <code>null</code>.</returns>
    internal Task GetTask(long taskId)
    {
        Trace.LogEnter("OrderedTaskList", "GetTask");
        lock (this)
        {
            // Lookup is a linear scan by TaskId. It returns null when there is no match.
            return this.m_list?.Values?.FirstOrDefault(x => x.TaskId == taskId);
        }
    }

    /// <summary>
    /// Removes the specified task.
    /// </summary>
    /// <param name="task">The task to remove.</param>
    internal void RemoveTask(Task task)
    {
        Trace.LogEnter("OrderedTaskList", "RemoveTask");
        lock (this)
        {
            // We are locating the task on TaskID.
            foreach (var t in m_list.Values)
            {
                if (t.TaskId == task.TaskId)
                {
                    // Found the old task object, lets remove it
                    int idx = m_list.IndexOfValue(t);
                    m_list.RemoveAt(idx);
                    break;
                }
            }
            // Order numbers are made gapless again even when nothing was removed. For example,
            // removing Order 2 of {1,2,3} turns 3 into 2.
            ReSyncOrderNumbers();
        }
    }

    /// <summary>
    /// The Ordernumber are resync after a removal or movement in the list.
    /// </summary>
    private void ReSyncOrderNumbers()
    {
        Trace.LogEnter("OrderedTaskList", "ReSyncOrderNumbers");
        int orderIdx = 1;

        // Order values are written into the shared task objects, so the copies in TaskQueue see
        // the new order.
        List<Task> tempList = new List<Task>();

        foreach (var t in this.m_list.Values)
        {
            t.Order = orderIdx;
            orderIdx += 1;
            // We are using a temporary list, to work around the "Cannot modify in enumaration" exception.
            tempList.Add(t);
        }

        this.m_list.Clear();

        foreach (Task t in tempList)
        {
            m_list.Add(t.Order, t);
        }
    }

    /// <summary>
    /// Adds the specified task.
    /// </summary>
    /// <param name="task">The task to add.</param>
    internal void AddTask(Task task)
    {
        Trace.LogEnter("OrderedTaskList", "AddTask");
        lock (this)
        {
            // Checking for existence by looking up TaskID.
            if (m_list.Values.Any(x => x.TaskId == task.TaskId))
            {
                throw new TaskAlreadyExistsException(string.Format(SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ID, "en"), task.TaskId),
                                                     string.Format(SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ID), task.TaskId));
            }

            // This relies on the keys being gapless from 1 to Count, so Count+1 is a free key.
            int orderIdx = this.m_list.Values.Count + 1;
            task.Order = orderIdx;

            this.m_list.Add(orderIdx, task);
        }
    }

    /// <summary>
    /// Gets the sorted array of TaskEntries
    /// </summary>
    internal Task[] Tasks
    {
        get
        {
            lock (this)
            {
                Task[] entries = new Task[this.m_list.Values.Count];
                this.m_list.Values.CopyTo(entries, 0);

                Task[] copyOfTasks = new Task[entries.Length];

                for (int i = 0; i < copyOfTasks.Length; i++)
                {
                    // Callers get clones in priority order, so changing them leaves the list
                    // unchanged.
                    copyOfTasks[i] = entries[i].Clone();
                }

                return copyOfTasks;
            }
        }
    }

    #endregion
}
