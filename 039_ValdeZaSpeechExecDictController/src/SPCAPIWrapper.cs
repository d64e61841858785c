/*
 * Gives the program static entry points into the SpeechExecSpcapi library for DPM2 headers, WAV
 * formats, sound conversion, copying, deleting and DSS encryption. Calls that exchange a structure
 * go through CallWithImage, which turns the structure into its unmanaged byte image, lets the
 * library fill that image and turns it back into the structure. The conversions also go through
 * Convert, which adapts the progress callback. Helpers build a header whose fixed-size arrays are
 * ready for marshaling, and turn header fields to and from text and DateTime values. Methods
 * returning int pass the library's code on, while ReadDpm2Header and the encryption methods throw
 * ExSPCAPIError for any nonzero code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.Shared;
using Spcapi = SpeechExecSpcapi.Spcapi;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Result codes of the SpeechExecSpcapi library; 2 is returned when the progress callback aborts.
    /// </summary>
    public enum SPCAPIError
    {
        /// <summary>
        /// Zero is the only success code. The error codes start at 10 and each later member counts
        /// up by one, so SPC_ERR_NOT_IMPLEMENTED is 11, SPC_ERR_FILE_NAME is 13 and the last member
        /// is 44.
        /// </summary>
        SPC_OK = 0,
        SPC_ERR = 10,
        SPC_ERR_NOT_IMPLEMENTED,
        SPC_ERR_INITIALIZE,
        SPC_ERR_FILE_NAME,
        SPC_ERR_OPEN_FILE,
        SPC_ERR_WRITE_FILE,
        SPC_ERR_READ_FILE,
        SPC_ERR_CHANGE_FILESIZE,
        SPC_ERR_INVALID_COMPRESSIONID,
        SPC_ERR_COMPRESSIONID_NOT_SUPPORTED,
        SPC_ERR_MEMORY_ALLOCATION,
        SPC_ERR_INVALID_WAVFMT,
        SPC_ERR_WAVFMT_TOO_SMALL,
        SPC_ERR_WAVFMT_IDENTICAL,
        SPC_ERR_INVALID_CHUNKINFO,
        SPC_ERR_BUFFER_TOO_SMALL,
        SPC_ERR_CHUNK_NOT_EXISTING,
        SPC_ERR_CONVERT,
        SPC_ERR_SNR_TOO_LOW,
        SPC_ERR_CLIPPING_TOO_HIGH,
        SPC_ERR_NOT_ENOUGH_DATA,
        SPC_ERR_CHECKSNDQ_OTHER,
        SPC_ERR_INVALID_POINTER,
        SPC_ERR_NOTPOCKETWAVFILE,
        SPC_ERR_CONSTPASS_TOO_HIGH,
        SPC_ERR_SIGNAL_LEVEL_TOO_LOW,
        SPC_ERR_INVALID_PARAMETER,
        SPC_ERR_FILE_EXISTS,
        SPC_ERR_INVALID_FILE,
        SPC_ERR_FILE_READONLY,
        SPC_ERR_FILECOPY,
        SPC_ERR_FILEDELETE,
        SPC_ERR_CRC,
        SPC_ERR_OUT_OF_DISKSPACE,
        SPC_ERR_NON_ZENTEVIK_DSS
    }

    /// <summary>
    /// Layer over the SpeechExecSpcapi library (DSS/DPM2 headers, audio formats, conversion, DSS Pro encryption).
    /// Structures cross to the library as their memory images, as a native call would pass them.
    /// </summary>
    [ComVisible(false)]
    public class SPCAPIWrapper
    {
        /// <summary>
        /// Holds only the success value zero, which matches SPC_OK.
        /// </summary>
        public enum ErrorCode
        {
            S_OK = 0
        }

        /// <summary>
        /// Kinds of file that SMSPCIsValidDPM2File reports. Each member takes its value from the
        /// library's own constant, so casting the library's int result lands on these names.
        /// </summary>
        public enum SMSPC_DPM2FILETYPE
        {
            SPCFILETYPE_DPM2_DICT = Spcapi.DPM2_DICT,
            SPCFILETYPE_DPM2_INS = Spcapi.DPM2_INS,
            SPCFILETYPE_NON_DPM2 = Spcapi.NON_DPM2,
            SPCFILETYPE_OTHER = Spcapi.OTHER
        }

        /// <summary>Progress callback: param3 is the percentage; returning 2 aborts the operation.</summary>
        public delegate int CallBack(int param1, UInt16 param2, int param3);

        /// <summary>
        /// Audio format as SMSPCReadWAVFormat exchanges it with the library: the WAVEFORMATEX
        /// fields, then sixteen extra shorts after cbSize.
        /// </summary>
        public struct CELPFORMAT2
        {
            public short wFormatTag;
            public short nChannels;
            public int nSamplesPerSec;
            public int nAvgBytesPerSec;
            public short nBlockAlign;
            public short wBitsPerSample;
            public short cbSize;
            public short usExtraBytes;
            public short usExtraBytes1;
            public short usExtraBytes2;
            public short usExtraBytes3;
            public short usExtraBytes4;
            public short usExtraBytes5;
            public short usExtraBytes6;
            public short usExtraBytes7;
            public short usExtraBytes8;
            public short usExtraBytes9;
            public short usExtraBytes10;
            public short usExtraBytes11;
            public short usExtraBytes12;
            public short usExtraBytes13;
            public short usExtraBytes14;
            public short usExtraBytes15;
        }

        // The order and sizes of the fields are the library's header layout.
        public struct SMSPC_DPM2_HEADER
        {
            /// <summary>
            /// A new header gets DPM2_HEADER_SIZE here from getEmptyDPM2DssHeader.
            /// </summary>
            public uint dwSize;
            public uint dwLicenseeId;
            /// <summary>
            /// When the structure is marshaled, each array below must hold exactly its SizeConst
            /// elements; getEmptyDPM2DssHeader, StringToByteArray and DateTime2DPM2TimeStamp create
            /// them at these sizes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] szAuthorId;
            public uint dwJobNumber;
            public byte bDictation;
            public byte bEOL;
            /// <summary>
            /// The date, time and length fields hold six digit characters, YYMMDD or HHMMSS, as
            /// read by DPM2Timestamp2DateTime and written by DateTime2DPM2TimeStamp.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public sbyte[] szDictationStartDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public sbyte[] szDictationStartTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public sbyte[] szDictationEndDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public sbyte[] szDictationEndTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public sbyte[] szLengthOfDictation;
            public byte bPriorityLevel;
            public ushort wHeader2VersionID;
            public ushort wUSBProductID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public sbyte[] szMACAddress;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public sbyte[] szFirmwareVersion;
            public ushort wCompressionMode;
            public uint dwExactLengthOfDictation;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public sbyte[] szDownloadDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public sbyte[] szDownloadTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szBarcodeString;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword1Usage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword1String;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword2Usage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword2String;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword3Usage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword3String;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword4Usage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword4String;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword5Usage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szKeyword5String;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szUserString1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szUserString2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public sbyte[] szTemp;
        }

        /// <summary>
        /// Value that a new header carries in dwSize.
        /// </summary>
        public const uint DPM2_HEADER_SIZE = 488;
        public const int DPM2HEADER_AUTHOR_SIZE = 16;
        public const int DPM2HEADER_DATETIME_SIZE = 6;
        public const int DPM2HEADER_FIRMWARE_SIZE = 4;
        public const int DPM2HEADER_MACADDRESS_SIZE = 8;
        /// <summary>
        /// Length of the barcode, keyword and user string fields.
        /// </summary>
        public const int DPM2HEADER_OTHER_SIZE = 30;
        /// <summary>Olympus recorders write the worktype into the DSS file at this position.</summary>
        public const int OLYMPUSHEADER_WORKTYPE_POSITION = 512;
        /// <summary>
        /// Length of the worktype found at OLYMPUSHEADER_WORKTYPE_POSITION.
        /// </summary>
        public const int OLYMPUSHEADER_WORKTYPE_SIZE = 16;

        // Header strings are single-byte text.
        private static readonly Encoding s_HeaderEncoding = Encoding.GetEncoding(28591);

        #region Library calls

        /// <summary>
        /// The library writes the file type as an int through its out parameter, so pFileType is
        /// overwritten whatever code is returned; the int is cast straight to SMSPC_DPM2FILETYPE.
        /// </summary>
        public static int SMSPCIsValidDPM2File(string szFileName, ref SMSPC_DPM2FILETYPE pFileType)
        {
            int type;
            int ret = Spcapi.IsValidDPM2File(szFileName, out type);
            pFileType = (SMSPC_DPM2FILETYPE)type;
            return ret;
        }

        /// <summary>
        /// The header must already have all its arrays at full size, as ReadDpm2Header ensures by
        /// starting from getEmptyDPM2DssHeader. The library fills the header's byte image, which is
        /// then copied back into pDPM2Header.
        /// </summary>
        public static int SMSPCReadDPM2Header(string szDPM2FileName, ref SMSPC_DPM2_HEADER pDPM2Header)
        {
            return CallWithImage(ref pDPM2Header, image => Spcapi.ReadDPM2Header(szDPM2FileName, image));
        }

        /// <summary>
        /// Writes the header's current field values, dwSize included, through its byte image. The
        /// structure is rebuilt from the image afterwards, so any change the library makes to the
        /// image also shows in pDPM2Header.
        /// </summary>
        public static int SMSPCWriteDPM2Header(string szDPM2FileName, ref SMSPC_DPM2_HEADER pDPM2Header)
        {
            return CallWithImage(ref pDPM2Header, image => Spcapi.WriteDPM2Header(szDPM2FileName, image));
        }

        /// <summary>
        /// The library receives the byte image of the whole CELPFORMAT2 structure and fills it from
        /// the file's format.
        /// </summary>
        public static int SMSPCReadWAVFormat(string szWAVFileName, ref CELPFORMAT2 pwfxDst, int lWAVFormatSize)
        {
            return CallWithImage(ref pwfxDst, image => Spcapi.ReadWAVFormat(szWAVFileName, image));
        }

        /// <summary>
        /// The sound data length comes back through the out parameter; the return value is the
        /// library's code.
        /// </summary>
        public static int SMSPCWAVGetSndDataLength(string szWAVFileName, ref int plSndDataLength)
        {
            return Spcapi.WAVGetSndDataLength(szWAVFileName, out plSndDataLength);
        }

        /// <summary>
        /// All six conversion methods make the same Convert call, so they differ only in the files
        /// and target format they are given.
        /// </summary>
        public static int SMSPCDSSToWAV(string szSrc, string szDst, ref WAVEFORMATEX pwfxDst, CallBack pfnCallback, int lCallback)
        {
            return Convert(szSrc, szDst, ref pwfxDst, pfnCallback, lCallback);
        }

        public static int SMSPCWAVToWAV(string szSrc, string szDst, ref WAVEFORMATEX pwfxDst, CallBack pfnCallback, int lCallback)
        {
            return Convert(szSrc, szDst, ref pwfxDst, pfnCallback, lCallback);
        }

        public static int SMSPCDSSToDSS(string szSrc, string szDst, ref WAVEFORMATEX pwfxDst, CallBack pfnCallback, int lCallback)
        {
            return Convert(szSrc, szDst, ref pwfxDst, pfnCallback, lCallback);
        }

        public static int SMSPCWAVToDSS(string szSrc, string szDst, ref WAVEFORMATEX pwfxDst, Int16 sHeaders, CallBack pfnCallback, int lCallback)
        {
            return Convert(szSrc, szDst, ref pwfxDst, pfnCallback, lCallback);
        }

        public static int SMSPCMP3ToWAV(string szSrc, string szDst, ref WAVEFORMATEX pwfxDst, CallBack pfnCallback, int lCallback)
        {
            return Convert(szSrc, szDst, ref pwfxDst, pfnCallback, lCallback);
        }

        public static int SMSPCWMAToWAV(string szSrc, string szDst, ref WAVEFORMATEX pwfxDst, CallBack pfnCallback, int lCallback)
        {
            return Convert(szSrc, szDst, ref pwfxDst, pfnCallback, lCallback);
        }

        public static int SMSPCSplitDSSFile(string szSrc, string szDstPath, string szNamePattern, string szPassword, uint uiPartLength,
            uint uiOverlap, uint uiNumOfParts, ref uint puiOutNumOfFiles, CallBack pfnCallback, int lCallback)
        {
            return Spcapi.SplitOrJoin();
        }

        public static int SMSPCSplitMP3File(string szSrc, string szDstPath, string szNamePattern, uint uiPartLength,
            uint uiOverlap, uint uiNumOfParts, ref uint puiOutNumOfFiles, CallBack pfnCallback, int lCallback)
        {
            return Spcapi.SplitOrJoin();
        }

        public static int SMSPCJoinDSS(string szPartsList, string szDst, CallBack pfnCallback, int lCallback, int lStart, int lEnd)
        {
            return Spcapi.SplitOrJoin();
        }

        public static int SMSPCCopyFile(string szSrc, string szDst, bool bUpdateDPM2Access)
        {
            return Spcapi.CopyFile(szSrc, szDst);
        }

        public static int SMSPCDeleteFile(string szFileName)
        {
            return Spcapi.DeleteFile(szFileName);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Builds a header in which every array has the length its MarshalAs attribute declares and
        /// every byte is zero, so the header can pass through CallWithImage. dwSize is preset to
        /// DPM2_HEADER_SIZE and every other number starts at zero.
        /// </summary>
        public static SMSPC_DPM2_HEADER getEmptyDPM2DssHeader()
        {
            return new SMSPC_DPM2_HEADER
            {
                dwSize = DPM2_HEADER_SIZE,
                szAuthorId = new byte[DPM2HEADER_AUTHOR_SIZE],
                szDictationStartDate = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szDictationStartTime = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szDictationEndDate = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szDictationEndTime = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szLengthOfDictation = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szMACAddress = new sbyte[DPM2HEADER_MACADDRESS_SIZE],
                szFirmwareVersion = new sbyte[DPM2HEADER_FIRMWARE_SIZE],
                szDownloadDate = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szDownloadTime = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szBarcodeString = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword1Usage = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword1String = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword2Usage = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword2String = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword3Usage = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword3String = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword4Usage = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword4String = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword5Usage = new byte[DPM2HEADER_OTHER_SIZE],
                szKeyword5String = new byte[DPM2HEADER_OTHER_SIZE],
                szUserString1 = new byte[DPM2HEADER_OTHER_SIZE],
                szUserString2 = new byte[DPM2HEADER_OTHER_SIZE],
                szTemp = new sbyte[300]
            };
        }

        /// <summary>Reads the DPM2 header of a file; a library error is thrown as ExSPCAPIError.</summary>
        public static SMSPC_DPM2_HEADER ReadDpm2Header(string fileName)
        {
            // Starting from the empty header hands the library a correctly sized image to fill.
            SMSPC_DPM2_HEADER header = getEmptyDPM2DssHeader();
            int ret = SMSPCReadDPM2Header(fileName, ref header);
            // Unlike ThrowOnError, this path throws without writing the error to Trace.
            if (ret != 0)
            {
                throw new ExSPCAPIError(ret, "SMSPCReadDPM2Header has failed.", fileName);
            }
            return header;
        }

        public static void EncryptDSSFile(string sFileName, string sDestFileName, string sPassword)
        {
            // ThrowOnError logs and throws on any nonzero code, so the encryption and decryption
            // methods return only when the library reported zero.
            ThrowOnError(Spcapi.EncryptDSSFile(sFileName, sDestFileName, sPassword), "Encrypting the DSS file has failed.", sFileName);
        }

        public static void DecryptDSSFile(string sFileName, string sDestFileName, string sPassword)
        {
            ThrowOnError(Spcapi.DecryptDSSFile(sFileName, sDestFileName, sPassword), "Decrypting the DSS file has failed.", sFileName);
        }

        public static bool CheckDSSFilePassword(string sFileName, string sPassword)
        {
            // Any nonzero code, whether it means a wrong password or another library error, gives
            // false.
            return Spcapi.CheckDSSFilePassword(sFileName, sPassword) == 0;
        }

        public static bool IsEncryptedDSSFile(string sFileName)
        {
            return Spcapi.IsEncryptedDSSFile(sFileName);
        }

        /// <summary>Text of a fixed-size header field, up to its first zero byte.</summary>
        public static string byteArrayToString(byte[] arr, int iLength)
        {
            if (arr == null) return "";
            // Counts bytes up to the first zero, but never past iLength or the array's end. If arr
            // holds "ABC" followed by zeros and iLength is 16, len stops at 3 and the text is
            // "ABC". A field filled to its end has no zero byte and is read in full.
            int len = 0;
            while (len < Math.Min(iLength, arr.Length) && arr[len] != 0) len++;
            return s_HeaderEncoding.GetString(arr, 0, len);
        }

        public static string sbyteArrayToString(sbyte[] arr, int iLength)
        {
            // The cast through Array lets the runtime view the sbyte array as a byte array, so
            // both array kinds share one decoding path.
            return arr == null ? "" : byteArrayToString((byte[])(Array)arr, iLength);
        }

        /// <summary>Writes a text into a fixed-size header field, cut to the field size and padded with zero bytes.</summary>
        public static void StringToByteArray(ref byte[] arr, string sValue, int iSize)
        {
            // The caller's array is replaced by a new one of iSize zero bytes, so its earlier
            // contents are dropped; a null value leaves the field all zero.
            arr = new byte[iSize];
            byte[] text = s_HeaderEncoding.GetBytes(sValue ?? "");
            // Text longer than iSize is cut. Text of exactly iSize bytes leaves no terminating
            // zero, which byteArrayToString tolerates because it also stops at the field length.
            Array.Copy(text, arr, Math.Min(text.Length, iSize));
        }

        /// <summary>DPM2 date "YYMMDD" and time "HHMMSS" to a DateTime; an empty or invalid stamp gives DateTime(0).</summary>
        public static DateTime DPM2Timestamp2DateTime(sbyte[] szDate, sbyte[] szTime)
        {
            // Each part stops at its first zero byte, so a date or time that is cut short gives
            // fewer than twelve characters and the exact parse below fails.
            string d = sbyteArrayToString(szDate, DPM2HEADER_DATETIME_SIZE), t = sbyteArrayToString(szTime, DPM2HEADER_DATETIME_SIZE);
            DateTime result;
            // The two-digit year follows the invariant culture's calendar rule, and the hours are
            // read on the 24-hour clock.
            if (DateTime.TryParseExact(d + t, "yyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out result))
            {
                return result;
            }
            return new DateTime(0);
        }

        public static void DateTime2DPM2TimeStamp(ref sbyte[] szDate, ref sbyte[] szTime, DateTime dt)
        {
            // Invariant formatting always gives six ASCII digits, so each new array has exactly
            // DPM2HEADER_DATETIME_SIZE elements and the header can still be marshaled. The ref
            // arrays are replaced, not filled.
            szDate = (sbyte[])(Array)Encoding.ASCII.GetBytes(dt.ToString("yyMMdd", System.Globalization.CultureInfo.InvariantCulture));
            szTime = (sbyte[])(Array)Encoding.ASCII.GetBytes(dt.ToString("HHmmss", System.Globalization.CultureInfo.InvariantCulture));
        }

        #endregion

        /// <summary>
        /// Shared body of the conversion methods: the target format crosses as its byte image. Each
        /// progress report from the library reaches pfnCallback with lCallback as the first
        /// argument, zero as the second and the percentage as the third.
        /// </summary>
        private static int Convert(string szSrc, string szDst, ref WAVEFORMATEX pwfxDst, CallBack pfnCallback, int lCallback)
        {
            // With no callback, the wrapper returns zero on every report, so the conversion is
            // never aborted. Otherwise the callback's own return value goes back to the library.
            return CallWithImage(ref pwfxDst, image => Spcapi.Convert(szSrc, szDst, image,
                percent => pfnCallback == null ? 0 : pfnCallback(lCallback, 0, percent)));
        }

        private static void ThrowOnError(int ret, string message, string fileName)
        {
            // Zero passes silently. Any other code is logged through Trace before the exception is
            // thrown, so the log keeps an entry even when a caller catches it.
            if (ret != 0)
            {
                ExSPCAPIError ex = new ExSPCAPIError(ret, message, fileName);
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>Hands the memory image of a structure to the library and takes back what it wrote into it.</summary>
        private static int CallWithImage<T>(ref T value, Func<byte[], int> call) where T : struct
        {
            // The image has the marshaled size of T, which counts every ByValArray at its
            // SizeConst.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                byte[] image = new byte[size];
                // Memory from AllocHGlobal is not cleared, so the zeroed image is copied in first
                // to leave padding bytes zero instead of leftover data.
                Marshal.Copy(image, 0, p, size);
                // Passes false because the block holds no earlier structure whose marshaled
                // contents would need releasing.
                Marshal.StructureToPtr(value, p, false);
                Marshal.Copy(p, image, 0, size);
                // The library reads and writes the image in place. Its result code is kept but not
                // checked here.
                int ret = call(image);
                // The image is copied back and rebuilt into value even when the call failed, so
                // after an error value holds whatever the library left in the image.
                Marshal.Copy(image, 0, p, size);
                value = (T)Marshal.PtrToStructure(p, typeof(T));
                return ret;
            }
            finally
            {
                // Freeing in finally releases the block even when marshaling or the call throws;
                // in that case value keeps its previous contents.
                Marshal.FreeHGlobal(p);
            }
        }
    }
}
