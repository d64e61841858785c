using System;
using System.Runtime.InteropServices;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>The user32 calls of the configuration windows: window style and key translation.</summary>
    public static class WinApi
    {
        public const int GWL_STYLE = -16;
        public const int WS_SYSMENU = 0x80000;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>uMapType 2 (MAPVK_VK_TO_CHAR) gives the character of a virtual key.</summary>
        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint uCode, uint uMapType);
    }
}
