/*
 * Marks a button as needing elevation. The operating system check runs once in the static
 * constructor, and AddShieldToButton reads it: on newer systems it asks the native button to draw
 * its shield, and on older ones it shows a supplied image instead.
 */
namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Windows.Forms;

    internal class WindowsHelper
    {
        [DllImport(@"user32", EntryPoint = "SendMessage", SetLastError=false)]
        public static extern UInt32 SendMessage(IntPtr hWnd, UInt32 msg, UInt32 wParam, UInt32 lParam);

        private const int BCM_FIRST = 0x1600;
        /// <summary>
        /// 0x1600 + 0x000C gives 0x160C.
        /// </summary>
        private const int BCM_SETSHIELD = (BCM_FIRST + 0x000C); //Elevated button

        private static readonly bool _isOSVistaOrHigher;

        static WindowsHelper()
        {
            // Version 6 or higher passes, while 5 does not.
            _isOSVistaOrHigher = (Environment.OSVersion.Version.Major > 5);
        }

        public static void AddShieldToButton(Button b, Image shieldPreVista)
        {
            if (IsOSVistaOrHigher)
            {
                // The native button only draws the shield when the system draws the button.
                b.FlatStyle = FlatStyle.System;
                // A nonzero lParam turns the shield on.
                SendMessage(b.Handle, BCM_SETSHIELD, 0, 0xFFFFFFFF);
            }
            else if (shieldPreVista != null)
            {
                // With no image supplied on older systems, the button is left unchanged.
                b.Image = shieldPreVista;
                b.ImageAlign = ContentAlignment.MiddleCenter;
                b.TextAlign = ContentAlignment.MiddleCenter;
            }
        }

        public static bool IsOSVistaOrHigher
        {
            get
            {
                return _isOSVistaOrHigher;
            }
        }
    }
}
