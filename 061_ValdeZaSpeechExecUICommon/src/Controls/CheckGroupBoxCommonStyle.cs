/*
 * A check group box that takes its appearance from the common style library and the group box
 * style set.
 */
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
  public class CheckGroupBoxCommonStyle: CheckGroupBox
  {
    public CheckGroupBoxCommonStyle()
    {
      Trace.LogEnter("CheckGroupBoxCommonStyle", "CheckGroupBoxCommonStyle");
      StyleLibraryName = StyleConstants.NEWSTYLESET;
      StyleSetName = StyleConstants.ULTRAGRPBOX;
    }
  }
}
