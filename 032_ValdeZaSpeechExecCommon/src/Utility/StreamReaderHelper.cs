/*
 * Wraps a stream in a UTF-8 StreamReader; disposing the reader also closes the stream.
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    using System.IO;
    using System.Text;

    public static class StreamReaderHelper
    {
        public static StreamReader CreateUTF8StreamReader(Stream fileStream)
        {
            return new StreamReader(fileStream, Encoding.UTF8);
        }
    }
}
