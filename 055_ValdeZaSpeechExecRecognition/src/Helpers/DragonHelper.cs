/*
 * Helpers for Dragon dictation files and dictation source names. IsDragonDictation checks only the
 * file extension. GetDictationSourceName turns a source index into a display name, taken from the
 * speaker's microphone info or from a resource string, with fallbacks. Sources left without a name
 * get numbered custom names from a shared static counter, which ResetCustomSourceCounter sets
 * back.
 */
using System;
using System.IO;
using DNSTools;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public static class DragonHelper
    {
        /// <summary>
        /// Static, so numbering continues across calls. It starts at 1, but a reset sets it to 2,
        /// so the first custom name after a reset uses 2.
        /// </summary>
        static int _customSourceCounter = 1;

        public static bool IsDragonDictation(string dictationFilePath)
        {
            if (string.IsNullOrEmpty(dictationFilePath))
                return false;

            // ToLower makes the check case-insensitive, so "X.DRA" also counts as a Dragon
            // dictation.
            string dictationExtension = Path.GetExtension(dictationFilePath).ToLower();
            if (dictationExtension == ".dra")
                return true;

            return false;
        }

        /// <summary>
        /// Returns name of a dictation source if it is not null or empty and trim entry
        /// otherwise it returns Unknown
        /// </summary>
        /// <param name="dictationSource">Index of the enum of dictation source.</param>
        /// <returns>Windows friendly name of a dictation source.</returns>
        public static string GetDictationSourceName(int dictationSource, string speaker = "")
        {
            Trace.LogEnter("DragonHelper", "GetDictationSourceName");
            DgnDictationSourceConstants source = (DgnDictationSourceConstants)dictationSource;
            string mic = "Unknown";
            try
            {
                // Recorder and tape sources ask the wrapper for the speaker's microphone name when
                // detailed USB mic info is supported. Otherwise the resource key is built from the
                // enum name, so DGNDICTSRCTAPE looks up "DRAGON_DS_DGNDICTSRCTAPE".
                bool isTapeSource = (source == DgnDictationSourceConstants.DGNDICTSRCRECORD || source == DgnDictationSourceConstants.DGNDICTSRCTAPE);
                if (SingletonManager.DragonEnvironment.DragonProductInfo.IsDetailedUSBMicInfoSupported && isTapeSource)
                {
                    mic = SingletonManager.DragonWrapper.DictationSourceMicrophoneNameGetForCurrentSpeaker(speaker, source);
                }
                else
                {
                    string resKey = "DRAGON_DS_" + source.ToString().ToUpper();
                    mic = ValdeZa.SpeechExec.Recognition.Resources.DictationSources.ResourceManager.GetString(resKey);
                }

                // A null or empty name falls back in order: the two Bluetooth sources map to fixed
                // smartphone strings, then the wrapper is tried, and last a numbered custom name
                // is used.
                if (string.IsNullOrEmpty(mic))
                {
                    //Few cases, when dictation source currently not supported
                    if (dictationSource == (int)DgnDictationSourceConstants.DGNDICTSRCBLUETOOTHMICROPHONE)
                        mic = ValdeZa.SpeechExec.Recognition.Resources.DictationSources.DRAGON_DS_DGNDICTSRCMICROPHONESMARTPHONE;
                    else if (dictationSource == (int)DgnDictationSourceConstants.DGNDICTSRCBLUETOOTHDIGITALMICROPHONE)
                        mic = ValdeZa.SpeechExec.Recognition.Resources.DictationSources.DRAGON_DS_DGNDICTSRCRECORDERSMARTPHONE;
                    else if (SingletonManager.DragonEnvironment.DragonProductInfo.IsDetailedUSBMicInfoSupported)
                        mic = SingletonManager.DragonWrapper.DictationSourceMicrophoneNameGetForCurrentSpeaker(speaker, source);
                    else
                        mic = string.Format(ValdeZa.SpeechExec.Recognition.Resources.DictationSources.DRAGON_DS_CUSTOMDICTATIONSOURCE, _customSourceCounter++);
                }
                else
                {
                    mic = mic.Trim();
                }
                return mic;
            }
            catch (Exception ex)
            {
                // Any exception in the lookups is logged, and the method then returns "Unknown".
                Trace.LogError(ex);
                return "Unknown";
            }

        }

        public static void ResetCustomSourceCounter()
        {
            _customSourceCounter = 2;
        }

    }
}
