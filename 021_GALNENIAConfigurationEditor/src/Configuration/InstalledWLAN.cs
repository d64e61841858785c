/*
 * Holds network SSIDs and wraps a sequence of them that enumerates ordered by SSID. DisplayText is
 * built once at construction from the sorted SSIDs, for showing in a cell.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NLog;

using GALNENIA.Common.UI;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Diagnostics;

namespace GALNENIA.ConfigurationEditor.Configuration
{
  /// <summary>
  ///   Installed WLAN
  /// </summary>
  internal class InstalledWLAN
  {
    public string SSID { get; set; }
  }

  /// <summary>
  ///   Installed WLAN
  /// </summary>
  internal class InstalledWLANList : IEnumerable<InstalledWLAN>
  {
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    private IEnumerable<InstalledWLAN> _Source;

    public InstalledWLANList(IEnumerable<InstalledWLAN> source)
    {
      logger.Enter();

      _Source     = source;
      // Built from this list rather than _Source, so the text lists SSIDs in sorted order and
      // stays fixed after construction.
      DisplayText = Helpers.JoinStringListForDisplay(from net in this select net.SSID);
    }

    public IEnumerator<InstalledWLAN> GetEnumerator()
    {
      // The source is sorted again on every enumeration.
      foreach (var item in from app in _Source orderby app.SSID select app)
        yield return item;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    ///   Special for displaying in cell
    /// </summary>
    public string DisplayText { get; private set; }
  }
}
