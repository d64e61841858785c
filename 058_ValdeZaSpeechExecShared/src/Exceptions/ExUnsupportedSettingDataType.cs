/*
 * Carries the code SPX_E_UNSUPPORTED_SETTING_DATATYPE, which Init sets in both constructors. The
 * parameterless constructor uses the literal text "ArgumentNullException" as its message. No
 * constructor accepts an inner exception.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Unsupported setting datatype found (neither NVP setting nor branch)
	/// </summary>
	[ComVisible(false)]
	public class ExUnsupportedSettingDataType : ExecBaseException
	{
		//---------------------------------------------------------------------
		// construction

		public ExUnsupportedSettingDataType()
		: base("ArgumentNullException")
		{
			this.Init();
		}

		public ExUnsupportedSettingDataType(string message)
			: base(message)
		{
			this.Init();
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_UNSUPPORTED_SETTING_DATATYPE);
		}
	}
}
