/*
 * Mirrors a native ACM format-tag record for interop: integer fields in native order followed by a
 * 96-byte inline text buffer. Empty fills only the size field, and FormatText and FormatTag read
 * back what native code wrote.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ValdeZa.SpeechExec.Common.API
{
    /// <summary>
    /// Summary description for ACMFORMATTAGDETAILS.
    /// </summary>
    public struct ACMFORMATTAGDETAILS
    {
        #region Fields
        private int cbStruct;
        private int dwFormatTagIndex;
        private int dwFormatTag;
        public int cbFormatSize;
        private int fdwSupport;
        private int cStandardFormats;

        /// <summary>
        /// Decoded as UTF-16 by FormatText, 96 bytes give 48 characters; unlike
        /// ACMFORMATDETAILS.Empty, Empty here does not allocate this array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
        byte[] szFormatText;
        #endregion

        #region Properties

        public static ACMFORMATTAGDETAILS Empty
        {
            get
            {
                ACMFORMATTAGDETAILS structDetails = new ACMFORMATTAGDETAILS();
                structDetails.cbStruct = Marshal.SizeOf(typeof(ACMFORMATTAGDETAILS));
                return structDetails;
            }
        }

        public string FormatText
        {
            get
            {
                string sFormatName = Encoding.Unicode.GetString(szFormatText);
                sFormatName = sFormatName.Substring(0, sFormatName.IndexOf("\0"));
                return sFormatName;
            }
        }

        public int FormatTag
        {
            get { return dwFormatTag; }
        }

        #endregion

    }
}
