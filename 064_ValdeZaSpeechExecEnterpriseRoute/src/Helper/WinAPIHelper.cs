/*
 * Declares a user32 import that reports whether a window is visible, plus window message and
 * system command constants for use with window messages.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
    internal sealed class WinAPIHelper
    {
        [DllImport("user32.DLL")]
        public static extern  bool IsWindowVisible(IntPtr hWnd);

        // Close message:
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_CLOSE = 0xF060;
        public const int WM_QUERYOPEN = 0x13;

        internal WinAPIHelper()
        {
        }
    }
}
