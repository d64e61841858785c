using System;

namespace ValdeZa.SpeechExec.Shared.Exceptions {
	/// <summary>
	/// Exception to be used if the hostname could not be determined (if another in the exception hierarchy does not really fit).
	/// </summary>
	public class ExURIHostnameCannotBeDetermined: ExURIInvalidBase {
		/// <summary>
		/// Constructs an exception with detailed message.
		/// </summary>
		/// <param name="sURI">URI that produced the exception.</param>
		/// <param name="sExceptionMessage">Exception message.</param>
		public ExURIHostnameCannotBeDetermined( string sExceptionMessage, string sURI ) : base( sExceptionMessage, sURI ) {}

		/// <summary>
		/// Constructs an exception with detailed message.
		/// </summary>
		/// <param name="sURI">URI that produced the exception.</param>
		public ExURIHostnameCannotBeDetermined( string sURI) : this( "The hostname could not be determined!", sURI ) {}
	}
}
