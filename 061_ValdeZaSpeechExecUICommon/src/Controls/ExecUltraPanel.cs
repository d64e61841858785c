/*
 * Panel subclass whose only addition is tracing its construction.
 */
using Infragistics.Win.Misc;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraPanel : UltraPanel
    {
        public ExecUltraPanel()
        {
            Trace.LogEnter("ExecUltraPanel", "ExecUltraPanel");
        }
    }
}
