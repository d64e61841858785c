/*
 * Declares a void handler delegate and an enum of server connection progress states.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    public delegate void SpeechKitTestServerConnectionEventHandler(SpeechKitTestServerConnectionEventArgs e);

    public enum SpeechKitTestServerConnectionProgressStatus
    {
        Success,
        Timeout,     
        /// <summary>
        /// Success and Timeout take 0 and 1, while Error and CheckingServerStatus are set to 99 and
        /// 100.
        /// </summary>
        Error = 99,
        CheckingServerStatus = 100
    }
}
