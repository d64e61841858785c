/*
 * Button subclass whose only added behavior is tracing its construction.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraButton : Infragistics.Win.Misc.UltraButton
    {
        public ExecUltraButton()
        {
            Trace.LogEnter("ExecUltraButton", "ExecUltraButton");
        }
    }
}
