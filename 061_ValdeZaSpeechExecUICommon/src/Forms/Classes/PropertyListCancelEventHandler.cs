using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Forms.Classes
{
    /// <summary>
    /// Delegate used to handle the cancellation of a property list.
    /// </summary>
    public delegate void PropertyListCancelEventHandler( PropertyListCancelEventArgs e );
}
