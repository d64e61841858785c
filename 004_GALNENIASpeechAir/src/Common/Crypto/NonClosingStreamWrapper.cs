using System;
using System.IO;

namespace GALNENIA.SpeechAir.Common.Crypto
{
    /// <summary>
    /// Passes every call on to the wrapped stream, except that closing or disposing it leaves the wrapped stream
    /// open, so a CryptoStream can be closed (and its final block written) while the file stays usable.
    /// </summary>
    internal class NonClosingStreamWrapper : Stream
    {
        private readonly Stream _Inner;

        public NonClosingStreamWrapper(Stream inner)
        {
            _Inner = inner ?? throw new ArgumentNullException(nameof(inner));
        }

        public override bool CanRead => _Inner.CanRead;
        public override bool CanSeek => _Inner.CanSeek;
        public override bool CanWrite => _Inner.CanWrite;
        public override long Length => _Inner.Length;
        public override long Position { get => _Inner.Position; set => _Inner.Position = value; }
        public override void Flush() => _Inner.Flush();
        public override int Read(byte[] buffer, int offset, int count) => _Inner.Read(buffer, offset, count);
        public override long Seek(long offset, SeekOrigin origin) => _Inner.Seek(offset, origin);
        public override void SetLength(long value) => _Inner.SetLength(value);
        public override void Write(byte[] buffer, int offset, int count) => _Inner.Write(buffer, offset, count);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _Inner.Flush();
            // the wrapped stream is not closed
        }
    }
}
