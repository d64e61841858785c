using ValdeZa.SpeechMagic.SmXAudioLib;
using SpExec.Recorder.Types.Audio;

namespace ValdeZa.SpeechExec.AudioManager.ExtensionMethods
{
   public static class AudioControlDeviceEventExtension
   {
      /// <summary>
      /// convert <see cref="AudioControlDeviceEvent"/> to <see cref="SmXAudioControlDeviceEvent"/>
      /// </summary>
      /// <param name="audioControlDeviceEvent"> event to convert </param>
      /// <returns><see cref="SmXAudioControlDeviceEvent"/></returns>
      public static SmXAudioControlDeviceEvent ToSmXAudioControlDeviceEvent(this AudioControlDeviceEvent audioControlDeviceEvent)
      {
         Trace.LogEnter("AudioControlDeviceEventExtension", "ToSmXAudioControlDeviceEvent");
         // Plain numeric cast. It relies on both enums using the same underlying values for each
         // member. Reordering or renumbering either enum silently maps events to the wrong member.
         return (SmXAudioControlDeviceEvent)audioControlDeviceEvent;
      }

      /// <summary>
      /// convert <see cref="SmXAudioControlDeviceEvent" /> to <see cref="AudioControlDeviceEvent" />
      /// </summary>
      /// <param name="audioControlDeviceEvent"> event to convert </param>
      /// <returns><see cref="AudioControlDeviceEvent" /></returns>
      public static AudioControlDeviceEvent ToAudioControlDeviceEvent(this SmXAudioControlDeviceEvent audioControlDeviceEvent)
      {
         Trace.LogEnter("AudioControlDeviceEventExtension", "ToAudioControlDeviceEvent");
         // Same numeric cast in reverse. Values with no matching member are not rejected; they
         // become undefined enum values.
         return (AudioControlDeviceEvent)audioControlDeviceEvent;
      }
   }
}
