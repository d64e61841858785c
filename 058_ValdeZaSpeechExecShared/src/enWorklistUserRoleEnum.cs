using System;
using System.Runtime.InteropServices;


namespace ValdeZa.SpeechExec.Shared
{
	[Guid("F1EA3103-9C21-42d7-8D30-C61C964976A2")]
	public enum enWorklistUserRoleEnum
	{
		/// <summary>
		/// Undefined is -1, so Author can take 0.
		/// </summary>
		Undefined               = -1,
		Author                  = 0,    //!< any transcribable files, after sending any new transcribable files are not visible in this user's worklist
		Transcriptionist        = 1,    //!< any transcribable files, after sending any new transcribable files are visible in this user's worklist
		/// <summary>
		/// The value 1000000 sits far from the ordinary roles.
		/// </summary>
		RESERVED_PlayerRecorder = 1000000,
		USERROLE_SETTING_DICTATION = RESERVED_PlayerRecorder, //!< the dictation object's own settings (DictationSettings)
    } // enWorklistUserRoleEnum
}
