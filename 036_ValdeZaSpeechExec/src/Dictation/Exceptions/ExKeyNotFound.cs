/*
 * Exception that keeps the caller's message as is and tags itself with one fixed _HResults code
 * via Init.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Dictation.Exceptions
{
	[ComVisible( false )]
	public class ExKeyNotFound : ExecBaseException
	{
		public ExKeyNotFound(string message)
			: base(message )
		{
			Init();
		}

		private void Init()
		{
			SetErrorCode( unchecked( (_HResults)(-2147208933) ) );
		}
	}
}
