/*
 * Styles Infragistics grids through one shared instance. The common template from
 * TemplateFormWrapper is applied first; then row selectors, Office 2007 header gradients for
 * normal, hot-tracked and fixed headers, and row and cell error display are set on top. A second
 * entry point does the same and also turns off row deletion.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
  public class GridTemplateHelper
  {
    private static GridTemplateHelper _Instance;
    public static GridTemplateHelper I
    {
      get
      {
        if (_Instance == null)
        {
          _Instance = new GridTemplateHelper();
        }
        return _Instance;
      }
    }
    public void CopyGridTemplate(UltraGrid grid)
    {
        Trace.LogEnter("GridTemplateHelper", "CopyGridTemplate");
      // The template is copied first so the settings below override whatever it sets for the same
      // properties.
      TemplateFormWrapper.I.CopyGridTemplate(grid);

      grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;


      grid.DisplayLayout.Override.HeaderAppearance.BackColor = Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark;
      grid.DisplayLayout.Override.HeaderAppearance.BackColor2 = Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight;
      grid.DisplayLayout.Override.HeaderAppearance.ForeColor = Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderForecolor;
      grid.DisplayLayout.Override.HeaderAppearance.BackGradientStyle = GradientStyle.GlassBottom; 

      grid.DisplayLayout.Override.HotTrackHeaderAppearance.BackColor = Office2007ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientDark;
      grid.DisplayLayout.Override.HotTrackHeaderAppearance.BackColor2 = Office2007ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientLight;
      grid.DisplayLayout.Override.HotTrackHeaderAppearance.BackGradientStyle = GradientStyle.GlassBottom;

      grid.DisplayLayout.Override.FixedHeaderAppearance.BackColor = Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark;
      grid.DisplayLayout.Override.FixedHeaderAppearance.BackColor2 = Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight;
      grid.DisplayLayout.Override.FixedHeaderAppearance.BackGradientStyle = GradientStyle.GlassBottom;

      grid.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsAndCells;  // SRSMS #1044766
    }

    public void CopyGridTemplateWithDenyingDelete(UltraGrid grid)
    {
        Trace.LogEnter("GridTemplateHelper", "CopyGridTemplateWithDenyingDelete");
      // Reuses the full styling, then sets AllowDelete last so the template cannot turn deletion
      // back on.
      CopyGridTemplate(grid);
      grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
    }
  }
}
