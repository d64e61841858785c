namespace ValdeZa.SpeechExec.UICommon.Controls.Scheduling
{
    using System;
    using System.Runtime.InteropServices;

    using ValdeZa.SpeechExec.Common.Utility;

    /// <summary>
    /// Scheduling scheme
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class Schedule
    {
        /// <summary>
        /// This is a temporary value used to hold last execution date time. This is temporarily not persisted on file.
        /// </summary>
        [NonSerialized]
        private DateTime _lastExecutionTime;

        /// <summary>
        /// Initializes a new instance of the Schedule class. 
        /// </summary>
        public Schedule()
        {
            this.Recurrence = 1;
            // Date drops the time of day, so the default start is midnight today.
            this.StartTime = DateTime.Now.Date;
            // MinValue means the schedule has never run. The backing field is not serialized, so
            // after deserialization it also reads as MinValue, which is default(DateTime).
            this.LastExecutionTime = DateTime.MinValue;
        }

        /// <summary>
        /// Gets or sets recurrence interval
        /// 0 = No Recurrence
        /// 1 = Every Day
        /// 2 = Every Other Day
        /// 3 = Every Third Day
        /// etc
        /// </summary>
        public int Recurrence { get; set; }

        /// <summary>
        /// Gets or sets selected weekdays
        /// </summary>
        public DayOfWeek[] SelectedDays { get; set; }

        /// <summary>
        /// Gets or sets start time. It contains both date and time.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets last execution date time
        /// </summary>
        public DateTime LastExecutionTime
        {
            get
            {
                return this._lastExecutionTime;
            }
            
            set
            {
                this._lastExecutionTime = value;
            }
        }

        /// <summary>
        /// Gets or sets ScheduleCreationDateTime
        /// </summary>
        public DateTime ScheduleCreationDateTime { get; set; }

        /// <summary>
        /// Gets next execution date time
        /// </summary>
        /// <param name="currentDateTime">Current date time as reference</param>
        /// <returns>Date time when to execute next</returns>
        public DateTime GetNextExecutionDateTime(DateTime currentDateTime)
        {
            Trace.LogEnter("Schedule", "GetNextExecutionDateTime");
            // The result also depends on LastExecutionTime and ScheduleCreationDateTime, so two
            // schedules that are equal under == can return different next times.
            return ScheduleHelper.GetNextExecutionDateTime(this.ScheduleCreationDateTime, this.LastExecutionTime, currentDateTime, this.SelectedDays, this.StartTime, this.Recurrence);
        }

        /// <summary>
        /// Check whether two schedule objects are equal
        /// </summary>
        /// <param name="a">First schedule object</param>
        /// <param name="b">Second schedule object</param>
        /// <returns>True if both are equals</returns>
        public static bool operator ==(Schedule a, Schedule b)
        {
            // object.Equals is used instead of == null, because == here would call this operator
            // again and recurse without end.
            if (object.Equals(a, null) && object.Equals(b, null))
            {
                return true;
            }

            // Only Recurrence, SelectedDays and StartTime are compared. LastExecutionTime and
            // ScheduleCreationDateTime are ignored, so two schedules with the same timing are
            // equal even if they ran at different times.
            return !object.Equals(a, null) && !object.Equals(b, null) && a.Recurrence == b.Recurrence && CollectionHelper.AreListsEquivalent(a.SelectedDays, b.SelectedDays) && a.StartTime == b.StartTime;
        }

        /// <summary>
        /// Check whether two schedule objects are not equal
        /// </summary>
        /// <param name="a">First schedule object</param>
        /// <param name="b">Second schedule object</param>
        /// <returns>True if both are not equal</returns>
        public static bool operator !=(Schedule a, Schedule b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Check whether the specified schedule object is equal
        /// </summary>
        /// <param name="obj">In instance of schedule object</param>
        /// <returns>True if both are equal</returns>
        public override bool Equals(object obj)
        {
            // A non-Schedule argument becomes null, and since this instance is not null the
            // comparison returns false.
            return this == obj as Schedule;
        }

        /// <summary>
        /// Returns the hash code
        /// </summary>
        /// <returns>Hash Code</returns>
        public override int GetHashCode()
        {
            return this.Recurrence.GetHashCode() ^ this.StartTime.GetHashCode();
        }
    }
}
