/*
 * Describes MP3 files by passing the ".mp3" extension and two encryption flags to the shared WMF
 * file base; both public constructors chain into the internal one.
 */
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.DictController
{
    internal class MP3File : FileTypes.WMFFileBase
    {
        /// <summary>
        /// Chains with encryption false and not determined.
        /// </summary>
        public MP3File()
            : this(false, false)
        {
            Trace.LogEnter("MP3File", "MP3File");
        }

        /// <summary>
        /// Passing a value here marks encryption as determined.
        /// </summary>
        public MP3File(bool bIsSpeechExecEncrypted)
            : this(bIsSpeechExecEncrypted, true)
        {
            Trace.LogEnter("MP3File", "MP3File", "{0}", bIsSpeechExecEncrypted);
        }

        internal MP3File(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined) : base(".mp3", bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined) 
        {
            Trace.LogEnter("MP3File", "MP3File", "{0}, {1}", bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);
        }
    }
}
