using System.Windows.Forms;

namespace SpeechExec.Recognition.UI.Common.Helpers
{
    /// <summary>Keeps the user's clipboard text while an editor uses the clipboard, and puts it back when disposed.</summary>
    public sealed class ClipboardPreserver : System.IDisposable
    {
        private readonly string _text;

        public ClipboardPreserver()
        {
            _text = Clipboard.ContainsText() ? Clipboard.GetText() : null;
        }

        public void Dispose()
        {
            if (_text != null)
            {
                Clipboard.SetText(_text);
            }
        }
    }
}
