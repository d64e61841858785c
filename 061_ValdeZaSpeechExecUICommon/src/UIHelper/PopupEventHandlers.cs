namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Defines the signature for handling the cancellation of a popup.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void PopupCancelEventHandler(object sender, PopupCancelEventArgs e);

    /// <summary>
    /// Defines the signature for handling the closing of a popup.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);
}
