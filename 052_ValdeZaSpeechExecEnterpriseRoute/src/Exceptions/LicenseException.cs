using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Thrown when the Workflow Manager has no valid licence for the requested operation
	/// </summary>
	[Serializable]
	public sealed class LicenseException : RouterException
	{
		public LicenseException(string message, string localizedMessage) : base(message, localizedMessage) { }

		private LicenseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
