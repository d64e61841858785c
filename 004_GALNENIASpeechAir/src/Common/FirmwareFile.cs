using System;
using System.IO;
using System.Linq;
using System.Text;

namespace GALNENIA.SpeechAir.Common
{
    /// <summary>
    /// A SpeechAir firmware package (.SAFW): a header followed by the image that is copied to the device as update.img.
    /// Header: the ASCII signature "SAFW", the length of the version text (UInt16, little endian), the version text
    /// (UTF-8) and the 256-bit hash of the image, which is checked when the file is opened.
    /// </summary>
    internal class FirmwareFile
    {
        private static readonly byte[] Signature = Encoding.ASCII.GetBytes("SAFW");
        private const int HashLength = 256 / 8;

        private readonly string _Path;
        private long _HeaderLength;

        public FirmwareFile(string path)
        {
            _Path = path;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                _HeaderLength = ReadHeader(stream, this);
                // the checksum validation: the hash in the header must be the hash of the image
                if (!HashGenerator.CalculateHashFromStream(stream).SequenceEqual(Hash))
                {
                    throw new InvalidDataException("The firmware file is damaged: checksum mismatch.");
                }
            }
        }

        /// <summary>Version of the packaged firmware.</summary>
        public string Version { get; private set; }

        /// <summary>Hash of the firmware image (without the header).</summary>
        public byte[] Hash { get; private set; }

        /// <summary>
        /// Reads the header from the stream's current position and leaves the stream at the start of the image.
        /// Fills target's version and hash when a target is given. Returns the header length.
        /// </summary>
        public static long ReadHeader(Stream stream, FirmwareFile target)
        {
            var reader = new BinaryReader(stream);
            if (!reader.ReadBytes(Signature.Length).SequenceEqual(Signature))
            {
                throw new InvalidDataException("The file is not a SpeechAir firmware file.");
            }
            int versionLength = reader.ReadUInt16();
            byte[] version = reader.ReadBytes(versionLength);
            byte[] hash = reader.ReadBytes(HashLength);
            if (version.Length != versionLength || hash.Length != HashLength)
            {
                throw new InvalidDataException("The firmware file header is truncated.");
            }
            if (target != null)
            {
                target.Version = Encoding.UTF8.GetString(version);
                target.Hash = hash;
            }
            return Signature.Length + 2 + versionLength + HashLength;
        }

        /// <summary>Opens the firmware image, positioned after the header; the caller disposes the stream.</summary>
        public Stream GetContentSteam()
        {
            var stream = new FileStream(_Path, FileMode.Open, FileAccess.Read, FileShare.Read);
            stream.Seek(_HeaderLength, SeekOrigin.Begin);
            return stream;
        }
    }
}
