/*
 * Represents an MP3 dictation file that carries a DPM2 header and exposes its dictation metadata
 * through the SoundFileWithDSSHeader base. The constructors pass the encryption state to the base,
 * mark the file as a DPM2 file with a readable header, and clear the dictation properties.
 * Initialize only delegates to the base. The ReadDictationProperties override reads the header
 * through the SPC API, copies its fields into m_DictationProperties, and takes the length from the
 * MP3's WMF duration attribute when one is present. Dictation properties are reported as available
 * only while the file is not encrypted.
 */
using System;
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.DictController.FileTypes;
using ValdeZa.SpeechExec.DictController.FileMan.WMF;
using ValdeZa.SpeechExec.DictController.FileMan.WMF.Attributes;

namespace ValdeZa.SpeechExec.DictController
{
	/// <summary>
	/// Represents a SoundFile which has got a DSS header
	/// The file has one of the following extensions
	/// MP3
	/// </summary>
	internal class MP3FileWithDSSHeader : SoundFileWithDSSHeader
	{
		#region Constructors

		/// <summary>
		/// Encryption state unknown: passes false for both the encrypted flag and the determined
		/// flag.
		/// </summary>
		internal MP3FileWithDSSHeader()
			: this(false, false) { }

		/// <summary>
		/// The caller knows the encryption state, so the determined flag is passed as true.
		/// </summary>
		internal MP3FileWithDSSHeader(bool bIsSpeechExecEncrypted)
			: this(bIsSpeechExecEncrypted, true) { }

		/// <summary>
		/// The base constructor receives both flags, so the encryption state is fixed before any
		/// member initialization here runs.
		/// </summary>
		internal MP3FileWithDSSHeader(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined)
			: base(bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
		{
			Trace.LogEnter("MP3FileWithDSSHeader", "MP3FileWithDSSHeader", "{0} {1}", bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);

			// Intialization of member variables
			m_bIsInitialized = false;
			m_bAudioPropertiesInitialized = false;
			m_bFilePropertiesInitialized = false;
			m_bDictationPropertiesInitialized = false;

			// MP3 with DSS header always comes from DPM2
			m_bIsDPM2File = true;
			// Set in the constructor and not changed anywhere in this class, so
			// ReadDictationProperties takes its DPM2 branch unless other code clears the flag.
			m_bCanReadDPM2Header = true;

			resetDictationProperties();
		}

		#endregion

		public override bool IsDPM2File
		{
			get { return m_bIsDPM2File; }
		}

		/// <summary>
		/// Unlike DSSFile, which always returns true, this returns false for an encrypted MP3,
		/// using the base Encrypted property.
		/// </summary>
		public override bool ContainsDictationProperties
		{
			get { return !Encrypted; }
		}

		public override void Initialize(string sFullSoundFilePath)
		{
			Trace.LogEnter("MP3FileWithDSSHeader", "Initialize", "{0}", sFullSoundFilePath);

			base.Initialize(sFullSoundFilePath);
		}

		/// <summary>
		/// The header is read even when bInitializeDictProps is false, so m_DPM2Header is refreshed
		/// in both cases.
		/// </summary>
		protected override void ReadDictationProperties(bool bInitializeDictProps)
		{
			Trace.LogEnter("MP3FileWithDSSHeader", "ReadDictationProperties", "{0}", bInitializeDictProps);

			// Initialize local variables
			int iRet = 10;

			// Use SPC_API to read the DPM2 header
			m_DPM2Header = SPCAPIWrapper.getEmptyDPM2DssHeader();
			// Any nonzero return code from the header read is treated as failure.
			iRet = SPCAPIWrapper.SMSPCReadDPM2Header(FullPath, ref m_DPM2Header);
			if (iRet != 0)
			{
				// The error is logged before it is thrown, so the failure is traced even if a
				// caller catches it.
				ExSPCAPIError exSPCAPI = new ExSPCAPIError(iRet, "SMSPCReadDPM2Header has failed.", FullPath);
				Trace.LogError(exSPCAPI);
				throw exSPCAPI;
			}

			//If bInitializeDictProps==false, don't initialize the Dictation Properties.
			if (!bInitializeDictProps)
			{
				// This return leaves m_DictationProperties unchanged and does not set
				// m_bDictationPropertiesInitialized.
				return;
			}

			// Initialize dictation properties
			// Now set the LegacyHeader (...after all properties have been read)
			// DPM2 header exists and is a Dictation file  --> read the DPM2 header
			if (IsDPM2File)
			{
				m_DictationProperties.ulLicenseeId = m_DPM2Header.dwLicenseeId;
				string szKeyword1 = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szKeyword1String, 30);
				// The author ID comes from the Keyword1 string. Both values share the single
				// conversion of szKeyword1String.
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

				// Read real dictation length from the file header
				WMFQWordAttribute attrDuration = null;
				long lDuration = 0;

				// The duration from the MP3's WMF attributes takes priority over the length stored
				// in the header.
				attrDuration = WMFHelper.getDuration(FullPath);
				if(attrDuration == null)
				{
					// If the MP3 has no duration attribute, the header's exact dictation length is
					// used instead.
					lDuration = m_DPM2Header.dwExactLengthOfDictation;
				}
				else
				{
					lDuration = attrDuration.ValueAsLong;
				}
				// The long value is cast to ulong without any range check.
				m_DictationProperties.ulLengthOfDictationInMSec = (ulong)lDuration;
			}
				// No DPM2 header --> Get default values
			else
			{
				// In this branch only the legacy fields come from the header. The extended DPM2
				// fields get zero, empty-string or DateTime(0) defaults.
				m_DictationProperties.ulLicenseeId = m_DPM2Header.dwLicenseeId;
				// The author ID is read from the 16-byte szAuthorId field here, not from Keyword1
				// as in the DPM2 branch.
				m_DictationProperties.sAuthorId = SPCAPIWrapper.byteArrayToString( m_DPM2Header.szAuthorId, 16);
				m_DictationProperties.ulJobNumber = m_DPM2Header.dwJobNumber;
				m_DictationProperties.bIsDictation = m_DPM2Header.bDictation != 0;
				m_DictationProperties.bEOL = m_DPM2Header.bEOL != 0;
				m_DictationProperties.DictationStartDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime(m_DPM2Header.szDictationStartDate, m_DPM2Header.szDictationStartTime);
				m_DictationProperties.DictationEndDateTime = SPCAPIWrapper.DPM2Timestamp2DateTime(m_DPM2Header.szDictationEndDate, m_DPM2Header.szDictationEndTime);
				m_DictationProperties.byPriorityLevel = m_DPM2Header.bPriorityLevel;
				string szLengthOfDictation = SPCAPIWrapper.sbyteArrayToString(m_DPM2Header.szLengthOfDictation, 6);
				m_DictationProperties.usHeader2VersionID = 0;
				m_DictationProperties.usUSBProductID = 0;
				m_DictationProperties.sMACAddress = "";
				m_DictationProperties.sFirmwareVersion = "";
				m_DictationProperties.usCompressionMode = 0;
				//Set to the compressed length szLengthOfDictation, format  'MM:SS':
				m_DictationProperties.ulLengthOfDictationInMSec = (ulong)Utilities.ConvertDPM2DictationLengthToMs(szLengthOfDictation);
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

			// This flag is set only after the header was read successfully and one of the two
			// branches has filled the properties.
			m_bDictationPropertiesInitialized     = true;
		}
	}
}
