/* ***********************************
	Function: No Sound File
********************************/
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Dictation.Exceptions
{
	/// <summary>
	/// Same pattern as the other Ex* exceptions: the message is unchanged, and Init, called from
	/// the constructor, stores one fixed _HResults code through the base SetErrorCode.
	/// </summary>
	[ComVisible( false )]
	public class ExNoSoundFile : ExecBaseException
	{
		public ExNoSoundFile(string message)
			: base(message )
		{
			Init();
		}

		private void Init()
		{
			SetErrorCode( unchecked( (_HResults)(-2147208932) ) );
		}
	}
}
