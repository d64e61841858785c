using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using System.Xml.Serialization;
using System.Xml.Schema;
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Common.Filtering;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
}
