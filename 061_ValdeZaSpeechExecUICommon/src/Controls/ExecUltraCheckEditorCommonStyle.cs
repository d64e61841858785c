/*
 * Check editor preset to a shared style library and style set taken from constants. Unlike the
 * button variant, it does not set UseAppStyling itself.
 */
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraCheckEditorCommonStyle : Infragistics.Win.UltraWinEditors.UltraCheckEditor
    {
        public ExecUltraCheckEditorCommonStyle()
        {
            Trace.LogEnter("ExecUltraCheckEditorCommonStyle", "ExecUltraCheckEditorCommonStyle");
            StyleLibraryName = StyleConstants.NEWSTYLESET;
            StyleSetName = StyleConstants.ULTRACHECKEDITOR;
        } 
    }
}
