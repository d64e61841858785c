/*
 * Hides the keyboard focus rectangle on Infragistics UI elements, such as the tab control, that
 * this draw filter is assigned to.
 */
using Infragistics.Win;

namespace ValdeZa.SpeechExec.UICommon.Controls;
public class ExecUltraTabControlDrawFilter: IUIElementDrawFilter
  {
    public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
      {
        // Only the focus phase is requested; returning true marks it as already drawn, so the
        // control skips its own focus rectangle.
        if (drawPhase == DrawPhase.BeforeDrawFocus)
          return (true);
        return (false);
      }

    public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
      {
        return DrawPhase.BeforeDrawFocus;
      }
  }
