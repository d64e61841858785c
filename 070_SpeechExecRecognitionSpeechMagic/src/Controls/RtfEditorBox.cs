using System.Windows.Forms;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;

namespace SpeechExec.Recognition.SpeechMagic.UI.Controls
{
    /// <summary>
    /// The text editor of the SpeechMagic windows: a rich text box the sessions load the document
    /// into (as a file or as RTF) and copy it from.
    /// </summary>
    public class RtfEditorBox : RichTextBox, IRtfEditor
    {
        public void LoadDocument(string rtfFilePath)
        {
            LoadFile(rtfFilePath, RichTextBoxStreamType.RichText);
        }

        public void SetRtf(string rtfContent)
        {
            Rtf = rtfContent;
        }

        public void CopyAllTextToClipboard()
        {
            var data = new DataObject();
            data.SetData(DataFormats.Rtf, Rtf);
            data.SetData(DataFormats.UnicodeText, Text);
            Clipboard.SetDataObject(data, true);
        }
    }
}
