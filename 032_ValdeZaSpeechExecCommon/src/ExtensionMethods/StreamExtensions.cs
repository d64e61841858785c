using System.IO;

namespace ValdeZa.SpeechExec.Common.ExtensionMethods
{
	/// <summary>
	/// Extension methods of Stream class
	/// </summary>
	public static class StreamExtensions
	{
	    /// <summary>
		/// Read all data from a stream to byte array
		/// </summary>
		/// <param name="input">input stream</param>
		/// <param name="bufferSize">size of intermediate buffer for reading</param>
		/// <param name="bytesToSkip">number of bytes to skip at the beginning</param>
		/// <returns>read data</returns>
		/// <remarks>the recommended way to store the results is to employ MemoryStream
		/// as it's very efficient and can be used pretty much wherever a stream is needed</remarks>
		public static byte[] ReadFully(this Stream input, int bufferSize = 100 * 1024, int bytesToSkip = 0)
		{
		    // Skipped bytes are dropped only from the first read. With the default 100 KB buffer
		    // and bytesToSkip 4, a first read of 10 bytes keeps bytes 4 to 9, so 6 bytes are
		    // written.
		    byte[] buffer = new byte[bufferSize];
		    using (MemoryStream ms = new MemoryStream())
		    {
		        int read;
			    bool first = true;
		        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
		        {
				    ms.Write(buffer, first ? bytesToSkip : 0, first ? read - bytesToSkip : read);
				    first = false;
		        }
		        return ms.ToArray();
		    }
		}
	}
}
