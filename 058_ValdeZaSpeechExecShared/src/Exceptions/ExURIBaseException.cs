using System;

namespace ValdeZa.SpeechExec.Shared.Exceptions {
	/// <summary>
	/// Basic exception class for URI-related exceptions.
	/// </summary>
	public class ExURIBaseException: ExecBaseException {
		/// <summary>
		/// Stays null when the message-only constructor is used, so Uri may return null. It is
		/// protected, so derived classes can still change it after construction.
		/// </summary>
		protected string m_sURI = null;

		/// <summary>
		/// Constructs an exception with a detailed message and the reference to an URI.
		/// </summary>
		/// <param name="sExceptionMessage">Exception message.</param>
		/// <param name="sURI">URI that produced the exception.</param>
		public ExURIBaseException( string sExceptionMessage, string sURI ) : base( sExceptionMessage ) {
			this.m_sURI = sURI;
		}

		/// <summary>
		/// Constructs an exception with a detailed message.
		/// </summary>
		/// <param name="sExceptionMessage">Exception message.</param>
		public ExURIBaseException( string sExceptionMessage ) : this( sExceptionMessage, null ) {}

		/// <summary>
		/// Returns the reference to the URI that produced the exception (if available).
		/// </summary>
		public string Uri {
			get {
				return m_sURI;
			}
		}
	}
}
