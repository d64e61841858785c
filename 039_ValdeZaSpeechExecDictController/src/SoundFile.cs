using System;
using System.IO;   // needed for Streaming API (IO classes)

// SpeechExec
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController.Exceptions;


namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Base class for sound files: Initialize must be called first, and the file and audio
    /// properties are then read lazily on first access.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class SoundFile
    {
        // Members
        protected string m_sFullPath;
        /// <summary>
        /// Set once, either by the constructor or by determineEncryptedState during Initialize;
        /// nothing else changes it.
        /// </summary>
        private bool m_bIsSpeechExecEncrypted;
        /// <summary>
        /// When true, Initialize keeps the encryption state passed to the constructor and doesn't
        /// probe the file.
        /// </summary>
        private bool m_bSpeechExecEncryptionCheckedAlready;
        protected SFileProperties m_FileProperties;
        protected SAudioProperties m_AudioProperties;
        protected SSoundFileDictationProperties m_DictationProperties;
        protected bool m_bIsInitialized;
        protected bool m_bAudioPropertiesInitialized;
        protected bool m_bFilePropertiesInitialized;
        protected bool m_bDictationPropertiesInitialized;


        // init methods
        public SoundFile()
        {
            Trace.LogEnter("SoundFile", "SoundFile");
            initFromConstructor();
        }
        /// <summary>
        /// Passing true for bIsSpeechExecEncryptionDetermined fixes the encryption state now; with
        /// false, bIsSpeechExecEncrypted is ignored and the file is probed later in Initialize.
        /// </summary>
        public SoundFile(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined)
        {
            Trace.LogEnter("SoundFile", "SoundFile", "{0}, {1}", bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);
            initFromConstructor();

            if (bIsSpeechExecEncryptionDetermined)
            {
                m_bIsSpeechExecEncrypted = bIsSpeechExecEncrypted;
                m_bSpeechExecEncryptionCheckedAlready = true;
            }
        }
        /// <summary>
        /// The encryption fields are left alone here, so the state set by the two-argument
        /// constructor survives.
        /// </summary>
        private void initFromConstructor()
        {
            Trace.LogEnter("SoundFile", "initFromConstructor");

            // Note: This function should set all member variables to their respective not-initialized values.

            m_sFullPath = "";
            m_bIsInitialized = false;
            m_bAudioPropertiesInitialized = false;
            m_bFilePropertiesInitialized = false;
            m_bDictationPropertiesInitialized = false;
        }

        // Properties
        public abstract bool ContainsDictationProperties { get; }
        public abstract bool IsDPM2File { get; }
        public abstract bool IsOlympusFile { get; }

        internal abstract void ReadDictationProperties();

        /// <summary>
        /// Returns the full path with which this object has been initialized.
        /// </summary>
        public string FullPath
        {
            get { return m_sFullPath; }
            set { m_sFullPath = value; }
        }
        /// <summary>
        /// Returns the directory part of the file-path.
        /// </summary>
        public string Directory
        {
            get { return DirectoryHelper.getDirectory(FullPath); }
        }
        /// <summary>
        /// Returns the filename part of the file-path.
        /// </summary>
        public string FileName
        {
            get { return System.IO.Path.GetFileName(FullPath); }
        }
        /// <summary>
        /// Returns the filename-extension part of the file-path.
        /// </summary>
        public string Extension
        {
            get { return System.IO.Path.GetExtension(FullPath); }
        }
        /// <summary>
        /// Returns the "Last written timestamp" (UTC) of the file
        /// </summary>
        public DateTime LastWriteDateTimeUTC
        {
            // Reads the file system on each call, with no cached value and no check that the
            // object has been initialized.
            get { return System.IO.File.GetLastWriteTimeUtc(this.FullPath); }
        }

        /// <summary>
        /// Returns a structure containing the file-properties of this file. 
        /// A return value of null indicates an invalid file-properties structure.
        /// </summary>
        public SFileProperties FileProperties
        {
            // The first access reads the properties and caches them; a missing file throws here
            // through ReadFileProperties.
            get
            {
                if (!FilePropertiesInitialized)
                {
                    ReadFileProperties();
                }
                return m_FileProperties;
            }
        }
        /// <summary>
        /// Returns a structure containing the audio-properties of this file. 
        /// A return value of null indicates an invalid audio-properties structure.
        /// </summary>
        public SAudioProperties AudioProperties
        {
            // A failed or refused read leaves the flag false, so every later access tries the
            // native read again and gets back a structure with Valid set to false.
            get
            {
                if (!AudioPropertiesInitialized)
                {
                    ReadAudioProperties();
                }

                return m_AudioProperties;
            }
        }
        /// <summary>
        /// Returns a structure containing the dictation-properties of this file. 
        /// </summary>
        public virtual SSoundFileDictationProperties DictationProperties
        {
            // Not read lazily; holds whatever the last dictation read or assignment left there.
            get { return m_DictationProperties; }
            set { m_DictationProperties = value; }
        }

        /// <summary>
        /// Returns true if object has been found.
        /// Returns false if object is not found. 
        /// </summary>
        public bool IsInitialized
        {
            get { return m_bIsInitialized;  }
        }
        /// <summary>
        /// Returns true if object has been found.
        /// Returns false if object is not found. 
        /// </summary>
        public bool AudioPropertiesInitialized
        {
            get { return m_bAudioPropertiesInitialized;  }
        }
        /// <summary>
        /// Returns true if object has been found.
        /// Returns false if object is not found. 
        /// </summary>
        public bool FilePropertiesInitialized
        {
            get { return m_bFilePropertiesInitialized; }
        }
        /// <summary>
        /// Returns true if object has been found.
        /// Returns false if object is not found. 
        /// </summary>
        public bool DictationPropertiesInitialized
        {
            get { return m_bDictationPropertiesInitialized; }
        }

        /// <summary>
        /// Will return true if the file is a SpeechExec-encrypted file. 
        /// </summary>
        public virtual bool Encrypted
        {

            get
            {
                // Both checks run on every access, so a file deleted after Initialize makes this
                // throw even though the stored state is still there.
                if (!IsInitialized)
                {
                    ExNotInitialized e = new ExNotInitialized("Accessing Encrypted property has failed because SoundFile object has not been initialized.");
                    Trace.LogError(e);
                    throw e;
                }

                if (!DirectoryHelper.CommonFastFileExists(FullPath, Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    ExNotInitialized e = new ExNotInitialized("Accessing Encrypted property has failed because the specified sound file does not exist: " + FullPath);
                    Trace.LogError(e);
                    throw e;
                }

                return IsSpeechExecEncrypted;
            }
        }
        /// <summary>
        /// Will return true if the file is a SpeechExec-encrypted file. 
        /// DO NOT USE during Initialize()
        /// </summary>
        public bool IsSpeechExecEncrypted
        {
            get
            {
                // Gives only the stored value with no checks, so before determineEncryptedState
                // runs it is just the default false.
                return m_bIsSpeechExecEncrypted;
            }
        }


        // main methods
        /// <summary>
        /// Sets various file properties of the file. 
        /// Also, initializes the file in order to enable reading audio and/or dictation properties later.
        /// 
        /// Nota: Must call this method first!!!
        /// </summary>
        public virtual void Initialize(string sFullSoundFilePath)
        {
			Trace.LogEnter("SoundFile", "Initialize", "{0}", sFullSoundFilePath);

            // Checked before FullPath is set, so a missing file leaves the object uninitialized
            // with its old path.
            if (!DirectoryHelper.CommonFastFileExists(sFullSoundFilePath, Common.Enums.FileExistsCheckMethod.GetAttributes))
                throw new ExFileNotFound("Sound file does not exist", sFullSoundFilePath);

            FullPath = sFullSoundFilePath;
            // Must run after FullPath is set because the encryption probe reads that path; it runs
            // before m_bIsInitialized is set, so the Encrypted property would throw if used inside
            // it.
            determineEncryptedState();
            m_bIsInitialized = true;
        }
        /// <summary>
        /// Reads the file properties of this file. Sets m_bFilePropertiesInitialized = true when successfull.
        /// </summary>
        internal virtual void ReadFileProperties()
        {
            string sPath = this.FullPath;
            System.IO.FileInfo FI = null;
            try
            {
                //Open file for reading the original file attributes
                FI = new System.IO.FileInfo(sPath);
            }
            catch
            {
                //--- That's not so nice! StateEngine distinguishes between audio- and other files with these exceptions:
                //    Audio File  ==> Cannot read file attribs, because the file does not exist: ExFileNotFound
                //    Other File  ==> Cannot read file attribs, because the file type is not a valid SMSPC Audio file: ExNoSupportedFileType
            }
            // A FileInfo that couldn't be built and a file that is absent both end as
            // ExFileNotFound, which callers use to tell this case apart.
            if (null == FI || !FI.Exists)
            {
                throw new ExFileNotFound( "Sound file does not exist.", sPath);                
            }

            //Create file properties by FileInfo object
            m_FileProperties = new SFileProperties(FI);
            m_bFilePropertiesInitialized = true;
        }
        /// <summary>
        /// Property to indicate whether audio properties can be read on this instance.
        /// </summary>
        public virtual bool AudioPropertiesReadable
        {
            get { return !IsSpeechExecEncrypted; }
        }
        /// <summary>
        /// Reads the audio properties of this file. Sets m_bAudioPropertiesInitialized = true when successfull.
        /// Must be called after Initialize().
        /// </summary>
        public virtual void ReadAudioProperties()
        {
			Trace.LogEnter("SoundFile", "ReadAudioProperties");

            // Set to invalid up front so an early return or a failing native call never leaves an
            // older Valid flag behind.
            m_AudioProperties.Valid = false;

            // Encrypted files return with Valid false and the flag not set, so they are asked
            // again on every access.
            if (!AudioPropertiesReadable) 
                return;

            // Determine AudioProperties via SPCAPI and fill SAudioProperties structure.
            SPCAPIWrapper.CELPFORMAT2 pcWaveFmt;
            pcWaveFmt = new SPCAPIWrapper.CELPFORMAT2();
            // cbSize is filled in before the call, and the full struct size is passed as the
            // buffer length.
            pcWaveFmt.cbSize = 32;
            // Starts as a non-zero failure code, so if the call throws, the error reports this
            // value and not a success code.
            int iRet = 10; //C++ code returned E_FAIL 
            try
            {
                iRet = SPCAPIWrapper.SMSPCReadWAVFormat(this.FullPath, ref pcWaveFmt, System.Runtime.InteropServices.Marshal.SizeOf(pcWaveFmt));
            }
            catch (System.DllNotFoundException e)
            {
                Trace.LogError(e);
                // A missing native library gets its own exception that names the DLL, so it isn't
                // reported as a format read error.
                throw new ExMissingComponent(e.Message, "SpeechExecSpcapi.dll");
            }
            catch (Exception e)
            {
                ExSPCAPIError eSpc = new ExSPCAPIError(iRet, "Error reading audio-format.", this.FullPath, e);
                Trace.LogError(eSpc);
                throw eSpc;
            }

            // Only a zero return copies the format; any other code is only logged, with no
            // exception, and leaves Valid false.
            if (iRet == 0) // success
            {
                m_AudioProperties.wFormatTag = pcWaveFmt.wFormatTag;
                m_AudioProperties.nChannels = pcWaveFmt.nChannels;
                m_AudioProperties.nSamplesPerSec = pcWaveFmt.nSamplesPerSec;
                m_AudioProperties.nAvgBytesPerSec = pcWaveFmt.nAvgBytesPerSec;
                m_AudioProperties.nBlockAlign = pcWaveFmt.nBlockAlign;
                m_AudioProperties.wBitsPerSample = pcWaveFmt.wBitsPerSample;
                m_AudioProperties.cbSize = pcWaveFmt.cbSize;
                m_AudioProperties.usExtraBytes = pcWaveFmt.usExtraBytes;
                // The display name is built from the format tag and sample rate, so those two
                // fields must be copied before this line.
                m_AudioProperties.FormatName = ValdeZa.SpeechExec.Common.Audio.AudioFormatHelper.getAudioFormatString(m_AudioProperties.wFormatTag, m_AudioProperties.nSamplesPerSec);
                m_AudioProperties.Valid = true;
                m_bAudioPropertiesInitialized = true;
            } else 
            {
                Trace.LogDebug("SoundFile.ReadAudioProperties: error occured during calling SPCAPIWrapper.SMSPCReadWAVFormat({0})", this.FullPath);
                Trace.LogDebug("SPCAPI error code: {0}", iRet.ToString());
            }
        }
        /// <summary>
        /// Should be called on the AudioFileToUpdate before 
        /// calling SetDictationProperties on the SoundFile-identified-file. 
        /// + Should know all the file properties of AudioFileToUpdate. 
        /// (so don't try to pass a Win32 object pointing to the file to RT3)
        /// 
        /// Now we can only seem to update dpm2 audio and dss(dpm1) audio files. No dpm1, no wav, no DVI-adpcm, no dss(non-dpm1) ones! 
        /// </summary>
        internal virtual void UpdateLegacyHeader(ref System.Collections.Hashtable DictationProperties)
        {
            // The base version does nothing; subclasses that can write a header override it.
            Trace.LogEnter("SoundFile", "UpdateLegacyHeader");
        }


        // helper methods
        /// <summary>
        /// Determine Encrypted state and store in private variable.
        /// </summary>
        protected virtual void determineEncryptedState()
        {
			Trace.LogEnter("SoundFile", "determineEncryptedState");

            if (!m_bSpeechExecEncryptionCheckedAlready)
            {
                try
                {
                    // Skipped when the constructor has already fixed the state, which avoids
                    // opening the file again.
                    m_bIsSpeechExecEncrypted = Encryption.I.IsEncrypted(FullPath);
                }
                catch
                {
                    Trace.LogWarning("DSSFile.Initialize(): Could not determine whether file is encrypted: " + FullPath);
                    // When the check fails the file is treated as encrypted, so audio and header
                    // reads are skipped instead of run on unreadable data.
                    m_bIsSpeechExecEncrypted = true;
                }
            }
        }
        /// <summary>
        /// Reset all dictation properties and set to default.
        /// </summary>
        protected void resetDictationProperties()
        {
			Trace.LogEnter("SoundFile", "resetDictationProperties");

            // new DateTime(0) and zero or empty values mark fields that nothing has filled in;
            // header reads overwrite them only when a header is present.
            m_DictationProperties.ulLicenseeId = 0;
            m_DictationProperties.sAuthorId = "";
            m_DictationProperties.ulJobNumber = 0;
            m_DictationProperties.bIsDictation = false;
            m_DictationProperties.bEOL = false;
            m_DictationProperties.DictationStartDateTime = new DateTime(0);
            m_DictationProperties.DictationEndDateTime = new DateTime(0);
            m_DictationProperties.byPriorityLevel = 0;

            // DPM1 / DPM2 single fields
            m_DictationProperties.usHeader2VersionID = 0;
            m_DictationProperties.usUSBProductID = 0;
            m_DictationProperties.sMACAddress = "";
            m_DictationProperties.sFirmwareVersion = "";
            m_DictationProperties.usCompressionMode = 0;
            m_DictationProperties.ulLengthOfDictationInMSec = 0;
            m_DictationProperties.DownloadDateTime = new DateTime(0);

            // DPM2 fields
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
    } // end: class SoundFile
} // end: namespace
