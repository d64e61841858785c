using ValdeZa.SpeechExec.Correction;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;

namespace SpeechExec.Recognition.Settings.UI.Exceptions
{
    /// <summary>
    /// Represents wrong rtf document creation result
    /// </summary>
    public sealed class RtfDocumentNotFoundException : CorrectionBaseException
    {
        /// <summary>
        /// Constructor of the exception
        /// </summary>
        /// <param name="rtfFilePath">Path to missed rtf file</param>
        public RtfDocumentNotFoundException(string rtfFilePath)
            : base(string.Format("{0} rtf document is missing.", rtfFilePath),
                string.Format(UIStrings.CORRECTION_ERROR_RTF_DOCUMENT_FILE_MISSING, rtfFilePath))
        {
        }
    }
}
