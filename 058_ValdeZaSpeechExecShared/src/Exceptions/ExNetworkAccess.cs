/*
 * Reports a failed network access with the code SPX_E_NETWORK_ACCESS_FAILED, which every
 * constructor sets through Init, whether or not it is given an inner exception. Two constructors
 * also store a path name in m_strPathName. This class has no property for that path and no
 * ToString override, so the path does not appear in the exception text.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Network not aveilable.
	/// </summary>
	[ComVisible(false)]
	public class ExNetworkAccess : ExecBaseException
	{
		//---------------------------------------------------------------------
		private string          m_strPathName;
		//---------------------------------------------------------------------
		// construction

		public ExNetworkAccess()
		: base("InvalidFileException")
		{
			this.Init();
		}

		public ExNetworkAccess(string message)
		: base(message)
		{
			this.Init();
		}

		public ExNetworkAccess(string message, Exception innerException)
		: base(message, innerException)
		{
			this.Init();
		}

		public ExNetworkAccess(string message,  //!< [in] additional message
			String pathName                     //!< [in] path name
			)
		: base(message)
		{
			this.Init();
			m_strPathName = pathName;
		}

        public ExNetworkAccess(string message,  //!< [in] additional message
            string pathName,                    //!< [in] path name
            Exception innerException            //!< [in] inner exception
            )
        : base(message, innerException)
        {
            // As in the other constructors, the code comes from Init and not from the inner
            // exception, even when that exception carries a code of its own.
            this.Init();
            m_strPathName = pathName;
        }

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_NETWORK_ACCESS_FAILED);
		}
	}
}
