/*
 * Records the name, result and any exception of a single check. StartTime and EndTime are settable
 * and stay at their default values until set.
 */
using System;

namespace SEESRServerCommon.Server.Helpers
{
    /// <summary>The outcome of one start-up check of the SR service.</summary>
    public class Precondition
    {
        public Precondition(string name, bool succeeded, Exception exception = null)
        {
            Name = name;
            Succeeded = succeeded;
            Exception = exception;
        }

        public string Name { get; }
        public bool Succeeded { get; }
        public Exception Exception { get; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
