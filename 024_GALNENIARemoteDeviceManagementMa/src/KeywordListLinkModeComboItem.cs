using System;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// Helper class used to list PDRM 4 link modes in a combobox
  /// </summary>
  public class KeywordListLinkModeComboItem : DPM4LinkModeComboItem
  {
    /// <summary>
    /// Whether the path input goes with this mode; this class never reads it.
    /// </summary>
    public Boolean PathEnabled
    {
      get;
      set;
    }
  }
}
