using ValdeZa.SpeechExec.Correction;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;

namespace SpeechExec.Recognition.Settings.UI.Exceptions
{
    /// <summary>
    /// Represents wrong rtf document creation result
    /// </summary>
    public sealed class RtfDocumentNotValidException : RtfDocumentNotValidBaseException
    {
        /// <summary>
        /// Constructor of the exception
        /// </summary>
        /// <param name="rtfFilePath">Path to invalid rtf file</param>
        public RtfDocumentNotValidException(string rtfFilePath)
            : base(rtfFilePath, string.Format(UIStrings.CORRECTION_ERROR_RTF_DOCUMENT_FILE_INVALID, rtfFilePath))
        {
        }
    }
}
