/*
 * Wraps the native SpeechExecSpcapi calls in instance methods, each of which logs its entry first.
 * GetWaveFormatEx turns both a missing native library and a non-zero status into exceptions.
 * ReadDpm2Header and WriteDpm2Header return the native status unchanged, so their callers must
 * compare it with SPC_OK. getEmptyDPM2DssHeader builds a header with its arrays already allocated,
 * ready to pass by ref to the read call. The wrapper methods are virtual, so a subclass can
 * replace them.
 */
using System;
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.AudioManager
{
    public partial class SpcApiWrapper
    {
        public SpcApiWrapper()
        {
            Trace.LogEnter(nameof(SpcApiWrapper), nameof(SpcApiWrapper));
        }

        public static SMSPC_DPM2_HEADER getEmptyDPM2DssHeader()
        {
            Trace.LogEnter(nameof(SpcApiWrapper), nameof(getEmptyDPM2DssHeader));

            // Each array gets the length from its SizeConst so the marshaler can copy it inline,
            // and dwSize is set to 488. All other numeric fields stay zero.
            return new SMSPC_DPM2_HEADER
            {
                szAuthorId = new byte[DPM2HEADER_AUTHOR_SIZE],
                szDictationStartDate = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szDictationStartTime = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szDictationEndDate = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szDictationEndTime = new sbyte[DPM2HEADER_DATETIME_SIZE],
                szLengthOfDictation = new sbyte[DPM2HEADER_LENGTH_SIZE],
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
                dwSize = DPM2_HEADER_SIZE
            };
        }

        /// <summary>
        /// Reads the wave format of the given audio file through the native library.
        /// </summary>
        public virtual CELPFORMAT2 GetWaveFormatEx(string sFileName)
        {
            Trace.LogEnter(nameof(SpcApiWrapper), nameof(GetWaveFormatEx), "{0}", sFileName);

            // 32 is the byte size of the sixteen extra short fields that follow cbSize.
            var format = new CELPFORMAT2()
            {
                cbSize = 32
            };

            // If the native call throws, the catch blocks rethrow, so the status check below only
            // runs after the call has returned.
            int res = SPC_ERR;
            try
            {
                res = SMSPCReadWAVFormat(sFileName, ref format, Marshal.SizeOf(format));
            }
            catch (DllNotFoundException ex)
            {
                Trace.LogError(ex);
                // A missing native library surfaces as ExMissingComponent naming the DLL, rather
                // than as DllNotFoundException.
                throw new ExMissingComponent(ex.Message, "SpeechExecSpcapi.dll");
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }

            if (res != SPC_OK)
            {
                // Any non-zero status, for example SPC_ERR (10), becomes ExInvalidAudioFormat
                // carrying both the status and the file name.
                throw new ExInvalidAudioFormat($"SpcApi error: {res}, file name: {sFileName}");
            }

            return format;
        }

        public virtual int ReadDpm2Header(string fileName, ref SMSPC_DPM2_HEADER dpm2Header)
        {
            Trace.LogEnter(nameof(SpcApiWrapper), nameof(ReadDpm2Header), "{0}", fileName);

            // The header is filled in place through ref. This method maps no exceptions and no
            // status codes.
            return SMSPCReadDPM2Header(fileName, ref dpm2Header);
        }

        public virtual int WriteDpm2Header(string fileName, ref SMSPC_DPM2_HEADER dpm2Header)
        {
            Trace.LogEnter(nameof(SpcApiWrapper), nameof(WriteDpm2Header), "{0}", fileName);

            // As with reading, a non-zero status is returned, not thrown, and a missing DLL
            // reaches the caller as DllNotFoundException.
            return SMSPCWriteDPM2Header(fileName, ref dpm2Header);
        }
    }
}
