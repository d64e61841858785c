/* *************************************
	Function: Encapsulate the Audio Control COM Exceptions 
***********************************/
using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechMagic.SmXAudioLib;

namespace ValdeZa.SpeechExec.Dictation.Exceptions
{
	/// <summary>
	/// Audio COM failure whose HRESULT is both appended to the message and stored as the error
	/// code.
	/// </summary>
	[ComVisible( false )]
	public class ExAudioComException : ExecBaseException
	{
		public ExAudioComException(string message, int hresult)
			: base(message + HResultToString( hresult ) )
		{
			Init( hresult );
		}

		public ExAudioComException(string message, int hresult, Exception innerException)
			: base(message + HResultToString( hresult ), innerException )
		{
			Init( hresult );
		}

		private void Init(int hresult)
		{
			SetErrorCode( (_HResults)hresult );
		}

		/// <summary>
		/// Static because it is called inside the base constructor argument, before the instance
		/// exists. A value naming a SmXAudioError member appends " (MemberName)"; an undefined
		/// value appends its decimal number.
		/// </summary>
		private static string HResultToString( int hresult )
		{
			var error = (SmXAudioError)hresult;

			return " (" + error + ")";
		}
	}
}
