using System;
using System.Collections;
using System.IO;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController
{
	/// <summary>
	/// Class for handling other dictations.
	/// </summary>
	internal class OtherDictation : Dictation
	{
		public OtherDictation()
			: base()
		{
			Trace.LogEnter("OtherDictation", "OtherDictation");
		}

		public override void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately)
		{
			Trace.LogEnter("OtherDictation", "Initialize", "{0}, {1}", sFullSoundFilePath, bReadDictPropsImmediately);
			Initialize(sFullSoundFilePath, ref DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, false);
		}

		public void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately, bool bSpeechExecEncrypted)
		{
			Trace.LogEnter("OtherDictation", "Initialize", "{0}, {1}, {2}", sFullSoundFilePath, bReadDictPropsImmediately, bSpeechExecEncrypted);
			// m_SoundFile
			string sSoundFileExt = System.IO.Path.GetExtension(sFullSoundFilePath);
			// The extension decides the reader class, and the comparison ignores case, so ".DSS"
			// and ".dss" are handled alike. .dss and .ds2 share one reader.
			if (String.Compare(sSoundFileExt, ".dss", true) == 0 || String.Compare(sSoundFileExt, ".ds2", true) == 0)
			{
				m_SoundFile = new DSSFile(bSpeechExecEncrypted);
			}
			else if (String.Compare(sSoundFileExt, ".wav", true) == 0)
			{
				m_SoundFile = new WAVFile(bSpeechExecEncrypted);
			}
			else if (String.Compare(sSoundFileExt, ".mp3", true) == 0)
			{
				// MP3 is the only format built through the factory, and it gets the path here as
				// well as in the Initialize call below.
				m_SoundFile = ValdeZa.SpeechExec.DictController.FileTypes.FileFactory.I.createMP3FileObject(sFullSoundFilePath, bSpeechExecEncrypted);
			}
			else if (String.Compare(sSoundFileExt, ".wma", true) == 0)
			{
				m_SoundFile = new WMAFile(bSpeechExecEncrypted);
			}
			else if (String.Compare(sSoundFileExt, ".dra", true) == 0)
			{
				m_SoundFile = new ValdeZa.SpeechExec.DictController.FileTypes.DRAFile(bSpeechExecEncrypted);
			}
			else if (String.Compare(sSoundFileExt, ".m4a", true) == 0)
			{
				m_SoundFile = new ValdeZa.SpeechExec.DictController.FileTypes.M4AFile(bSpeechExecEncrypted);
			}
			else
			{
				// Any other extension throws before m_SoundFile is set, so no half-built dictation
				// is returned.
				ExArgument exSoundFileExtNotSupported = new ExArgument("Unsupported file extension.");
				Trace.LogError(exSoundFileExtNotSupported);
				throw exSoundFileExtNotSupported;
			}
			// This must run before ReadProperties, which reads everything through m_SoundFile.
			m_SoundFile.Initialize(sFullSoundFilePath);

			// internal data structures
			m_DictationProperties = new Hashtable();
			m_DictPropConfig = DictPropConfig;

			// When this is false, m_DictationProperties stays empty until ReadProperties is
			// called.
			if (bReadDictPropsImmediately)
				ReadProperties();
		}

		/// <summary>
		/// Checks if the dictation is native.
		/// </summary>
		/// <returns>True if dictation is native.</returns>
		public override bool IsNative()
		{
			Trace.LogEnter("OtherDictation", "IsNative");
			return false;
		}

		/// <summary>
		/// This function determines the full path and filename of the spechial instruction file for this dictations.
		/// </summary>
		/// <returns>Special instructions file name.</returns>
		public override string SpecialInsFileName()
		{
			Trace.LogEnter("OtherDictation", "SpecialInsFileName");
			return "";
		}

		/// <summary>
		/// This function determines the full path and filename of the XML file for this dictation.
		/// </summary>
		/// <returns>XML file name.</returns>
		public override string XMLFileName()
		{
			Trace.LogEnter("OtherDictation", "XMLFileName");
			return "";
		}

		/// <summary>
		/// This function reads sound file properties and dictation properties. 
		/// </summary>
		/// <param name="bClearNotExistingAttachments">parameter is not used by OtherDictation.</param>
		public override void ReadProperties(bool bClearNotExistingAttachments)
		{
			Trace.LogEnter("OtherDictation", "ReadProperties", "{0}", bClearNotExistingAttachments);
			m_SoundFile.ReadFileProperties();
			// For an encrypted file only the file properties are read. The audio and dictation
			// properties are skipped, so soundfileProps holds whatever the reader had before.
			if (!m_SoundFile.IsSpeechExecEncrypted)
			{
				m_SoundFile.ReadAudioProperties();
				m_SoundFile.ReadDictationProperties();
			}
			SSoundFileDictationProperties soundfileProps = m_SoundFile.DictationProperties;

			// Copy the soundfilePropertes which are extracted from the audio file originally.
			m_DictationProperties = null;
			// The table is rebuilt on each read, so calling this twice leaves no stale entries and
			// causes no duplicate-key failure on Add.
			m_DictationProperties = new Hashtable();

			// The length is added separately so a failure is logged and skipped. The dictation
			// then has no "DictationLength" entry, but the other properties are still read.
			try
			{
				m_DictationProperties.Add("DictationLength", new IntegerType("DictationLength", (int)soundfileProps.ulLengthOfDictationInMSec));
			}
			catch (Exception ex)
			{
				Trace.LogError("Error when using dict. length from soundfile dict. props.", null);
				Trace.LogError(ex);
			}

			if (m_SoundFile.ContainsDictationProperties)
			{
				// Read dictation property wish list and fill appropiate information
				m_DictationProperties.Add("LicenseId", new IntegerType("LicenseId", (int)soundfileProps.ulLicenseeId));
				m_DictationProperties.Add("Author", new StringType("Author", soundfileProps.sAuthorId));
				m_DictationProperties.Add("JobNumber", new IntegerType("JobNumber", (int)soundfileProps.ulJobNumber));
				m_DictationProperties.Add("IsDictation", new BoolType("IsDictation", soundfileProps.bIsDictation));
				m_DictationProperties.Add("EOL", new BoolType("EOL", soundfileProps.bEOL));
				m_DictationProperties.Add("CreationDateTime", new DateTimeType("CreationDateTime", soundfileProps.DictationStartDateTime));
				m_DictationProperties.Add("DictationEndDateTime", new DateTimeType("DictationEndDateTime", soundfileProps.DictationEndDateTime));
				m_DictationProperties.Add("DPMBarcode", new StringType("DPMBarcode", soundfileProps.sBarcodeString));
				// no support for reading special instructions content from audio file in DPM
				m_DictationProperties.Add("SpecialInstructionsLength", new IntegerType("SpecialInstructionsLength", 0));
				m_DictationProperties.Add("Priority", new IntegerType("Priority", (int)soundfileProps.byPriorityLevel));
				// Status follows the EOL flag. Without dictation properties, the else branch
				// always reports the EOL-set status.
				m_DictationProperties.Add("Status", new EnumerationType("TStatusItems", "Status", (soundfileProps.bEOL ? (int)enDictationState.TRANSCRIPTION_PENDING : (int)enDictationState.DICTATION_SUSPENDED)));
				// Worktype is added only when present, so readers must allow for the key to be
				// missing.
				if (soundfileProps.sWorktype != null)
					m_DictationProperties.Add("Worktype", new StringType("Worktype", soundfileProps.sWorktype));
				// The indexer is used here rather than Add, so these keys are set or overwritten
				// without a duplicate-key exception.
				m_DictationProperties["DPMKeywordContent1"] = new StringType("DPMKeywordContent1", soundfileProps.sKeyword1String);
				m_DictationProperties["DPMKeywordContent2"] = new StringType("DPMKeywordContent2", soundfileProps.sKeyword2String);
				m_DictationProperties["DPMKeywordContent3"] = new StringType("DPMKeywordContent3", soundfileProps.sKeyword3String);
				m_DictationProperties["DPMKeywordUsage4"] = new StringType("DPMKeywordUsage4", soundfileProps.sKeyword4Usage);
				m_DictationProperties["DPMKeywordContent4"] = new StringType("DPMKeywordContent4", soundfileProps.sKeyword4String);
				m_DictationProperties["DPMKeywordContent5"] = new StringType("DPMKeywordContent5", soundfileProps.sKeyword5String);
			}
			else
			{
				// no dictation properties found, at least regard EOL by status
				m_DictationProperties.Add("Status", new EnumerationType("TStatusItems", "Status", (int)enDictationState.TRANSCRIPTION_PENDING));
			}
		}

		/// <summary>
		/// Saves all modified properties. This function is not supported for other dictation (dss, wav, ...) 
		/// which are not saved inside a SpeechExec database.
		/// </summary>
		/// <param name="saveMode">Save mode.</param>
		public override void SaveProperties(enPropertySaveMode saveMode)
		{
			Trace.LogEnter("OtherDictation", "SaveProperties");
			ExNotSupported exSaveNotSupported = new ExNotSupported("Save properties not supported for other dictations.");
			Trace.LogError(exSaveNotSupported);
			throw exSaveNotSupported;
		}

		/// <summary>
		/// Returns the list of filenames used by the dictation.
		/// </summary>
		/// <returns>List of filenames.</returns>		
		public override FileNode[] GetFilenames()
		{
			Trace.LogEnter("OtherDictation", "GetFilenames");
			ArrayList listFileNames = new ArrayList();
			// Only the sound file belongs to this dictation type, so both file lists hold exactly
			// one node.
			listFileNames.Add(new FileNode(m_SoundFile.FullPath, true, false));
			return listFileNames.ToArray(typeof(FileNode)) as FileNode[];
		}

		/// <summary>
		/// This functions returns all fully seperated file names (among with the path) that will be used after dictation has been renamend to sNewSoundFilename. 
		/// </summary>
		/// <param name="sNewSoundFilename">The new name of the dictation.</param>
		/// <returns>Array of file names. If Array.Length == 0: no name returned.</returns>				
		public override FileNode[] GetFilenamesAfterRename(string sNewSoundFilename)
		{
			Trace.LogEnter("OtherDictation", "GetFilenamesAfterRename", "{0}", sNewSoundFilename);
			ArrayList asFileNamesAfterRename = new ArrayList();
			// The node is built from the name as passed, and the name is not changed here.
			asFileNamesAfterRename.Add(new FileNode(sNewSoundFilename, true, false));
			return asFileNamesAfterRename.ToArray(typeof(FileNode)) as FileNode[];
		}
	}
}
