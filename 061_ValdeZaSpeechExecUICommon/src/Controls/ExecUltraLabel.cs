/*
 * Label subclass that adds only a trace call to its constructor.
 */
using Infragistics.Win.Misc;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraLabel : UltraLabel
    {
        public ExecUltraLabel() 
        {
            Trace.LogEnter("ExecUltraLabel", "ExecUltraLabel");
        }
    }
}
