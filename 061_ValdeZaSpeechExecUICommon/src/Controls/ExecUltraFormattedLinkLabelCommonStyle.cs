/*
 * A formatted link label that turns on application styling and takes its look from the formatted
 * link label style set of the common style library.
 */
using Infragistics.Win.FormattedLinkLabel;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
  public class ExecUltraFormattedLinkLabelCommonStyle : UltraFormattedLinkLabel
  {
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ExecUltraFormattedLinkLabelCommonStyle()
    {
      Trace.LogEnter("ExecUltraFormattedLinkLabelCommonStyle", "ExecUltraFormattedLinkLabelCommonStyle");
      this.UseAppStyling = true;
      this.StyleLibraryName = StyleConstants.NEWSTYLESET;
      this.StyleSetName = StyleConstants.ULTRAFORMATTEDLINKLABEL;
    }
  }
}
