/*
 * Declares the user32 entry points and constants for flashing a window and for reading and writing
 * its style bits.
 */
using System;
using System.Runtime.InteropServices;

namespace GALNENIA.Common.UI
{
    /// <summary>The user32 calls the windows make: flashing a window, and reading and setting its style.</summary>
    public static class WinApi
    {
        [Flags]
        public enum FlashFlags : uint
        {
            FLASHW_STOP = 0,
            FLASHW_CAPTION = 1,
            FLASHW_TRAY = 2,
            FLASHW_ALL = FLASHW_CAPTION | FLASHW_TRAY,
            FLASHW_TIMER = 4,
            /// <summary>
            /// 12 is FLASHW_TIMER (4) plus 8, which means flash until the window comes to the
            /// foreground.
            /// </summary>
            FLASHW_TIMERNOFG = 12,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            /// <summary>
            /// Must hold the struct's size, as given by Marshal.SizeOf, before FlashWindowEx is
            /// called.
            /// </summary>
            public uint cbSize;
            public IntPtr hwnd;
            public FlashFlags dwFlags;
            /// <summary>
            /// uCount is the number of flashes and dwTimeout the flash rate in milliseconds, with 0
            /// meaning the cursor blink rate.
            /// </summary>
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        public const int GWL_STYLE = -16;
        public const int WS_SYSMENU = 0x80000;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
