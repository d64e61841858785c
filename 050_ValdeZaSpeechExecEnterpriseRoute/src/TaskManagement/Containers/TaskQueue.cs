namespace ValdeZa.SpeechExec.Enterprise.Router.TaskManagement.Containers;

using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

/// <summary>
/// TaskQueue
/// </summary>
internal sealed class TaskQueue
{
    #region Private Members

    /// <summary>
    /// The key is NextScheduledDateTime and each list holds the tasks due at that exact time. An
    /// empty list is removed, and Peek and Dequeue rely on that.
    /// </summary>
    private SortedList<DateTime, List<Task>> m_queue;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="TaskQueue"/> class.
    /// </summary>
    internal TaskQueue()
    {
        Trace.LogEnter("TaskQueue", "TaskQueue");
        this.m_queue = new SortedList<DateTime, List<Task>>();
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Clear the container of all Schedule-Task Tasks.
    /// </summary>
    internal void Clear()
    {
        Trace.LogEnter("TaskQueue", "Clear");
        lock (this)
        {
            this.m_queue.Clear();
        }
    }

    /// <summary>
    /// Peek on the queue to see if it's time to pull out the next task.
    /// </summary>
    /// <returns>The first schedule or <code>null</code></returns>
    internal Task Peek()
    {
        Trace.LogEnter("TaskQueue", "Peek");
        lock (this)
        {
            if (this.m_queue.Count > 0)
            {
                List<Task> list = this.m_queue.Values[0];
                // Sort (priority wise) on Order.
                list.Sort();

                if (list != null)
                {
                    return list[0];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Removes the task first in line and return it.
    /// </summary>
    /// <returns>The dequeued Task or <code>null</code>.</returns>
    internal Task Dequeue()
    {
        Trace.LogEnter("TaskQueue", "Dequeue");
        lock (this)
        {
            if (this.m_queue.Count > 0)
            {
                List<Task> list = this.m_queue.Values[0];
                // Sort (priority wise) on Order.
                list.Sort();

                if (list != null)
                {
                    Task task = list[0];

                    // Remove the item from the list.
                    list.RemoveAt(0);

                    // Clean up if the list is empty.
                    if (list.Count == 0)
                    {
                        // Remove the item from the queue.
                        this.m_queue.RemoveAt(0);
                    }

                    return task;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Change a Tasks scheduled order.
    /// </summary>
    /// <param name="task">The specified new Task.</param>
    internal void ApplyTask(Task task)
    {
        Trace.LogEnter("TaskQueue", "ApplyTask");
        lock (this)
        {
            // If the task already exists then we want to remove it.
            this.RemoveTask(task);
            // Add the task.
            this.AddTask(task);
        }
    }

    /// <summary>
    /// Removes the specified task.
    /// </summary>
    /// <param name="task">The task to remove.</param>
    internal void RemoveTask(Task task)
    {
        Trace.LogEnter("TaskQueue", "RemoveTask");
        lock (this)
        {
            // Locate the correct task.
            foreach (List<Task> list in this.m_queue.Values)
            {
                // Locate the correct task.
                foreach (Task t in list)
                {
                    if (t.TaskId == task.TaskId)
                    {
                        list.Remove(t);

                        if (list.Count == 0)
                        {
                            // Task-list cannot be empty, otherwise remove it.
                            int idx = this.m_queue.IndexOfValue(list);
                            this.m_queue.RemoveAt(idx);
                        }

                        // Returning right after Remove avoids going on with the loop over the
                        // changed collections.
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The caller must hold the lock on this queue. Both the key and the list placement use the
    /// current NextScheduledDateTime.
    /// </summary>
    private void AddTask(Task task)
    {
        Trace.LogEnter("TaskQueue", "AddTask");
        // Key, indicate time.
        // If there is a task in the list then add the entry to the value.
        if (!this.m_queue.ContainsKey(task.Schedule.NextScheduledDateTime))
        {   // Otherwise create a new list and add the value to it
            List<Task> list = new List<Task>();
            this.m_queue.Add(task.Schedule.NextScheduledDateTime, list);
        }

        this.m_queue[task.Schedule.NextScheduledDateTime].Add(task);
    }

    #endregion
}
