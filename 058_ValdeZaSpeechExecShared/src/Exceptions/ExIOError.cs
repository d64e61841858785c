/*
 * Wraps an I/O failure as an ExecBaseException that carries an HRESULT-style error code and, in
 * two of its constructors, the affected file name. Every constructor ends in one of the two Init
 * overloads. Without an inner exception, the code is always
 * OS_E_FILE_BEING_USED_BY_OTHER_PROCESS_1. With an inner exception, the code may instead be taken
 * over from it.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	///  Error == GetLastError imported from thrid-party DLL!
	/// </summary>
	[ComVisible(false)]
	public class ExIOError : ExecBaseException
	{
		//---------------------------------------------------------------------
        private string          m_strFileName;
		//---------------------------------------------------------------------
		// construction

			public ExIOError()
				: base("ExIOError")
			{
				this.Init();
			}

			public ExIOError(string message)
				: base(message)
			{
				this.Init();
			}

			public ExIOError(string message, Exception innerException)
				: base(message, innerException)
			{
				this.Init(innerException);
			}

			public ExIOError(string message,        //!< [in]     additional message
				string fileName                 //!< [in]     file name
				) : base(message)
			{
				this.Init();
				this.m_strFileName = fileName;
			}

			public ExIOError(string message,        //!< [in]     additional message
				string fileName,                //!< [in]     file name
				Exception innerException        //!< [in]     inner exception
				) : base(message, innerException)
			{
				this.Init(innerException);
				this.m_strFileName = fileName;
			}

			private void Init()
			{
				this.SetErrorCode(_HResults.OS_E_FILE_BEING_USED_BY_OTHER_PROCESS_1);
			}

			/// <summary>
			/// If the inner exception is itself an ExecBaseException, Marshal.GetHRForException
			/// reads back its HResult, and that value is reused, so a wrapped code survives. Any
			/// other inner exception, and also null (null is never "is ExecBaseException"), falls
			/// back to the default code.
			/// </summary>
			private void Init(Exception innerException)
			{
				if (innerException is ExecBaseException)
				{
					SetErrorCode((_HResults)System.Runtime.InteropServices.Marshal.GetHRForException(innerException));
				}
				else
				{
					this.Init();
				}
			}

	}
}
