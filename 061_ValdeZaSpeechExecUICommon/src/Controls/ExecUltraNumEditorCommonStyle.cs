/*
 * Numeric editor that keeps its base's clamping behavior and adds shared styling, naming its style
 * set with a literal string.
 */
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraNumEditorCommonStyle : ExecUltraNumEditor
    {
        public ExecUltraNumEditorCommonStyle() 
        {
            Trace.LogEnter("ExecUltraNumEditorCommonStyle", "ExecUltraNumEditorCommonStyle");
            UseAppStyling = true;
            StyleLibraryName = StyleConstants.NEWSTYLESET;
            StyleSetName = "ULTRANUMEDITOR";
        }
    }
}
