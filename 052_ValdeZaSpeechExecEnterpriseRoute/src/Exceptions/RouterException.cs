using System;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Base for all Workflow Manager exceptions; serializable, so it reaches the remoting client
	/// with its localized message.
	/// </summary>
	[Serializable]
	public abstract class RouterException : SpeechExecLocalizedException
	{
		/// <summary>
		/// Without a message the exception reports its type name.
		/// </summary>
		protected RouterException() : base((string)null) { }

		public RouterException(string message) : base(message) { }

		public RouterException(string message, Exception innerException) : base(message, innerException) { }

		public RouterException(string message, string localizedMessage) : base(message, localizedMessage) { }

		public RouterException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }

		protected RouterException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
