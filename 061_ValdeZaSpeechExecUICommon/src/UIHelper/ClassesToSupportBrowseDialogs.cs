using Microsoft.Win32;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferences;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Event arguments for browse dialogs
    /// </summary>
    public class CommonBrowseDialogEventArgs : EventArgs
    {
        /// <summary>
        /// user settings used by the browse dialog
        /// </summary>
        public ValdeZa.SpeechExec.Common.UserSettings.UserSettings UserSettings { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonBrowseDialogEventArgs()
        {
            UserSettings = null;
        }
    }

    /// <summary>
    /// Base class for browse dialog helpers, remembers the last browsed folder
    /// </summary>
    public abstract class CommonBrowseDialogHelperBase
    {
        private Common.UserSettings.UserSettings _userSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userSettings"></param>
        public CommonBrowseDialogHelperBase(Common.UserSettings.UserSettings userSettings)
        {
            _userSettings = userSettings;
        }

        internal string GetLastBrowsedPath()
        {
            string path = "";

            try
            {
                // Start from the user's documents folder, so a failure further down still returns
                // a usable path.
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (null == _userSettings)
                    return path;

                // The stored path is used only if it still exists; a missing or unreachable folder
                // falls back to documents.
                string lstFolder = _userSettings.getItem(SettingIDs.LastBrowsedFolderPath).Value.ToString();

                if (FolderPathExists(lstFolder))
                    return lstFolder;
            }
            catch (Exception e)
            {
                Trace.LogDebug(e);
            }

            return path;
        }

        /// <summary>
        /// stores the last browsed folder path in the user settings
        /// </summary>
        /// <param name="lastBrowsedPath"></param>
        public void SaveLastBrowsedPath(string lastBrowsedPath)
        {
            try
            {
                // Blank paths are skipped so an earlier valid folder is not overwritten.
                if (null == _userSettings || string.IsNullOrWhiteSpace(lastBrowsedPath))
                    return;

                _userSettings.setItem(SettingIDs.LastBrowsedFolderPath, lastBrowsedPath);
            }
            catch (Exception e)
            {
                Trace.LogDebug(e);
            }
        }

        /// <summary>
        /// checks whether the folder exists
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal bool FolderPathExists(string path)
        {
            // The 200 ms timeout keeps a slow or offline network path from blocking the dialog.
            return DirectoryHelper.directoryExistsWithTimeout(path, 200);
        }
    }
}
