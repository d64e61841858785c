using System;

namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	/// <summary>
	/// Marks a vocal command with the session type it may be used in.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SupportedSessionTypeAttribute : Attribute
	{
		public SupportedSessionTypeAttribute(SessionType sessionType)
		{
			this.SessionType = sessionType;
		}

		public SessionType SessionType { get; private set; }
	}
}
