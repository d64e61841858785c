/*
 * Wraps the WinForms FolderBrowserDialog, with its new-folder button shown, behind a small
 * folder-picker API.
 */
using System;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Lets the user choose a folder, starting in InitialDirectory; ShowDialog is true when the user chose one, which
    /// is then in SelectedPath.
    /// </summary>
    public class FolderSelectDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog { ShowNewFolderButton = true };

        public string InitialDirectory { get; set; } = "";

        public string Title
        {
            get => dialog.Description;
            // Title and Description both read and write the dialog's Description, so whichever is
            // set last is shown. Null becomes empty.
            set => dialog.Description = value ?? "";
        }

        public string Description
        {
            get => dialog.Description;
            set => dialog.Description = value ?? "";
        }

        public string SelectedPath
        {
            get => dialog.SelectedPath;
            set => dialog.SelectedPath = value ?? "";
        }

        public bool ShowDialog()
        {
            return ShowDialog(null);
        }

        public bool ShowDialog(IWin32Window owner)
        {
            // A path already in SelectedPath, such as an earlier choice, takes priority over
            // InitialDirectory.
            if (string.IsNullOrEmpty(dialog.SelectedPath) && !string.IsNullOrEmpty(InitialDirectory))
            {
                dialog.SelectedPath = InitialDirectory;
            }
            // Any result other than OK, such as Cancel, gives false.
            return (owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner)) == DialogResult.OK;
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
