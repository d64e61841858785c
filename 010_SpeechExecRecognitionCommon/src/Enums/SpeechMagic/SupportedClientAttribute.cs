using System;

namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	/// <summary>
	/// Marks a functionality as open to one client; it may stand more than once on a member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SupportedClientAttribute : Attribute
	{
		public SupportedClientAttribute(SupportedClientType client)
		{
			this.Client = client;
		}

		public SupportedClientType Client { get; private set; }
	}
}
