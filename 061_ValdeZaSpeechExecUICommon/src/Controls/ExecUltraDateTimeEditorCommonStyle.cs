/*
 * A date-time editor that turns on application styling and takes its look from the common style
 * library, using the button style set.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
  public class ExecUltraDateTimeEditorCommonStyle : UltraDateTimeEditor
  {
    /// <summary>
    /// Construction
    /// </summary>
    public ExecUltraDateTimeEditorCommonStyle()
    {
      Trace.LogEnter("ExecUltraDateTimeEditorCommonStyle", "ExecUltraDateTimeEditorCommonStyle");
      this.UseAppStyling = true;
      this.StyleLibraryName = StyleConstants.NEWSTYLESET;
      this.StyleSetName = StyleConstants.ULTRABUTTON;
    }
  }
}
