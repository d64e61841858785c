using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Thrown when invalid schedule is encountered
	/// </summary>
	public sealed class InvalidScheduleException : ScheduleException
	{
		/// <summary>
		/// Only code in this assembly can construct it; the message is the only detail it carries.
		/// </summary>
		internal InvalidScheduleException(string message) : 
			base(message)
		{
			Trace.LogEnter("InvalidScheduleException", "InvalidScheduleException");
        }
    }
}
