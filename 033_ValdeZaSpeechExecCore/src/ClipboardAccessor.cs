using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Core
{
    /// <summary>
    /// This is class to provide an interface so clipboard can be mocked
    /// </summary>
    public class ClipboardAccessor
    {
		/// <summary>
        /// Gets text from clip board
        /// </summary>
        /// <returns></returns>
		public virtual string GetUnicodeText()
        {
            Trace.LogEnter("ClipboardAccessor", "GetUnicodeText");
            IDataObject dt = Clipboard.GetDataObject();
            // GetDataObject can return null when the clipboard holds nothing, so that case
            // returns null as well.
            if (dt == null || !dt.GetDataPresent(DataFormats.UnicodeText))
            {
                return null;
            }
            return (string)dt.GetData(DataFormats.UnicodeText);
        }

        /// <summary>
        /// Sets text in clip board
        /// </summary>
        /// <param name="text">The text to be set to clip board</param>
        public virtual void SetText(string text)
        {
            Trace.LogEnter("ClipboardAccessor", "SetText", "{0}", text);
            // Clipboard.SetText throws on null or empty text and while another process holds the
            // clipboard; every such failure is dropped silently.
            try
            {
                Clipboard.SetText(text);
            }
            catch { }
        }
    }
}
