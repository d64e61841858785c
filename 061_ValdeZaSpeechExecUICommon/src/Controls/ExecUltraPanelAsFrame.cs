/*
 * Panel drawn as a framed box. It enables app styling, forces a solid border and picks the frame
 * style set from the shared library constants.
 */
using SpeechExec.Core.UI.WinForms.Styling;
using Infragistics.Win;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraPanelAsFrame : ExecUltraPanel
    {
        public ExecUltraPanelAsFrame() :
            base()
        {
            Trace.LogEnter("ExecUltraPanelAsFrame", "ExecUltraPanelAsFrame");
            UseAppStyling = true;
            BorderStyle = UIElementBorderStyle.Solid;
            StyleLibraryName = StyleConstants.NEWSTYLESET;
            StyleSetName = StyleConstants.ULTRAPANEL_FRAME;
        }
    }
}
