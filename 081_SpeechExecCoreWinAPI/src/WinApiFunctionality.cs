/*
 * Declares the user32 window functions the program calls: they read the foreground and desktop
 * windows, set focus, send messages and find a window's thread and process, which
 * WinApiProcessHelper uses to name the process.
 */
using System;
using System.Runtime.InteropServices;

namespace SpeechExec.Core.WinAPI
{
    /// <summary>
    /// The window functions of user32 that the program calls.
    /// </summary>
    public static class WinApiFunctionality
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Win32 BOOL is a four-byte int, so the return is marshalled as Bool.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// The return value is the thread id; the process id comes back through the out parameter.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);
    }
}
