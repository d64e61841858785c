/*
 * Builds folder selection dialogs. Both shorter overloads pass through the three-argument one,
 * which replaces a blank or nonexistent start folder with the last browsed path before handing off
 * to FolderDialogHelper.
 */
using SpeechExec.Core.UI.WinForms.Dialogs;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
  public class CommonFolderDialogHelper : CommonBrowseDialogHelperBase
  {
    #region Constructors

    /// <summary>
    /// Constructor taking the user settings
    /// </summary>
    public CommonFolderDialogHelper(Common.UserSettings.UserSettings userSettings) : base(userSettings)
    {
    }

    #endregion

    #region Public methods

    public FolderSelectDialog getFolderBrowserdialog()
    {
        // Null counts as blank, so the dialog opens at the last browsed path.
        return getFolderBrowserdialog(null);            
    }

    public FolderSelectDialog getFolderBrowserdialog(string sStartDir)
    {
      return this.getFolderBrowserdialog(sStartDir, "");
    }

    public FolderSelectDialog getFolderBrowserdialog(string sStartDir, string sDialogTitle)
    {
      if (string.IsNullOrWhiteSpace(sStartDir) || !this.FolderPathExists(sStartDir))
      {
        sStartDir = GetLastBrowsedPath();
      }

      return FolderDialogHelper.getFolderBrowserdialog(sStartDir, sDialogTitle);
    }

    #endregion
  }
}
