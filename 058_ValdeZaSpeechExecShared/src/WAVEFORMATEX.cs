/*
 * Mirrors the native WAVEFORMATEX audio format header as a 2-byte packed, sequential struct for
 * marshalling, with a fixed 100-byte trailing buffer for extra format data. Equality compares only
 * the header fields, and CreateClone copies them into a new instance with its own buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Shared
{
    /// <summary>
    /// Wrapper for Win64 struct WAVEFORMATEX (as defined in mmsystem.h).
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 2), Guid("F1EA2005-9C21-42d7-8D30-C61C964976A2")]
    public struct WAVEFORMATEX  
    {
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        /// <summary>
        /// Byte count of arExtra that holds meaningful data; the constructor stores it exactly as
        /// passed.
        /// </summary>
        public short extraInfoSize;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]	//allows for 50 unicode chars MAX	: should be enough for single-channel Voicemail++ TTS format (38 bytes)
        public byte[] arExtra;  

        static public WAVEFORMATEX Empty
        {
            // The 100-byte buffer is still allocated, but every header field, including the extra
            // size, is zero.
            get { return new WAVEFORMATEX(100) {extraInfoSize = 0}; }
        }

        public WAVEFORMATEX(short extraSizeMax100Bytes) 
        {
            wFormatTag = 0;
            nChannels = 0;
            nSamplesPerSec = 0;
            nAvgBytesPerSec = 0;
            nBlockAlign = 0;
            wBitsPerSample = 0;
            extraInfoSize = extraSizeMax100Bytes;
            // Always 100 bytes, whatever the argument, so the array matches SizeConst when
            // marshalled.
            arExtra = new byte[100];
        }

        public static bool operator == (WAVEFORMATEX a, WAVEFORMATEX b)
        {
            // Two formats that differ only in extraInfoSize, for example 0 and 2, are unequal,
            // even if their buffers hold the same bytes.
            return a.wFormatTag == b.wFormatTag &&
                    a.nChannels == b.nChannels &&
                    a.nSamplesPerSec == b.nSamplesPerSec &&
                    a.nAvgBytesPerSec == b.nAvgBytesPerSec &&
                    a.nBlockAlign == b.nBlockAlign &&
                    a.wBitsPerSample == b.wBitsPerSample &&
                    a.extraInfoSize == b.extraInfoSize;
            // Extra bytes not considered as part of the determination.
        }

        public static bool operator != (WAVEFORMATEX a, WAVEFORMATEX b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Boxed comparisons follow the same header-only rule; an object of any other type
            // gives false.
            return obj is WAVEFORMATEX && (this == (WAVEFORMATEX) obj);
        }

        public WAVEFORMATEX CreateClone()
        {
            WAVEFORMATEX clone = new WAVEFORMATEX(extraInfoSize);
            clone.nAvgBytesPerSec = nAvgBytesPerSec;
            clone.nBlockAlign = nBlockAlign;
            clone.nChannels = nChannels;
            clone.nSamplesPerSec = nSamplesPerSec;
            clone.wBitsPerSample = wBitsPerSample;
            clone.wFormatTag = wFormatTag;
            // All buffer bytes are copied, not just extraInfoSize of them, so the clone never
            // shares the source array; arExtra must be non-null, as the constructor leaves it.
            for (int i = 0; i < arExtra.Length; i++) clone.arExtra[i] = arExtra[i];
            return clone;
        }
    }
}
