using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Base for all rule exceptions
	/// </summary>
	public abstract class RuleException : RouterException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RuleException() : 
			base(typeof(TaskException).ToString())
		{
			// The parameterless form uses the TaskException type name as its message, not a
			// rule-specific text.
			Trace.LogEnter("RuleException", "RuleException");
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public RuleException(string message) :
			base(message)
		{
			Trace.LogEnter("RuleException", "RuleException", "{0}", new object[] { message });
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public RuleException(string message, Exception inner) :
			base(message, inner)
		{
			// Keeps the inner exception so the original failure stays reachable from handlers.
			Trace.LogEnter("RuleException", "RuleException", "{0}", new object[] { message });
		}
	}
}
