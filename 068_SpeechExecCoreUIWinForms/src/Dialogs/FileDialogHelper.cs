using System.IO;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Creates the open and save file dialogs of the program, preset with a start folder and a file
    /// filter.
    /// </summary>
    public static class FileDialogHelper
    {
        public static OpenFileDialog getOpenFileDialog()
        {
            return getOpenFileDialog("", "");
        }

        /// <summary>An empty or missing start folder leaves the dialog's own default.</summary>
        public static OpenFileDialog getOpenFileDialog(string sStartDir, string sFileFilter)
        {
            var dlg = new OpenFileDialog { CheckFileExists = true, CheckPathExists = true, RestoreDirectory = true };
            Preset(dlg, sStartDir, sFileFilter);
            return dlg;
        }

        public static SaveFileDialog getSaveFileDialog(string sStartDir, string sFileFilter)
        {
            var dlg = new SaveFileDialog { CheckPathExists = true, OverwritePrompt = true, RestoreDirectory = true };
            Preset(dlg, sStartDir, sFileFilter);
            return dlg;
        }

        private static void Preset(FileDialog dlg, string sStartDir, string sFileFilter)
        {
            if (!string.IsNullOrEmpty(sStartDir) && Directory.Exists(sStartDir))
            {
                dlg.InitialDirectory = sStartDir;
            }
            if (!string.IsNullOrEmpty(sFileFilter))
            {
                dlg.Filter = sFileFilter;
            }
        }
    }
}
