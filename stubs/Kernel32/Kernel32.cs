// Stand-in for kernel32.dll's FindFirstFile/FindNextFile/FindClose and FileTimeToLocalFileTime/FileTimeToSystemTime, over System.IO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Kernel32
{
    /// <summary>
    /// File search as Win32 does it: wildcards match without regard to case, "*.*" matches every name, files and
    /// folders are both found. A search is a handle (1, 2, ...); -1 means nothing was found.
    /// </summary>
    public static class FileSearch
    {
        private static readonly Dictionary<int, IEnumerator<FileSystemInfo>> s_searches = new Dictionary<int, IEnumerator<FileSystemInfo>>();
        private static int s_lastHandle;

        public static int FindFirstFile(string pattern, out string name, out long size, out long lastWriteFileTimeUtc)
        {
            name = null; size = 0; lastWriteFileTimeUtc = 0;
            try
            {
                string mask = Path.GetFileName(pattern);
                var regex = new Regex("^" + Regex.Escape(mask == "*.*" ? "*" : mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
                var found = new DirectoryInfo(Path.GetDirectoryName(pattern)).EnumerateFileSystemInfos().Where(i => regex.IsMatch(i.Name)).GetEnumerator();
                int handle;
                lock (s_searches) s_searches[handle = ++s_lastHandle] = found;
                if (FindNextFile(handle, out name, out size, out lastWriteFileTimeUtc)) return handle;
                FindClose(handle);
            }
            catch (Exception) { }
            return -1;
        }

        public static bool FindNextFile(int handle, out string name, out long size, out long lastWriteFileTimeUtc)
        {
            name = null; size = 0; lastWriteFileTimeUtc = 0;
            IEnumerator<FileSystemInfo> found;
            lock (s_searches) if (!s_searches.TryGetValue(handle, out found)) return false;
            if (!found.MoveNext()) return false;
            name = found.Current.Name;
            size = (found.Current as FileInfo)?.Length ?? 0;
            lastWriteFileTimeUtc = found.Current.LastWriteTimeUtc.ToFileTimeUtc();
            return true;
        }

        public static bool FindClose(int handle)
        {
            lock (s_searches) return s_searches.Remove(handle);
        }

        public static long FileTimeToLocalFileTime(long fileTimeUtc)
        {
            return fileTimeUtc + TimeZoneInfo.Local.GetUtcOffset(DateTime.FromFileTimeUtc(fileTimeUtc)).Ticks;
        }

        /// <summary>Year, month, day of week, day, hour, minute, second, milliseconds of a file time.</summary>
        public static int[] FileTimeToSystemTime(long fileTime)
        {
            DateTime t = DateTime.FromFileTimeUtc(fileTime);
            return new[] { t.Year, t.Month, (int)t.DayOfWeek, t.Day, t.Hour, t.Minute, t.Second, t.Millisecond };
        }
    }
}
