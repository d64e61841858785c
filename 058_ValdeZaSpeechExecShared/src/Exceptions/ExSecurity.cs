/*
 * Reports a security failure with COR_E_SECURITY, the runtime's HRESULT for security exceptions,
 * which Init sets in every constructor. Two constructors also record the affected object as a
 * string in m_strObject. There is no property and no ToString override for it, so the standard
 * exception text does not include it.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Security failure.
	/// </summary>
	[ComVisible(false)]
	public class ExSecurity : ExecBaseException
	{
		//---------------------------------------------------------------------
		private string          m_strObject;
		//---------------------------------------------------------------------
		// construction

		public ExSecurity()
		: base("SecurityException")
		{
			this.Init();
		}

		public ExSecurity(string message)
		: base(message)
		{
			this.Init();
		}

		public ExSecurity(string message, Exception innerException)
		: base(message, innerException)
		{
			this.Init();
		}

		public ExSecurity(string message,   //!< [in] additional message
			String strObject                //!< [in] affected object
			)
		: base(message)
		{
			this.Init();
			m_strObject = strObject;
		}

		public ExSecurity(string message,   //!< [in] additional message
			string strObject,       //!< [in] affected object
			Exception innerException        //!< [in] inner exception
			)
		: base(message, innerException)
		{
			// The code comes from Init rather than from the inner exception, the same as in every
			// other constructor of this class.
			this.Init();
			m_strObject = strObject;
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.COR_E_SECURITY);
		}
	}
}
