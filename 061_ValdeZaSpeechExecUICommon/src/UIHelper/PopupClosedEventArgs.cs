/*
 * Event data carrying only the popup form that closed; the form is fixed at construction and
 * read-only afterwards.
 */
using System;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{

    [System.Runtime.InteropServices.ComVisible(false)]
    public class PopupClosedEventArgs : EventArgs
    {
        private Form popup;

        public Form Popup
        {
            get { return popup; }
        }

        public PopupClosedEventArgs(Form popup)
        {
            this.popup = popup;
        }
    }
}
