using System;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Exporting a recognized text (ExportHelper: to the clipboard, Word or a text file) failed; the localized message
    /// says why, for the error dialog.
    /// </summary>
    [Serializable]
    internal sealed class DragonSessionExportException : SpeechExecLocalizedException
    {
        internal DragonSessionExportException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }

        private DragonSessionExportException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
