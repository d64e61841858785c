using System;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Thrown when a rule condition names a dictation property that is not known
	/// </summary>
	public sealed class ConditionPropertyIdNotValidException : RuleException
	{
		private Condition m_condition;

		internal ConditionPropertyIdNotValidException(Condition condition) :
			base("Condition property identifier is not valid!")
		{
			m_condition = condition;
		}

		internal ConditionPropertyIdNotValidException(string message, Exception inner) :
			base(message, inner)
		{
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
