/*
 * Reports a path that could not be found or reached, with the code SPX_E_PATHNOTFOUND set by Init.
 * There is no message-only constructor. Apart from the parameterless one, each constructor takes a
 * path name and stores it for both the PathName property and ToString.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// The path was not found or not accessible.
	/// </summary>
	[ComVisible(false)]
	public class ExPathNotFound : ExecBaseException
	{
		//---------------------------------------------------------------------
		private string          m_strPathName;
		//---------------------------------------------------------------------
		// construction

		public ExPathNotFound()
		: base("PathNotFoundException")
		{
			this.Init();
		}

		public ExPathNotFound(string message,   //!< [in] additional message
			String PathName                     //!< [in] path name
			)
		: base(message)
		{
			this.Init();
			m_strPathName = PathName;
		}

		public ExPathNotFound(string message,   //!< [in] additional message
			String PathName,                    //!< [in] path name
			Exception innerException            //!< [in] inner exception
			)
		: base(message, innerException)
		{
			this.Init();
			m_strPathName = PathName;
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_PATHNOTFOUND);
		}

		public string PathName
		{
			get
			{
				return (m_strPathName);
			}
		}

		/// <summary>
		/// A null or empty path adds no line. For path "C:\Dict", the output is "type: message",
		/// then a new line with "C:\Dict", then " ---&gt; " and the inner exception if there is
		/// one, then the stack trace if it exists.
		/// </summary>
		public override String ToString()
		{
			string GSOutput = this.GetType().FullName + ": " + this.Message;

			if ((m_strPathName != null) && (m_strPathName.Length != 0))
			{
				GSOutput += Environment.NewLine + m_strPathName;
			}

			if (this.InnerException != null)
			{
				GSOutput += " ---> " + this.InnerException.ToString();
			}

			if (this.StackTrace != null)
			{
				GSOutput += Environment.NewLine + this.StackTrace;
			}

			return GSOutput;
		} // ToString()
	}
}
