/*
 * Check box that takes its text color from the shared style constants when constructed, after
 * tracing the constructor call.
 */
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecCheckBoxCommonStyle : CheckBox
    {
        public ExecCheckBoxCommonStyle() : base()
        {
            Trace.LogEnter("ExecCheckBoxCommonStyle", "ExecCheckBoxCommonStyle");
            this.ForeColor = StyleConstants.DefaultForeColor;
        }
    }
}
