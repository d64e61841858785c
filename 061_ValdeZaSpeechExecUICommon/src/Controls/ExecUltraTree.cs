using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;

namespace ValdeZa.SpeechExec.UICommon.Controls; 
/// <summary>
/// Tree that splits mouse releases into left, right-on-node and right-on-empty-space notifications.
/// </summary>
public class ExecUltraTree: UltraTree
  {
    public delegate void MouseOnNodeEventHandler(object sender, MouseEventArgs me, TreeNodeBase node);
    public event MouseEventHandler LeftMouseUp;
    public event MouseEventHandler RightMouseUp;
    public event MouseOnNodeEventHandler RightMouseUpOnNode;
    public event MouseEventHandler RightMouseUpOnNonNode;

    protected bool m_bActivateNodeOnRightClick;

    // ActivateNodeOnRightClick
    //
    // determines wether or not, after a Right-Mouse click, the particular tree node under that click will be activated.
    // If enabled the tree node is also brought into view.
    [DefaultValue(false)]
    [Category("GALNENIA")]
    public bool ActivateNodeOnRightClick
      {
        get { return (m_bActivateNodeOnRightClick); }
        set { m_bActivateNodeOnRightClick= value; }
      }

    /// <summary>
    /// Null when nothing or more than one node is selected, or when the single selection is not a
    /// TreeNodeBase.
    /// </summary>
    public TreeNodeBase SelectedNode 
      {
        get 
          {
            if (SelectedNodes.Count == 1)
              return (SelectedNodes[0] as TreeNodeBase);
            return (null);
          }
      }

    // RootNodeKeys
    //
    // The Keys of all the root nodes are returned.
    public StringCollection RootNodeKeys
      {
        get
          {
            // A new collection is built on every read, so changes to it do not affect the tree;
            // empty when there are no root nodes.
            StringCollection colRootNodeKeys= new StringCollection();

            for (int i= 0; i < this.Nodes.Count; ++i)
              { colRootNodeKeys.Add(this.Nodes[i].Key); }

            return (colRootNodeKeys);
          }
      }

    // OnMouseUp
    // 
    // enables actions on mouseup for either right- or leftclickclick
    protected override void OnMouseUp(MouseEventArgs me)
      {
        Trace.LogEnter("ExecUltraTree", "OnMouseUp");

        // The base handler runs first, so tree selection is updated before the custom events fire.
        base.OnMouseUp(me);

        if (me.Button == MouseButtons.Left)
          {
            OnLeftMouseUp(me);
            return;
          }

        if (me.Button == MouseButtons.Right)
          {
            OnRightMouseUp(me);
            return;
          }
      }

    // virtual functions
    //

    // activateSelectedNode
    //
    // simulates the behaviour of clicking on a tree node, performs the activate function configured in the specific 
    // treenodeclass
    public virtual void activateSelectedNode() 
      {
        Trace.LogEnter("ExecUltraTree", "activateSelectedNode");

        TreeNodeBase selectedNode= SelectedNode;

        // Does nothing unless exactly one TreeNodeBase is selected.
        if (selectedNode != null)
          { selectedNode.activate(); }
      }

    protected virtual void OnLeftMouseUp(MouseEventArgs me)
      {
        Trace.LogEnter("ExecUltraTree", "OnLeftMouseUp");

        if (LeftMouseUp != null && me.Button == MouseButtons.Left)
          {
            LeftMouseUp(this, me);
          }
      }

    // OnRightMouseUp
    //
    // manage special rigth mouse actions depending on location of mouse (on/off node)
    protected virtual void OnRightMouseUp(MouseEventArgs me)
      {
        Trace.LogEnter("ExecUltraTree", "OnRightMouseUp");

        if (me.Button != MouseButtons.Right)
          return;

        UltraTreeNode node= GetNodeFromPoint(me.X, me.Y); // found in base class: Infragistics.Win.UltraWinTree.UltraTree.cs

        // A node that is not a TreeNodeBase is still activated, but subscribers receive null for
        // it.
        if (node != null)
          {
            // Bringing the node into view and making it active lets a context menu act on the node
            // that was clicked rather than the previous one.
            if (ActivateNodeOnRightClick == true)
              {
                node.BringIntoView();
                node.Control.ActiveNode= node;
                node.Control.Invalidate(true);
              }
            OnRightMouseUpOnNode(me, node as TreeNodeBase);
          }
        else
          {
            OnRightMouseUpOnNonNode(me);
          }

        // RightMouseUp fires after the on-node or non-node event, whether or not a node was hit.
        if (RightMouseUp != null)
          { RightMouseUp(this, me); }
      }

    // OnRightMouseUpOnNode
    //
    // event fires when node under astached tree is clicked
    protected virtual void OnRightMouseUpOnNode(MouseEventArgs me, TreeNodeBase node)
      {
        Trace.LogEnter("ExecUltraTree", "OnRightMouseUpOnNode");

        if (RightMouseUpOnNode != null && me.Button == MouseButtons.Right)
          {
            RightMouseUpOnNode(this, me, node);
          }
      }

    // OnRightMouseUpOnNonNode
    //
    // event fires when empty space under attached tree is clicked
    protected virtual void OnRightMouseUpOnNonNode(MouseEventArgs me)
      {
        Trace.LogEnter("ExecUltraTree", "OnRightMouseUpOnNonNode");

        if (RightMouseUpOnNonNode != null && me.Button == MouseButtons.Right)
          {
            RightMouseUpOnNonNode(this, me);
          }
      }
  }
