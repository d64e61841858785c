/*
 * Holds the data exchanged when dictation property visibility and order are edited: the property
 * check items, grid columns, hidden properties and their order as strings, and a show-UI flag.
 * Deriving from CancelEventArgs lets a handler stop the operation through Cancel, which the bool
 * constructor presets.
 */
using System.ComponentModel;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EditDictationPropertiesVisibilityAndOrderEventArgs : CancelEventArgs
    {
        public ValdeZa.SpeechExec.UICommon.Forms.VisPropCheckItem[] VisPropCheckItemPropOrder = null;
        public ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection GridColumns          = null;
        /// <summary>
        /// Defaults to true, while the two strings below start empty rather than null.
        /// </summary>
        public bool ShowUI                                                                         = true;
        public string HiddenProperties                                                             = "";
        public string PropertiesOrder                                                              = "";

        public EditDictationPropertiesVisibilityAndOrderEventArgs() : base()
        {
            Trace.LogEnter("EditDictationPropertiesVisibilityAndOrderEventArgs", "EditDictationPropertiesVisibilityAndOrderEventArgs");
        }
        public EditDictationPropertiesVisibilityAndOrderEventArgs(bool bCancel) : base(bCancel)
        {
		    Trace.LogEnter("EditDictationPropertiesVisibilityAndOrderEventArgs", "EditDictationPropertiesVisibilityAndOrderEventArgs", "{0}", bCancel);
        }
    }
}
