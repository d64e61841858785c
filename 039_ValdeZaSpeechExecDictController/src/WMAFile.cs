namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Windows Media Audio sound file; its length comes from the WMF metadata like MP3File's.
    /// </summary>
    internal class WMAFile : FileTypes.WMFFileBase
    {
        public WMAFile()
            : this(false, false)
        {
        }

        public WMAFile(bool bIsSpeechExecEncrypted)
            : this(bIsSpeechExecEncrypted, true)
        {
        }

        internal WMAFile(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined) : base(".wma", bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
        {
            Trace.LogEnter("WMAFile", "WMAFile", "{0}, {1}", bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);
        }
    }
}
