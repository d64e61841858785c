using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Thrown when the dictation property configuration XML is corrupt, missing or not loaded
	/// </summary>
	[Serializable]
	public sealed class InvalidDictPropXmlException : RouterException
	{
		public InvalidDictPropXmlException(string message, string localizedMessage) : base(message, localizedMessage) { }

		public InvalidDictPropXmlException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }

		private InvalidDictPropXmlException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
