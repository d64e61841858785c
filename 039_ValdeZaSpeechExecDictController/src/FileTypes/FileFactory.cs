/*
 * Builds sound-file objects for MP3 files through one shared instance. The short creation method
 * treats the encryption state as already determined and hands over to the full method. The full
 * method rejects a null path and then checks that the file exists. It then asks the native SPC
 * wrapper whether the file is a valid DPM2 file: only a zero result together with the dictation
 * file type yields an MP3 object with a DSS header, and every other outcome yields a plain MP3
 * object.
 */
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController.FileTypes
{
    /// <summary>
    /// Creates sound file objects.
    /// </summary>
    internal sealed class FileFactory
    {
        /// <summary>
        /// Created by the static initializer and handed out through I, so every caller shares this
        /// one instance.
        /// </summary>
        private static FileFactory m_I = new FileFactory();


        #region Public
        static internal FileFactory I
        { 
            get 
            {
                return m_I;
            }
        }
        
        
        /// <summary>
        /// create appropriate object based on the given sound file
        /// Assume the encryption state of the file is already determined.
        /// </summary>
        internal SoundFile createMP3FileObject(string sFileSpec, bool bSpeechExecEncrypted)
        {
            Trace.LogEnter("FileFactory", "createMP3FileObject", "{0}, {1}",
                new object[] { sFileSpec, bSpeechExecEncrypted });
                                  
            // Passes true for the "determined" flag, so the object trusts bSpeechExecEncrypted as
            // given.
            return createMP3FileObject(sFileSpec, true, bSpeechExecEncrypted);
        }

        /// <summary>
        /// create appropriate object based on the given sound file
        /// </summary>
        internal SoundFile createMP3FileObject(string sFileSpec, bool bIsSpeechExecEncryptionDetermined, 
            bool bSpeechExecEncrypted)
        {
            Trace.LogEnter("FileFactory", "createMP3FileObject", "{0}, {1}, {2}",
                new object[] { sFileSpec, bIsSpeechExecEncryptionDetermined, bSpeechExecEncrypted });

            // Null is rejected before the existence check, so it raises ExArgumentNull rather than
            // a file-not-found error.
            if (sFileSpec == null)
            {
                throw new ExArgumentNull("sFileSpec argument is null!");
            }

            // check file exists
            if (!DirectoryHelper.CommonFastFileExists(sFileSpec,
                FileExistsCheckMethod.GetAttributes)
                )
            {
                throw new ExFileNotFound("", sFileSpec);
            }

            // create mp3 file object
            SPCAPIWrapper.SMSPC_DPM2FILETYPE enuFileType = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;
            // The file type is trusted only when the call returns 0; a failing call leaves the
            // result on the plain MP3 branch.
            if ((SPCAPIWrapper.SMSPCIsValidDPM2File(sFileSpec, ref enuFileType) == 0) &&
                (enuFileType == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_DICT))
            {
                // The constructors take the encrypted flag first and the "determined" flag second,
                // the reverse of this method's parameter order.
                return new MP3FileWithDSSHeader(bSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);
            }
            else
            {
                return new MP3File(bSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);
            }
        }

        #endregion
    }
}
