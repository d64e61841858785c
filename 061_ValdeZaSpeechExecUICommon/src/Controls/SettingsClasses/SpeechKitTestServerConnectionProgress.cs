/*
 * Describes one progress report of a server connection test: a status value, status text and an
 * error message.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
  public class SpeechKitTestServerConnectionProgress
  {
    public SpeechKitTestServerConnectionProgressStatus ProgressStatus { get; set; }

    public string Status { get; set; }

    public string ErrorMessage { get; set; }
  }
}
