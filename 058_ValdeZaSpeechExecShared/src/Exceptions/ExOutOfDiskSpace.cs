/*
 * Reports a lack of disk space with the code SPX_E_OUT_OF_DISK_SPACE, which Init sets in all five
 * constructors. Two of the constructors also store a drive string, read back through Drive. Drive
 * stays null when neither of those two constructors was used.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Out of disk space.
	/// </summary>
	[ComVisible(false)]
	public class ExOutOfDiskSpace : ExecBaseException
	{
		//---------------------------------------------------------------------
		private string          m_strDrive;
		//---------------------------------------------------------------------
		// construction

		public ExOutOfDiskSpace()
		: base("ExOutOfDiskSpaceException")
		{
			this.Init();
		}

		public ExOutOfDiskSpace(string message)
		: base(message)
		{
			this.Init();
		}

		public ExOutOfDiskSpace(string message, Exception innerException)
		: base(message, innerException)
		{
			this.Init();
		}


		public ExOutOfDiskSpace(string message, //!< [in] additional message
			String Drive                        //!< [in] drive number
			)
		: base(message)
		{
			this.Init();
			m_strDrive = Drive;
		}

		public ExOutOfDiskSpace(string message, //!< [in] additional message
			string Drive,       //!< [in] drive number
			Exception innerException            //!< [in] inner exception
			)
		: base(message, innerException)
		{
			this.Init();
			m_strDrive = Drive;
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_OUT_OF_DISK_SPACE);
		}

		public string Drive
		{
			get
			{
				return (m_strDrive);
			}
		}

		/// <summary>
		/// Produces the full type name and message, then the drive on its own line if it is
		/// non-empty, then " ---&gt; " and the inner exception, then the stack trace once there is
		/// one. For drive "D:" and message "Copy failed", the first two lines are
		/// "ValdeZa.SpeechExec.Shared.Exceptions.ExOutOfDiskSpace: Copy failed" and "D:".
		/// </summary>
		public override String ToString()
		{ // Override ToString()
			string GSOutput = this.GetType().FullName + ": " + this.Message;

			if ((m_strDrive != null) && (m_strDrive.Length != 0))
			{
				GSOutput += Environment.NewLine + m_strDrive;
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
		} // Override ToString()

	} // ExOutOfDiskSpace
}
