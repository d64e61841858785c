using System.Collections;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TreeHelper
    {
        public static void expandRootTreeNodes(UltraTree _t)
        {
            // Expands only the root level; child nodes keep their current state.
            foreach (UltraTreeNode _node in _t.Nodes)
            {
                if (_node.IsRootLevelNode)
                {
                    _node.Expanded = true;
                }
            }
        }

        /// <summary>
        /// Copies the given treenode collection to the given target collection.
        /// Use this method instead of TreeNodesCollection.CloneTo(TreeNodesCollection)
        /// to make a true one by one copy of all customized treenode properties of
        /// TreeNodeBase instances that are in the source collection and their
        /// child nodes etc.
        /// </summary>
        /// <param name="source">Source collection. Make sure that the
        /// treenode implementation that is in it can also be cloned
        /// by calling the CloneNew()-method on it.</param>
        /// <param name="target">Target collection where the treenodes
        /// from the source collection will end up.</param>
        public static void copyTree(TreeNodesCollection source, TreeNodesCollection target)
        {
            //copy the collection...
            foreach (UltraTreeNode _sourceNode in source)
            {
                // Nodes that are not TreeNodeBase are skipped together with their whole subtree.
                TreeNodeBase _fsSourceNode = _sourceNode as TreeNodeBase;
                if (_fsSourceNode != null)
                {
                    //get the base of the source node and perform a copy on it.
                    TreeNodeBase _fsTargetNode = _fsSourceNode.CloneNew() as TreeNodeBase;

                    //the copying process is expensive enough, so we can safely use recursion here.
                    copyTree(_sourceNode.Nodes, _fsTargetNode.Nodes);

                    //now we can safely add the copied & recursively copied node to the target
                    target.Add(_fsTargetNode);
                }
            }
        }

        /// <summary>
        /// Expands every ancestor up to the root, leaving the node itself unchanged. A root node
        /// returns at once.
        /// </summary>
        public static void expandNodeParents(UltraTreeNode node)
        {
            if (node.Parent == null) return;
            if (!node.Parent.Expanded)
                node.Parent.Expanded = true;

            expandNodeParents(node.Parent);
        }

        /// <summary>
        /// Retrieves an array containing all visible root-level nodes for the given tree object.
        /// </summary>
        /// <param name="t">The tree object.</param>
        /// <returns>An array containing all visible root-level nodes for the given tree object.</returns>
        public static UltraTreeNode[] getVisibleTopNodes(UltraTree t)
        {
            // Order follows t.Nodes. A tree with no matching nodes yields an empty array, not
            // null.
            ArrayList _listTable = new ArrayList();
            foreach ( UltraTreeNode node in t.Nodes )
            {
                if ( node.IsRootLevelNode && node.Visible)
                {
                    _listTable.Add(node);
                }
            }
            return _listTable.ToArray(typeof(UltraTreeNode)) as UltraTreeNode[];
        }
    }
}
