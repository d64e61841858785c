/*
 * Gives the Win32 shapes of FindFirstFile, FindNextFile, FindClose and two FILETIME conversions to
 * callers, while the Kernel32.FileSearch calls do the work. Names, sizes and times come back from
 * those calls as plain values and are packed here into WIN32_FIND_DATA, FILETIME and SYSTEMTIME. A
 * search handle is wrapped in SafeFindHandle, so releasing it calls FindClose.
 */
using System;
using Microsoft.Win32.SafeHandles;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;
using FileSearch = Kernel32.FileSearch;

namespace ValdeZa.SpeechExec.DictController.API.Helpers
{
    /// <summary>
    /// The kernel32 file search and file time functions FileManager lists folders with (handed to kernel32's stand-in).
    /// </summary>
    internal static class WinAPI
    {
        /// <summary>
        /// Holds only the fields a search fills: the last write time, the size split into two
        /// 32-bit halves, and the name.
        /// </summary>
        public struct WIN32_FIND_DATA
        {
            public FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public string cFileName;
        }

        /// <summary>
        /// Fields in the order of the Win32 SYSTEMTIME; FileTimeToSystemTime fills them from an
        /// eight-item array in this order.
        /// </summary>
        public struct SYSTEMTIME
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Milliseconds;
        }

        public static SafeFindHandle FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData)
        {
            string name;
            long size, time;
            // The find data is set from the returned values even when the handle is 0 or -1, which
            // SafeFindHandle's base class treats as invalid.
            int handle = FileSearch.FindFirstFile(lpFileName, out name, out size, out time);
            lpFindFileData = FindData(name, size, time);
            return new SafeFindHandle(handle);
        }

        public static bool FindNextFile(SafeFindHandle hFindFile, out WIN32_FIND_DATA lpFindFileData)
        {
            string name;
            long size, time;
            // The handle goes back to FileSearch as the int it was created from.
            bool found = FileSearch.FindNextFile(hFindFile.DangerousGetHandle().ToInt32(), out name, out size, out time);
            lpFindFileData = FindData(name, size, time);
            return found;
        }

        public static bool FindClose(IntPtr hFindFile)
        {
            return FileSearch.FindClose(hFindFile.ToInt32());
        }

        public static bool FileTimeToLocalFileTime(ref FILETIME lpFileTime, out FILETIME lpLocalFileTime)
        {
            // Always reports success; FileSearch does the conversion on the 64-bit value.
            lpLocalFileTime = ToFileTime(FileSearch.FileTimeToLocalFileTime(ToLong(lpFileTime)));
            return true;
        }

        public static bool FileTimeToSystemTime(ref FILETIME lpFileTime, out SYSTEMTIME lpSystemTime)
        {
            int[] t = FileSearch.FileTimeToSystemTime(ToLong(lpFileTime));
            lpSystemTime = new SYSTEMTIME
            {
                Year = (ushort)t[0], Month = (ushort)t[1], DayOfWeek = (ushort)t[2], Day = (ushort)t[3],
                Hour = (ushort)t[4], Minute = (ushort)t[5], Second = (ushort)t[6], Milliseconds = (ushort)t[7]
            };
            return true;
        }

        private static WIN32_FIND_DATA FindData(string name, long size, long time)
        {
            // For example, a size of 5,000,000,000 gives nFileSizeHigh 1 and nFileSizeLow
            // 705,032,704.
            return new WIN32_FIND_DATA { cFileName = name, nFileSizeHigh = (uint)(size >> 32), nFileSizeLow = (uint)size, ftLastWriteTime = ToFileTime(time) };
        }

        private static long ToLong(FILETIME ft)
        {
            // The low half is cast to uint first so that a negative dwLowDateTime is not
            // sign-extended into the high bits. For example, high 1 and low -1 give 0x1FFFFFFFF.
            return ((long)ft.dwHighDateTime << 32) | (uint)ft.dwLowDateTime;
        }

        private static FILETIME ToFileTime(long value)
        {
            // Splits the 64-bit value back; the cast to int keeps the low 32 bits unchanged.
            return new FILETIME { dwHighDateTime = (int)(value >> 32), dwLowDateTime = (int)value };
        }
    }

    /// <summary>
    /// Handle of a running file search; closing it ends the search.
    /// </summary>
    internal sealed class SafeFindHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// base(true) makes the handle owned, so ReleaseHandle runs when it is disposed or
        /// finalized.
        /// </summary>
        internal SafeFindHandle(int handle) : base(true)
        {
            SetHandle(new IntPtr(handle));
        }

        protected override bool ReleaseHandle()
        {
            // Ends the search by passing the stored handle to WinAPI.FindClose.
            return WinAPI.FindClose(handle);
        }
    }
}
