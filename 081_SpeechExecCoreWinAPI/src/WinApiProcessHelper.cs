using System;
using System.Diagnostics;

namespace SpeechExec.Core.WinAPI
{
    /// <summary>
    /// Finds the process behind a window.
    /// </summary>
    public static class WinApiProcessHelper
    {
        /// <summary>
        /// The name of the process that owns the window; null when it can't be found.
        /// </summary>
        public static string GetProcessNameFromWindow(IntPtr hWnd)
        {
            uint processId;
            WinApiFunctionality.GetWindowThreadProcessId(hWnd, out processId);
            try
            {
                using (Process process = Process.GetProcessById((int)processId))
                {
                    return process.ProcessName;
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
