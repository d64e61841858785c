/*
 * Group box preset to shared styling. It enables app styling and picks the library and group box
 * style set from shared constants, after the base constructor has traced.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls
{
    using global::SpeechExec.Core.UI.WinForms.Styling;
    using Infragistics.Win.Misc;

    public class ExecUltraGroupBoxCommonStyle : ExecUltraGroupBox
    {
        public ExecUltraGroupBoxCommonStyle() : base()
        {
            Trace.LogEnter("ExecUltraGroupBoxCommonStyle", "ExecUltraGroupBoxCommonStyle");
            UseAppStyling = true;
            StyleLibraryName = StyleConstants.NEWSTYLESET;
            StyleSetName = StyleConstants.ULTRAGRPBOX;
        }
    }
}
