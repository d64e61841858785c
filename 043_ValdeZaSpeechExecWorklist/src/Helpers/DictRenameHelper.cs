using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// "Rename" of a dictation in the list: asks for the new name (the file name without its extension) and renames
    /// the dictation with its side files. A name that is empty, holds characters a file name cannot hold, or that
    /// another dictation in the folder already has, is refused with a message and the dialog stays open.
    /// </summary>
    internal static class DictRenameHelper
    {
        /// <summary>Asks for the new name and renames; the new file, or "" when nothing was renamed.</summary>
        internal static string renameDictation(string sDictFile)
        {
            Trace.LogEnter(nameof(DictRenameHelper), nameof(renameDictation), "{0}", sDictFile);
            string currentName = Path.GetFileNameWithoutExtension(sDictFile);
            using (var dialog = new FrmGeneralStringInput(WLStrings.FORM_TITLE_RENAME_DICTATION, WLStrings.LABEL_RENAME_DICTATION_NEW_NAME))
            {
                dialog.UserInput = currentName;
                dialog.SetOKButtonClickHandler((FrmGeneralStringInput caller, ref string sErrorMessage, ref string sErrorMessageDetails, ref string sErrorMessageCaption) =>
                {
                    sErrorMessageCaption = WLStrings.FORM_TITLE_RENAME_DICTATION;
                    sErrorMessage = validateNewName(sDictFile, caller.UserInput);
                    return sErrorMessage == null;
                });
                if (dialog.ShowDialog(FormManager.I?.TopMostForm) != DialogResult.OK)
                {
                    return "";
                }
                return renameDictationTo(sDictFile, dialog.UserInput);
            }
        }

        /// <summary>Why the dictation cannot get the name (a message for the user); null when it can.</summary>
        internal static string validateNewName(string sDictFile, string sNewName)
        {
            string name = (sNewName ?? "").Trim();
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Trim('.').Length == 0)
            {
                return WLStrings.MESSAGE_ERROR_RENAME_INVALID_NAME;
            }
            string target = targetFileSpec(sDictFile, name);
            if (string.Equals(target, sDictFile, StringComparison.Ordinal))
            {
                return null;
            }
            // Another dictation of that name (whatever the case: the names must stay apart on every system), or one of
            // its side files, is there already.
            bool sameFileOtherCase = string.Equals(target, sDictFile, StringComparison.OrdinalIgnoreCase);
            if (!sameFileOtherCase && (File.Exists(target) || Directory.GetFiles(Path.GetDirectoryName(target), Path.GetFileName(target) + ".*").Any()
                || Directory.GetFiles(Path.GetDirectoryName(target)).Any(f => string.Equals(f, target, StringComparison.OrdinalIgnoreCase))))
            {
                return string.Format(WLStrings.MESSAGE_ERROR_RENAME_NAME_EXISTS, Path.GetFileName(target));
            }
            return null;
        }

        /// <summary>
        /// Renames the dictation (with its side files) and shows it in the list at once: the folder watcher ignores the
        /// worklist's own move. The new file, "" when the name is the same. Refuses a bad or taken name.
        /// </summary>
        internal static string renameDictationTo(string sDictFile, string sNewName)
        {
            Trace.LogEnter(nameof(DictRenameHelper), nameof(renameDictationTo), "{0}, {1}", sDictFile, sNewName);
            string error = validateNewName(sDictFile, sNewName);
            if (error != null)
            {
                throw new InvalidOperationException(error);
            }
            string target = targetFileSpec(sDictFile, sNewName.Trim());
            if (string.Equals(target, sDictFile, StringComparison.Ordinal))
            {
                return "";
            }
            if (PlayRecController.I != null)
            {
                PlayRecController.I.closeFileIfOpened(sDictFile);
            }
            DictContWrapper.DictFileMan.Move(sDictFile, target);
            DictContWrapper.DictPropController.DeleteFileFromCache(sDictFile);
            FolderDSManager.I?.refreshDictationEntry(target);
            return target;
        }

        private static string targetFileSpec(string sDictFile, string sNewName)
        {
            return Path.Combine(Path.GetDirectoryName(sDictFile), sNewName + Path.GetExtension(sDictFile));
        }
    }
}
