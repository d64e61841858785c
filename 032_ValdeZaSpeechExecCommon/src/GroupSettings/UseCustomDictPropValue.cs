/*
 * Three choices of value source: system values only, group and system values together, or group
 * values only.
 */
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Filtering;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.IDs;




namespace ValdeZa.SpeechExec.Common.GroupSettings
{
	public enum UseCustomDictPropValue
	{
		USE_SYSTEM_VALUES_ONLY,
		USE_GROUP_AND_SYSTEM_VALUES,
		USE_GROUP_VALUES_ONLY
	}
}
