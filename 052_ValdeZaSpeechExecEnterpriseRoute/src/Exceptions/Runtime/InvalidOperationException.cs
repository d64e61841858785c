using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.Runtime
{
	/// <summary>
	/// Thrown when an operation is not allowed in the server's current state (for example while the executor runs)
	/// </summary>
	[Serializable]
	public sealed class InvalidOperationException : RouterException
	{
		public InvalidOperationException(string message, string localizedMessage) : base(message, localizedMessage) { }

		public InvalidOperationException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }

		private InvalidOperationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
