/*
 * Event data that gives handlers the popup form and the cursor position and lets a handler veto
 * the popup by setting Cancel, which starts false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PopupCancelEventArgs : EventArgs
    {
        private bool cancel;
        private Point location;
        private Form popup;

        public PopupCancelEventArgs(Form popup, Point location)
        {
            this.popup = popup;
            this.location = location;
            cancel = false;
        }

        public Form Popup
        {
            get { return popup; }
        }

        public Point CursorLocation
        {
            get { return location; }
        }

        /// <summary>
        /// The only writable member, so it is how a handler reports its decision back to the code
        /// that raised the event.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
