/*
 * Presents one binary column of an open SqlDataReader row as a read-only, forward-only Stream. It
 * reads chunks with GetBytes at a running offset, and the caller supplies the length, name and
 * firmware flag. The stream owns the reader: disposing the stream disposes the reader.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using log4net;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    class SqlBinaryReaderStream : Stream
    {
        private SqlDataReader _Reader;
        private int _ColumnIndex;

        /// <summary>
        /// Offset of the next byte in the column. It only increases, by the count each Read
        /// returns.
        /// </summary>
        private long _CurrentPosition;
        private long _FileSize;

        public SqlBinaryReaderStream(SqlDataReader reader, int columnIndex, string originalName, long fileSize, bool isSpeechAirFirmware)
        {
            Trace.LogEnter("SqlBinaryReaderStream", "SqlBinaryReaderStream", null, columnIndex, originalName, fileSize, isSpeechAirFirmware);

            _Reader = reader;
            _ColumnIndex = columnIndex;

            _FileSize = fileSize;
            OriginalName = originalName;
            IsSpeechAirFirmware = isSpeechAirFirmware;
        }

        public string OriginalName
        {
            get;
        }

        public bool IsSpeechAirFirmware
        {
            get; private set;
        }

        public override bool CanRead => true;

        public override bool CanSeek => false;

        public override bool CanWrite => false;

        /// <summary>
        /// Comes from the constructor argument and is not read from the column, so it is only as
        /// accurate as the caller's fileSize.
        /// </summary>
        public override long Length => _FileSize;

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Reads from the column at the current offset. Example: for a 100-byte value and count
            // 64, the first call returns 64, the next 36, and the next 0, which callers take as
            // the end of the stream.
            long readBytes = _Reader.GetBytes(_ColumnIndex, _CurrentPosition, buffer, offset, count);
            _CurrentPosition += readBytes;
            return (int) readBytes;
        }

        public override long Position
        {
            get => _CurrentPosition;
#pragma warning disable CS0809 // Obsolete member 'SqlBinaryReaderStream.Position.set' overrides non-obsolete member 'Stream.Position.set'
            [Obsolete]
#pragma warning restore CS0809 // Obsolete member 'SqlBinaryReaderStream.Position.set' overrides non-obsolete member 'Stream.Position.set'
            set => throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the field to null after disposing keeps a second Dispose call from
                // touching the reader again.
                if (_Reader != null)
                {
                    _Reader.Dispose();
                    _Reader = null;
                }
            }
            base.Dispose(disposing);
        }

        public override void Flush()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Seeking and setting Position are not supported because reads only move forward from the
        /// current offset.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
