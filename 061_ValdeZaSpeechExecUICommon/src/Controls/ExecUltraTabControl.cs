/*
 * Tab control subclass with no added behavior; its constructor only calls the base constructor.
 */
using Infragistics.Win.UltraWinTabControl;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraTabControl : UltraTabControl
    {
        public ExecUltraTabControl()
            : base()
        { }
    }
}
