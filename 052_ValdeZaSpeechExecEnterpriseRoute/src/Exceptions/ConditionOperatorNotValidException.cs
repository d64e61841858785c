using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Thrown when a rule condition has an invalid operator
	/// </summary>
	public sealed class ConditionOperatorNotValidException : RuleException
	{
		/// <summary>
		/// Kept so handlers can report which condition held the invalid operator; may be null if
		/// one was passed in.
		/// </summary>
		private Condition m_condition;

		/// <summary>
		/// Internal constructors mean only this assembly can raise it; callers outside only catch
		/// and read Condition.
		/// </summary>
		internal ConditionOperatorNotValidException(Condition condition) :
			base("Condition operation is not valid!")
		{
			m_condition = condition;
		}

		internal ConditionOperatorNotValidException(Condition condition, string message) :
			base(message)
		{
			m_condition = condition;
		}

		/// <summary>
		/// Faulty condition
		/// </summary>
		public Condition Condition
		{
			get
			{
				return m_condition;
			}
		}
	}
}
