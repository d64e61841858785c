/*
 * A label control that turns on application styling and takes its look from the "ULTRALABEL_2019"
 * style set in the library named by StyleConstants.NEWSTYLESET.
 */
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraLabelCommonStyle2019 : ExecUltraLabel
    {
        public ExecUltraLabelCommonStyle2019() {
            Trace.LogEnter("ExecUltraLabelCommonStyle2019", "ctor");
            base.UseAppStyling = true;
            base.StyleLibraryName = StyleConstants.NEWSTYLESET;
            base.StyleSetName = "ULTRALABEL_2019";
        }
    }
}
