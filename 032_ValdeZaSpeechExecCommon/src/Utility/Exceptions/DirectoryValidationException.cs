using System;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Common.Utility.Exceptions
{
	/// <summary>
	/// A path that cannot be used as a folder, with a text for the user.
	/// </summary>
	public class DirectoryValidationException : SpeechExecLocalizedException
	{
		public DirectoryValidationException(string message, string localizedMessage, Exception innerException)
			: base(message, localizedMessage, innerException)
		{
			Trace.LogEnter("DirectoryValidationException", "DirectoryValidationException", "{0}, {1}", message, localizedMessage);
		}
	}
}
