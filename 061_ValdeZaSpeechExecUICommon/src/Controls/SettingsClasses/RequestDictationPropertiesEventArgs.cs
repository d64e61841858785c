/*
 * Passes a string of dictation property IDs, with Cancel from CancelEventArgs. The string
 * constructor leaves Cancel false, and the bool constructor leaves DictPropIDs empty.
 */
using System.ComponentModel;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class RequestDictationPropertiesEventArgs : CancelEventArgs
    {
        public string DictPropIDs = "";

        public RequestDictationPropertiesEventArgs(string sDictPropIDs) : base()
        {
            DictPropIDs = sDictPropIDs;
        }

        public RequestDictationPropertiesEventArgs(bool bCancel) : base(bCancel)
        {
			Trace.LogEnter("RequestDictationPropertiesEventArgs", "RequestDictationPropertiesEventArgs", "{0}", bCancel);
        }
    }
}
