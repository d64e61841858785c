using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Recognition
{
    /// <summary>
    /// Hands a recognized document to other programs.
    /// </summary>
    public static class RTFManager
    {
        /// <summary>Puts the document on the clipboard as plain text and as RTF.</summary>
        public static void CopyTextToClipboard(string plainText, string rtfContent)
        {
            Trace.LogEnter("RTFManager", "CopyTextToClipboard");

            var data = new DataObject();
            data.SetData(DataFormats.UnicodeText, plainText ?? string.Empty);
            data.SetData(DataFormats.Rtf, rtfContent ?? string.Empty);
            Clipboard.SetDataObject(data, true);
        }
    }
}
