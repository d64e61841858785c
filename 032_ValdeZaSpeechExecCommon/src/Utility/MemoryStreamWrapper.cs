/*
 * Holds a MemoryStream created at construction, exposing it directly and forwarding Write, Seek
 * and Length to it.
 */
using System.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
    public class MemoryStreamWrapper
    {
        private MemoryStream memoryStream;

        public MemoryStream MemoryStream { get { return memoryStream; } }

        public long Length { get { return this.memoryStream.Length; } }

        public MemoryStreamWrapper()
        {
            this.memoryStream = new MemoryStream();
        }

        /// <summary>
        /// Writes at the stream's current position and grows the stream when needed; Seek can move
        /// that position first.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            this.memoryStream.Write(buffer, offset, count);
        }

        public long Seek(long offset, SeekOrigin loc)
        {
            return this.memoryStream.Seek(offset, loc);
        }
    }
}
