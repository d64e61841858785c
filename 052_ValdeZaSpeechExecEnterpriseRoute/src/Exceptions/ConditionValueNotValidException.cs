using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Thrown when a rule condition has an invalid value
	/// </summary>
	public sealed class ConditionValueNotValidException : RuleException
	{
		/// <summary>
		/// Kept so handlers can report which condition held the invalid value; may be null if one
		/// was passed in.
		/// </summary>
		private Condition m_condition;

		internal ConditionValueNotValidException(Condition condition) :
			base("Condition value is not valid!")
		{
			m_condition = condition;
		}

		internal ConditionValueNotValidException(Condition condition, string message) :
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
