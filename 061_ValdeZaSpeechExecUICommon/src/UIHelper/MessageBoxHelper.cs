/*
 * Shows modal OK-only message boxes owned by the given form, one with an error icon and one with a
 * warning icon.
 */
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    public static class MessageBoxHelper
    {
        public static void ShowErrorWithOk(Form parent, string title, string text)
        {
            MessageBox.Show(parent, text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void ShowWarningWithOK(Form parent, string title, string message)
        {
            MessageBox.Show(parent, message,  title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }


}
