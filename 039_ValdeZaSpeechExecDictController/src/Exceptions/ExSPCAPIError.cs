/*
 * Wraps an error code from the SPC API in an ExecBaseException, turning the numeric code into its
 * symbolic name and one of the shared HROR_ error codes. The constructors chain so that every path
 * stores the raw code first and then calls Init. Init runs CreateSpcApiInfo, whose switch sets
 * both the name string and the error code through SetErrorCode. The one exception is the
 * four-argument constructor: when its inner exception is a DllNotFoundException, it skips the
 * switch and sets a DLL-specific code instead. ToString puts the symbolic name in front of the
 * message.
 */
using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController.Exceptions
{
  /// <summary>
  /// ExSPCAPIError reports that an error occured whilst calling the SPC api library.
  /// If you changed or added a SPC error number, then you also have to change this class and
  /// the class SPCAPI.cs! 
  /// </summary>
  [ComVisible(false)]
  public class ExSPCAPIError : ExecBaseException
  {
    /// <summary>
    /// Raw code exactly as the caller passed it, kept even when the switch does not recognise it,
    /// so SPCAPIErrorCode can still report the original number.
    /// </summary>
    private int m_iSPCAPIErrorCode;
    /// <summary>
    /// Filled only by CreateSpcApiInfo, so it stays null on the DllNotFoundException path of the
    /// four-argument constructor.
    /// </summary>
    private String m_iSPCAPIErrorMsg;
    /// <summary>
    /// Set only by the two constructors that take strFilename; it stays null otherwise.
    /// </summary>
    private String m_strFileName;

    /// <summary>
    /// Constructor for exception: SPCAPIErrorException
    /// </summary>
    public ExSPCAPIError()
      : this((int)SPCAPIError.SPC_ERR)
    {
    }

    /// <summary>
    /// Constructor for exception: SPCAPIErrorException
    /// </summary>
    /// <param name="iSPCAPIErrorCode">7error code number</param>
    public ExSPCAPIError(int iSPCAPIErrorCode)
      : this(iSPCAPIErrorCode, "SPCAPIErrorException")
    {
    }

    /// <summary>
    /// Constructor for exception: SPCAPIErrorException
    /// </summary>
    /// <param name="iSPCAPIErrorCode">7error code number</param>
    /// <param name="message"></param>
    public ExSPCAPIError(int iSPCAPIErrorCode, String message)
      : base(message)
    {
      // Must be assigned before Init, because CreateSpcApiInfo switches on this field.
      m_iSPCAPIErrorCode = iSPCAPIErrorCode;
      Init();
    }

    /// <summary>
    /// Constructor for exception: SPCAPIErrorException
    /// </summary>
    /// <param name="iSPCAPIErrorCode">7error code number</param>
    /// <param name="message"></param>
    /// <param name="strFilename"></param>
    public ExSPCAPIError(int iSPCAPIErrorCode, String message, String strFilename)
      : base(message)
    {
      // Both fields are set before Init for the same reason: the switch reads m_iSPCAPIErrorCode.
      m_iSPCAPIErrorCode = iSPCAPIErrorCode;
      m_strFileName = strFilename;
      Init();
    }

    /// <summary>
    /// Constructor for exception: SPCAPIErrorException
    /// </summary>
    /// <param name="iSPCAPIErrorCode">7error code number</param>
    /// <param name="message"></param>
    /// <param name="strFilename"></param>
    /// <param name="innerException"></param>
    public ExSPCAPIError(int iSPCAPIErrorCode, String message, String strFilename, Exception innerException)
      : base(message, innerException)
    {
      m_iSPCAPIErrorCode = iSPCAPIErrorCode;
      m_strFileName = strFilename;

      // A missing native library overrides whatever SPC code was passed. The error code becomes
      // HROR_ExDllNotFound and the name mapping is skipped.
      if(innerException is DllNotFoundException)
      {
        SetErrorCode(_HResults.HROR_ExDllNotFound);
      }
      else
      {
        Init();
      }

    }

    public String FileName
    {
      get { return m_strFileName; }
    }

    /// <summary>
    /// Maps each recognised SPC code to its enum member name and an HRESULT-style code. Several SPC
    /// codes share one target. For example, SPC_ERR_OPEN_FILE, SPC_ERR_WRITE_FILE,
    /// SPC_ERR_READ_FILE and SPC_ERR_CHANGE_FILESIZE all give HROR_ExOpenFailed, so callers that
    /// need the exact cause should read SPCAPIErrorCode, not the error code.
    /// </summary>
    private void CreateSpcApiInfo()
    {
      // The field is a plain int, so each enum case is cast to int for the comparison, and values
      // outside the enum still compile and fall to default.
      switch (m_iSPCAPIErrorCode)
      {
        // This is also the code used by the parameterless constructor, so new ExSPCAPIError() ends
        // up with name "SPC_ERR" and HROR_ExUnexpected.
        case (int)SPCAPIError.SPC_ERR: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_NOT_IMPLEMENTED: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_NOT_IMPLEMENTED";
            SetErrorCode(_HResults.HROR_ExNotImplemented);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_INITIALIZE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_INITIALIZE";
            SetErrorCode(_HResults.HROR_ExNotInitialized);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_FILE_NAME: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_FILE_NAME";
            SetErrorCode(_HResults.HROR_ExInvalidFilename);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_OPEN_FILE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_OPEN_FILE";
            SetErrorCode(_HResults.HROR_ExOpenFailed);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_WRITE_FILE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_WRITE_FILE";
            SetErrorCode(_HResults.HROR_ExOpenFailed);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_READ_FILE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_READ_FILE";
            SetErrorCode(_HResults.HROR_ExOpenFailed);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_CHANGE_FILESIZE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_CHANGE_FILESIZE";
            SetErrorCode(_HResults.HROR_ExOpenFailed);
            break;
          }
        // Like most of the format, chunk and signal-quality codes below, this one has no specific
        // target and shares the generic HROR_ExUnexpected.
        case (int)SPCAPIError.SPC_ERR_INVALID_COMPRESSIONID: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_INVALID_COMPRESSIONID";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_COMPRESSIONID_NOT_SUPPORTED: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_COMPRESSIONID_NOT_SUPPORTED";
            SetErrorCode(_HResults.HROR_ExUnSupportedFormat);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_MEMORY_ALLOCATION: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_MEMORY_ALLOCATION";
            SetErrorCode(_HResults.HROR_ExOutOfMemory);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_INVALID_WAVFMT: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_INVALID_WAVFMT";
            SetErrorCode(_HResults.HROR_ExBufferTooSmall);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_WAVFMT_TOO_SMALL: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_WAVFMT_TOO_SMALL";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_WAVFMT_IDENTICAL: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_WAVFMT_IDENTICAL";
            SetErrorCode(_HResults.HROR_ExInvalidFileFormat);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_INVALID_CHUNKINFO: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_INVALID_CHUNKINFO";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_BUFFER_TOO_SMALL: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_BUFFER_TOO_SMALL";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_CHUNK_NOT_EXISTING: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_CHUNK_NOT_EXISTING";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_CONVERT: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_CONVERT";
            SetErrorCode(_HResults.HROR_ExConversionFailed);
            break;
          }
        // The sound-quality codes from here to SPC_ERR_SIGNAL_LEVEL_TOO_LOW cannot be told apart
        // by error code, only by SPCAPIErrorCode or SPCAPIErrorMsg.
        case (int)SPCAPIError.SPC_ERR_SNR_TOO_LOW: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_SNR_TOO_LOW";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_CLIPPING_TOO_HIGH: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_CLIPPING_TOO_HIGH";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_NOT_ENOUGH_DATA: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_NOT_ENOUGH_DATA";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_CHECKSNDQ_OTHER: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_CHECKSNDQ_OTHER";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_INVALID_POINTER: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_INVALID_POINTER";
            SetErrorCode(_HResults.HROR_ExInvalidPointer);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_NOTPOCKETWAVFILE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_NOTPOCKETWAVFILE";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_CONSTPASS_TOO_HIGH: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_CONSTPASS_TOO_HIGH";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_SIGNAL_LEVEL_TOO_LOW: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_SIGNAL_LEVEL_TOO_LOW";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_INVALID_PARAMETER: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_INVALID_PARAMETER";
            SetErrorCode(_HResults.HROR_ExInvalidArg);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_FILE_EXISTS: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_FILE_EXISTS";
            SetErrorCode(_HResults.HROR_ExAlreadyExists);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_INVALID_FILE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_INVALID_FILE";
            SetErrorCode(_HResults.HROR_ExInvalidFile);
            break;
          }
        // A read-only file is reported as an access-denied condition, not as a file-system error.
        case (int)SPCAPIError.SPC_ERR_FILE_READONLY: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_FILE_READONLY";
            SetErrorCode(_HResults.HROR_ExAccessDenied);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_FILECOPY:
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_FILECOPY";
            SetErrorCode(_HResults.HROR_ExFileSystemError);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_FILEDELETE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_FILEDELETE";
            SetErrorCode(_HResults.HROR_ExFileDeleteFailed);
            break;
          }
        // A CRC failure is reported as a backup/restore failure, not as a generic file error.
        case (int)SPCAPIError.SPC_ERR_CRC:
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_CRC";
            SetErrorCode(_HResults.HROR_ExBackupRestoreFailed);
            break;
          }
        case (int)SPCAPIError.SPC_ERR_OUT_OF_DISKSPACE: 
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_OUT_OF_DISKSPACE";
            SetErrorCode(_HResults.HROR_ExNoEnoughSpace);
            break;
          }

        case (int)SPCAPIError.SPC_ERR_NON_ZENTEVIK_DSS:
          {
            m_iSPCAPIErrorMsg = "SPC_ERR_NON_ZENTEVIK_DSS";
            SetErrorCode(_HResults.HROR_ExNonZentevikDSSFile);
            break;
          }

        // Any int not matched above gets this generic text and HROR_ExUnexpected. SPCAPIErrorCode
        // still returns the number as given, which keeps it available for diagnosis.
        default: 
          {
            m_iSPCAPIErrorMsg = "Unknown error reported by SPCAPI";
            SetErrorCode(_HResults.HROR_ExUnexpected);
            break;
          }
      }

    }

    /// <summary>
    /// Shared by the constructors so the name and code mapping lives in one place and runs once per
    /// construction.
    /// </summary>
    private void Init()
    {
      CreateSpcApiInfo();
    }

    /// <summary>
    /// Returns the stored raw code unchanged, whether or not the switch recognised it.
    /// </summary>
    public int SPCAPIErrorCode
    {
      get { return m_iSPCAPIErrorCode; }
    }

    /// <summary>
    /// Null when the exception was built from a DllNotFoundException, because the mapping never ran
    /// on that path.
    /// </summary>
    public String SPCAPIErrorMsg
    {
      get { return m_iSPCAPIErrorMsg; }
    }

    /// <summary>
    /// Replaces Exception.ToString, so the output has no type name, inner exception or stack trace.
    /// For example, code SPC_ERR_CRC with message "x" gives "SPC_ERR_CRC x". When the name is null,
    /// string concatenation treats it as empty, so the result starts with a space.
    /// </summary>
    public override String ToString()
    {
      return m_iSPCAPIErrorMsg + " " + this.Message;
    }
  }
}
