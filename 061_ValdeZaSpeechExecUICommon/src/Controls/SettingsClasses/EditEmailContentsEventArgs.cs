/*
 * Carries the mail contents as XML, the active mail profile and its name, and the quick-send and
 * always-display flags, with Cancel from CancelEventArgs preset by the only constructor.
 */
using System.ComponentModel;
using SpExec.Common.Profiles.Delivery;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EditEmailContentsEventArgs : CancelEventArgs
    {
        public string MailContentsXML                    = "";
        public string ActiveMailProfileName              = "";
        public bool QuickSend                            = false;
        public bool AlwaysDisplayMailDialog              = false;
        public EMailProfileBase ActiveMailProfile        = null;

	    public EditEmailContentsEventArgs(bool bCancel) : base(bCancel)
        {
			Trace.LogEnter("EditEmailContentsEventArgs", "EditEmailContentsEventArgs", "{0}", bCancel);
        }
    }
}
