using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// When the path of a worklist folder changes (settings, folder tree), offers to move the dictations of the old
    /// folder to the new one, and moves them (with their side files, as the file jobs do) where the user agrees.
    /// </summary>
    internal sealed class MoveDictationController
    {
        private static readonly MoveDictationController s_instance = new MoveDictationController();

        private MoveDictationController()
        {
        }

        internal static MoveDictationController I => s_instance;

        internal void MoveDictationsToNewFolderIfNeeded(string oldFolderPath, string newFolderPath)
        {
            MoveDictationsToNewFolderIfNeeded(oldFolderPath, newFolderPath, null, null);
        }

        /// <param name="oldFolderExists">whether the old folder exists, where the caller knows it already</param>
        /// <param name="newFolderExists">whether the new folder exists, where the caller knows it already</param>
        internal void MoveDictationsToNewFolderIfNeeded(string oldFolderPath, string newFolderPath, bool? oldFolderExists, bool? newFolderExists)
        {
            Trace.LogEnter(nameof(MoveDictationController), nameof(MoveDictationsToNewFolderIfNeeded), "{0}, {1}", oldFolderPath, newFolderPath);
            string[] dictations = DictationsToMove(oldFolderPath, newFolderPath, oldFolderExists);
            if (dictations.Length == 0)
            {
                return;
            }
            if (FormManager.MsgBox(string.Format(WLStrings.MESSAGE_CONFIRM_MOVE_DICTATIONS_TO_NEW_FOLDER, dictations.Length, oldFolderPath, newFolderPath),
                    WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            if (newFolderExists != true && !Directory.Exists(newFolderPath))
            {
                Directory.CreateDirectory(newFolderPath);
            }
            DictCopyHelper.copyDictations(newFolderPath, dictations, true, true);
        }

        /// <summary>The dictations in the old folder (not its subfolders) to move; none where the paths are the same folder.</summary>
        internal static string[] DictationsToMove(string oldFolderPath, string newFolderPath, bool? oldFolderExists)
        {
            if (string.IsNullOrEmpty(oldFolderPath) || string.IsNullOrEmpty(newFolderPath))
            {
                return new string[0];
            }
            string oldFull = Path.GetFullPath(oldFolderPath).TrimEnd(Path.DirectorySeparatorChar, '\\');
            string newFull = Path.GetFullPath(newFolderPath).TrimEnd(Path.DirectorySeparatorChar, '\\');
            if (string.Equals(oldFull, newFull, StringComparison.OrdinalIgnoreCase) || !(oldFolderExists ?? Directory.Exists(oldFull)))
            {
                return new string[0];
            }
            return Directory.GetFiles(oldFull).Where(ExtensionConstants.fileHasMediaExtension).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
        }
    }
}
