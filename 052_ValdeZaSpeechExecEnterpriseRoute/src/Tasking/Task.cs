/*
 * Represents a routing task that combines an action, a rule and a schedule with its order, state,
 * comment and error flag. A new task starts Stopped with an empty rule and a fresh schedule, so
 * Clone and Validate find those parts present. Validate checks action, rule and schedule in that
 * order and throws a typed exception at the first part that is missing or invalid. Clone builds a
 * deep copy, while CopyWithRule and CopyWithSchedule replace parts of this same instance with
 * clones of what they are given. Tasks sort by Order through IComparable.
 */
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling;
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking
{
    [Serializable]
    public class Task : ITask, IComparable
    {
        private long m_taskId;
        private int m_orderId;
        private Operation.Action m_action;
        private ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules.Rule m_rule;
        private bool m_enabled;
        private string m_comment;
        private TaskState m_state;
        private ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Schedule m_schedule;
        private bool m_errorOccured;

        public Task()
        {
            Trace.LogEnter("Task", "Task");
            Rule = new Rules.Rule(); //we have to do it in the constructor because otherwise the clone method will fail.
            m_schedule = new Scheduling.Schedule();
            m_state = TaskState.Stopped;
        }

        /// <summary>
        /// Runs the default constructor first, then replaces its rule and schedule with the given
        /// objects as they are, without cloning.
        /// </summary>
        internal Task(Rule rule, Scheduling.Schedule schedule)
            : this()
        {
            Trace.LogEnter("Task", "Task");
            m_rule = rule;
            m_schedule = schedule;
        }

        public override string ToString()
        {
            return Schedule.NextScheduledDateTime.ToString() + " - " + State.ToString() + " - " + Action.ActionType.ToString();
        }

        public Task Clone()
        {
            Trace.LogEnter("Task", "Clone");
            // Rule and schedule are cloned before they reach the internal constructor, so the copy
            // shares neither with this task.
            var task = new Task(m_rule.Clone(), m_schedule.Clone());
            // The action may still be null before Validate; the copy then has no action either.
            task.Action = m_action?.Clone();
            task.Comment = m_comment;
            task.Enabled = m_enabled;
            task.Order = m_orderId;
            task.State = m_state;
            task.TaskId = m_taskId;
            task.ErrorOccured = m_errorOccured;
            // Strings are immutable, so sharing the JSON text is enough for a deep copy.
            task.TaskExtraAsJSON = this.TaskExtraAsJSON;
            return task;
        }

        public string TaskExtraAsJSON { get; set; }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        public int Order
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }

        public TaskState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public long TaskId
        {
            get { return m_taskId; }
            set { m_taskId = value; }
        }

        /// <summary>
        /// Exposed only as ISchedule and without a setter; CopyWithSchedule is the way to replace
        /// it.
        /// </summary>
        public ISchedule Schedule
        {
            get { return m_schedule; }
        }

        public Rule Rule
        {
            get { return m_rule; }
            private set { m_rule = value; }
        }

        public Operation.Action Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        /// <summary>
        /// Returns true or throws; a rule or schedule whose own Validate returns false raises
        /// InvalidRuleException or InvalidScheduleException.
        /// </summary>
        public bool Validate()
        {
            Trace.LogEnter("Task", "Validate");

            if (m_action == null)
            {
                throw new InvalidTaskException("No Action assigned to the Task.");
            }

            if (m_rule == null)
            {
                throw new InvalidTaskException("No Rule assigned to the Task.");
            }
            else
            {
                if (!m_rule.Validate())
                {
                    throw new InvalidRuleException("Rule is invalid.");
                }
            }

            if (m_schedule == null)
            {
                throw new InvalidTaskException("No Schedule assigned to the Task.");
            }
            else
            {
                if (!m_schedule.Validate())
                {
                    throw new InvalidScheduleException("Schedule is invalid.");
                }
            }

            return true;
        }

        public bool ErrorOccured
        {
            get { return m_errorOccured; }
            set { m_errorOccured = value; }
        }

        public bool AlreadyExecuted
        {
            // True once a last run time has been recorded, because a new schedule keeps MinValue
            // until then.
            get { return (Schedule.LastExecutionDateTime != DateTime.MinValue); }
        }

        /// <summary>
        /// Compares only Order, e.g. Order 2 against 5 gives -1 and 5 against 5 gives 0, whatever
        /// the task ids.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            var tmpTask = obj as Task;

            if (Order < tmpTask.Order)
            {
                return -1;
            }

            if (Order == tmpTask.Order)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Changes this task rather than a copy and returns it for chaining; the rule is cloned, so
        /// later changes to the argument do not reach the task.
        /// </summary>
        public Task CopyWithRule(Rule rule)
        {
            Rule = rule.Clone();
            return this;
        }

        public Task CopyWithSchedule(Schedule schedule)
        {
            // A null schedule keeps the current one; any other schedule is cloned in.
            m_schedule = schedule?.Clone() ?? m_schedule;
            return this;
        }
    }
}
