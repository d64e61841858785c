/*
 * Groups three document file extensions as constants, each lowercase with a leading dot.
 */
namespace ValdeZa.SpeechExec.Core.Constants
{
    public sealed class DocumentExtensionContants
    {
        #region Constants

        public const string TXT_Extension = ".txt";
        public const string RTF_Extension = ".rtf";
        public const string DOC_Extension = ".doc";

        #endregion
    }
}
