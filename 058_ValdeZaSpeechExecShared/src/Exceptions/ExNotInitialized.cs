/*
 * Signals use of something that was not initialized. Each of the three constructors sets the code
 * SPX_E_NOT_INITIALIZED through Init, so any code carried by an inner exception is ignored. Apart
 * from that code, the class adds nothing to ExecBaseException.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Not initialized.
	/// </summary>
	[ComVisible(false)]
	public class ExNotInitialized : ExecBaseException
	{
		//---------------------------------------------------------------------
		// construction

		public ExNotInitialized()
		: base("NotInitializedException")
		{
			this.Init();
		}

		public ExNotInitialized(string message)
		: base(message)
		{
			this.Init();
		}

		public ExNotInitialized(string message, Exception innerException)
		: base(message, innerException)
		{
			this.Init();
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_NOT_INITIALIZED);
		}
	}
}
