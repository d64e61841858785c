/*
 * A dialog with a Close button, whose DialogResult is Cancel, and a read-only FolderListPanel. The
 * write-only Folders property passes the incoming node collection to setFolders.
 */
using Infragistics.Win.UltraWinTree;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
   public class FrmFolderList : FrmBase
   {
      public FrmFolderList()
      {
         Trace.LogEnter("FrmFolderList", "FrmFolderList");
         InitializeComponent();
      }

      internal TreeNodesCollection Folders
      {
         set
         {
            setFolders(value);
         }
      }

      /// <summary>
      /// A null collection returns at once; otherwise the method walks each node's children
      /// recursively.
      /// </summary>
      protected void setFolders(TreeNodesCollection nodes)
      {
         Trace.LogEnter("FrmFolderList", "setFolders");
         if (nodes == null)
         {
            return;
         }

         foreach (UltraTreeNode node in nodes)
         {
            setFolders(node.Nodes);
         }
      }

      /// <summary>
      /// Disposes the designer container when it exists, then lets the base form dispose the rest.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         Trace.LogEnter("FrmFolderList", "Dispose", "{0}", disposing);
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFolderList));
            this.btnClose = new System.Windows.Forms.Button();
            this.folderList = new ValdeZa.SpeechExec.UICommon.Controls.FolderList.FolderListPanel();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            // 
            // folderList
            // 
            resources.ApplyResources(this.folderList, "folderList");
            this.folderList.AppType = ValdeZa.SpeechExec.Common.Enums.WorklistAppType.Undefined;
            this.folderList.Folders = null;
            this.folderList.Name = "folderList";
            this.folderList.ReadOnly = true;
            this.folderList.UserRole = ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Undefined;
            // 
            // FrmFolderList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.folderList);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmFolderList";
            this.ResumeLayout(false);

      }
      #endregion

      private Button btnClose;
      private FolderListPanel folderList;
      private IContainer components;
   }
}
