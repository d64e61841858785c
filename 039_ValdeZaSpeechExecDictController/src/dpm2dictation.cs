using System;
using System.IO;
using System.Collections;

using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.DictController.PropTypes;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Class to handle dictations having the DPM2 dictation format
    /// (saved as .dss by SpeechExec Enterprise version).
    /// Provides available data via properties.
    /// </summary>
    internal class DPM2Dictation : Dictation
    {
        #region private members
        /// <summary>
        /// An empty string means no valid special instruction file was found during Initialize().
        /// </summary>
        private string m_sSpecialInsFile;           //!< Name of special instruction file, if available
		/// <summary>
		/// This is zero when there is no special instruction file or its length could not be read.
		/// </summary>
		private int    m_iSpecialInsLengthInMs;		//!< Length of special instruction file
        #endregion

        /// <summary>
        /// Constructor of this class
        /// </summary>
        public DPM2Dictation()
        {
            Trace.LogEnter("DPM2Dictation","DPM2Dictation");
            m_sSpecialInsFile = "";
			m_iSpecialInsLengthInMs = 0;
        }

        /// <summary>
        /// Initializes the dictation from file.
        /// The information of the file are read into the own internal
        /// data structures. These information can be accessed via calling
        /// GetDictationProperty(). If bReadDictPropsImmediately is set to
        /// true, the reading of the file properties is done immediately.
        /// </summary>
        /// <param name="sFullSoundFilePath">Filename of the file to access (complete path)</param>
        /// <param name="htLowerFileNames"><see cref="T:ValdeZa.SpeechExec.DictController.FileInfoHashtable"/> object with stored file infos</param>
        /// <param name="DictPropConfig">Initialized dictation property configuration</param>
        /// <param name="bReadDictPropsImmediately">Shall all dictation properties be read in immediately</param>
        public override void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately)
        {
            Trace.LogEnter("DPM2Dictation","Initialize","{0}, {1}", sFullSoundFilePath, bReadDictPropsImmediately);
            Initialize(sFullSoundFilePath, ref DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, false);
        }

        /// <summary>
        /// Initializes the dictation from file.
        /// The information of the file are read into the own internal
        /// data structures. These information can be accessed via calling
        /// GetDictationProperty(). If bReadDictPropsImmediately is set to
        /// true, the reading of the file properties is done immediately.
        /// </summary>
        /// <param name="sFullSoundFilePath">Filename of the file to access (complete path)</param>
        /// <param name="htLowerFileNames"><see cref="T:ValdeZa.SpeechExec.DictController.FileInfoHashtable"/> object with stored file infos</param>
        /// <param name="DictPropConfig">Initialized dictation property configuration</param>
        /// <param name="bReadDictPropsImmediately">Shall all dictation properties be read in immediately</param>
        /// <param name="bIsSpeechExecEncrypted">Shall the file be handled by the SpeechExec encryption handling</param>
        public void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately, bool bIsSpeechExecEncrypted)
        {
			Trace.LogEnter("DPM2Dictation","Initialize","{0}, {1}, {2}", sFullSoundFilePath, bReadDictPropsImmediately, bIsSpeechExecEncrypted);

			// Freshly initialize DPM2 handler
			string sExtension = Path.GetExtension(sFullSoundFilePath);
			// Extension matching ignores case, so ".DSS" and ".Wav" are accepted as well.
			sExtension = sExtension.ToLower();
            if (sExtension == ".dss" || sExtension == ".ds2")
                m_SoundFile = new DSSFile(bIsSpeechExecEncrypted);
			else if (sExtension == ".wav")
				m_SoundFile = new WAVFile(bIsSpeechExecEncrypted);
			else
			{
				ExArgument ex = new ExArgument("Only DSS and WAV extension supported for DPM2 dictation.");
				Trace.LogError(ex);
				throw ex;
			}

			// The sound file must be initialized before MakeSpecialInsFileName, which derives the
			// instruction file name from its FullPath.
			m_SoundFile.Initialize( sFullSoundFilePath );

			string sTmpSpecialInsFile = MakeSpecialInsFileName();
			bool bIsSpecialIns = false;
			try
			{
				bIsSpecialIns = FileExistsAndIsSpecialInsFile(sTmpSpecialInsFile, htLowerFileNames);
			}
			catch(Exception)
			{
				// A corrupt file counts as no instruction file.
				bIsSpecialIns = false;
			}
			if (bIsSpecialIns)
			{
				// The special instruction file exists
				m_sSpecialInsFile = sTmpSpecialInsFile;
			}
			else
			{
				// The file does not exist
				m_sSpecialInsFile = "";
			}

			// Takes m_sSpecialInsFile after the existence check, so an empty name gives 0 without
			// touching the disk.
			m_iSpecialInsLengthInMs = DetermineSpecialInsFileLengthInMs( m_sSpecialInsFile, htLowerFileNames );

			// Init dict props and generate a new hashtable for dictation to return
			m_DictationProperties = new Hashtable();
			// The table and configuration are set before ReadProperties runs, because reading
			// fills them.
			m_DictPropConfig = DictPropConfig;

			// Read the properties from the DPM2-Dictation...
			if (bReadDictPropsImmediately)
			{
				ReadProperties();
			}

        }

		/// <summary>
		/// Method to check whether the dictation is native or not.
		/// </summary>
		/// <remarks>
		/// Used, for instance, to determine how to make the dictation native...
		/// </remarks>
		/// <returns>true, if dictation was originally created via SpeechExec Pro
		/// and is in native format (i.e. native .dct file and .xml file exist);
		/// otherwise false</returns>
		public override bool IsNative()
		{
			Trace.LogEnter("DPM2Dictation","IsNative");
			return false;
		}


        /// <summary>
        /// Returns the filename of the special instruction file.
        /// </summary>
        /// <remarks>
        /// If the returned string is empty, no special
        /// instruction file exists for the dictation.
        /// </remarks>
        /// <returns>Filename of special instruction file.</returns>
        public override string SpecialInsFileName()
        {
            Trace.LogEnter("DPM2Dictation","SpecialInsFileName");
            return m_sSpecialInsFile;
        }

        /// <summary>
        /// Returns the filename of the corresponding XML file.
        /// </summary>
        /// <remarks>
        /// If a dictation is not native, there exists no XML file; in this
        /// case, an empty string is returned.
        /// </remarks>
        /// <returns>Filename of corresponding XML file; empty string if
        /// dictation is not native.</returns>
        public override string XMLFileName()
        {
            Trace.LogEnter("DPM2Dictation","XMLFileName");
            return "";
        }

        /// <summary>
        /// Reads all properties.
        /// </summary>
        /// <remarks>
        /// After calling ReadProperties(), the properties are available for
        /// access via the GetDictationProperty().
        /// Initialize() has to called before calling ReadProperties().
        /// </remarks>
        /// <param name="bClearNotExistingAttachments">If true, attached objects which don't exists physically anymore have their remarks cleared (to avoid that they switch back to red waveform)</param>
        public override void ReadProperties(bool bClearNotExistingAttachments)
        {
			Trace.LogEnter("DPM2Dictation","ReadProperties","{0}", bClearNotExistingAttachments);
			// Read the properties
			m_SoundFile.ReadFileProperties();
			m_SoundFile.ReadDictationProperties();
			m_SoundFile.ReadAudioProperties();

			SSoundFileDictationProperties DPM2 = m_SoundFile.DictationProperties;

			// Save all properties in the dictation properties
			m_DictationProperties = null;
			// A new table replaces the old one, so values set through SetDictationProperty and not
			// saved are lost on every read.
			m_DictationProperties = new Hashtable();

			// Store new values in property container
			m_DictationProperties.Add( "LicenseId", new IntegerType( "LicenseId", (int)DPM2.ulLicenseeId ));
			m_DictationProperties.Add( "Author", new StringType( "Author", DPM2.sAuthorId ));
			m_DictationProperties.Add( "JobNumber", new IntegerType( "JobNumber", (int)DPM2.ulJobNumber ));
			m_DictationProperties.Add( "IsDictation", new BoolType( "IsDictation", DPM2.bIsDictation ));
			// EOL is stored so that the mapped Status can be derived from it in
			// GetDictationProperty.
			m_DictationProperties.Add( "EOL", new BoolType( "EOL", DPM2.bEOL ));
			m_DictationProperties.Add( "CreationDateTime", new DateTimeType( "CreationDateTime", DPM2.DictationStartDateTime ));
			m_DictationProperties.Add( "DictationEndDateTime", new DateTimeType( "DictationEndDateTime", DPM2.DictationEndDateTime ));
			// LastModified is deliberately taken from the dictation end time, which is the same
			// value as DictationEndDateTime.
			m_DictationProperties.Add( "LastModified", new DateTimeType( "LastModified", DPM2.DictationEndDateTime ));
			m_DictationProperties.Add( "DictationLength", new IntegerType( "DictationLength", (int)DPM2.ulLengthOfDictationInMSec ));
			// Comes from Initialize(), not from the header, so it does not change when properties
			// are reread.
			m_DictationProperties.Add( "SpecialInstructionsLength", new IntegerType( "SpecialInstructionsLength", m_iSpecialInsLengthInMs));
			m_DictationProperties.Add( "Priority", new IntegerType( "Priority", (int)DPM2.byPriorityLevel ));
			m_DictationProperties.Add( "Header2VersionId", new IntegerType( "Header2VersionId", (int)DPM2.usHeader2VersionID ));
			m_DictationProperties.Add( "USBProductId", new IntegerType( "USBProductId", (int)DPM2.usUSBProductID ));
			m_DictationProperties.Add( "MacAddress", new StringType( "MacAddress", DPM2.sMACAddress ));
			m_DictationProperties.Add( "FirmwareVersion", new StringType( "FirmwareVersion", DPM2.sFirmwareVersion ));

			m_DictationProperties.Add( "CompressionMode", new IntegerType( "CompressionMode", (int)DPM2.usCompressionMode ));
			// ExactDictLength duplicates DictationLength from the same header field.
			m_DictationProperties.Add( "ExactDictLength", new IntegerType( "ExactDictLength", (int)DPM2.ulLengthOfDictationInMSec ));

			m_DictationProperties.Add( "DPMDownloadDate", new DateTimeType( "DPMDownloadDate", DPM2.DownloadDateTime ));
			m_DictationProperties.Add( "DPMBarcode", new StringType( "DPMBarcode", DPM2.sBarcodeString ));
			m_DictationProperties.Add( "DPMKeywordUsage1", new StringType( "DPMKeywordUsage1", DPM2.sKeyword1Usage ));
			m_DictationProperties.Add( "DPMKeywordContent1", new StringType( "DPMKeywordContent1", DPM2.sKeyword1String ));
			m_DictationProperties.Add( "DPMKeywordUsage2", new StringType( "DPMKeywordUsage2", DPM2.sKeyword2Usage ));
			m_DictationProperties.Add( "DPMKeywordContent2", new StringType( "DPMKeywordContent2", DPM2.sKeyword2String ));
			m_DictationProperties.Add( "DPMKeywordUsage3", new StringType( "DPMKeywordUsage3", DPM2.sKeyword3Usage ));
			m_DictationProperties.Add( "DPMKeywordContent3", new StringType( "DPMKeywordContent3", DPM2.sKeyword3String ));
			m_DictationProperties.Add( "DPMKeywordUsage4", new StringType( "DPMKeywordUsage4", DPM2.sKeyword4Usage ));
			m_DictationProperties.Add( "DPMKeywordContent4", new StringType( "DPMKeywordContent4", DPM2.sKeyword4String ));
			m_DictationProperties.Add( "DPMKeywordUsage5", new StringType( "DPMKeywordUsage5", DPM2.sKeyword5Usage ));
			m_DictationProperties.Add( "DPMKeywordContent5", new StringType( "DPMKeywordContent5", DPM2.sKeyword5String ));
			m_DictationProperties.Add( "DPMLabel1", new StringType( "DPMLabel1", DPM2.sUserString1 ));
			m_DictationProperties.Add( "DPMLabel2", new StringType( "DPMLabel2", DPM2.sUserString2 ));

			// Workflow info
			if (DPM2.sWorktype != null)
			{
				m_DictationProperties.Add( "Worktype", new StringType( "Worktype", DPM2.sWorktype ));
			}

        }


        /// <summary>
        /// Saves all properties.
        /// </summary>
        /// <remarks>
        /// SaveProperties() throws an exception, because files in
        /// DSS or DS2 containers format cannot be altered.
        /// </remarks>
		/// <param name="saveMode">Does not have any meaning for DPM2 dictation...</param>
        public override void SaveProperties(enPropertySaveMode saveMode)
        {
			Trace.LogEnter("DPM2Dictation","SaveProperties");

			// This method is not allowed to be used
			ExNotSupported ex = new ExNotSupported("SaveProperties() not supported for DPM2 dictations.");
			Trace.LogError(ex);
			throw ex;
        }


        /// <summary>
        /// Returns an array of all files belonging to the dictation as strings
        /// (i.e. the sound file itself and the special instruction file, if
        /// it exists).
        /// </summary>
        /// <returns>Array of strings.</returns>
        public override FileNode[] GetFilenames()
        {
			Trace.LogEnter("DPM2Dictation","GetFilenames");
            ArrayList Filenames = new ArrayList();
            // The sound file is always the first entry. The special instruction file, when
            // present, is second and is marked by the third flag.
            Filenames.Add( new FileNode(m_SoundFile.FullPath, true, false ) );
            if (m_sSpecialInsFile != "")
            {
                // Special instruction file exists !!
                Filenames.Add(new FileNode(m_sSpecialInsFile, true, true));
            }
            return Filenames.ToArray(typeof(FileNode)) as FileNode[];
        }

        /// <summary>
        /// Returns an array of all files belonging to the dictation after the sound filename is changed
        /// simulating the objects have already been renamed.
        /// </summary>
        /// <param name="sNewSoundFilename">New sound file filename</param>
        /// <returns>Array of strings, i.e. all filenames belonging to the dictation.</returns>
        public override FileNode[] GetFilenamesAfterRename(string sNewSoundFilename)
        {
			Trace.LogEnter("DPM2Dictation","GetFilenamesAfterRename","{0}", sNewSoundFilename);
            ArrayList Filenames = new ArrayList();
            // The instruction file name is derived from the new sound name, so a rename moves both
            // files together.
            Filenames.Add( new FileNode(sNewSoundFilename, true, false ) );
            if (m_sSpecialInsFile != "")
            {
                // Special instruction file exists !!
                Filenames.Add(new FileNode( DictationFileManager.MakeSpecialInstructionFileName(sNewSoundFilename), true, true ) );
            }
            return Filenames.ToArray(typeof(FileNode)) as FileNode[];
        }


        /// <summary>
        /// Returns the complete pathname of the special instruction file
        /// belonging to the dictation, but only if it is really an
        /// special instruction file.
        /// The special instruction file will not be verified, that is, it is
        /// NOT checked whether the special instruction file really exists
        /// physically! This has to be done separately.
        /// </summary>
        /// <returns>Complete pathname of special instruction file.</returns>
        protected string MakeSpecialInsFileName()
        {
            Trace.LogEnter("DPM2Dictation","MakeSpecialInsFileName");
            // Only derives the name. Whether the file exists and is valid is checked separately in
            // FileExistsAndIsSpecialInsFile.
            return (DictationFileManager.MakeSpecialInstructionFileName(m_SoundFile.FullPath));
        }


        /// <summary>
        /// Checks whether a file exists by opening via the SPCAPI and
        /// whether that file really is a special instruction file.
        /// TRUE, if SPCAPI can open the file with read access and if
        /// it is a special instruction file; false, if the file
        /// can not be opened OR it simply is not a special
        /// instruction file.
        /// This method is not capable to retrieve the special instruction
        /// file length because the SPC API does not contain a method
        /// to query the length of a DPM2 dictation files.
        /// </summary>
        /// <param name="sSpecialInsFilePath">Full path of special instruction file</param>
		/// <param name="htLowerFilenames"><see cref="T:ValdeZa.SpeechExec.DictController.FileInfoHashtable"/> object with stored file infos</param>
        /// <returns>true, if file is a special instruction file; otherwise false</returns>
        protected bool FileExistsAndIsSpecialInsFile(string sSpecialInsFilePath, FileInfoHashtable htLowerFilenames)
        {
			Trace.LogEnter("DPM2Dictation","FileExistsAndIsSpecialInsFile","{0}", sSpecialInsFilePath);
            // check existence of the file
            if (! Utilities.FileExists(sSpecialInsFilePath, htLowerFilenames) )
            {
                // file does not exist ?
                return false;
            }

            // file might exist - lets open the SPC file via the SPCAPI...
            int rc = 10;
			// OTHER is the starting value, so if the API does not set the type the file is not
			// taken as an instruction file.
			SPCAPIWrapper.SMSPC_DPM2FILETYPE dpm2Type = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;
			rc = SPCAPIWrapper.SMSPCIsValidDPM2File( sSpecialInsFilePath, ref dpm2Type );
            // Any nonzero API code throws instead of returning false. Callers that only want a yes
            // or no answer must catch it.
            if (rc != 0)
            {
                ExSPCAPIError ex = new ExSPCAPIError(rc,"",sSpecialInsFilePath);
                Trace.LogError(ex);
                throw ex;
            }

            // The file could be opened...
            // just check whether its type is a special instruction Media
            if (dpm2Type != SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_INS)
                return false; // this was no special instruction media

            // everything ok...
            return true;
        }


		/// <summary>
		/// Determines the length of the special instructions file in milliseconds, if it exits;
		/// otherwise returns 0.
		/// </summary>
		/// <param name="sSpecialInsFileName">Name of special instruction file</param>
		/// <param name="htLowerFileNames"><see cref="T:ValdeZa.SpeechExec.DictController.FileInfoHashtable"/> object with stored file infos</param>
		/// <returns>Length in milliseconds, if SpecialInstructionsLength==0</returns>
		protected int DetermineSpecialInsFileLengthInMs(string sSpecialInsFileName, FileInfoHashtable htLowerFileNames)
		{
			Trace.LogEnter("DPM2Dictation","DetermineSpecialInsFileLengthInMs","{0}", sSpecialInsFileName);

			// No SpeciaIns file in any case
			if (sSpecialInsFileName.Length == 0)
				return 0;

			// Check existence of file
			bool bExists = false;
			try
			{
				// Any failure here, such as a corrupt file, counts as no instruction file.
				bExists = FileExistsAndIsSpecialInsFile(sSpecialInsFileName, htLowerFileNames);
			}
			catch(Exception)
			{
				// File corrupt all way to go ?
				bExists = false;
			}
			// No SpeciaIns file in any case
			if (bExists == false)
				return 0;


			// Open the special instruction file and read the length of the dictation...
			try
			{
				string sExtension = Path.GetExtension(sSpecialInsFileName).ToLower();
				SoundFile sndFileInfo = null;
                // Only WAV, DSS and DS2 containers are read. Any other extension gives a length of
                // 0.
                if (sExtension == ".wav")
					sndFileInfo = new WAVFile();
                else if (sExtension == ".dss" || sExtension == ".ds2")
					sndFileInfo = new DSSFile();
				else
					// Unknown container format
					return 0;
				// Initialize the sound file
				sndFileInfo.Initialize( sSpecialInsFileName );
				sndFileInfo.ReadDictationProperties();
				int iret = 0;
				try
				{
					// The ulong length is cast to int. Values above int.MaxValue wrap to a
					// negative length or overflow. Any exception is swallowed and gives 0.
					iret = (int)System.Math.Max(sndFileInfo.DictationProperties.ulLengthOfDictationInMSec, 0ul);
				}
				catch{}
				return iret;
			}
			catch(Exception)
			{
				// File corrupt ?
				return 0;
			}
		}

    }
}
