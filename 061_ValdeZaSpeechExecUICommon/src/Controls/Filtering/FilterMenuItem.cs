/*
 * Builds a menu item that carries one grid filter and one filter option, both set at construction
 * and exposed read-only. The base class wires the click handler, and the item sets a white
 * background and the style's default text color when created.
 */
using System;
using Infragistics.Win;
using ValdeZa.SpeechExec.Common.Filtering;
using SpeechExec.Core.UI.WinForms.Styling;


namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
  internal class FilterMenuItem : System.Windows.Forms.ToolStripMenuItem
  {
    private GridFilter m_Filter = null;
    /// <summary>
    /// Create is only a default, because the constructor overwrites it with the given option.
    /// </summary>
    private FilterOptions m_FilterOption = FilterOptions.Create;

    internal FilterMenuItem(GridFilter filter,
                            string text,
                            FilterOptions option,
                            EventHandler clickHandler)
      : base(text, null, clickHandler)
    {
      Trace.LogEnter("FilterMenuItem", "FilterMenuItem", "{0}", text);
      
      m_Filter = filter;
      m_FilterOption = option;

      initializeAppearance();
    }

    private void initializeAppearance()
    {
      Trace.LogEnter("FilterMenuItem", "initializeAppearance");
      
      this.BackColor = System.Drawing.Color.White;
      this.ForeColor = StyleConstants.DefaultForeColor;
    }

    #region Properties
    internal GridFilter Filter
    {
      get { return m_Filter; }
    }

    internal FilterOptions FilterOption
    {
      get { return m_FilterOption; }
    }
    #endregion
  }
}
