/*
 * Signals a missing component with the code SPX_E_MISSINGCOMPONENT, which Init sets in every
 * constructor, including the ones that take an inner exception, so that exception's code is not
 * inherited. An optional component name is kept, exposed read-only through ComponentName, and
 * added by ToString to the usual exception text.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Missing component, e.g. HW driver component.
	/// </summary>
	[ComVisible(false)]
	public class ExMissingComponent : ExecBaseException
	{
		//---------------------------------------------------------------------
		private string          m_strComponentName;
		//---------------------------------------------------------------------
		// construction

		public ExMissingComponent()
			: base("MissingComponentException")
		{
			this.Init();
		}

		public ExMissingComponent(string message)
			: base(message)
		{
			this.Init();
		}

		public ExMissingComponent(string message, Exception innerException)
			: base(message, innerException)
		{
			this.Init();
		}

		public ExMissingComponent(string message,       //!< [in] additional message
			String ComponentName                        //!< [in] component name
			)
			: base(message)
		{
			this.Init();
			m_strComponentName = ComponentName;
		}

		public ExMissingComponent(string message,       //!< [in] additional message
			string ComponentName,                       //!< [in] component name
			Exception innerException                    //!< [in] inner exception
			)
			: base(message, innerException)
		{
			this.Init();
			m_strComponentName = ComponentName;
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_MISSINGCOMPONENT);
		}

		public string ComponentName
		{
			get
			{
				return (m_strComponentName);
			}
		}

		/// <summary>
		/// Builds "full type name: message", then a new line and the component name if it is
		/// neither null nor empty, then " ---&gt; " and the inner exception's text, then a new line
		/// and the stack trace, which stays null until the exception is thrown. With message "Load
		/// failed" and name "X", the output starts with
		/// "ValdeZa.SpeechExec.Shared.Exceptions.ExMissingComponent: Load failed" and has "X" on
		/// the next line.
		/// </summary>
		public override String ToString()
		{
			string GSOutput = this.GetType().FullName + ": " + this.Message;

			if ((m_strComponentName != null) && (m_strComponentName.Length != 0))
			{
				GSOutput += Environment.NewLine + m_strComponentName;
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
