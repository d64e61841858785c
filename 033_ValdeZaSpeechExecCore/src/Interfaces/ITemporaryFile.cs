using System;

namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// use the temporary prefix "~" for file names
    /// </summary>
    public interface ITemporaryFile : IDisposable
    {
        /// <summary>
        /// Full path built from the temp prefix; the file is removed on Dispose.
        /// </summary>
        string FilePath { get; }
    }
}
