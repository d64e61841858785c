/*
 * Wraps a WAV sound file and detects whether it carries a DPM2 header through the native SPCAPI
 * calls. Initialize runs the base setup, then sets m_bIsDPM2File and m_bCanReadDPM2Header, which
 * decide whether header updates and header-based dictation properties are attempted.
 * ReadDictationProperties always starts from reset defaults, fills length and dates from the audio
 * data and file times, then reads the header only if the flags allow it. Encrypted files skip all
 * header work, and their dictation properties keep the reset defaults.
 */
using System;

// file-I/O
using System.Collections; // needed for Hashtable param-type in SetDictationProperties

// SpeechExec
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.DictController.FileTypes;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Represents a WAV file
    /// </summary>
    internal class WAVFile : SoundFileWithDSSHeader

    {
        #region constructors
        /// <summary>
        /// Passes false for both flags, so the encryption state is marked as not yet determined and
        /// is worked out during initialization.
        /// </summary>
        public WAVFile()
            : this(false, false)
        {
            Trace.LogEnter("WAVFile", "WAVFile");
        }
        /// <summary>
        /// Passes true for bIsSpeechExecEncryptionDetermined, so the caller's
        /// bIsSpeechExecEncrypted value is taken as the encryption state.
        /// </summary>
        public WAVFile(bool bIsSpeechExecEncrypted)
            : this(bIsSpeechExecEncrypted, true)
        {
            Trace.LogEnter("WAVFile", "WAVFile", "{0}", bIsSpeechExecEncrypted);
        }
        private WAVFile(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined)
            : base(bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
        {
            Trace.LogEnter("WAVFile", "WAVFile", "{0}, {1}", bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);

            // The flags start false here, so every property that depends on them reports "not
            // available" until Initialize and the read methods run.
            m_bIsInitialized = false;
            m_bAudioPropertiesInitialized = false;
            m_bFilePropertiesInitialized = false;
            m_bDictationPropertiesInitialized = false;
            m_bIsDPM2File = false;
            m_bCanReadDPM2Header = false;

            // Gives m_DictationProperties its default values (zeros, empty strings, DateTime(0))
            // before any read.
            resetDictationProperties();
        }
        #endregion constructors

        public override bool IsDPM2File
        {
            get { return m_bIsDPM2File; }
        }
        public override bool ContainsDictationProperties
        {
            get
            {
                // Before Initialize, m_bCanReadDPM2Header is false, so && returns false without
                // evaluating Encrypted, which in SoundFile throws ExNotInitialized on an
                // uninitialized object.
                return m_bCanReadDPM2Header && ! Encrypted;
            }
        }


        #region main methods
        /// <summary>
        /// Sets/validates sound file properties. Must call this first.
        /// </summary>
        public override void Initialize(string sFullSoundFilePath)
        {
			Trace.LogEnter("WAVFile", "Initialize", "{0}", sFullSoundFilePath);

            // Runs before the Encrypted check below, because in SoundFile, Encrypted needs the
            // object to be initialized and the file to exist.
            base.Initialize(sFullSoundFilePath);

            // An encrypted file is never probed for a DPM2 header, so both flags stay false for
            // it.
            if (Encrypted)
            {
                m_bIsDPM2File = false;
                m_bCanReadDPM2Header = false;
            } 
            else
            {
                // Starts as SPCFILETYPE_OTHER, so if the native call throws or leaves the value
                // unchanged, the file is treated as having no DPM2 header.
                SPCAPIWrapper.SMSPC_DPM2FILETYPE fileType = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;
                try
                {
                    SPCAPIWrapper.SMSPCIsValidDPM2File(FullPath, ref fileType);
                }
                catch
                {
                    fileType = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;
                }
                // Only the DPM2_DICT and DPM2_INS results set both flags to true; every other file
                // type sets both to false.
                switch(fileType)
                {
                    case SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_DICT:
                    case SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_INS:

                        m_bCanReadDPM2Header = m_bIsDPM2File = true;
                        break;
                    
                    default:
                        m_bCanReadDPM2Header = m_bIsDPM2File = false;
                        break;
                }
            }
        }
        internal override void UpdateLegacyHeader(ref System.Collections.Hashtable htDictationProperties)
        {
            Trace.LogEnter("WAVFile", "UpdateLegacyHeader");

            // Both flags must be true to reach the base update; otherwise the method returns and
            // the file header is not changed.
            if (!m_bIsDPM2File || !m_bCanReadDPM2Header)
            {
                Trace.Log("No DPM2 header --> do not update header information.");
                return;
            }

            base.UpdateLegacyHeader(ref htDictationProperties);
        }
        #endregion main methods

        #region helper methods
        protected override void ReadDictationProperties(bool bInitializeDictProps)
        {
            Trace.LogEnter("WAVFile", "ReadDictationProperties", "{0}", bInitializeDictProps);

            int iRet = 10;

            // Clears values from any earlier read, so fields a branch below does not set keep
            // their defaults.
            resetDictationProperties();

            // Marks the properties as read although only the defaults are present; no native call
            // is made on an encrypted file.
            if (Encrypted)
            {
                m_bDictationPropertiesInitialized = true;
                return;
            }

            // set datetimes based on size
            int iAudioDataLength = 0;
            iRet = 10;
            // iRet is preset to 10 before the call; any result other than S_OK throws
            // ExSPCAPIError, and the initialized flag stays false.
            iRet = SPCAPIWrapper.SMSPCWAVGetSndDataLength(this.FullPath, ref iAudioDataLength);
            if (iRet != (int)SPCAPIWrapper.ErrorCode.S_OK)
            {
                ExSPCAPIError eSpc = new ExSPCAPIError(iRet, "SMSPCWAVGetSndDataLength has failed.", FullPath);
                Trace.LogError(eSpc);
                throw eSpc;
            }

            // The value from SMSPCWAVGetSndDataLength is stored unchanged in
            // ulLengthOfDictationInMSec.
            m_DictationProperties.ulLengthOfDictationInMSec = (ulong)iAudioDataLength;
            // FileProperties reads the file info on first use, so this line can throw
            // ExFileNotFound if the file has been removed.
            m_DictationProperties.DictationStartDateTime = FileProperties.CreationTime;
            m_DictationProperties.DictationEndDateTime = FileProperties.LastWriteTime;

            #region DPM2 header reading

            // Without a readable header, only the length and the two dates are filled in.
            if (!m_bCanReadDPM2Header)
            {
                m_bDictationPropertiesInitialized = true;
                return;
            }

            iRet = 10;
            // m_DPM2Header is stored even when bInitializeDictProps is false, so callers can still
            // use the raw header.
            m_DPM2Header = SPCAPIWrapper.ReadDpm2Header(FullPath);

            // This early return leaves m_bDictationPropertiesInitialized false, even though the
            // length and dates are already set.
            if (!bInitializeDictProps)
            {
                Trace.Log("Do not fill in Dictation properties.");
                return;
            }

            if (IsDPM2File) 
            {
                m_DictationProperties.ulLicenseeId = m_DPM2Header.dwLicenseeId;
                // The 30-byte keyword 1 field is decoded once and used both as sAuthorId and as
                // sKeyword1String below.
                string sKeyword1String = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword1String, 30);
                m_DictationProperties.sAuthorId = sKeyword1String;
                m_DictationProperties.ulJobNumber = m_DPM2Header.dwJobNumber;
                m_DictationProperties.bIsDictation = (m_DPM2Header.bDictation == 0 ? false : true);
                m_DictationProperties.bEOL = (m_DPM2Header.bEOL == 0 ? false : true);
                //dtStartDateTime	//!!!!! already calculated from System.DateTime attributes
                //dtEndDateTime		//!!!!! already calculated from System.DateTime attributes
                m_DictationProperties.byPriorityLevel = m_DPM2Header.bPriorityLevel;

                //headerVersion
                m_DictationProperties.usHeader2VersionID = m_DPM2Header.wHeader2VersionID;

                //dpm1 fields
                m_DictationProperties.usUSBProductID = m_DPM2Header.wUSBProductID;
                // The MAC address and firmware fields are decoded with the sbyte converter, using
                // lengths 8 and 4.
                m_DictationProperties.sMACAddress = SPCAPIWrapper.sbyteArrayToString(m_DPM2Header.szMACAddress, 8);
                m_DictationProperties.sFirmwareVersion = SPCAPIWrapper.sbyteArrayToString(m_DPM2Header.szFirmwareVersion, 4);
                m_DictationProperties.usCompressionMode = m_DPM2Header.wCompressionMode;
                // The download date and time fields of the header are combined into one DateTime.
                m_DictationProperties.DownloadDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime(m_DPM2Header.szDownloadDate, m_DPM2Header.szDownloadTime);

                //dpm2 fields
                m_DictationProperties.sBarcodeString = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szBarcodeString, 30);
                m_DictationProperties.sKeyword1Usage = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword1Usage, 30);
                m_DictationProperties.sKeyword1String = sKeyword1String;
                m_DictationProperties.sKeyword2Usage = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword2Usage, 30);
                m_DictationProperties.sKeyword2String = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword2String, 30);
                m_DictationProperties.sKeyword3Usage = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword3Usage, 30);
                m_DictationProperties.sKeyword3String = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword3String, 30);
                m_DictationProperties.sKeyword4Usage = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword4Usage, 30);
                m_DictationProperties.sKeyword4String = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword4String, 30);
                m_DictationProperties.sKeyword5Usage = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword5Usage, 30);
                m_DictationProperties.sKeyword5String = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szKeyword5String, 30);
                m_DictationProperties.sUserString1 = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szUserString1, 30);
                m_DictationProperties.sUserString2 = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szUserString2, 30);
            }
            else
            {
                // In this branch, sAuthorId comes from the 16-byte szAuthorId field instead of
                // keyword 1.
                m_DictationProperties.ulLicenseeId = m_DPM2Header.dwLicenseeId;
                m_DictationProperties.sAuthorId = SPCAPIWrapper.byteArrayToString(m_DPM2Header.szAuthorId, 16);
                m_DictationProperties.ulJobNumber = m_DPM2Header.dwJobNumber;
                m_DictationProperties.bIsDictation = (m_DPM2Header.bDictation == 0 ? false : true);
                m_DictationProperties.bEOL = (m_DPM2Header.bEOL == 0 ? false : true);
                //dtStartDateTime	//already calculated
                //dtEndDateTime		//already calculated
                m_DictationProperties.byPriorityLevel = m_DPM2Header.bPriorityLevel;

                //dpm1 fields
                m_DictationProperties.usHeader2VersionID = 0; 
                // These assignments repeat the defaults from resetDictationProperties, so DPM1 and
                // DPM2 fields stay empty in this branch.
                m_DictationProperties.usUSBProductID = 0;
                m_DictationProperties.sMACAddress = "";
                m_DictationProperties.sFirmwareVersion = "";
                m_DictationProperties.usCompressionMode = 0;
                m_DictationProperties.DownloadDateTime = new DateTime(0);

                //dpm2 fields
                m_DictationProperties.sBarcodeString = "";
                m_DictationProperties.sKeyword1Usage = "";
                m_DictationProperties.sKeyword1String = "";
                m_DictationProperties.sKeyword2Usage = "";
                m_DictationProperties.sKeyword2String = "";
                m_DictationProperties.sKeyword3Usage = "";
                m_DictationProperties.sKeyword3String = "";
                m_DictationProperties.sKeyword4Usage = "";
                m_DictationProperties.sKeyword4String = "";
                m_DictationProperties.sKeyword5Usage = "";
                m_DictationProperties.sKeyword5String = "";
                m_DictationProperties.sUserString1 = "";
                m_DictationProperties.sUserString2 = "";
            }

            #endregion DPM2 header reading

            // Reached only after a full header read with bInitializeDictProps true.
            m_bDictationPropertiesInitialized = true; 
        }
        #endregion helper methods
    } // end: class WAVFile
}
