/*
 * Sets up an Infragistics tab control with the shared application style library and its tab style
 * set, fixed tab spacing, the Office 2007 look, and a draw filter that hides the focus border.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls; 
public class ExecUltraTabControlCommonStyle: UltraTabControl
  {
    public ExecUltraTabControlCommonStyle()
      {
        Trace.LogEnter("ExecUltraTabControlCommonStyle", "ExecUltraTabControlCommonStyle");

        this.UseAppStyling= true;
        this.StyleLibraryName= StyleConstants.NEWSTYLESET;
        this.StyleSetName= StyleConstants.ULTRATABCONTROL;

        // Wrapping the values as defaultables marks them as set explicitly: 5 between tabs and 1
        // before the first tab.
        this.InterTabSpacing= new DefaultableInteger(5);
        this.SpaceBeforeTabs= new DefaultableInteger(1);

        this.ViewStyle= ViewStyle.Office2007;

        // Remove the focusout border around the tabpage
        this.DrawFilter= new ExecUltraTabControlDrawFilter();
    }
  }
