/*
 * Gives extension helpers that sort device categories and format firmware versions, and declares
 * the native interop surface of the SpeechExecSpcapi library: status codes, two marshaled struct
 * layouts, array-size constants and four entry points. The structs cross into native code by ref,
 * so the marshaler copies them in and back out, and their field order and sizes are the contract
 * with that library. Every ByValArray field of the DPM2 header must be allocated at its SizeConst
 * length before a call. The array-size constants below carry those lengths and are used by
 * getEmptyDPM2DssHeader to build such a header.
 */
using System.Linq;
using System.Runtime.InteropServices;

using static ValdeZa.SpeechExec.AudioManager.SpeechMikeDeviceInfo;

namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// Galnenia3-related helpers to reduce coding effort and make the code readable.
    /// </summary>
    public static class DeviceInfoHelpers
    {
        /// <summary><c>valueToCheck.IsIn(value1, value2, value3...)</c> is slightly more readable than
        /// <c>if (valueToCheck == value1 || valueToCheck == value2 || valueToCheck == value3...)</c></summary>
        public static bool IsIn<T>(this T valueToCheck, params T[] requiredValues) => requiredValues.Contains(valueToCheck);

        /// <summary>
        /// True for exactly six categories. The three wireless ones checked by IsWirelessSpeechMike
        /// are a subset of them, so SpeechMike3 counts as a SpeechMike here but returns false
        /// there.
        /// </summary>
        public static bool IsSpeechMike(this DeviceCategory categoryToCheck) => categoryToCheck.IsIn(
            DeviceCategory.SpeechMikeAir,
            DeviceCategory.SpeechMike3,
            DeviceCategory.SpeechMikePremium,
            DeviceCategory.SpeechMikePremiumII,
            DeviceCategory.SpeechMikePremiumAir,
            DeviceCategory.SpeechOne);

        public static bool IsWirelessSpeechMike(this DeviceCategory categoryToCheck) => categoryToCheck.IsIn(
            DeviceCategory.SpeechMikeAir,
            DeviceCategory.SpeechMikePremiumAir,
            DeviceCategory.SpeechOne);

        /// <summary>
        /// Prints Major unpadded and Minor with the "0#" custom format, which pads it to at least
        /// two digits, so Version(2, 5) gives "2.05" and Version(2, 15) gives "2.15". Build and
        /// Revision are dropped, and a null version throws NullReferenceException on the Major
        /// access.
        /// </summary>
        public static string FormatFirmwareVersion(this System.Version version) =>
            $"{version.Major}.{version.Minor:0#}";
    }

    public partial class SpcApiWrapper
    {
        /// <summary>
        /// Zero is the success status the native calls return, and callers compare results against
        /// it.
        /// </summary>
        public const int SPC_OK = 0;
        /// <summary>
        /// Used in GetWaveFormatEx as the starting result, so the status check after the call never
        /// sees a success value that the native code did not report.
        /// </summary>
        public const int SPC_ERR = 10;

        /// <summary>
        /// Its first seven fields follow the Windows WAVEFORMATEX layout. They are followed by
        /// sixteen extra short fields, from usExtraBytes through usExtraBytes15, whose 16 × 2 = 32
        /// bytes match the cbSize that GetWaveFormatEx sets.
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

        // Warning: Do not change the order of the elements in the structure one iota!
        public struct SMSPC_DPM2_HEADER
        {
            /// <summary>
            /// Set to DPM2_HEADER_SIZE (488) by getEmptyDPM2DssHeader.
            /// </summary>
            public uint dwSize;
            public uint dwLicenseeId;

            /// <summary>
            /// ByValArray marshals the array inline as a fixed block of SizeConst elements. The
            /// managed array therefore has to exist with that length, which is why
            /// getEmptyDPM2DssHeader allocates each one from the matching size constant.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] szAuthorId;

            public uint dwJobNumber;
            public byte bDictation;
            public byte bEOL;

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
        /// Apart from the total size, these constants repeat the SizeConst values on the header's
        /// array fields: author 16, date and time 6, length 6, firmware 4, MAC 8, other strings 30.
        /// A length changed in one place must be changed in the other.
        /// </summary>
        public static readonly uint DPM2_HEADER_SIZE = 488; // FS DPM2 standard
        public static readonly uint DPM2HEADER_AUTHOR_SIZE = 16;
        public static readonly uint DPM2HEADER_DATETIME_SIZE = 6;
        public static readonly uint DPM2HEADER_LENGTH_SIZE = 6;
        public static readonly uint DPM2HEADER_FIRMWARE_SIZE = 4;
        public static readonly uint DPM2HEADER_MACADDRESS_SIZE = 8;
        public static readonly uint DPM2HEADER_OTHER_SIZE = 30;

        /// <summary>
        /// DllImports go here for simplicity and readability.
        /// </summary>
        [DllImport("SpeechExecSpcapi")]
        public static extern int SMSPCReadDPM2Header([MarshalAs(UnmanagedType.LPStr), In] string szDPM2FileName, ref SMSPC_DPM2_HEADER pDPM2Header);

        /// <summary>
        /// Sends the caller's header to native code, which writes it into the named file, and
        /// returns the native status, where SPC_OK means success. File names are marshaled as ANSI
        /// strings because of LPStr.
        /// </summary>
        [DllImport("SpeechExecSpcapi")]
        public static extern int SMSPCWriteDPM2Header([MarshalAs(UnmanagedType.LPStr), In] string szDPM2FileName, ref SMSPC_DPM2_HEADER pDPM2Header);

        /// <summary>
        /// lWAVFormatSize tells the native code how large the buffer behind pwfxDst is.
        /// GetWaveFormatEx passes Marshal.SizeOf of its CELPFORMAT2.
        /// </summary>
        [DllImport("SpeechExecSpcapi")]
        public static extern int SMSPCReadWAVFormat([MarshalAs(UnmanagedType.LPStr), In] string szWAVFileName, ref CELPFORMAT2 pwfxDst, int lWAVFormatSize);

        /// <summary>
        /// Length of the sound data of a WAV file in milliseconds; returns SPC_OK or the native error.
        /// </summary>
        [DllImport("SpeechExecSpcapi")]
        public static extern int SMSPCWAVGetSndDataLength([MarshalAs(UnmanagedType.LPStr), In] string szWAVFileName, ref int plSndDataLength);
    }
}
