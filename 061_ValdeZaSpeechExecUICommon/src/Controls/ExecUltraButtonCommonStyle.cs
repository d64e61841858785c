/*
 * Button preset to the shared styling. App styling is switched on, and the style library and style
 * set come from shared constants.
 */
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraButtonCommonStyle : ExecUltraButton
    {
        public ExecUltraButtonCommonStyle() : base()
        {
            Trace.LogEnter("ExecUltraButtonCommonStyle", "ExecUltraButtonCommonStyle");
            UseAppStyling = true;
            StyleLibraryName = StyleConstants.NEWSTYLESET;
            StyleSetName = StyleConstants.ULTRABUTTON;
        }
    }
}
