/*
 * Two enumerations in the datasets namespace: an operating mode and a security level.
 */
using ValdeZa.SpeechExec.Common.Data;
using System.Windows.Forms;


namespace ValdeZa.SpeechExec.Common.GroupSettings.Datasets
{
	public enum enOperatingMode
	{
		/// <summary>
		/// UNKNOWN is pinned to -1, so SIMPLE and EXPERT keep the values 0 and 1.
		/// </summary>
		UNKNOWN = -1,
		SIMPLE = 0,
		EXPERT = 1
	}

	public enum enSecurityLevel
	{
		STANDARD_SECURITY,
		HIGH_SECURITY
	}
}
