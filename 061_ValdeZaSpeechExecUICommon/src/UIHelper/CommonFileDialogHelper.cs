using System.IO;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Dialogs;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
  public class CommonFileDialogHelper : CommonBrowseDialogHelperBase
  {
    #region Constructors

    /// <summary>
    /// Constructor taking the user settings
    /// </summary>
    public CommonFileDialogHelper(Common.UserSettings.UserSettings userSettings) : base(userSettings)
    {
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Gets an openf file dialog window, preset with a File System Root Folder (e.g. c:/)
    /// </summary>
    public OpenFileDialog getOpenFileDialog(string sStartDir, string sFileFilter)
    {
      // An empty, blank or missing start folder falls back to the last browsed path stored with
      // the user settings.
      if (string.IsNullOrWhiteSpace(sStartDir) || !this.FolderPathExists(sStartDir))
      {
        sStartDir = GetLastBrowsedPath();
      }

      return FileDialogHelper.getOpenFileDialog(sStartDir, sFileFilter);
    }

    /// <summary>
    /// Gets an openf file dialog window, preset with a File System Root Folder (e.g. c:/)
    /// </summary>
    public OpenFileDialog getOpenFileDialog(string sFileFilter)
    {
      // An empty start folder always takes the fallback to the last browsed path.
      return this.getOpenFileDialog("", sFileFilter);
    }

    /// <summary>
    /// Gets an openf file dialog window, preset with a File System Root Folder (e.g. c:/)
    /// </summary>
    public OpenFileDialog getOpenFileDialog()
    {
      return this.getOpenFileDialog("");
    }

    /// <summary>
    /// Gets an openf file dialog window with multi select possibility, preset with a File System Root Folder (e.g. c:/)
    /// </summary>
    public OpenFileDialog getOpenFileDialogMultiSelect()
    {
      OpenFileDialog ofd = this.getOpenFileDialog();
      // Multiselect is set on the returned dialog after creation, so the start folder rules stay
      // the same as for the single-select dialog.
      ofd.Multiselect = true;
      return ofd;
    }

    /// <summary>
    /// Gets a save file dialog window, preset with a File System Root Folder (e.g. c:/)
    /// </summary>
    public SaveFileDialog getSaveFileDialog(string sStartDir, string sFileTypes)
    {
      // Same fallback as for opening: a blank or missing folder is replaced by the last browsed
      // path.
      if (string.IsNullOrWhiteSpace(sStartDir) || !this.FolderPathExists(sStartDir))
      {
        sStartDir = GetLastBrowsedPath();
      }
      return FileDialogHelper.getSaveFileDialog(sStartDir, sFileTypes);
    }
    #endregion
  }
}
