/* ***************************************
	Function: Already a Custom Button with the same Order
*************************************************************/
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Dictation.Exceptions
{
	/// <summary>
	/// Takes the caller's message unchanged; Init then stores one fixed _HResults code, distinct
	/// from those of the other Ex* exceptions here, so the code as well as the type identifies the
	/// failure.
	/// </summary>
	[ComVisible( false )]
	public class ExCustomButtonAlreadyExists : ExecBaseException
	{
		public ExCustomButtonAlreadyExists(string message)
			: base(message )
		{
			Init();
		}

		private void Init()
		{
			SetErrorCode( unchecked( (_HResults)(-2147208934) ) );
		}
	}
}
