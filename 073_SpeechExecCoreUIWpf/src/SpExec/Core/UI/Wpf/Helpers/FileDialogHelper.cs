using Microsoft.Win32;

namespace SpExec.Core.UI.Wpf.Helpers
{
    /// <summary>The file dialogs of the WPF windows.</summary>
    public class FileDialogHelper
    {
        /// <summary>The file the user picks with the given filter, or null when the dialog is cancelled.</summary>
        public virtual string SelectSingleFile(string filter)
        {
            var dialog = new OpenFileDialog { Filter = filter, CheckFileExists = true, Multiselect = false };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}
