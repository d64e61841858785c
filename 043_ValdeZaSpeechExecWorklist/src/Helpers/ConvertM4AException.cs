/*
 * Exception for M4A-to-WAV conversion failures that carries a plain and a localized message; its
 * constructor logs entry and passes everything to the base.
 */
using System;

using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class ConvertM4AException : SpeechExecLocalizedException
	{
		internal ConvertM4AException(string message, string localizedMessage, Exception innerException)
			: base(message, localizedMessage, innerException)
		{
			Trace.LogEnter("ConvertM4AException", "ConvertM4AException");
		}
	}
}
