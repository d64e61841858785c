/*
 * Group box subclass that adds nothing beyond tracing when it is constructed.
 */
using Infragistics.Win.Misc;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraGroupBox : UltraGroupBox
    {
        public ExecUltraGroupBox()
        {
            Trace.LogEnter("ExecUltraGroupBox", "ExecUltraGroupBox");
        }
    }
}
