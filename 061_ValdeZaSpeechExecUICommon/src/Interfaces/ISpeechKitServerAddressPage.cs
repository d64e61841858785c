using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using System;

namespace ValdeZa.SpeechExec.UICommon.Interfaces
{
    /// <summary>
    /// Contract for the SpeechKit server address page; it exposes only the connection test event.
    /// </summary>
    public interface ISpeechKitServerAddressPage
    {
        /// <summary>
        /// The SpeechKit test server connection.
        /// </summary>
        event Action<SpeechKitTestServerConnectionEventArgs> SpeechKitTestServerConnection;
    }

}
