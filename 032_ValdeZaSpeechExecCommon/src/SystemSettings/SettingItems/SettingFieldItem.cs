using System.Xml.Serialization;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
}
