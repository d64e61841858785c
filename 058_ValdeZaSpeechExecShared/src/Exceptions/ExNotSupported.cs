/*
 * Signals an unsupported operation, tagging every instance with COR_E_NOTSUPPORTED, the runtime's
 * own HRESULT for not-supported errors. Init sets it after the base constructor runs, and an inner
 * exception's code is never carried over.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Operation not supported.
	/// </summary>
	[ComVisible(false)]
	public class ExNotSupported : ExecBaseException
	{
		//---------------------------------------------------------------------
		// construction

		public ExNotSupported()
		: base("NotSupportedException")
		{
			this.Init();
		}

		public ExNotSupported(string message)
		: base(message)
		{
			this.Init();
		}

		public ExNotSupported(string message, Exception innerException)
		: base(message, innerException)
		{
			this.Init();
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.COR_E_NOTSUPPORTED);
		}
	}
}
