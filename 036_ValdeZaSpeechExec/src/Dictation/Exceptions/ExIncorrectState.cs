/* *************************************
	Function: Incorrect State Message
***********************************/
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Dictation.Exceptions
{
	/// <summary>
	/// Passes the caller's message through unchanged; Init then assigns this type's own fixed
	/// _HResults code, so the code, not only the type, identifies the failure.
	/// </summary>
	[ComVisible( false )]
	public class ExIncorrectState : ExecBaseException
	{
		public ExIncorrectState(string message)
			: base(message )
		{
			Init();
		}

		private void Init()
		{
			SetErrorCode( unchecked( (_HResults)(-2147218942) ) );
		}
	}
}
