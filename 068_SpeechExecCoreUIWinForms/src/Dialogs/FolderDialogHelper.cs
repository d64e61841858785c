using System.IO;

namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Creates the program's folder selection dialogs, preset with a start folder and a title.
    /// </summary>
    public static class FolderDialogHelper
    {
        public static FolderSelectDialog getFolderBrowserdialog()
        {
            return getFolderBrowserdialog("", "");
        }

        public static FolderSelectDialog getFolderBrowserdialog(string sStartDir)
        {
            return getFolderBrowserdialog(sStartDir, "");
        }

        /// <summary>An empty or missing start folder leaves the dialog's own default.</summary>
        public static FolderSelectDialog getFolderBrowserdialog(string sStartDir, string sDialogTitle)
        {
            var dlg = new FolderSelectDialog { Title = sDialogTitle ?? "" };
            if (!string.IsNullOrEmpty(sStartDir) && Directory.Exists(sStartDir))
            {
                dlg.InitialDirectory = sStartDir;
            }
            return dlg;
        }
    }
}
