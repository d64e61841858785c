/*
 * Looks up display strings by an id built from parts. It tries the project's resources first, then
 * the registered callbacks in the order they were added, and otherwise falls back to a marked id.
 */
using System.Collections.Generic;

namespace GALNENIA.ConfigurationEditor
{
  internal static class Res
  {
    private static readonly List<System.Func<string, string>> _StringSourceList = new List<System.Func<string, string>>();

    internal static bool GetString(out string result, params string[] resourceIdParts)
    {
      // Spaces become underscores before joining, so ("Main Window", "Title") gives
      // "Main_Window_Title".
      var resourceId = string.Join("_", System.Linq.Enumerable.Select(resourceIdParts, str => str.Replace(' ', '_')));

      result = Properties.Resources.ResourceManager.GetString(resourceId);
      if (result != null)
        return true;

      foreach (var callback in _StringSourceList)
      {
        result = callback(resourceId);
        if (result != null)
          return true;
      }

      // Reached when no source has the id: the result is "##Main_Window_Title##" and the method
      // returns false.
      result  = string.Format("##{0}##", resourceId);

      return false;
    }

    internal static string GetString(params string[] resourceIdParts)
    {
      string result;
      GetString(out result, resourceIdParts);
      return result;
    }

    internal static void AddStringSource(System.Func<string, string> callback)
    {
      _StringSourceList.Add(callback);
    }
  }
}
