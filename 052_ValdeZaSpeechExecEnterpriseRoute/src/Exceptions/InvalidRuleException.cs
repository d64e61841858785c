using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Thrown when invalid rule is encountered
	/// </summary>
	public sealed class InvalidRuleException : RuleException
	{
		/// <summary>
		/// Only code in this assembly can construct it; the message is the only detail it carries.
		/// </summary>
		internal InvalidRuleException(string message) : 
			base(message)
		{
			Trace.LogEnter("InvalidRuleException", "InvalidRuleException");
		}
	}
}
