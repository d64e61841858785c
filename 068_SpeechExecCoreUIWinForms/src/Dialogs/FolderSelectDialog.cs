using System;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Lets the user choose a folder, starting in InitialDirectory; the choice is in SelectedPath.
    /// </summary>
    public class FolderSelectDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog { ShowNewFolderButton = true };

        public string InitialDirectory { get; set; } = "";

        public string Title
        {
            get => dialog.Description;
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

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (string.IsNullOrEmpty(dialog.SelectedPath) && !string.IsNullOrEmpty(InitialDirectory))
            {
                dialog.SelectedPath = InitialDirectory;
            }
            return owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
