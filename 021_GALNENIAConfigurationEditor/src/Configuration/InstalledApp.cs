/*
 * Holds package details for installed apps and wraps a sequence of them so that it enumerates
 * ordered by DisplayName. The list computes DisplayText once in its constructor from those ordered
 * names, while each enumeration re-reads and re-sorts the source.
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
  ///   App Info structure
  /// </summary>
  internal class InstalledApp
  {
    public string PackageName { get; set; }
    public long   VersionCode { get; set; }
    public string VersionName { get; set; }
    public string DisplayName { get; set; }
  }


  /// <summary>
  ///   Installed Apps
  /// </summary>
  internal class InstalledAppList : IEnumerable<InstalledApp>
  {
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    private IEnumerable<InstalledApp> _Source;

    public InstalledAppList(IEnumerable<InstalledApp> source)
    {
      logger.Enter();

      _Source     = source;
      // Enumerates this list rather than _Source, so the joined text follows the sorted order;
      // later changes to the source do not update it.
      DisplayText = Helpers.JoinStringListForDisplay(from app in this select app.DisplayName);
    }

    public IEnumerator<InstalledApp> GetEnumerator()
    {
      // OrderBy is a stable sort, so apps with equal names keep their source order.
      foreach (var item in from app in _Source orderby app.DisplayName select app)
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
