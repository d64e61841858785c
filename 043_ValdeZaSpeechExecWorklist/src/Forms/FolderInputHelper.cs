using Infragistics.Win.UltraWinTree;

using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Forms;
namespace ValdeZa.SpeechExec.Worklist.Forms
{
    // Implementation of the singleton class that maintains the one instance of 
    // class FolderInputHelper and exposes a property to retrieve the instance. 
    // In addition, the class contains the methods, which invoke the FrmFolderInputTree
    // dialog with the specified parameters.
    internal sealed class FolderInputHelper
    {   
        /// <summary>
        /// Read-only property to return the one instance of singleton class FolderInputHelper. 
        /// </summary>
        internal static FolderInputHelper I { get { return m_I; } }

        // Private constructor so that we can't create another instance
        private FolderInputHelper() 
        {
            // The single instance is created eagerly by the static field initializer below, so
            // this runs once, on first use of the type.
            Trace.LogEnter("FolderInputHelper", "FolderInputHelper");
        }            

        // Private static member that stores the one instance of the class
        private static FolderInputHelper m_I = new FolderInputHelper();

        /// <summary>
        /// This method invokes the custom folder input dialog
        /// </summary>
        /// <param name="e"></param>
        internal void showDialog(TreeNodesCollection treeNodes, string sTitle, BrowseForFolderEventArgs e)
        {
            Trace.LogEnter("FolderInputHelper", "showDialog", "{0}", sTitle);
            // Uses help ID 1 when the caller gives none.
            showDialog(treeNodes, sTitle, e, 1);
        }
        /// <summary>
        /// This method invokes the custom folder input dialog
        /// </summary>
        /// <param name="e"></param>
        internal void showDialog(TreeNodesCollection treeNodes, string sTitle, BrowseForFolderEventArgs e, int iHelpID)
        {
            Trace.LogEnter("FolderInputHelper", "showDialog", "{0}, {1}", sTitle, iHelpID);
            // Without an explicit parent, the worklist main form owns the dialog, so it stays in
            // front of that form while open.
            showDialog(treeNodes, sTitle, e, iHelpID, Worklist.WorklistMainClass.I.MainForm);
        }

        /// <summary>
        /// This method invokes the custom folder input dialog
        /// </summary>
        /// <param name="e"></param>
        internal void showDialog(TreeNodesCollection treeNodes, string sTitle, BrowseForFolderEventArgs e, int iHelpID, System.Windows.Forms.Form frmParent)
        {
            // The subfolder checkbox is hidden and unchecked by default, so
            // IsSubfolderCreationEnabled comes back false when the dialog is accepted.
            showDialog(treeNodes, sTitle, e, iHelpID, frmParent, false, false);
        }

        /// <summary>
        /// This method invokes the custom folder input dialog
        /// </summary>
        /// <param name="treeNodes"></param>
        /// <param name="sTitle"></param>
        /// <param name="e"></param>
        /// <param name="iHelpID"></param>
        /// <param name="frmParent"></param>
        /// <param name="showCheckbox"></param>
        /// <param name="checkboxChecked"></param>
        internal void showDialog(TreeNodesCollection treeNodes, string sTitle, BrowseForFolderEventArgs e, int iHelpID, System.Windows.Forms.Form frmParent, bool showCheckbox, bool checkboxChecked)
        {
            Trace.LogEnter("FolderInputHelper", "showDialog", "{0}, {1}, {2}", sTitle, iHelpID, showCheckbox);
            // The using block disposes the dialog once ShowDialog returns. A form shown modally is
            // only hidden on close, not disposed.
            using (FrmFolderInputTree folderInputDialog = new FrmFolderInputTree(e.ExcludedFolderTypes, e.ExcludedFolderPaths, e.OldFolderPath))
            {
                folderInputDialog.HelpID = iHelpID;
                folderInputDialog.setFolders(treeNodes);
                folderInputDialog.Text = sTitle;
                folderInputDialog.HelpWrapperObject = Forms.Help.I;
                folderInputDialog.IsCheckboxVisible = showCheckbox;
                folderInputDialog.IsCheckboxChecked = checkboxChecked;           

                // Blocks until the dialog closes and keeps it modal to frmParent.
                System.Windows.Forms.DialogResult dlgResult = folderInputDialog.ShowDialog(frmParent);

                // Check the dialog result
                if (dlgResult != System.Windows.Forms.DialogResult.Cancel)
                {
                    // Assign the selected folder path to the args
                    e.Cancel = false;
                    // Any result other than Cancel counts as acceptance and copies the whole
                    // selection back into e. Cancel is cleared explicitly rather than left as it
                    // came in.
                    e.FolderPath = folderInputDialog.SelectedFolderPath;
                    e.FolderDisplayName = folderInputDialog.SelectedFolderName;
                    e.FolderImage = folderInputDialog.SelectedFolderImage;
                    e.RootFolderPath = folderInputDialog.RootSelectedFolderPath;
                    e.RootFolderDisplayName = folderInputDialog.RootSelectedFolderName;
                    e.RootFolderImage = folderInputDialog.RootSelectedFolderImage;
                    e.IsArchiveFolder = folderInputDialog.IsArchiveFolderSelected;
                    // Read after the dialog closes, so this is the state the user left, not the
                    // checkboxChecked passed in.
                    e.IsSubfolderCreationEnabled = folderInputDialog.IsCheckboxChecked;
                }
                else
                {
                    // Only the flag changes on cancel; the folder fields of e keep whatever the
                    // caller put there.
                    e.Cancel = true;
                }
            }
        }
    }
}
