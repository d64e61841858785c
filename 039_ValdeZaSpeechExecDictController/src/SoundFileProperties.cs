/*
 * Two value types record what is known about a dictation's sound file: SFileProperties copies the
 * file system data from a FileInfo, and SAudioProperties carries the audio format fields. Both
 * compare field by field through == and Equals. Empty, the all-default value, stands for a
 * dictation without a sound file, so comparing against it tells whether anything was read.
 */
using System;
using System.IO;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// File system information of a sound file, taken from its FileInfo.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct SFileProperties
    {
        public FileAttributes Attributes;
        public DateTime CreationTime;
        public DateTime LastAccessTime;
        public DateTime LastWriteTime;
        public long Length;

        /// <summary>Properties of a dictation without a sound file.</summary>
        public static readonly SFileProperties Empty = new SFileProperties();

        /// <summary>
        /// Reads the values from fi once, at construction. FileInfo.Length throws when the file
        /// does not exist, so build this only for an existing file.
        /// </summary>
        public SFileProperties(FileInfo fi)
        {
            Attributes = fi.Attributes;
            CreationTime = fi.CreationTime;
            LastAccessTime = fi.LastAccessTime;
            LastWriteTime = fi.LastWriteTime;
            Length = fi.Length;
        }

        /// <summary>
        /// Two values are equal only when all five fields match, so a changed write time, size or
        /// even access time counts as a different file state.
        /// </summary>
        public static bool operator ==(SFileProperties a, SFileProperties b)
        {
            return a.Attributes == b.Attributes && a.CreationTime == b.CreationTime && a.LastAccessTime == b.LastAccessTime
                && a.LastWriteTime == b.LastWriteTime && a.Length == b.Length;
        }

        public static bool operator !=(SFileProperties a, SFileProperties b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is SFileProperties && this == (SFileProperties)obj; }

        /// <summary>
        /// Hashes only two of the compared fields, which still keeps equal values at equal hashes.
        /// </summary>
        public override int GetHashCode() { return LastWriteTime.GetHashCode() ^ Length.GetHashCode(); }
    }

    /// <summary>
    /// Audio format of a sound file (the WAVEFORMATEX fields) with its display name; Valid is false
    /// when the format could not be read.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct SAudioProperties
    {
        public bool Valid;
        public string FormatName;
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        public short cbSize;
        public short usExtraBytes;

        /// <summary>Properties of a dictation without a sound file.</summary>
        public static readonly SAudioProperties Empty = new SAudioProperties();

        /// <summary>
        /// FormatName is compared with string ==, which is ordinal, so names that differ only in
        /// case are unequal.
        /// </summary>
        public static bool operator ==(SAudioProperties a, SAudioProperties b)
        {
            return a.Valid == b.Valid && a.FormatName == b.FormatName && a.wFormatTag == b.wFormatTag && a.nChannels == b.nChannels
                && a.nSamplesPerSec == b.nSamplesPerSec && a.nAvgBytesPerSec == b.nAvgBytesPerSec && a.nBlockAlign == b.nBlockAlign
                && a.wBitsPerSample == b.wBitsPerSample && a.cbSize == b.cbSize && a.usExtraBytes == b.usExtraBytes;
        }

        public static bool operator !=(SAudioProperties a, SAudioProperties b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is SAudioProperties && this == (SAudioProperties)obj; }

        /// <summary>
        /// Equal values always share wFormatTag and nSamplesPerSec, so they get the same hash.
        /// </summary>
        public override int GetHashCode() { return wFormatTag ^ nSamplesPerSec; }
    }
}
