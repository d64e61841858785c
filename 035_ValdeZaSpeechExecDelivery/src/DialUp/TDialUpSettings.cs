/*
 * Holds the dial-up options as public fields: whether to use a connection, which profile, the
 * warn, dial and hang-up flags, and an unsigned download threshold.
 */
using System;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.Delivery.DialUp
{
	#region structs
	/// <summary>
	/// DialUp data
	/// </summary>
	public struct TDialUpSettings
	{
		public bool bUseDialUpConnection;
		
		public string sDialUpProfile;
		
		public bool bWarnBeforeSwitchingToDialUpConnection;

		public bool bHangUpAfterTransmissionHasBeenFinished;

		public bool bDialAutomaticallyBeforeTransmission;
		
		public UInt32 uiUpperDownloadThreshold;
	}
	#endregion //end of structs
}
