/*
 * Exception raised when a SpeechExec Enterprise root directory or one of its elements fails
 * validation. It carries both a plain message and a localized message to its
 * SpeechExecLocalizedException base.
 */
using System;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// SEERootDirValidationException is the exception class for errors in the validation of a SpeechExec directory structure.
	/// </summary>
	public class SEERootDirValidationException : SpeechExecLocalizedException
	{
		/// <summary>
		/// Initializes a new instance of the SEERootDirValidationException class using both a error message string and
		/// a localized error message.
		/// <param name="message">Error message string</param>
		/// <param name="localizedMessage">Localized error message string</param>
		/// </summary>
		public SEERootDirValidationException(String message, String localizedMessage) : base(message, localizedMessage)
		{
			Trace.LogEnter("SEERootDirValidationException", "SEERootDirValidationException", "{0}, {1}", message, localizedMessage);
		}  // SEERootDirValidationException



        /// <summary>
        /// Wraps an underlying error, such as an IOException from an unreachable network path,
        /// keeping it as the inner exception alongside both messages.
        /// </summary>
        public SEERootDirValidationException(String message, String localizedMessage, Exception innerException) : base(message, localizedMessage, innerException)
		{
            Trace.LogEnter("SEERootDirValidationException", "SEERootDirValidationException", "{0}, {1}", message, localizedMessage);
		}  // SEERootDirValidationException
	}  // class SEERootDirValidationException
}  // namespace ValdeZa.SpeechExec.Common.Utility
