using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Base for all schedule exceptions
	/// </summary>
	public abstract class ScheduleException : RouterException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ScheduleException() : 
			base(typeof(TaskException).ToString())
		{
			// The parameterless form uses the TaskException type name as its message, as
			// RuleException does.
			Trace.LogEnter("ScheduleException", "ScheduleException");
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ScheduleException(string message) :
			base(message)
		{
			Trace.LogEnter("ScheduleException", "ScheduleException", "{0}", new object[] { message });
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ScheduleException(string message, Exception inner) :
			base(message, inner)
		{
			// Keeps the inner exception so the original failure stays reachable from handlers.
			Trace.LogEnter("ScheduleException", "ScheduleException", "{0}", new object[] { message });
		}
    }
}
