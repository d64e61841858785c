using System;
using System.Collections;
using System.IO;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController
{
	/// <summary>
	/// Class for handling SMExec classic dictation files (WAV and SFD).
	/// </summary>
	internal class SMExecClassicDictation : Dictation
	{
		/// <summary>Name of the special isntruction file. Set by Initalize().</summary>
		private string m_sSpecialInsFile;

		/// <summary>The duration of the special instruction file in milliseconds.</summary>
		private int m_iSpecialInsFileLengthInMs;

		/// <summary>Name of the SFD file. Set by Initalize().</summary>
		private string m_sSFDFileName;

		/// <summary>Object for SFD file.</summary>
		private SFDFile m_SFDFile;

		public SMExecClassicDictation()
			: base()
		{
			Trace.LogEnter("SMExecClassicDictation", "SMExecClassicDictation");
			m_sSpecialInsFile = "";
			m_iSpecialInsFileLengthInMs = 0;
			m_sSFDFileName = "";
			m_SFDFile = null;
		}

		public override void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately)
		{
			Trace.LogEnter("SMExecClassicDictation", "Initialize", "{0}, {1}", sFullSoundFilePath, bReadDictPropsImmediately);
			Initialize(sFullSoundFilePath, ref DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, false);
		}

		/// <summary>
		/// The SFD description file must sit beside the WAV with the same base name. Without it
		/// this throws, because ReadProperties and GetFilenames both dereference m_SFDFile.
		/// </summary>
		public void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately, bool bIsSpeechExecEncrypted)
		{
			Trace.LogEnter("SMExecClassicDictation", "Initialize", "{0}, {1}, {2}", sFullSoundFilePath, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
			// Sound file
			Trace.Log("Create object for WAV file");
			m_SoundFile = new WAVFile(bIsSpeechExecEncrypted);
			m_SoundFile.Initialize(sFullSoundFilePath);
			Trace.Log("Object for WAV file has been created.");

			// SFD-File
			string sSFDFileName = MakeSFDFileName();
			// The existence check looks at htLowerFileNames, so the result depends on that listing
			// rather than only on the disk.
			if (Utilities.FileExists(sSFDFileName, htLowerFileNames))
			{
				Trace.Log("SFD file found: " + sSFDFileName);
				m_sSFDFileName = sSFDFileName;
				m_SFDFile = new SFDFile();
				m_SFDFile.Initialize(m_sSFDFileName);
				Trace.Log("Object for SFD file has been created.");
			}
			else
			{
				// Fields are reset before the throw so the object holds no SFD reference from an
				// earlier call.
				m_sSFDFileName = "";
				m_SFDFile = null;
				ExFileNotFound exFileNotFound = new ExFileNotFound("SFD file not found. It must exist for this dictation type.", sSFDFileName);
				Trace.LogError(exFileNotFound);
				throw exFileNotFound;
			}

			// Special instruction file, see also GeneralAssociatedFile in SFD.
			string sSpecialInsFileName = MakeSpecialInsFileName();
			if (Utilities.FileExists(sSpecialInsFileName, htLowerFileNames))
			{
				Trace.Log("Special Ins. file exists: " + sSpecialInsFileName);
				m_sSpecialInsFile = sSpecialInsFileName;
			}
			else
			{
				Trace.Log("No Special Ins. file exists.");
				// An empty string, never null, means there is no special instruction file.
				// MakeNative and both filename lists test for "".
				m_sSpecialInsFile = "";
			}
			// This returns 0 when there is no file, when the file is gone, or when it is not a
			// .wav.
			m_iSpecialInsFileLengthInMs = DetermineSpecialInstructionFileLengthInMs(m_sSpecialInsFile);

			// Internal Data structures
			Trace.Log("Create data structures for dictation properties.");
			m_DictationProperties = new Hashtable();
			m_DictPropConfig = DictPropConfig;
			Trace.Log("Data structures for dictation properties have been created.");

			if (bReadDictPropsImmediately)
				ReadProperties();
		}

		/// <summary>
		/// Checks if the dictation is native.
		/// </summary>
		/// <returns>True if dictation is native.</returns>
		public override bool IsNative()
		{
			Trace.LogEnter("SMExecClassicDictation", "IsNative");
			return false;
		}

		/// <summary>
		/// This function determines the full path and filename of the spechial instruction file for this dictations.
		/// </summary>
		/// <returns>Special instructions file name.</returns>
		public override string SpecialInsFileName()
		{
			Trace.LogEnter("SMExecClassicDictation", "SpecialInsFileName");
			return m_sSpecialInsFile;
		}

		/// <summary>
		/// This function determines the full path and filename of the XML file for this dictation.
		/// </summary>
		/// <returns>XML file name.</returns>
		public override string XMLFileName()
		{
			Trace.LogEnter("SMExecClassicDictation", "XMLFileName");
			return "";
		}

		/// <summary>
		/// This function reads dictation properties with help of the SFD file. 
		/// </summary>
		/// <param name="bClearNotExistingAttachments">Parameter is not used by SMExecDictation.</param>
		public override void ReadProperties(bool bClearNotExistingAttachments)
		{
			Trace.LogEnter("SMExecClassicDictation", "ReadProperties", "{0}", bClearNotExistingAttachments);

			// Read all properties (from SFD, WAV, special instruction file)
			Trace.Log("Read all properties from WAV and SFD file.");
			m_SoundFile.ReadFileProperties();
			// The SFD file must be read before its General* values are copied below. Here the
			// dictation properties are read before the audio properties, which is the reverse of
			// OtherDictation.
			m_SoundFile.ReadDictationProperties();
			m_SoundFile.ReadAudioProperties();
			m_SFDFile.ReadDictationProperties();
			Trace.Log("All properties from WAV and SFD file have been read.");

			// Copy the soundfilePropertes which are extracted from the audio file originally.
			m_DictationProperties = null;
			m_DictationProperties = new Hashtable();

			// Store dictation properties in internal data structures.
			Trace.Log("Store dictation properties in internal datat structures.");
			m_DictationProperties.Add("Author", new StringType("Author", m_SFDFile.GeneralAuthorName));
			m_DictationProperties.Add("RevisionAuthor", new StringType("RevisionAuthor", m_SFDFile.GeneralRevisedBy));
			// GeneralLength is converted to Int32. A value that is not numeric or does not fit
			// throws FormatException or OverflowException, and the properties are left partly
			// filled.
			m_DictationProperties.Add("DictationLength", new IntegerType("DictationLength", Convert.ToInt32(m_SFDFile.GeneralLength)));
			m_DictationProperties.Add("Worktype", new StringType("Worktype", m_SFDFile.GeneralWorktype));
			// CreatedTime and RevisedTime are time_t strings. A negative value throws from
			// Time_tStringToDateTime.
			DateTime dtCreation = Time_tStringToDateTime(m_SFDFile.GeneralCreatedTime_t);
			m_DictationProperties.Add("CreationDateTime", new DateTimeType("CreationDateTime", dtCreation));
			DateTime dtLastModified = Time_tStringToDateTime(m_SFDFile.GeneralRevisedTime_t);
			m_DictationProperties.Add("LastModified", new DateTimeType("LastModified", dtLastModified));
			// Status is always the EOL-set status, because the SFD values are not consulted for
			// it.
			m_DictationProperties.Add("Status", new EnumerationType("TStatusItems", "Status", (int)enDictationState.TRANSCRIPTION_PENDING));						
			Trace.Log("Dictation properties have been stored in internal datat structures.");
		}

		/// <summary>
		/// This function is not supported for SMExec classic dictations.
		/// </summary>
		/// <param name="saveMode">Save mode.</param>		
		public override void SaveProperties(enPropertySaveMode saveMode)
		{
			Trace.LogEnter("SMExecClassicDictation", "SaveProperties");
			ExNotSupported exFctNotSupported = new ExNotSupported("Save properties not supported for SMExec classic dictations.");
			Trace.LogError(exFctNotSupported);
			throw exFctNotSupported;
		}

		/// <summary>
		/// Makes a dictation native. Afterwards the dictation type (before calling MakeNative()) is invalid. After
		/// MakeNative() the dictation is invalid.
		/// </summary>
		/// <returns>Native dictation. Type of original subclass pass the responsibility for this dictation object.</returns>
		public override NativeDictation MakeNative()
		{
			Trace.LogEnter("SMExecClassicDictation", "MakeNative");

			// Move Special Instructions file if exists
			if (m_sSpecialInsFile != "")
			{
				Trace.Log("Special ins. file available. InsFileName: " + m_sSpecialInsFile);
				string renameTo = ValdeZa.SpeechExec.DictController.NativeDictation.GetSpecialInsFileName(m_SoundFile.FullPath);
				Trace.Log("Rename to: " + renameTo);
				bool bWasReadOnly = false;
				bool bMoveOK = false;
				// The read-only flag is cleared so File.Move can proceed. It is set again on the
				// target only after a successful move.
				Utilities.RemoveROFlag(m_sSpecialInsFile, ref bWasReadOnly);
				try
				{
					// File.Move throws if the target already exists. The error is wrapped and
					// rethrown, so base.MakeNative is not reached.
					File.Move(m_sSpecialInsFile, renameTo);
					bMoveOK = true;
				}
				catch (Exception e)
				{
					bMoveOK = false;
					ExIOError exIOError = new ExIOError("Moving Special ins. file has failed.", m_sSpecialInsFile, e);
					Trace.LogError(exIOError);
					throw exIOError;
				}
				// The non-short-circuit & is harmless here, because both operands are plain bools.
				if (bMoveOK & bWasReadOnly)
					Utilities.SetROFLag(renameTo);
			}
			return base.MakeNative();
		}

		/// <summary>
		/// Returns the list of filenames used by the dictation.
		/// </summary>
		/// <returns>List of filenames.</returns>		
		public override FileNode[] GetFilenames()
		{
			Trace.LogEnter("SMExecClassicDictation", "GetFilenames");
			ArrayList listFileNames = new ArrayList();
			listFileNames.Add(new FileNode(m_SoundFile.FullPath, true, false));
			if (m_sSpecialInsFile != "")
				listFileNames.Add(new FileNode(m_sSpecialInsFile, true, true));
			listFileNames.Add(new FileNode(m_SFDFile.FullPath, false, false));
			return listFileNames.ToArray(typeof(FileNode)) as FileNode[];
		}

		/// <summary>
		/// This functions returns all fully seperated file names (among with the path) that will be used after dictation has been renamend to sNewSoundFilename. 
		/// </summary>
		/// <param name="sNewSoundFilename">The new name of the dictation.</param>
		/// <returns>Array of file names. If Array.Length == 0: no name returned.</returns>				
		public override FileNode[] GetFilenamesAfterRename(string sNewSoundFilename)
		{
			Trace.LogEnter("SMExecClassicDictation", "GetFilenamesAfterRename", "{0}", sNewSoundFilename);
			ArrayList asFileNamesAfterRename = new ArrayList();
			asFileNamesAfterRename.Add(new FileNode(sNewSoundFilename, true, false));
			if (m_sSpecialInsFile != "")
				asFileNamesAfterRename.Add(new FileNode(DictationFileManager.MakeSpecialInstructionFileName(sNewSoundFilename), true, true));
			// The SFD keeps the new base name with a ".sfd" extension, for example "D:\a\x.wav"
			// gives "D:\a\x.sfd".
			asFileNamesAfterRename.Add(new FileNode(MakeSFDFileName(sNewSoundFilename), false, false));
			return asFileNamesAfterRename.ToArray(typeof(FileNode)) as FileNode[];
		}

		/// <summary>
		/// Makes a the SFD file name.
		/// </summary>
		/// <returns>SFD file name (here always the same as m_sSFDFileName.)</returns>
		protected string MakeSFDFileName()
		{
			Trace.LogEnter("SMExecClassicDictation", "MakeSFDFileName");			
			// The SFD name keeps the sound file's directory and base name, for example
			// "C:\d\rec01.wav" gives "C:\d\rec01.sfd".
			return Path.Combine(m_SoundFile.Directory, Path.GetFileNameWithoutExtension(m_SoundFile.FileName) + ".sfd");
		}

		/// <summary>
		/// This function makes the special instruction file name.
		/// </summary>
		/// <returns>File name of special instruction file. No existence check is done.</returns>
		protected string MakeSpecialInsFileName()
		{
			Trace.LogEnter("SMExecClassicDictation", "MakeSpecialInsFileName");			
			return DictationFileManager.MakeSpecialInstructionFileName(m_SoundFile.Directory, m_SoundFile.FileName, m_SoundFile.Extension);
		}

		/// <summary>
		/// This function determines the length of the Special instruction file in milliseconds.
		/// </summary>
		/// <param name="sSpecialInsFileName">Special instruction file name. (Must be passed to get a more direct dependant public header.)</param>
		/// <returns>Specf. ins. length in milliseconds.</returns>
		protected int DetermineSpecialInstructionFileLengthInMs(string sSpecialInsFileName)
		{
			Trace.LogEnter("SMExecClassicDictation", "DetermineSpecialInstructionFileLengthInMs", "{0}", sSpecialInsFileName);
			if (sSpecialInsFileName.Length <= 0)
				return 0;
			if (!DirectoryHelper.CommonFastFileExists(sSpecialInsFileName, FileExistsCheckMethod.GetAttributes))
				return 0;
			if (Path.GetExtension(sSpecialInsFileName).ToLower() != ".wav")
				return 0;
			WAVFile spwavfile = new WAVFile();
			spwavfile.Initialize(sSpecialInsFileName);
			spwavfile.ReadDictationProperties();
			return (int)spwavfile.DictationProperties.ulLengthOfDictationInMSec;
		}

		protected string MakeSFDFileName(string sSoundFilePath)
		{
			Trace.LogEnter("SMExecClassicDictation", "MakeSFDFileName", "{0}", sSoundFilePath);
			// getDirectory is called with true, so its result is concatenated directly with the
			// base name.
			return DirectoryHelper.getDirectory(sSoundFilePath, true) + Path.GetFileNameWithoutExtension(sSoundFilePath) + ".sfd";
		}

		/// <summary>
		/// This creates a .NET DateTime variable for a passed input string which has to be in time_t format. This is for example sreturned by the Classic Dictation Manager.
		/// </summary>
		/// <param name="sTime_t">Time in time_t format.</param>
		/// <returns>.NET DateTime representation.</returns>
		protected DateTime Time_tStringToDateTime(string sTime_t)
		{
			Trace.LogEnter("SMExecClassicDictation", "Time_tStringToDateTime", "{0}", sTime_t);
			// Parsing is base 10. A string that is not numeric throws FormatException before the
			// sign check.
			long llTime_t = Convert.ToInt64(sTime_t, 10);

			if (llTime_t < 0)
			{
				ExArgument exTimestampNegative = new ExArgument("Passed time_t is invalid (< 0).");
				Trace.LogError(exTimestampNegative);
				throw exTimestampNegative;
			}

			// date and time of the system are in time_t (# of sec. 1970.01.01)
			// to convert into .NET representation (# of 100ns 0001-01-01), the .NET representation of 1970-01-01 is 
			// added to this value.
			long llTickDiff = llTime_t * 10000000;  // 1 sec = 10,000,000 * 100ns
			TimeSpan tsTickDiff = new TimeSpan(llTickDiff);

			// the .NET representation of 1970-01-01 is 621355968000000000
			DateTime dtBegin = new DateTime(1970, 1, 1, 0, 0, 0, 0);

			DateTime dtNow = dtBegin + tsTickDiff;

			return dtNow;
		}
	}
}
