using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using System.Xml.Serialization;
using System.Xml.Schema;
using ValdeZa.SpeechExec.Common.UserManagement;
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.Application.Base;
using ValdeZa.SpeechExec.Common.Security;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
}
