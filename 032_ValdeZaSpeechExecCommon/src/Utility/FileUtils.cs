using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;

namespace ValdeZa.SpeechExec.Common.Utility
{
}
