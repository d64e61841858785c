/*
 * Exposes the audio format fields of an SAudioProperties value as read-only properties, each
 * returning the matching field unchanged. It also adds a static estimate of a file's audio length
 * in milliseconds, worked out from the file's size on disk. The instance members and the static
 * method share no state.
 */
namespace ValdeZa.SpeechExec.DictController {
    using System;
    using System.IO;

    public class DictationFileAudioInformation : IDictationFileAudioInformation {
        /// <summary>
        /// Set once in the constructor and never reassigned; every property reads its field from
        /// here.
        /// </summary>
        private SAudioProperties m_AudioProperties;

        public DictationFileAudioInformation(SAudioProperties audProps) {
            m_AudioProperties = audProps;
        }

        public Boolean Valid {
            get {
                return m_AudioProperties.Valid;
            }
        }

        public String FormatName {
            get {
                return m_AudioProperties.FormatName;
            }
        }

        public Int16 FormatTag {
            get {
                return m_AudioProperties.wFormatTag;
            }
        }

        public Int16 Channels {
            get {
                return m_AudioProperties.nChannels;
            }
        }

        public Int32 SamplesPerSec {
            get {
                return m_AudioProperties.nSamplesPerSec;
            }
        }

        public Int32 AvgBytesPerSec {
            get {
                return m_AudioProperties.nAvgBytesPerSec;
            }
        }

        public Int16 BlockAlign {
            get {
                return m_AudioProperties.nBlockAlign;
            }
        }

        public Int16 BitsPerSample {
            get {
                return m_AudioProperties.wBitsPerSample;
            }
        }

        public Int16 Size {
            get {
                return m_AudioProperties.cbSize;
            }
        }

        public Int16 ExtraBytes {
            get {
                return m_AudioProperties.usExtraBytes;
            }
        }

        ///<summary>
        /// Calculate the audio length in ms for the given Dictation Audio File, estimated from the file size.
        /// </summary>
        /// <param name="fileName">The file name + path</param>
        /// <returns>The length in ms</returns>
        public static Int32 GetDRADictationAudioLength(String fileName) {
            // Debug-level entry trace; it writes only when the module logger has debug enabled.
            Trace.LogEnter("DictationFileAudioInformation", "GetDRADictationAudioLength");
            Int32 length = 0;
            try {
                var fileInfo = new FileInfo(fileName);
                // Byte length times 1000, divided by the bytes-per-second rate, gives
                // milliseconds; the multiply runs in 64-bit before the cast. Example: 580950 bytes
                // gives 580950000 / 58095 = 10000 ms, while 58000 bytes truncates to 998 ms.
                length = (Int32)((fileInfo.Length * 1000) / 58095); // 58095 is the assumed number of audio bytes per second.
            } catch {
                // nothing we can do here.
            }

            // Stays 0 when the file's size cannot be read, such as a missing file, because the
            // catch swallows every exception. Files under 59 bytes also give 0.
            return length;
        }
    }
}
