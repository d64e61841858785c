using System;

namespace ValdeZa.SpeechExec.Shared.Exceptions {
	/// <summary>
	/// Basic exception for invalid URI exceptions.
	/// </summary>
	public class ExURIInvalidBase: ExURIBaseException {
		/// <summary>
		/// Constructs an exception with specified message and URI.
		/// </summary>
		/// <param name="sURI">URI that produced the exception.</param>
		/// <param name="sExceptionMessage">Exception message.</param>
		public ExURIInvalidBase( string sExceptionMessage, string sURI) : base( sExceptionMessage, sURI) {}

		/// <summary>
		/// Constructs an exception with the given URI.
		/// </summary>
		public ExURIInvalidBase( string sURI ) : this( "Invalid URI specification!", sURI ) {}	
	}
}
