namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    using System;


	//---------------------------------------------------------------------
	/// <summary>
	/// Invalid character in URI.
	/// </summary>
	public class ExURIInvalidChar : ExURIInvalidBase
	{
    	//---------------------------------------------------------------------
	    // member variables
        private char m_cFirstInvalidChar;
    	//---------------------------------------------------------------------
	    // construction
		public ExURIInvalidChar(string sURI, //!< [in] URI in which invalid char was found
			char cFirstInvalidChar,         //!< [in] First invalid char
			int iFirstInvalidCharPos        //!< [in] First invalid char position
			)
			:this(sURI, cFirstInvalidChar)
		{
			// The position is assigned after the chained constructors have run; it stays -1 when
			// no position is given.
			this.m_iFirstInvalidCharPos = iFirstInvalidCharPos;
		}

		/// <summary>
		/// This constructor supplies the standard message and passes it to the complete
		/// constructor.
		/// </summary>
		public ExURIInvalidChar(string sURI, //!< [in] URI in which invalid char was found
			char cFirstInvalidChar          //!< [in] First invalid char
			)
			:this("Invalid character in URI specification!",
			sURI, cFirstInvalidChar)
		{} // ExURIInvalidChar

		/// <summary>
		/// The value -1 means the position is unknown.
		/// </summary>
		private int m_iFirstInvalidCharPos = -1;

		// complete constructor
		public ExURIInvalidChar(string sExceptionMessage, //!< [in] Exception message
			string			sURI,					    //!< [in] URI in which invalid char was found
			char			cFirstInvalidChar			//!< [in] First invalid char
			)
			: base (sExceptionMessage, sURI)
		{
			this.m_cFirstInvalidChar = cFirstInvalidChar;
		} // ExURIInvalidChar
	}
}
