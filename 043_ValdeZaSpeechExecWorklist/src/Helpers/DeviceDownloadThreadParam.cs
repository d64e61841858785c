/*
 * File-operation parameter object that adds one flag about the pending state for DPM-downloaded
 * files.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class DeviceDownloadThreadParam : FileOpThreadParam
	{
		internal bool EnforceTranPendingStateForDPMDownloadedFiles;

		public DeviceDownloadThreadParam()
		{
		}
	}
}
