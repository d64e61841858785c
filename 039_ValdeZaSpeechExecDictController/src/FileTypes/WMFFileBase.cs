using System;
using System.IO;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.FileTypes;
using ValdeZa.SpeechExec.DictController.FileMan.WMF;
using ValdeZa.SpeechExec.DictController.FileMan.WMF.Attributes;
using ValdeZa.SpeechExec.DictController.Exceptions;

namespace ValdeZa.SpeechExec.DictController.FileTypes
{
    internal abstract class WMFFileBase : SoundFile
    {
        #region Private Member Fields

        private string m_sRequiredFileExtension;
        #endregion

        #region Constructor and Destructor
        internal WMFFileBase(string sRequiredFileExtension, bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined) :
            base(bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
        {
            Trace.LogEnter("WMFFileBase", "WMFFileBase", "{0}, {1}, {2}", new object[] {
                sRequiredFileExtension, bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined });

            // Whitespace-only extensions are rejected as well as null ones.
            if ((sRequiredFileExtension == null) || (sRequiredFileExtension.Trim() == ""))
                throw new ArgumentNullException("sRequiredFileExtension");

            m_sRequiredFileExtension = sRequiredFileExtension;
        }

        #endregion

        #region Public

        /// <summary>
        /// A WMF file never contains Legacy DSS Properties
        /// </summary>
        public override bool IsDPM2File
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// A WMF file is never an Olympus File, in fact it is not a DSS recording at all.
        /// </summary>
        public override bool IsOlympusFile
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// If the wmf file is encrypted, then it it doesnot contain dictation properties , otherwise it does
        /// contains the dictation properties.
        /// </summary>
        public override bool ContainsDictationProperties
        {
            get
            {
                return !Encrypted;
            }
        }

        public override void Initialize(string sFullSoundFilePath)
        {
            Trace.LogEnter("WMFFileBase", "Initialize", "{0}", new object[] { sFullSoundFilePath });
            // The extension is lower-cased before comparison, so the required extension must be
            // given in lower case, including the dot, for example ".wma".
            if (Path.GetExtension(sFullSoundFilePath).ToLower() != m_sRequiredFileExtension)
                throw new ExArgument("Initialize(): Only " + m_sRequiredFileExtension + " files are supported by this object.");

            // The base is initialized only after the extension check passes.
            base.Initialize(sFullSoundFilePath);
        }

        /// <summary>
        /// Reads the length of the dictation from the WMF metadata. If it is not available there,
        /// the sound data length is used instead. The dictation dates are taken from the file dates.
        /// </summary>
        internal override void ReadDictationProperties()
        {
            Trace.LogEnter("WMFFileBase", "ReadDictationProperties");

            // Cleared first, so a thrown error leaves the properties marked unread.
            m_bDictationPropertiesInitialized = false;

            // reset
            resetDictationProperties();

            WMFQWordAttribute wmfDuration = null;
            long lDuration = 0;

            /* Try to get Direct Metainfo */
            wmfDuration = WMFHelper.getDuration(FullPath);

            if (wmfDuration != null)
            {
                // Duration is taken from the metadata when available and stored as milliseconds.
                lDuration = wmfDuration.ValueAsLong;
            }
            else
            {
                int iSndDataLen = 0;
                // The fallback stores the sound data length, not a time span, in the milliseconds
                // field.
                int result = SPCAPIWrapper.SMSPCWAVGetSndDataLength(this.FullPath, ref iSndDataLen);
                if (result != 0)
                {
                    ExSPCAPIError exSPCError = new ExSPCAPIError(result, "SMSPCWAVGetSndDataLength has failed.", this.FullPath);
                    Trace.LogError(exSPCError);
                    // Throws only when both the metadata and the fallback fail.
                    throw exSPCError;
                }
                lDuration = iSndDataLen;
            }
            m_DictationProperties.ulLengthOfDictationInMSec = (UInt64)lDuration;

            // dictation creation date
            m_DictationProperties.DictationStartDateTime = FileProperties.CreationTime;

            // dictation last modification date
            m_DictationProperties.DictationEndDateTime = FileProperties.LastWriteTime;


            // mark read
            m_bDictationPropertiesInitialized = true;
        }
        #endregion
    }
}
