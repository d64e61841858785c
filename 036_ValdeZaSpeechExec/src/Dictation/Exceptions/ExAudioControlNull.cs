/*
 * Exception carrying the caller's message and one fixed _HResults error code, which Init sets
 * right after the base constructor.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Dictation.Exceptions
{
	[ComVisible( false )]
	public class ExAudioControlNull : ExecBaseException
	{
		public ExAudioControlNull(string message)
			: base(message )
		{
			Init();
		}

		private void Init()
		{
			SetErrorCode( unchecked( (_HResults)(-2147208935) ) );
		}
	}
}
