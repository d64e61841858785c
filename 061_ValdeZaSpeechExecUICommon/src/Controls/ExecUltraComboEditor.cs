/*
 * A combo editor that trims overlong text with an ellipsis and, before each drop-down, widens its
 * list to fit the widest item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
  /// <summary>
  /// Connvenience constructor for creating the Combo editor
  /// </summary>
  public class ExecUltraComboEditor : UltraComboEditor
  {
    /// <summary>
    /// Initializes a new ExecUltraComboEditor.
    /// </summary>
    public ExecUltraComboEditor()
      : base()
    {
      Trace.LogEnter("ExecUltraComboEditor", "ExecUltraComboEditor");
      this.BeforeDropDown += new System.ComponentModel.CancelEventHandler( this.ExecComboBox_BeforeDropDown );
      ApplyDisplaySettings();
    }

    /// <summary>
    /// Measures every item's display text with a leading W as margin and keeps the largest width.
    /// The list is only ever widened, never narrowed below the current DropDownListWidth.
    /// </summary>
    private void ExecComboBox_BeforeDropDown( object sender, System.ComponentModel.CancelEventArgs e )
    {
      Trace.LogEnter("ExecUltraComboEditor", "ExecComboBox_BeforeDropDown");
      ExecUltraComboEditor ctl = sender as ExecUltraComboEditor;
      if ( ( ctl.Items != null ) && ( ( ctl.Items.Count ) > 0 ) )
      {
        float maxItemWidth = ctl.DropDownListWidth;
        try 
        {
          using ( Graphics g = CreateGraphics() )
          {
            SizeF size = new SizeF( 0, 0 );
            foreach ( ValueListItem item in ctl.Items )
            {
              size = g.MeasureString( "W" + item.DisplayText, ctl.Font );
              if ( size.Width > maxItemWidth )
                maxItemWidth = size.Width;
            }
          }
        }
        catch ( Exception ex ) 
        {
          // A failing item ends the measuring. The widest width
          // found so far is still applied.
          Trace.LogError( ex );
        }
        // Example: a list width of 100 with items measuring 80 and 130.5 gives 130 after
        // truncation.
        ctl.DropDownListWidth = (int)maxItemWidth;
      }
    }

    private void ApplyDisplaySettings()
    {
      Trace.LogEnter("ExecUltraComboEditor", "ApplyDisplaySettings");
      this.Appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
    }
  }
}
