using System;
using System.Collections;
using System.IO;

namespace ValdeZa.SpeechExec.DictController
{
	using ValdeZa.SpeechExec.DictController.Exceptions;
	using ValdeZa.SpeechExec.DictController.FileTypes;

	/// <summary>
	/// Represents a DSS sound file.
	/// </summary>
	internal class DSSFile : SoundFileWithDSSHeader
	{
		/// <summary>
		/// Indicator if DSS file got the DSS Pro encryption.
		/// </summary>
		protected bool m_bIsDSSProEncrypted;

		/// <summary>
		/// Indicator if file is a Special Instruction File.
		/// </summary>
		protected bool m_bIsSpecialInstruction;

		#region Constructors

		/// <summary>
		/// Sound file constructor.
		/// </summary>
		public DSSFile() : this(false, false) { }

		/// <summary>
		/// Sound file constructor.
		/// </summary>
		/// <param name="bIsSpeechExecEncrypted">Specifies if the sound file is encrypted.</param>
		public DSSFile(bool bIsSpeechExecEncrypted)
			: this(bIsSpeechExecEncrypted, true) { }

		/// <summary>
		/// Private Constructor is necessary for being able to give the file state "IsSpeechExecEncrypted" with the correct
		/// value to the read-only abstract members that are initialized in the base constructor.
		/// </summary>
		private DSSFile(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined)
			: base(bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
		{
			Trace.LogEnter("DSSFile", "DSSFile");

			resetDictationProperties();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if the diction properties are set.
		/// </summary>
		public override bool ContainsDictationProperties
		{
			get
			{
				// With or without DPM2, both cases can contain DPM2 properties
				return true;
			}
		}

		/// <summary>
		/// Specifies whether or not the sound file comes from a DPM2.
		/// </summary>
		public override bool IsDPM2File
		{
			get { return m_bIsDPM2File; }
		}

		/// <summary>
		/// Specifies whether or not the sound file comes is a Special Instruction file.
		/// </summary>
		internal bool IsSpecialInstruction
		{
			get { return m_bIsSpecialInstruction; }
		}

		#endregion

		#region Method to initialize properties

		/// <summary>
		/// Initializes an sound file object.
		/// </summary>
		/// <param name="sFullSoundFilePath">Sound file path</param>
		public override void Initialize(string sFullSoundFilePath)
		{
			Trace.LogEnter("DSSFile", "Initialize", "{0}", sFullSoundFilePath);

			// Runs before any probing below, which reads the file through FullPath.
			base.Initialize(sFullSoundFilePath);

			// We focus on readable data:
			// Don't try to access an encrypted file
			if (IsSpeechExecEncrypted)
			{
				// Initialize file properties
				m_bIsDPM2File = false;
				// An encrypted file is never opened by the probes below. It is therefore never
				// treated as DPM2, and the DSS Pro flag keeps the value it already had.
				return;
			}

			// Initialize file properties
			int iRet = 10;
			SPCAPIWrapper.SMSPC_DPM2FILETYPE FileType = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;
			try
			{
				iRet = SPCAPIWrapper.SMSPCIsValidDPM2File(FullPath, ref FileType);
			}
			catch
			{
				// An exception from the probe is not an error here: the file is handled as a plain
				// non-DPM2 file. Only a nonzero return code from a completed call throws.
				iRet = 0;
				FileType = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;
			}
			if (iRet != 0)
			{
				throw new ExSPCAPIError(iRet, "SMSPCIsValidDPM2File has failed.", FullPath);
			}

			// Dictation and special-instruction files both carry a DPM2 header. The instruction
			// type also sets the flag that makes ReadDictationProperties fill only the legacy
			// fields.
			if (FileType == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_DICT ||
				FileType == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_INS)
			{
				m_bCanReadDPM2Header = m_bIsDPM2File = true;
				m_bIsSpecialInstruction = (FileType == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_INS);		// Set IsSpecialInstruction flag
			}
			else
			{
				m_bCanReadDPM2Header = m_bIsDPM2File = false;
			}


			// Check if DSS file is encrypted with DSS Pro encryption
			try
			{
				// This runs for every readable file, DPM2 or not. A failing check counts as not
				// encrypted, so Encrypted then reflects only the SpeechExec state.
				m_bIsDSSProEncrypted = SPCAPIWrapper.IsEncryptedDSSFile(FullPath);
			}
			catch
			{
				m_bIsDSSProEncrypted = false;
			}
		}

		/// <summary>
		/// Overridden UpdateLegacyHeader, first verify if file contains a DPM2 header.
		/// </summary>
		/// <param name="htDictationProperties">Hash table containing the properties values to put into the corresponding properties.</param>
		internal override void UpdateLegacyHeader(ref Hashtable htDictationProperties)
		{
			Trace.LogEnter("DSSFile", "UpdateLegacyHeader");

			// Files without a DPM2 header are left untouched. The base update runs only for DPM2
			// files, special-instruction files included.
			if (!IsDPM2File)
			{
				Trace.Log("No DPM2 header --> do not update header information.");
				return;
			}

			base.UpdateLegacyHeader(ref htDictationProperties);
		}

		#endregion

		#region protected methods
		/// <summary>
		/// Indicates if the current sound file is encrypted.
		/// </summary>
		public override bool Encrypted
		{
			// True if either kind of encryption applies. The DSS Pro part is only known after
			// Initialize has passed the encryption guard.
			get { return IsSpeechExecEncrypted || m_bIsDSSProEncrypted; }
		}

		/// <summary>
		/// Reads the dictation properties from the sound file.
		/// </summary>
		protected override void ReadDictationProperties(bool bInitializeDictProps)
		{
			Trace.LogEnter("DSSFile", "ReadDictationProperties", "{0}", bInitializeDictProps);

			// Use SPC_API to read the DPM2 header
			m_DPM2Header = SPCAPIWrapper.ReadDpm2Header(FullPath);

			//If bInitializeDictProps==false, don't initialize the Dictation Properties.
			if (!bInitializeDictProps)
			{
				return;
			}

			// Initialize dictation properties
			// Now set the LegacyHeader (...after all properties have been read)
			// DPM2 header exists and is a Dictation file  --> read the DPM2 header
			if (IsDPM2File && ! m_bIsSpecialInstruction)
			{
				m_DictationProperties.ulLicenseeId = m_DPM2Header.dwLicenseeId;
				// The author id comes from the first keyword string (30 bytes), not from
				// szAuthorId. The same text is also stored as sKeyword1String.
				string szKeyword1 = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword1String, 30);
				m_DictationProperties.sAuthorId = szKeyword1;
				m_DictationProperties.ulJobNumber = m_DPM2Header.dwJobNumber;
				m_DictationProperties.bIsDictation = m_DPM2Header.bDictation != 0;
				m_DictationProperties.bEOL = m_DPM2Header.bEOL != 0;
				m_DictationProperties.DictationStartDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime(m_DPM2Header.szDictationStartDate, m_DPM2Header.szDictationStartTime);
				m_DictationProperties.DictationEndDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime(m_DPM2Header.szDictationEndDate, m_DPM2Header.szDictationEndTime);
				m_DictationProperties.byPriorityLevel = m_DPM2Header.bPriorityLevel;
				m_DictationProperties.usHeader2VersionID = m_DPM2Header.wHeader2VersionID;
				m_DictationProperties.usUSBProductID = m_DPM2Header.wUSBProductID;
				m_DictationProperties.sMACAddress = SPCAPIWrapper.sbyteArrayToString( m_DPM2Header.szMACAddress, 8);
				m_DictationProperties.sFirmwareVersion = SPCAPIWrapper.sbyteArrayToString( m_DPM2Header.szFirmwareVersion, 4);
				m_DictationProperties.usCompressionMode = m_DPM2Header.wCompressionMode;
				//Set to the exact length:
				m_DictationProperties.ulLengthOfDictationInMSec = m_DPM2Header.dwExactLengthOfDictation;
				m_DictationProperties.DownloadDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime( m_DPM2Header.szDownloadDate, m_DPM2Header.szDownloadTime);
				m_DictationProperties.sBarcodeString = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szBarcodeString, 30);
				m_DictationProperties.sKeyword1Usage = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword1Usage, 30);
				m_DictationProperties.sKeyword1String = szKeyword1;
				m_DictationProperties.sKeyword2Usage = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword2Usage, 30);
				m_DictationProperties.sKeyword2String = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword2String, 30);
				m_DictationProperties.sKeyword3Usage = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword3Usage, 30);
				m_DictationProperties.sKeyword3String = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword3String, 30);
				m_DictationProperties.sKeyword4Usage = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword4Usage, 30);
				m_DictationProperties.sKeyword4String = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword4String, 30);
				m_DictationProperties.sKeyword5Usage = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword5Usage, 30);
				m_DictationProperties.sKeyword5String = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword5String, 30);
				m_DictationProperties.sUserString1 = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szUserString1, 30);
				m_DictationProperties.sUserString2 = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szUserString2, 30);
			}
				// No DPM2 header --> Get default values
			else
			{
				m_DictationProperties.ulLicenseeId = m_DPM2Header.dwLicenseeId;
				// The legacy author id is limited to 16 bytes.
				m_DictationProperties.sAuthorId = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szAuthorId, 16);
				m_DictationProperties.ulJobNumber = m_DPM2Header.dwJobNumber;
				m_DictationProperties.bIsDictation = m_DPM2Header.bDictation != 0;
				m_DictationProperties.bEOL = m_DPM2Header.bEOL != 0;
				m_DictationProperties.DictationStartDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime(m_DPM2Header.szDictationStartDate, m_DPM2Header.szDictationStartTime);
				m_DictationProperties.DictationEndDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime(m_DPM2Header.szDictationEndDate, m_DPM2Header.szDictationEndTime);
				m_DictationProperties.byPriorityLevel = m_DPM2Header.bPriorityLevel;
				// The length is held as a 6-byte text of the form MM:SS. For example, 02:30 is 150
				// s, giving 150000 ms.
				string szLengthOfDictation = SPCAPIWrapper.sbyteArrayToString(m_DPM2Header.szLengthOfDictation, 6);
				m_DictationProperties.usHeader2VersionID = 0;
				m_DictationProperties.usUSBProductID = 0;
				m_DictationProperties.sMACAddress = "";
				m_DictationProperties.sFirmwareVersion = "";
				m_DictationProperties.usCompressionMode = 0;
				//Set to the compressed length szLengthOfDictation, format  'MM:SS':
				m_DictationProperties.ulLengthOfDictationInMSec = (ulong)Utilities.ConvertDPM2DictationLengthToMs(szLengthOfDictation);
				// Tick 0, equal to DateTime.MinValue, marks the absence of a download time in
				// legacy headers.
				m_DictationProperties.DownloadDateTime = new DateTime(0);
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

			//OLYMPUS: Old devices from Olympus identify themselves as Licensee 2 (New devices start at Licensee 94)
			if(m_DictationProperties.ulLicenseeId == 2)
			{
				// Only licensee 2 gets a worktype here. For any other licensee, sWorktype keeps
				// whatever it held before this call.
				m_DictationProperties.sWorktype            = GetWorktypeFromOlympusDSS();
			}
			//OLYMPUS: end

			m_bDictationPropertiesInitialized     = true;
		}

		#endregion

		
		#region OLYMPUS
		/// <summary>
		/// Rad worktype from DSS
		/// </summary>
		/// <returns>The worktype, empty if no worktype found</returns>
		private string GetWorktypeFromOlympusDSS()
		{
  			byte[] ReadBuff    = new byte[SPCAPIWrapper.OLYMPUSHEADER_WORKTYPE_SIZE];
			string worktype    = "";
			FileStream fileIn  = null;

			//Read worktype from DSS
			try
			{
				// FileShare.ReadWrite lets the worktype be read while another process holds the
				// file open for writing. Any failure while opening, seeking or reading is
				// swallowed and yields an empty worktype.
				fileIn = new FileStream(FullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				fileIn.Seek(SPCAPIWrapper.OLYMPUSHEADER_WORKTYPE_POSITION, System.IO.SeekOrigin.Begin);
				fileIn.Read(ReadBuff, 0, SPCAPIWrapper.OLYMPUSHEADER_WORKTYPE_SIZE);
				worktype = SPCAPIWrapper.byteArrayToString(ReadBuff,SPCAPIWrapper.OLYMPUSHEADER_WORKTYPE_SIZE);
			}
			catch{}
			finally
			{
				if(fileIn != null)
				{
					fileIn.Close();
				}
			}

			//For some unknown reason, Olympus uses the space as padding from the right, trim blanks:
			return worktype.Trim();
		} //GetWorktypeFromOlympusDSS()
		#endregion
	}
}
