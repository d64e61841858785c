/*
 * Root of the dongle exception hierarchy: it keeps an English message in Exception.Message and a
 * separate localized text for display. Constructors are internal, so only this assembly creates
 * instances, while LocalizedMessage stays writable.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
	/// <summary>
	/// Base exception for Smart Key Licensing Library Managed wrapper
	/// </summary>
    [Guid("7B863BA6-0210-4e58-984B-4C802331CE56")]
	public class DongleBaseException : ApplicationException
	{
		#region Private member field

		private string m_strLocalizedMessage = "";

		#endregion

		#region Construction

		internal DongleBaseException( string message, string localizedMessage ): base(message) 
		{
			m_strLocalizedMessage = localizedMessage;
		}

		#endregion

		#region Public properties

		public string LocalizedMessage 
		{
			get{ return m_strLocalizedMessage; }
			set{ m_strLocalizedMessage = value;}
		}

		#endregion
	}
}
