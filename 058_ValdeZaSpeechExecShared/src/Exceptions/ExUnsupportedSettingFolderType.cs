/*
 * Carries the code SPX_E_UNSUPPORTED_SETTING_FOLDER_TYPE, which Init sets in both constructors. As
 * in the data-type sibling, the parameterless constructor's message is the literal
 * "ArgumentNullException", and no inner exception can be given.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//-------------------------------------------------------------------------
	/// <summary>
	/// Unsupported setting folder type found (neither default, custom nor auto)
	/// </summary>
	[ComVisible(false)]
	public class ExUnsupportedSettingFolderType : ExecBaseException
	{
		//---------------------------------------------------------------------
		// construction

		public ExUnsupportedSettingFolderType()
		: base("ArgumentNullException")
		{
			this.Init();
		}

		public ExUnsupportedSettingFolderType(string message)
		: base(message)
		{
			this.Init();
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_UNSUPPORTED_SETTING_FOLDER_TYPE);
		}
	}
}
