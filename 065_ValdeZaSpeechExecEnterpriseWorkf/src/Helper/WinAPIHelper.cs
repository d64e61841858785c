/*
 * Holds the user32 IsWindowVisible import and Win32 message and system-command constants for the
 * client; constructing an instance only writes a trace entry.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowManagerClient.Helper
{
    internal sealed class WinAPIHelper
    {
        [DllImport("user32.DLL", EntryPoint = "IsWindowVisible")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        public const Int32 WM_SYSCOMMAND = 0x112;
        public const Int32 SC_CLOSE = 0xF060;
        public const Int32 WM_QUERYOPEN = 0x13;

        internal WinAPIHelper()
        {
            Trace.LogEnter("WinAPIHelper", "WinAPIHelper");
        }
    }
}
