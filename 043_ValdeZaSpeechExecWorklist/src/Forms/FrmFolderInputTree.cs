/*
 * Shows a tree of top-level physical folders so the user can pick one, and exposes that choice to
 * the caller. setFolders copies nodes from another tree into this form's own tree, skipping mail
 * and temp nodes and any excluded folder type or path. Call it after construction, because the
 * copy reads the preselected path that the constructor stores. Selecting a node updates the
 * read-only text box: the text holds the name, the image is the node's icon, and the tooltip holds
 * the path. The public properties later read the choice back from the text box or from the topmost
 * ancestor of the active node.
 */
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
   public class FrmFolderInputTree : FrmFolderInputBase
   {
      /// <summary>
      /// Folder types whose nodes are left out when copying; null disables this filter.
      /// </summary>
      protected List<FolderType> m_arrExcludedFolderTypes;

      /// <summary>
      /// Folder paths whose nodes are left out, matched through StringHelper.IndexOfPath; null
      /// disables this filter.
      /// </summary>
      protected List<String> m_arrExcludedFolderPaths;

      protected ValdeZa.SpeechExec.Worklist.Controls.WorklistTree tree;
      /// <summary>
      /// The tooltip on txtSelectedFolder also stores the selected path, which SelectedFolderPath
      /// and the Root fallbacks read back.
      /// </summary>
      protected ToolTip ttFolderText;
      private Panel panFolders;
      private IContainer components;
      protected UltraTextEditor txtSelectedFolder;
      private Panel panCheckbox;
      private UltraCheckEditor chkKeepSubfolders;

      public FrmFolderInputTree(List<FolderType> excludedFolderTypes, List<String> excludedFolderPaths)
         :this(excludedFolderTypes, excludedFolderPaths, "")
      {
      }

      /// <summary>
      /// Lowercased and passed through DirectoryHelper.addMissingBackslash in the constructor, so
      /// copyTopPhysicalFolderTreeNodes can do a prefix test against lowercased folder paths.
      /// </summary>
      protected string _preselectedValue = "";

      /// <summary>
      /// The exclusion lists are kept by reference, not copied. A null or empty preselectedValue
      /// leaves no preselection.
      /// </summary>
      public FrmFolderInputTree(List<FolderType> excludedFolderTypes, List<String> excludedFolderPaths, string preselectedValue)
      {
         Trace.LogEnter("FrmFolderInputTree", "FrmFolderInputTree");
         InitializeComponent();
         m_arrExcludedFolderTypes = excludedFolderTypes;
         m_arrExcludedFolderPaths = excludedFolderPaths;

         if (!String.IsNullOrEmpty(preselectedValue))
         {
            _preselectedValue = DirectoryHelper.addMissingBackslash(preselectedValue.ToLower());
         }
      }

      /// <summary>
      /// For archive folders this is the archive path resolved in tree_AfterSelect, not the node's
      /// own FolderPath.
      /// </summary>
      internal String SelectedFolderPath
      {
         get
         {
            return ttFolderText.GetToolTip(txtSelectedFolder);
         }
      }

      internal String SelectedFolderName
      {
         get
         {
            return txtSelectedFolder.Text;
         }
      }

      internal Image SelectedFolderImage
      {
         get
         {
            return txtSelectedFolder.Appearance.Image as Image;
         }
      }

      /// <summary>
      /// Climbs Parent links to the topmost node. When the active node is not a PhysFolderNode or
      /// is already top-level, it falls back to the path in the tooltip.
      /// </summary>
      internal String RootSelectedFolderPath
      {
         get
         {
            PhysFolderNode selectedFolder = tree.ActiveFolderNode as PhysFolderNode;

            if (selectedFolder != null && selectedFolder.Parent != null)
            {
               while (selectedFolder.Parent != null)
               {
                  selectedFolder = selectedFolder.Parent as PhysFolderNode;
               }

               if (selectedFolder != null)
               {
                  return selectedFolder.FolderPath;
               }
            }

            return (ttFolderText.GetToolTip(txtSelectedFolder));
         }
      }

      /// <summary>
      /// Uses the same climb as RootSelectedFolderPath. Special nodes report CustomizableName and
      /// other nodes report BaseText. Otherwise the name shown in the text box is returned.
      /// </summary>
      internal String RootSelectedFolderName
      {
         get
         {
            PhysFolderNode selectedFolder = tree.ActiveFolderNode as PhysFolderNode;

            if (selectedFolder != null && selectedFolder.Parent != null)
            {
               while (selectedFolder.Parent != null)
               {
                  selectedFolder = selectedFolder.Parent as PhysFolderNode;
               }

               if (selectedFolder != null)
               {
                  if (selectedFolder is SpecialPhysFolderNode)
                  {
                     return ((SpecialPhysFolderNode)selectedFolder).CustomizableName;
                  }
                  else
                  {
                     return selectedFolder.BaseText;
                  }
               }
            }

            return (txtSelectedFolder.Text);
         }
      }

      /// <summary>
      /// Uses the same climb to the top node and returns that node's image, or else the image in
      /// the text box.
      /// </summary>
      internal Image RootSelectedFolderImage
      {
         get
         {
            PhysFolderNode selectedFolder = tree.ActiveFolderNode as PhysFolderNode;

            if (selectedFolder != null && selectedFolder.Parent != null)
            {
               while (selectedFolder.Parent != null)
               {
                  selectedFolder = selectedFolder.Parent as PhysFolderNode;
               }

               if (selectedFolder != null)
               {
                  return selectedFolder.Image as Image;
               }
            }

            return (txtSelectedFolder.Appearance.Image as Image);
         }
      }

      /// <summary>
      /// True only when the active node is a physical author or transcription archive folder; false
      /// when there is no physical active node.
      /// </summary>
      internal bool IsArchiveFolderSelected
      {
         get
         {
            PhysFolderNode selectedFolder = tree.ActiveFolderNode as PhysFolderNode;
            return selectedFolder != null && (selectedFolder.FolderType == FolderType.AUTH_ARCHIVE_FOLDER || selectedFolder.FolderType == FolderType.TRAN_ARCHIVE_FOLDER);
         }
      }

      internal bool IsCheckboxChecked
      {
         get
         {
            return chkKeepSubfolders.Checked;
         }

         set
         {
            chkKeepSubfolders.Checked = value;
         }
      }

      /// <summary>
      /// Shows or hides the whole panel that holds the keep-subfolders checkbox.
      /// </summary>
      internal bool IsCheckboxVisible
      {
         get
         {
            return panCheckbox.Visible;
         }
         set
         {
            panCheckbox.Visible = value;
         }
      }
      
      /// <summary>
      /// Replaces the whole tree content with filtered copies of the given nodes, then re-sorts
      /// them.
      /// </summary>
      internal void setFolders(TreeNodesCollection nodes)
      {
         Trace.LogEnter("FrmFolderInputTree", "setFolders");

         tree.Nodes.Clear();
         copyTopPhysicalFolderTreeNodes(nodes, tree.Nodes);

         if (tree.Nodes != null)
         {
            tree.RefreshSort(tree.Nodes, true);
         }
      }

      /// <summary>
      /// Expands the found node's parents so it is visible, then selects it. Nothing happens when
      /// no node matches the path.
      /// </summary>
      internal void selectNodeByFolderPath(String sFolderPath)
      {
         Trace.LogEnter("FrmFolderInputTree", "selectNodeByFolderPath", "{0}", sFolderPath);

         UltraTreeNode node = findNodeByFolderPath(tree.Nodes, sFolderPath);
         if (node != null)
         {
            ValdeZa.SpeechExec.UICommon.UIHelper.TreeHelper.expandNodeParents(node);
            node.Selected = true;
         }
      }

      /// <summary>
      /// Depth-first search in which a node is tested before its children and the first match wins.
      /// Both paths are normalized and lowercased, so differences in letter case or a trailing
      /// backslash do not prevent a match.
      /// </summary>
      private UltraTreeNode findNodeByFolderPath(TreeNodesCollection nodes, String sFolderPath)
      {
         Trace.LogEnter("FrmFolderInputTree", "findNodeByFolderPath", "{0}", sFolderPath);

         PhysFolderNode physNode;
         sFolderPath = DirectoryHelper.addMissingBackslash(sFolderPath).ToLower();
         foreach (UltraTreeNode node in nodes)
         {
            physNode = node as PhysFolderNode;

            if (physNode != null && DirectoryHelper.addMissingBackslash(physNode.FolderPath).ToLower() == sFolderPath)
            {
               return node;
            }

            if (node.Nodes.Count > 0)
            {
               UltraTreeNode found = findNodeByFolderPath(node.Nodes, sFolderPath);
               if (found != null)
               {
                  return found;
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Reads only the top level of source and never recurses. Each kept node is cloned with its
      /// path accessibility, and archive clones hide their subfolders. A clone is added to target
      /// before refreshInfo runs.
      /// </summary>
      protected void copyTopPhysicalFolderTreeNodes(TreeNodesCollection source, TreeNodesCollection target)
      {
         Trace.LogEnter("FrmFolderInputTree", "copyTopPhysicalFolderTreeNodes");

         PhysFolderNode src, tgt;
         foreach (var node in source)
         {
            src = node as PhysFolderNode;
            if (src != null && !(src is MailFolderNode) && !(src is TempFolderNode))
            {
               if (m_arrExcludedFolderTypes == null || !m_arrExcludedFolderTypes.Contains(src.FolderType))
               {
                  if (m_arrExcludedFolderPaths == null || ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOfPath(m_arrExcludedFolderPaths, src.FolderPath) == -1)
                  {
                     var bAccessible = src.PathAccessible;

                     tgt = src.CloneNew(bAccessible) as PhysFolderNode;
                     if (src.FolderType == FolderType.AUTH_ARCHIVE_FOLDER || src.FolderType == FolderType.TRAN_ARCHIVE_FOLDER)
                     {
                        tgt.ShowSubfoldersInTree = false;
                     }
                     target.Add(tgt);

                     tgt.refreshInfo(bAccessible);

                     // An image wider than 16 pixels is cut with an offset of width minus 16; for
                     // example, a 32-pixel-wide image gives CutImage(img, 16, 0).
                     Image img = tgt.Image;
                     if (img != null && img.Width > 16)
                     {
                        tgt.Image = ImageHelper.CutImage(img, img.Width - 16, 0);
                     }

                     // A preselected path inside a top folder selects that folder. For example,
                     // "c:\work\sub\" selects the node whose path is "C:\Work" because of the
                     // prefix test.
                     if (!String.IsNullOrEmpty(_preselectedValue) && _preselectedValue.StartsWith(tgt.FolderPath.ToLower()))
                     {
                        tgt.Selected = true;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Refreshes the active node, trims its icon as the copy step does, and shows its name, icon
      /// and path in the text box. It then enables OK, so OK stays disabled until a physical folder
      /// has been selected.
      /// </summary>
      private void tree_AfterSelect(object sender, SelectEventArgs e)
      {
         Trace.LogEnter("FrmFolderInputTree", "tree_AfterSelect");
         PhysFolderNode node = tree.ActiveFolderNode as PhysFolderNode;
         if (node != null)
         {
            node.refreshInfo();
            Image img = node.Image;
            if (img != null && img.Width > 16)
            {
               node.Image = ImageHelper.CutImage(img, img.Width - 16, 0);
            }
            string displayedPath = node.FolderPath;
            if (node.FolderType == FolderType.AUTH_ARCHIVE_FOLDER || node.FolderType == FolderType.TRAN_ARCHIVE_FOLDER)
            {
                // Archive folders are resolved with the current time, so the stored path depends
                // on when the selection happens.
                displayedPath = ArchiveHelper.getArchiveFolder(displayedPath, DateTime.Now);
            }
            txtSelectedFolder.Text = node is SpecialPhysFolderNode ? ((SpecialPhysFolderNode)node).CustomizableName : node.Text;
            ttFolderText.SetToolTip(txtSelectedFolder, displayedPath);
            txtSelectedFolder.Appearance.Image = node.Image;
            btnOK.Enabled = true;
         }
      }

      /// <summary>
      /// Selects the collapsed node, so the selection moves to the node that stays visible.
      /// </summary>
      private void tree_AfterCollapse(object sender, NodeEventArgs e)
      {
         Trace.LogEnter("FrmFolderInputTree", "tree_AfterCollapse");
         e.TreeNode.Selected = true;
      }

      private void tree_BeforeExpand(object sender, CancelableNodeEventArgs e)
      {
         Trace.LogEnter("FrmFolderInputTree", "tree_BeforeExpand");
         // Nodes are refreshed before expanding, except the node whose key matches
         // tree.LastSelectedNodeKey.
         if (e.TreeNode.Key != tree.LastSelectedNodeKey)
         {
            FolderNodeBase node = e.TreeNode as FolderNodeBase;
            if (node != null)
            {
               node.refreshInfo();
               Image img = node.Image;
               if (img != null && img.Width > 16)
               {
                  node.Image = ImageHelper.CutImage(img, img.Width - 16, 0);
               }
            }
         }
      }

      /// <summary>
      /// Disposes the designer container, which owns ttFolderText, before the base form is
      /// disposed.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         Trace.LogEnter("FrmFolderInputTree", "Dispose", "{0}", disposing);
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFolderInputTree));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            this.ttFolderText = new System.Windows.Forms.ToolTip(this.components);
            this.panFolders = new System.Windows.Forms.Panel();
            this.txtSelectedFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tree = new ValdeZa.SpeechExec.Worklist.Controls.WorklistTree();
            this.panCheckbox = new System.Windows.Forms.Panel();
            this.chkKeepSubfolders = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panUpper.SuspendLayout();
            this.panFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectedFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.panCheckbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepSubfolders)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            // 
            // panUpper
            // 
            this.panUpper.Controls.Add(this.panFolders);
            this.panUpper.Controls.Add(this.panCheckbox);
            resources.ApplyResources(this.panUpper, "panUpper");
            // 
            // panFolders
            // 
            this.panFolders.Controls.Add(this.txtSelectedFolder);
            this.panFolders.Controls.Add(this.tree);
            resources.ApplyResources(this.panFolders, "panFolders");
            this.panFolders.Name = "panFolders";
            // 
            // txtSelectedFolder
            // 
            resources.ApplyResources(this.txtSelectedFolder, "txtSelectedFolder");
            appearance2.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.txtSelectedFolder.Appearance = appearance2;
            this.txtSelectedFolder.Name = "txtSelectedFolder";
            this.txtSelectedFolder.ReadOnly = true;
            this.txtSelectedFolder.TabStop = false;
            // 
            // tree
            // 
            this.tree.AllowDrop = true;
            resources.ApplyResources(this.tree, "tree");
            this.tree.HideSelection = false;
            this.tree.Name = "tree";
            override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.tree.Override = override1;
            this.tree.StyleLibraryName = "NEWSTYLESET";
            this.tree.StyleSetName = "ULTRATREE";
            this.tree.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.tree_AfterCollapse);
            this.tree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tree_AfterSelect);
            this.tree.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.tree_BeforeExpand);
            // 
            // panCheckbox
            // 
            this.panCheckbox.Controls.Add(this.chkKeepSubfolders);
            resources.ApplyResources(this.panCheckbox, "panCheckbox");
            this.panCheckbox.Name = "panCheckbox";
            // 
            // chkKeepSubfolders
            // 
            resources.ApplyResources(this.chkKeepSubfolders, "chkKeepSubfolders");
            this.chkKeepSubfolders.Name = "chkKeepSubfolders";
            this.chkKeepSubfolders.UseMnemonics = true;
            // 
            // FrmFolderInputTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmFolderInputTree";
            this.panUpper.ResumeLayout(false);
            this.panFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectedFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.panCheckbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepSubfolders)).EndInit();
            this.ResumeLayout(false);

      }
      #endregion

   }
}
