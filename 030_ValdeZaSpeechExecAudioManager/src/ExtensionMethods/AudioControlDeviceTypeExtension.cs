using ValdeZa.SpeechMagic.SmXAudioLib;
using SpExec.Recorder.Types.Audio;

namespace ValdeZa.SpeechExec.AudioManager.ExtensionMethods
{
   public static class AudioControlDeviceTypeExtension
   {
      /// <summary>
      /// convert <see cref="AudioControlDeviceType"/> to <see cref="SmXAudioControlDevice" />
      /// </summary>
      /// <param name="audioControlDeviceType"> enum of type <see cref="AudioControlDeviceType" />  </param>
      /// <returns><see cref="SmXAudioControlDevice" /></returns>
      public static SmXAudioControlDevice ToSmXAudioControlDevice(this AudioControlDeviceType audioControlDeviceType)
      {
         Trace.LogEnter("AudioControlDeviceTypeExtension", "ToSmXAudioControlDevice");
         // The forward mapping matches by name, so it does not depend on the numeric values.
         switch (audioControlDeviceType)
         {
            case AudioControlDeviceType.SoundCard:
               return SmXAudioControlDevice.SmXSoundCard;
            case AudioControlDeviceType.Mike:
               return SmXAudioControlDevice.SmXMike;
            case AudioControlDeviceType.Keyboard:
               return SmXAudioControlDevice.SmXKeyboard;
            case AudioControlDeviceType.SpeechMike:
               return SmXAudioControlDevice.SpeechMike;
            case AudioControlDeviceType.FootControl:
               return SmXAudioControlDevice.smACD_Footcontrol;
            // Any unlisted or undefined value falls back to the keyboard, so a newly added device
            // type maps to SmXKeyboard until a case is added.
            default:
               return SmXAudioControlDevice.SmXKeyboard;
         }
      }

      /// <summary>
      /// convert <see cref="SmXAudioControlDevice"/> to <see cref="AudioControlDeviceType" />
      /// </summary>
      /// <param name="audioControlDeviceType"> <see cref="SmXAudioControlDevice" /></param>
      /// <returns>enum of type <see cref="AudioControlDeviceType" />  </returns>
      public static AudioControlDeviceType ToSmXAudioControlDevice(this SmXAudioControlDevice audioControlDeviceType)
      {
         Trace.LogEnter("AudioControlDeviceTypeExtension", "ToSmXAudioControlDevice");
         return (AudioControlDeviceType) audioControlDeviceType;
      }
   }
}
