/*
 * Sets up an Infragistics text editor so that it takes its look from the shared style library's
 * text-editor style set.
 */
using Infragistics.Win.UltraWinEditors;

using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls;
public class ExecUltraTextEditorCommonStyle: UltraTextEditor
  {
    // 
    // ExecUltraTextEditorCommonStyle
    //
    public ExecUltraTextEditorCommonStyle() : base()
      {
        Trace.LogEnter("ExecUltraTextEditorCommonStyle", "ExecUltraTextEditorCommonStyle");

        // The library and style set names below only take effect while application styling is
        // enabled here.
        this.UseAppStyling= true;
        this.StyleLibraryName= StyleConstants.NEWSTYLESET;
        this.StyleSetName= StyleConstants.ULTRATEXTEDITOR;
      }
  }
