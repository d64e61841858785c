using System;
using System.IO;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Names for temporary files and folders in the user's temp folder that no other file has.
    /// </summary>
    internal static class UniqueTempFileHelper
    {
        internal static string CreateUniqueTempFileName(string sPrefix = "")
        {
            return Path.Combine(Path.GetTempPath(), sPrefix + Guid.NewGuid().ToString("N"));
        }
    }
}
