namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Definition of enHRESULT constants
	/// </summary>
	[ComVisible(false)]
	public enum _HResults : int
	{
		//---------------------------------------------------------------------
		E_FAIL                  = unchecked((int)0x80004005),
		/// <summary>
		/// E_POINTER and COR_E_NULLREFERENCE share 0x80004003, so a reverse lookup from the value
		/// can return either name.
		/// </summary>
		E_POINTER               = unchecked((int)0x80004003),
		E_NOTIMPL               = unchecked((int)0x80004001),                 

		//-------------------------------------------------------------------------
		// HResult results for the .NET Framework
		COR_E_ARGUMENT = unchecked((int)0x80070057),
		COR_E_ARGUMENTOUTOFRANGE = unchecked((int)0x80131502),
		COR_E_ARITHMETIC = unchecked((int)0x80070216),
		COR_E_CLASS_NOT_REGISTERED = unchecked((int)0x80040154),
		COR_E_ARRAYTYPEMISMATCH = unchecked((int)0x80131503),
		COR_E_COMEMULATE = unchecked((int)0x80131535),
		COR_E_DIVIDEBYZERO = unchecked((int)0x80020012),
		COR_E_EXCEPTION = unchecked((int)0x80131500),
		COR_E_INDEXOUTOFRANGE = unchecked((int)0x80131508),
		COR_E_INVALIDCAST = unchecked((int)0x80004002),
		COR_E_INVALIDCOMOBJECT = unchecked((int)0x80131527),
		COR_E_INVALIDFILTERCRITERIA = unchecked((int)0x80131601),
		COR_E_INVALIDOPERATION = unchecked((int)0x80131509),
		COR_E_MEMBERACCESS = unchecked((int)0x8013151a),    
		COR_E_METHODACCESS = unchecked((int)0x80131510),
		COR_E_MISSINGFIELD = unchecked((int)0x80131511),
		COR_E_MISSINGMANIFESTRESOURCE = unchecked((int)0x80131532),
		COR_E_MISSINGMEMBER = unchecked((int)0x80131512),
		COR_E_MISSINGMETHOD = unchecked((int)0x80131513),
		COR_E_MULTICASTNOTSUPPORTED = unchecked((int)0x80131514),
		COR_E_PLATFORMNOTSUPPORTED = unchecked((int)0x80131539),
		COR_E_NOTSUPPORTED = unchecked((int)0x80131515),
		COR_E_NULLREFERENCE = unchecked((int)0x80004003),
		COR_E_OUTOFMEMORY = unchecked((int)0x8007000e),
		COR_E_OVERFLOW = unchecked((int)0x80131516),
		COR_E_SAFEARRAYRANKMISMATCH = unchecked((int)0x80131538),
		COR_E_SAFEARRAYTYPEMISMATCH = unchecked((int)0x80131533),
		COR_E_SECURITY = unchecked((int)0x8013150a),
		COR_E_SERIALIZATION = unchecked((int)0x8013150c),
		COR_E_STACKOVERFLOW = unchecked((int)0x800703e9),
		COR_E_DLLNOTFOUND = unchecked((int)0x80131524),
		COR_E_UNAUTHORIZEDACCESS = unchecked((int)0x80070005),           
		COR_E_UNSUPPORTEDFORMAT = unchecked((int)0x80131523),
		COR_E_IO = unchecked((int)0x80131620),
        COR_E_IOUSEDBYANOTHEPROCESS = unchecked((int)0x80070020),

		//-------------------------------------------------------------------------
		// Operaing System Return Codes

		OS_E_MEDIA_WRITE_PROTECTED                       = unchecked((int)0x7FF8FFED), // The media is write protected.
		/// <summary>
		/// This value equals SPX_E_IO, so ExIOError's default code cannot be told apart from
		/// SPX_E_IO.
		/// </summary>
		OS_E_FILE_BEING_USED_BY_OTHER_PROCESS_1          = unchecked((int)0x80043116), // The request resource is in use.
        /// <summary>
        /// The low word 0x40 is decimal 64, the Win32 error wrapped in an HRESULT of facility 7.
        /// </summary>
        OS_E_SPECIFIED_NETWORK_NAME_NO_LONGER_AVAILABLE = unchecked((int)0x80070040), // 64 The specified network name is no longer available.


		//-------------------------------------------------------------------------
		// General SpeechExec component errors

		SPX_E_ENUMVALUENOTFOUND                         = unchecked((int)0x80043110),

		/// <summary>
		/// The SPX codes run in order from 0x80043110; 0x80043113 has no entry, and 0x80043116 is
		/// also used by OS_E_FILE_BEING_USED_BY_OTHER_PROCESS_1.
		/// </summary>
		SPX_E_INVALIDFILENAME                           = unchecked((int)0x80043111), //  invalid filename
		//
		// FILE I/O Errors
		//

		SPX_E_FILENOTFOUND                              = unchecked((int)0x80043112), // The system cannot find the file specified.
		SPX_E_FILEXISTS                                 = unchecked((int)0x80043114), // The file exists.
		SPX_E_FILEREADONLY                              = unchecked((int)0x80043115),
		SPX_E_IO                                        = unchecked((int)0x80043116),
		/// <summary>
		/// This code sits outside the 0x800431xx range that the other SPX codes use.
		/// </summary>
		SPX_E_NOT_INITIALIZED                           = unchecked((int)0x80040A01),
		SPX_E_INVALIDFILE                               = unchecked((int)0x80043118),
		SPX_E_AUDIOCONTROL_NOT_INITIALIZED              = unchecked((int)0x80043119),
		SPX_E_CUSTOMBUTTON_ALREADY_EXISITS              = unchecked((int)0x8004311A),
		SPX_E_KEYNOTFOUND                               = unchecked((int)0x8004311B),
		SPX_E_NOSOUNDFILE                               = unchecked((int)0x8004311C),
		SPX_E_NETWORK_ACCESS_FAILED                     = unchecked((int)0x8004311D),
		SPX_E_INVALIDAUDIOFORMAT                        = unchecked((int)0x8004311E),
		SPX_E_INVALIDLICENSE                            = unchecked((int)0x8004311F),
		SPX_E_MISSINGCOMPONENT                          = unchecked((int)0x80043120),
		SPX_E_INVALIDPASSWORD                           = unchecked((int)0x80043121), // Invalid password
		SPX_E_OUT_OF_DISK_SPACE                         = unchecked((int)0x80043122), // Not enough space on HD
		SPX_E_PATHNOTFOUND                              = unchecked((int)0x80043123), // The system cannot find the path specified.
		SPX_E_DRIVEREADONLY                             = unchecked((int)0x80043124), // Device is read-only
		SPX_E_NO_DEVICE_CONNECTED                       = unchecked((int)0x80043125), // No DPM device connected.
		SPX_E_USB_COMMUNICATION                         = unchecked((int)0x80043126), // error during SR USB Communication (internal)
		SPX_E_NO_DPM_DISK_DRIVE                         = unchecked((int)0x80043127), // No DPM disk drive.
		SPX_E_DEVICE_NOT_READY                          = unchecked((int)0x80043128), // device not ready.
		SPX_E_READ_DEVICE_CONFIGURATION                 = unchecked((int)0x80043129), // could not read device configuration from DPM disk drive.
		SPX_E_WRITE_DEVICE_CONFIGURATION                = unchecked((int)0x8004312A), // could not write device configuration to DPM disk drive.
		SPX_E_DPM_FILECOPY                              = unchecked((int)0x8004312B), // could not copy file from/to DPM
		SPX_E_DPM_FILEDELETE                            = unchecked((int)0x8004312C), // could not delete file on DPM
		SPX_E_ERROR_CRC                                 = unchecked((int)0x8004312D), // device to read/decrypt data return CRC error
		SPX_E_ACM_FORMAT_ENUM_INVALPARAM                = unchecked((int)0x8004312E), // invalid passed enumuration member
		SPX_E_UNSUPPORTED_SETTING_DATATYPE              = unchecked((int)0x8004312F), // Unsupported setting datatype found (neither NVP setting nor branch)
		SPX_E_UNSUPPORTED_SETTING_FOLDER_TYPE           = unchecked((int)0x80043130), // Unsupported setting folder type found (neither user-defined nor auto)
		SPX_E_WAVFMT_IDENTICAL                          = unchecked((int)0x80043131),
		SPX_E_FILE_CONVERSION                           = unchecked((int)0x80043132),
		SPX_E_TRIAL_PERIOD_EXPIRED                      = unchecked((int)0x80043133),
		SPX_E_DRIVER_NOT_INSTALLED                      = unchecked((int)0x80043134),
		SPX_E_UNSUPPORTED_CONVERSION                    = unchecked((int)0x80043135),
        SPX_E_INVALIDSITELICENSE                        = unchecked((int)0x80043136), // The license key of this enterprise application is not valid.
		SPX_E_CANTCONNECTSITELICENSESERVER              = unchecked((int)0x80043137), // Error while connecting to license server.
		SPX_E_INVALIDENTERPRISELICENSE                  = unchecked((int)0x80043138), // The license key of this enterprise application is not valid.
		SPX_E_CANTCONNECTENTERPRISELICENSESERVER        = unchecked((int)0x80043139), // Error while connecting to license server.
		SPX_E_ENTLICSERVERTIMEDOUT                      = unchecked((int)0x8004313A), // getting a response . time exceeded the limit.
		SPX_E_ENTLICERROR                               = unchecked((int)0x8004313B), // getting a response . an error occurred.
		SPX_E_ENTLICSERVERNOTSPECIFIED                  = unchecked((int)0x8004313C), // getting a response . no license server was specified.
		SPX_E_CANNOTPLAYVBRMP3FILE                      = unchecked((int)0x8004313D), // can't play DDS file in MP3 VBR (variable bit rate) - MP3 must use CBT 128 KBit
		SPX_E_NON_ZENTEVIK_DSS                = unchecked((int)0x8004313E), // This DPM could be used not for SpeechControl.
		SPX_E_CURRENTDEVICEUSEDDURINGPLAYBACK = unchecked((int)0x8004313F), // The device play back currently the file.
		SPX_E_CURRENTDEVICEUSEDDURINGRECORDING = unchecked((int)0x80043140), // The device records currently the file.

		//-------------------------------------------------------------------------
		// Audio conversion errors

		E_AUDIO_FORMAT_IDENTICAL_FOR_SOURCE_AND_DESTINATION = SPX_E_WAVFMT_IDENTICAL, // Source and destination have the same audio format.

		//-------------------------------------------------------------------------
		// Errors of the SPC api library (ExSPCAPIError and its relatives)

		HROR_ExUnexpected                               = unchecked((int)0x8000FFFF), // E_UNEXPECTED
		HROR_ExNotImplemented                           = E_NOTIMPL,
		HROR_ExInvalidPointer                           = E_POINTER,
		HROR_ExInvalidArg                               = COR_E_ARGUMENT,              // E_INVALIDARG
		HROR_ExOutOfMemory                              = COR_E_OUTOFMEMORY,           // E_OUTOFMEMORY
		HROR_ExAccessDenied                             = COR_E_UNAUTHORIZEDACCESS,    // E_ACCESSDENIED
		HROR_ExDllNotFound                              = COR_E_DLLNOTFOUND,
		HROR_ExNotInitialized                           = SPX_E_NOT_INITIALIZED,
		HROR_ExInvalidFilename                          = SPX_E_INVALIDFILENAME,
		HROR_ExInvalidFile                              = SPX_E_INVALIDFILE,
		HROR_ExUnSupportedFormat                        = SPX_E_INVALIDAUDIOFORMAT,
		HROR_ExNoEnoughSpace                            = SPX_E_OUT_OF_DISK_SPACE,
		HROR_ExConversionFailed                         = SPX_E_FILE_CONVERSION,
		HROR_ExDriverNotInstalled                       = SPX_E_DRIVER_NOT_INSTALLED,
		HROR_ExConversionNotSupported                   = SPX_E_UNSUPPORTED_CONVERSION,
		HROR_ExNonZentevikDSSFile                       = SPX_E_NON_ZENTEVIK_DSS,
		HROR_ExOpenFailed                               = unchecked((int)0x80043141), // The file could not be opened.
		HROR_ExBufferTooSmall                           = unchecked((int)0x80043142), // The buffer is too small for the data.
		HROR_ExInvalidFileFormat                        = unchecked((int)0x80043143), // The file is not in the expected format.
		HROR_ExAlreadyExists                            = unchecked((int)0x80043144), // The item exists already.
		HROR_ExFileSystemError                          = unchecked((int)0x80043145), // The file system reported an error.
		HROR_ExFileDeleteFailed                         = unchecked((int)0x80043146), // The file could not be deleted.
		HROR_ExBackupRestoreFailed                      = unchecked((int)0x80043147), // The backup could not be restored.
	} // enHRESULT
} // namespace ValdeZa.SpeechExec.Shared.Exceptions
