using System.Xml.Serialization;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.UserManagement;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
}
