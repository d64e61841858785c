/*
 * Label preset to shared styling. It turns on app styling and chooses the library and label style
 * set from shared constants.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls
{
    using global::SpeechExec.Core.UI.WinForms.Styling;

    public class ExecUltraLabelCommonStyle : ExecUltraLabel
    {
        public ExecUltraLabelCommonStyle() : base()
        {
            Trace.LogEnter("ExecUltraLabelCommonStyle", "ExecUltraLabelCommonStyle");
            UseAppStyling = true;
            StyleLibraryName = StyleConstants.NEWSTYLESET;
            StyleSetName = StyleConstants.ULTRALABEL;
        }
    }
}
