/*
 * Defines a void callback type that receives one DpmConnectionStatusArgs value.
 */
namespace ValdeZa.SpeechExec.Common.EventHandling
{
  public delegate void DpmConnectionStatusChangedEventHandler(DpmConnectionStatusArgs args);
}
