using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

using Infragistics.Win.UltraWinTabControl;

using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.Resources;

using ValdeZa.SpeechExec.AudioManager;

using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// This special panel with a tree view on the left shows pivate settings.
    /// Derive your specific variant from it and implement the tree.
    /// </summary>
    [ComVisible( false )]
    public class TreeSettingsPanelBase : SettingsPanelBase
    {
        #region private variables

        private System.ComponentModel.IContainer components = null;
        protected Infragistics.Win.Misc.UltraPanel panTree;
        protected ExecUltraTree tree;
        private Splitter split;
        protected Infragistics.Win.Misc.UltraPanel panRight;
        #endregion
        
        /// <summary>
        /// Ctor. To be used from VS GUI Designer if this panel is used as wizard
        /// pane there.
        /// Contents of other custom panels being derived from this one can be maintained
        /// with the VS GUI Designer.
        /// </summary>
        public TreeSettingsPanelBase()
        {
            Trace.LogEnter("TreeSettingsPanelBase", "TreeSettingsPanelBase");
            InitializeComponent();

            // In design mode the style settings and level overrides below are skipped.
            if (DesignMode)
            {
                return;
            }

            panTree.StyleLibraryName = panRight.StyleLibraryName = StyleConstants.NEWSTYLESET;
            panTree.StyleSetName = panRight.StyleSetName = StyleConstants.ULTRAPANEL_FRAME;

            // NodeLevelOverrides are positional: the first applies to level 0, the second to level
            // 1, the third to level 2. Level 0 gets no expansion indicator; the deeper levels
            // reserve check box space and show the indicator only after checking for children.
            Override ov1 = new Override();
            ov1.ShowExpansionIndicator = ShowExpansionIndicator.Never;
            tree.NodeLevelOverrides.Add(ov1);

            Override ov2 = new Override();
            ov2.ReserveCheckBoxSpace = DefaultableBoolean.True;
            ov2.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            tree.NodeLevelOverrides.Add(ov2);

            Override ov3 = new Override();
            ov3.ReserveCheckBoxSpace = DefaultableBoolean.True;
            ov3.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            tree.NodeLevelOverrides.Add(ov3);
        }

        protected override void initAfterConstruction()
        {
            Trace.LogEnter("TreeSettingsPanelBase", "initAfterConstruction");
            base.initAfterConstruction();
        }

        #region properties

        public override SettingsBase SettingsObject
        {
            set
            {
                // The tree is rebuilt every time a settings object is assigned, after the base
                // class has stored it.
                base.SettingsObject = value;
                addAllTreeNodes();
            }
            get
            {
                return base.SettingsObject;
            }
        }
        
        /// <summary>
        /// Returns or sets the (key) name of the selected tree node
        /// </summary>
        public virtual string SelectedTreeNodeKey
        {
            get
            {
                if (tree.SelectedNode != null)
                {
                    return ((TreeNodeBase)(tree.SelectedNode)).Key;
                }
                // An empty string means no node is selected; the cast above assumes every node in
                // the tree derives from TreeNodeBase.
                return "";
            }

            set
            {
                // An unknown key falls back to selecting the first node instead of leaving the
                // selection unchanged.
                UltraTreeNode treenode = tree.GetNodeByKey(value);

                if (treenode != null)
                {
                    try
                    {
                        treenode.Selected = true;
                    }
                    catch
                    {
                    }

                    // If selecting did not take effect, it is tried once more after a 200 ms
                    // pause; failures in either attempt are ignored.
                    try
                    {
                        if (tree.SelectedNode == null)
                        {
                            Thread.Sleep(200);
                            treenode.Selected = true;
                        }
                    }
                    catch
                    {
                    }


                    tree.activateSelectedNode();
                }
                else
                {
                    selectFirstTreeNode();
                }
            }
        }

        #endregion properties

        #region Event handlers

        private void tree_BeforeSelect(object sender, BeforeSelectEventArgs e)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "tree_BeforeSelect");

            if (e.NewSelections.Count > 0)
            {
                // Selecting a top-level node collapses the whole tree and skips the child collapse
                // below.
                if ( e.NewSelections[0].Level == 0 ) 
                {
                    tree.CollapseAll();
                    return;
                }
                
                if (e.NewSelections[0].Nodes.Count > 0)
                {
                    e.NewSelections[0].CollapseAll();
                }
            }
        }


        private void tree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "tree_KeyDown");

            if (e.KeyCode == Keys.Up)
            {
                // This condition is true unless Shift, Ctrl and Alt are all held, so Up with no
                // modifier or with some modifiers pressed is handled here.
                if ((e.Shift == false) || (e.Control == false) || (e.Alt == false))
                {
                    TreeNodeBase selectedNode = tree.SelectedNode;

                    // This applies only when the first child of a group is selected and a visible
                    // node lies above its parent; Up then jumps into the previous group.
                    if (
                        (selectedNode != null)
                        &&
                        (selectedNode.Index == 0)
                        &&
                        (selectedNode.Parent != null)
                        &&
                        (selectedNode.Parent.PrevVisibleNode != null)
                       )
                    {
                        UltraTreeNode newActiveNode = null;
                        // The target is the last child of the previous visible node, or that node
                        // itself when it has no children.
                        if (selectedNode.Parent.PrevVisibleNode.Nodes.Count > 0)
                        {
                            newActiveNode = selectedNode.Parent.PrevVisibleNode.Nodes[selectedNode.Parent.PrevVisibleNode.Nodes.Count - 1];
                        }
                        else
                        {
                            newActiveNode = selectedNode.Parent.PrevVisibleNode;
                        }

                        // Marked handled so the tree's own Up handling does not move the selection
                        // a second time.
                        e.Handled = true;

                        TreeHelper.expandNodeParents(newActiveNode);
                        // The group being left is collapsed after the target's parents have been
                        // expanded, so only the target's branch stays open.
                        selectedNode.Parent.CollapseAll();
                        tree.ActiveNode = newActiveNode;
                        tree.ActiveNode.Selected = true;
                    }
                }
            }
        }


        private void tree_AfterSelect(object sender, SelectEventArgs e)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "tree_AfterSelect");

            if (e.NewSelections.Count == 1)
            {
                // The as-cast gives null for nodes that are not SettingsTreeNode, and the next
                // line then throws; every node in this tree is expected to be a SettingsTreeNode.
                SettingsTreeNode nodeToSelect = e.NewSelections[0] as SettingsTreeNode;

                // A node with children shows no tab of its own; activation moves to its first
                // visible child and the tab stays unchanged.
                if (nodeToSelect.Nodes.Count > 0)
                {
                    foreach (UltraTreeNode node in nodeToSelect.Nodes)
                    {
                        if (node.Visible)
                        {
                            tree.ActiveNode = node;
                            break;
                        }
                    }

                }
                else
                {
                    TabCtrl.SelectedTab = nodeToSelect.AssociatedTab;
                }

            }
            else
            {
                // With no single selection, no tab is shown.
                TabCtrl.SelectedTab = null;
            }
        }

        private void tree_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "tree_BeforeExpand");

            // Assumes an active node exists when expansion begins; if ActiveNode is null this
            // throws.
            tree.ActiveNode.Selected = true;
        }
        
        
        #endregion

        #region methods

        /// <summary>
        /// Virtual method that rebuilds the tree nodes of the currently processed panel.
        /// It is called whenever the settings object is set.
        /// </summary>
        protected virtual void addAllTreeNodes()
        {
            Trace.LogEnter("TreeSettingsPanelBase", "addAllTreeNodes");
            // Derived panels override this, call the base to clear the tree, and then add their
            // own nodes.
            tree.Nodes.Clear();
        }

        /// <summary>
        /// Creates a new top node and optionally associates it with a tab.
        /// Top nodes are for grouping and are not visible when empty
        /// </summary>
        /// <param name="sKey">Key name of the top node</param>
        /// <param name="associatedTabControl">tab to be associated</param>
        /// <returns>Reference to new node</returns>
        protected SettingsTreeNode createTopNode(string sKey, UltraTabPageControl associatedTabControl)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "createTopNode", "{0}", sKey);

            return createNewNode(null, sKey, associatedTabControl);
        }
        
        
        /// <summary>
        /// Creates a new tree node of type SettingsTreeNode.
        /// Top nodes are for grouping and are not visible when empty.
        /// </summary>
        /// <param name="parentNode">Parent node reference. No parent available if it's null</param>
        /// <param name="sKey">Key name of the new node</param>
        /// <param name="associatedTabControl">tab to be associated</param>
        /// <returns>Reference to new node</returns>
        protected SettingsTreeNode createNewNode(SettingsTreeNode parentNode, string sKey, UltraTabPageControl associatedTabControl)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "createNewNode", "{0}", sKey);

            return createNewNode(parentNode, sKey, associatedTabControl, null);
        }

        /// <summary>
        /// Creates a new tree node of type SettingsTreeNode.
        /// Top nodes are for grouping and are not visible when empty.
        /// </summary>
        /// <param name="parentNode">Parent node reference. No parent available if it's null</param>
        /// <param name="sKey">Key name of the new node</param>
        /// <param name="associatedTabControl">tab to be associated</param>
        /// <param name="nodeImage">Image to be associated with this node</param>
        /// <returns>Reference to new node</returns>
        protected SettingsTreeNode createNewNode(SettingsTreeNode parentNode, string sKey, UltraTabPageControl associatedTabControl, System.Drawing.Image nodeImage)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "createNewNode", "{0}", sKey);

            SettingsTreeNode newTreenode = new SettingsTreeNode(sKey);
            // The tab is looked up by the page control's Name, so the tab page and the UltraTab
            // must share that name.
            newTreenode.AssociatedTab = associatedTabControl == null ? null : getUltraTabByName(associatedTabControl.Name);
            if (parentNode == null)
            {
                tree.Nodes.Add(newTreenode);
            }
            else
            {
                parentNode.Nodes.Add(newTreenode);

                // Changing property value of child node as level of parent can not be changed
                // AND only on actual UltraWinTree-Control within Loaded-Eventhandler
                if (parentNode.Level != 0)
                {
                    parentNode.Override.ReserveImageSpace = DefaultableBoolean.False;
                }
            }
            // A null image clears any node image.
            newTreenode.Override.NodeAppearance.Image = nodeImage;

            return newTreenode;
        }

        /// <summary>
        /// Set Properties of desired nodes
        /// </summary>
        /// <param name="mainCategory">Parent</param>
        /// <param name="subCategory">Child</param>
        /// <param name="visible">show or hide node</param>
        protected void SetNodeProperties(string mainCategory, string subCategory, bool visible, string newNodeName = null)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "SetNodeProperties", "{0}, {1}, {2}", mainCategory, subCategory, visible);

            // Unknown main or sub keys are ignored silently; newNodeName null keeps the current
            // text.
            if (tree.Nodes != null && tree.Nodes.Count > 0)
            {
                if (tree.Nodes.Exists(mainCategory))
                {
                    UltraTreeNode node = tree.Nodes[mainCategory];
                    if (node.Nodes.Exists(subCategory))
                    {
                        node = node.Nodes[subCategory];
                        node.Visible = visible;
                        if (newNodeName != null)
                        {
                            node.Text = newNodeName;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Selects the tree node with the given key and expands its parent if needed.
        /// </summary>
        /// <param name="sNodeKey">Key name of the node to select</param>
        public virtual void selectTreeNode(string sNodeKey)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "selectTreeNode", "{0}", sNodeKey);

            UltraTreeNode dbNode = tree.GetNodeByKey(sNodeKey);
            if (dbNode != null)
            {
                // Assumes an active node exists. The parent is expanded and the previous group
                // collapsed only when the target lies in a different group and is not a top node.
                if (tree.ActiveNode.Parent != dbNode.Parent && dbNode.Parent != null)
                {

                    if (tree.ActiveNode.Parent != null)
                    {
                        tree.ActiveNode.Parent.CollapseAll();
                    }
                    dbNode.Parent.ExpandAll(ExpandAllType.OnlyNodesWithChildren);

                }

                dbNode.Selected = true;
                // Setting the active node as well keeps keyboard focus on the node that was just
                // selected.
                dbNode.Control.ActiveNode = dbNode;
            }
        }

        /// <summary>
        /// Selects the first tree node
        /// </summary>
        public void selectFirstTreeNode()
        {
            Trace.LogEnter("TreeSettingsPanelBase", "selectFirstTreeNode");
            if (tree.Nodes.Count > 0)
            {
                // Same retry as for keyed selection: one more attempt after 200 ms, with
                // exceptions ignored.
                try
                {
                    tree.Nodes[0].Selected = true;
                }
                catch
                {
                }

                try
                {
                    if (tree.SelectedNode == null)
                    {
                        Thread.Sleep(200);
                        tree.Nodes[0].Selected = true;
                    }
                }
                catch
                {
                }

                // The active node ends up null if both selection attempts failed.
                tree.ActiveNode = tree.SelectedNode as UltraTreeNode;
            }
        }
        #endregion methods

        /// <summary>
        /// Dispose all own members.
        /// </summary>
        /// <param name="disposing">Dispose natively (strong) or only an finalizer (weakly)?</param>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("TreeSettingsPanelBase", "Dispose", "{0}", disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - initialize components.
        /// </summary>
        private void InitializeComponent()
        {
            Override ov1 = new Infragistics.Win.UltraWinTree.Override();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeSettingsPanelBase));
            this.panTree = new Infragistics.Win.Misc.UltraPanel();
            this.tree = new ExecUltraTree();
            this.split = new System.Windows.Forms.Splitter();
            this.panRight = new Infragistics.Win.Misc.UltraPanel();
            this.panAll.ClientArea.SuspendLayout();
            this.panAll.SuspendLayout();
            this.panTree.ClientArea.SuspendLayout();
            this.panTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.panRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // panAll.ClientArea
            // 
            this.panAll.ClientArea.Controls.Add(this.panRight);
            this.panAll.ClientArea.Controls.Add(this.split);
            this.panAll.ClientArea.Controls.Add(this.panTree);
            // 
            // panTree.ClientArea
            // 
            this.panTree.ClientArea.Controls.Add(this.tree);
            resources.ApplyResources(this.panTree, "panTree");
            this.panTree.Name = "panTree";
            // 
            // tree
            // 
            this.tree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.tree, "tree");
            this.tree.HideSelection = false;
            this.tree.Name = "tree";
            this.tree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            ov1.HotTracking = Infragistics.Win.DefaultableBoolean.False;
            ov1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.tree.Override = ov1;
            this.tree.ShowRootLines = false;
            this.tree.StyleLibraryName = "NEWSTYLESET";
            this.tree.StyleSetName = "ULTRATREE";
            this.tree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tree_AfterSelect);
            this.tree.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.tree_BeforeExpand);
            this.tree.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.tree_BeforeSelect);
            this.tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tree_KeyDown);
            // 
            // split
            // 
            resources.ApplyResources(this.split, "split");
            this.split.Name = "split";
            this.split.TabStop = false;
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // TreeSettingsPanelBase
            // 
            this.Name = "TreeSettingsPanelBase";
            this.panAll.ClientArea.ResumeLayout(false);
            this.panAll.ResumeLayout(false);
            this.panTree.ClientArea.ResumeLayout(false);
            this.panTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.panRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
