// Stand-in for Infragistics.Win.UltraWinTree (Infragistics WinForms): a TreeView whose nodes have keys, can be hidden,
// and raise the before/after select, expand, collapse and activate events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset }
    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
    public enum SortType { Default, None, Ascending, Descending }
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }
    public enum ViewStyle { Default, Standard, Grid, OutlookExpress, FreeForm }
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton }
    public enum UltraTreeAction { RefreshVisibleIndexes, ExpandNode, CollapseNode, FirstNode, LastNode }
    public enum Style { Default, Standard, Office2007 }

    public class Override
    {
        public AppearanceBase NodeAppearance { get; set; } = new Appearance();
        public AppearanceBase SelectedNodeAppearance { get; set; } = new Appearance();
        /// <summary>
        /// Setting Sort does not order nodes as they are added in this stub. They keep the order
        /// they were inserted in until TreeNodesCollection.Sort or RefreshSort runs, whereas
        /// Infragistics keeps a sorted tree sorted.
        /// </summary>
        public SortType Sort { get; set; }
        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
        /// <summary>
        /// The selection type is only stored. The TreeView underneath selects one node whatever is
        /// set here, while Infragistics allows extended multi-selection.
        /// </summary>
        public SelectType SelectionType { get; set; }
        public DefaultableBoolean ReserveImageSpace { get; set; }
        public DefaultableBoolean HotTracking { get; set; }
        public int ItemHeight { get; set; }
        /// <summary>
        /// The node style is only stored, so CheckBox and OptionButton styles draw no check boxes
        /// or option buttons in this stub, unlike Infragistics.
        /// </summary>
        public NodeStyle NodeStyle { get; set; }
        public Size ImageSize { get; set; }
        public DefaultableBoolean ReserveCheckBoxSpace { get; set; }
        /// <summary>Orders the nodes when they are sorted; by text when none is set.</summary>
        public IComparer SortComparer { get; set; }
    }

    /// <summary>Images shown before a node's text: the first one is put in the tree's image list and used as the node image.</summary>
    public class ImagesCollection : IEnumerable
    {
        private readonly List<object> items = new List<object>();
        private readonly UltraTreeNode node;
        internal ImagesCollection(UltraTreeNode node) { this.node = node; }
        public int Count => items.Count;
        public object this[int index] => items[index];
        public int Add(object image) { items.Add(image); node.ApplyImage(); return items.Count - 1; }
        public void Clear() { items.Clear(); node.ApplyImage(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>The child nodes of a tree or node, hidden ones included; the TreeView shows the visible ones in this order.</summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>, IEnumerable
    {
        private readonly List<UltraTreeNode> items = new List<UltraTreeNode>();
        private readonly UltraTree tree;
        private readonly UltraTreeNode parent;

        internal TreeNodesCollection(UltraTree tree, UltraTreeNode parent) { this.tree = tree; this.parent = parent; }

        private TreeNodeCollection Shown => parent != null ? parent.BaseNodes : tree.BaseNodes;
        internal UltraTreeNode ParentNode => parent;
        public UltraTree Control => Tree;
        internal UltraTree Tree => parent != null ? parent.Control : tree;

        public int Count => items.Count;
        public object SyncRoot => items;
        public UltraTreeNode this[int index] => items[index];
        public UltraTreeNode this[string key] => items.Find(n => n.Key == key);
        public bool Exists(string key) { return items.Exists(n => n.Key == key); }
        public int IndexOf(UltraTreeNode node) { return items.IndexOf(node); }
        public int IndexOf(string key) { return items.FindIndex(n => n.Key == key); }
        public bool Contains(UltraTreeNode node) { return items.Contains(node); }
        public UltraTreeNode[] All => items.ToArray();

        public UltraTreeNode Add() { return Add(new UltraTreeNode()); }
        public UltraTreeNode Add(string key) { return Add(new UltraTreeNode(key)); }
        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }
        public UltraTreeNode Add(UltraTreeNode node) { Insert(items.Count, node); return node; }
        public void AddRange(UltraTreeNode[] nodes) { foreach (var n in nodes) Add(n); }
        public UltraTreeNode Insert(int index, string key, string text) { var n = new UltraTreeNode(key, text); Insert(index, n); return n; }

        public void Insert(int index, UltraTreeNode node)
        {
            if (Tree != null && Tree.KeyInUse(node.Key)) throw new ArgumentException("Key already exists: " + node.Key);
            node.Owner = this;
            items.Insert(Math.Min(index, items.Count), node);
            Sync();
        }

        public void Remove(UltraTreeNode node) { if (items.Remove(node)) { node.Owner = null; node.Disposed = true; if (node.TreeView != null) node.Remove(); } }
        public void RemoveAt(int index) { Remove(items[index]); }
        public void Clear() { foreach (var n in items.ToArray()) Remove(n); }

        public void Sort()
        {
            var comparer = Tree?.Override?.SortComparer;
            if (comparer != null) items.Sort((a, b) => comparer.Compare(a, b));
            else items.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase));
            Sync();
        }

        /// <summary>Makes the TreeView's nodes the visible ones of this list, in its order.</summary>
        internal void Sync()
        {
            var shown = Shown;
            int pos = 0;
            foreach (var n in items)
            {
                if (!n.Visible) { if (n.TreeView != null || n.Parent != null) ((TreeNode)n).Remove(); continue; }
                int at = shown.IndexOf(n);
                if (at != pos)
                {
                    if (at >= 0) shown.RemoveAt(at);
                    else if (n.TreeView != null) ((TreeNode)n).Remove();
                    shown.Insert(pos, n);
                }
                pos++;
            }
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class UltraTreeNode : TreeNode
    {
        /// <summary>The node was removed from its tree (Infragistics disposes it then).</summary>
        public bool Disposed { get; internal set; }
        private bool visible = true;
        private bool enabled = true;
        private AppearanceBase appearance;
        private Override nodeOverride;

        public UltraTreeNode() : this(null, null) { }
        public UltraTreeNode(string key) : this(key, key) { }
        public UltraTreeNode(string key, string text) : base(text ?? "")
        {
            Name = key ?? "";
            Nodes = new TreeNodesCollection(null, this);
            LeftImages = new ImagesCollection(this);
        }

        public string Key { get => Name; set => Name = value ?? ""; }
        public new TreeNodesCollection Nodes { get; }
        internal TreeNodeCollection BaseNodes => base.Nodes;
        internal TreeNodesCollection Owner { get; set; }
        public new UltraTreeNode Parent => base.Parent as UltraTreeNode ?? Owner?.ParentNode;
        public UltraTree Control => (TreeView as UltraTree) ?? Owner?.Tree;
        public ImagesCollection LeftImages { get; }
        /// <summary>
        /// Right images are the same list as the left ones in this stub, so an image added on the
        /// right shows before the text. Infragistics keeps two lists and draws right images after
        /// the text.
        /// </summary>
        public ImagesCollection RightImages => LeftImages;
        public new int Index => Owner?.IndexOf(this) ?? base.Index;
        public bool IsActive => Control?.ActiveNode == this;
        public Override Override => nodeOverride ?? (nodeOverride = new Override());
        public bool IsRootLevelNode => Parent == null;
        public UltraTreeNode RootNode => Parent == null ? this : Parent.RootNode;
        public new UltraTreeNode PrevVisibleNode => base.PrevVisibleNode as UltraTreeNode;
        public string ForceApplyResources { get; set; }
        public void CollapseAll() { Collapse(false); }
        /// <summary>Takes the node out of its collection, as Infragistics does, not only out of the view.</summary>
        public new void Remove() { if (Owner != null) Owner.Remove(this); else base.Remove(); }

        public virtual bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; Owner?.Sync(); }
        }

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; ForeColor = value ? Color.Empty : SystemColors.GrayText; }
        }

        public bool Selected
        {
            get => TreeView != null && TreeView.SelectedNode == this;
            set { if (TreeView == null) return; if (value) TreeView.SelectedNode = this; else if (TreeView.SelectedNode == this) TreeView.SelectedNode = null; }
        }

        public bool Expanded
        {
            get => IsExpanded;
            set { if (value) Expand(); else Collapse(); }
        }


        public AppearanceBase Appearance
        {
            get { if (appearance == null) { appearance = new Appearance(); appearance.SubObjectPropChanged += (s, e) => ApplyAppearance(); } return appearance; }
            set { appearance = value ?? new Appearance(); appearance.SubObjectPropChanged += (s, e) => ApplyAppearance(); ApplyAppearance(); }
        }

        private void ApplyAppearance()
        {
            if (!appearance.ForeColor.IsEmpty && enabled) ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty && appearance.BackColor != Color.Transparent) BackColor = appearance.BackColor;
            if (appearance.HasFontData && TreeView != null) NodeFont = appearance.FontData.ToFont(TreeView.Font);
            if (appearance.Image != null) ApplyImage();
        }

        internal void ApplyImage()
        {
            var tree = Control;
            object image = LeftImages.Count > 0 ? LeftImages[0] : appearance?.Image;
            if (tree == null || image == null) return;
            if (image is int i) { ImageIndex = SelectedImageIndex = i; return; }
            if (image is string k) { ImageKey = SelectedImageKey = k; return; }
            if (image is Image img)
            {
                if (tree.ImageList == null) tree.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
                string key = "img" + img.GetHashCode();
                if (!tree.ImageList.Images.ContainsKey(key)) tree.ImageList.Images.Add(key, img);
                ImageKey = SelectedImageKey = key;
            }
        }

        public void BringIntoView() { EnsureVisible(); }
        /// <summary>
        /// The topOfTree argument is ignored; the node is only scrolled into view, as EnsureVisible
        /// does.
        /// </summary>
        public void BringIntoView(bool topOfTree) { EnsureVisible(); }
        /// <summary>
        /// The type is ignored, so every descendant is expanded as TreeNode.ExpandAll does, even
        /// for OnlyNodesWithChildren.
        /// </summary>
        public void ExpandAll(ExpandAllType type) { ExpandAll(); }
    }

    public enum ExpandAllType { Always, OnlyNodesWithChildren }

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>, IEnumerable
    {
        private readonly List<UltraTreeNode> items = new List<UltraTreeNode>();
        private readonly UltraTree tree;
        public SelectedNodesCollection() { }
        internal SelectedNodesCollection(UltraTree tree, UltraTreeNode node) { this.tree = tree; if (node != null) items.Add(node); }
        private List<UltraTreeNode> Current() { if (tree == null) return items; var l = new List<UltraTreeNode>(); if (tree.SelectedNode is UltraTreeNode n) l.Add(n); return l; }
        public int Count => Current().Count;
        public UltraTreeNode this[int index] => Current()[index];
        public void Clear() { if (tree != null) tree.SelectedNode = null; else items.Clear(); }
        public void Add(UltraTreeNode node) { if (tree != null) tree.SelectedNode = node; else items.Add(node); }
        /// <summary>The tree selects one node: the last one given.</summary>
        public void AddRange(UltraTreeNode[] nodes, bool clearExisting) { if (nodes.Length > 0) Add(nodes[nodes.Length - 1]); }
        public IEnumerator<UltraTreeNode> GetEnumerator() { return Current().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The node settings of each tree level.</summary>
    public class NodeLevelOverridesCollection
    {
        private readonly Dictionary<int, Override> items = new Dictionary<int, Override>();
        /// <summary>
        /// Per-level settings are created and kept here but never applied to any node in this stub.
        /// </summary>
        public Override this[int level] { get { Override o; if (!items.TryGetValue(level, out o)) items[level] = o = new Override(); return o; } }
        public int Count => items.Count;
        /// <summary>Adds the settings of the next level.</summary>
        public void Add(Override levelOverride) { items[items.Count] = levelOverride; }
    }

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; }
    }
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; }
    }
    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; }
    }
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; }
    }
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

    public class NodeTextUIElement : UIElement
    {
        internal NodeTextUIElement(Control tree, Rectangle rect, UltraTreeNode node) : base(tree, rect) { Node = node; AddContext(node); }
        public UltraTreeNode Node { get; }
    }

    public class UltraTree : TreeView, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        private UltraTreeNode activeNode;
        /// <summary>A node just collapsed over the selected node: the TreeView then selects it; Infragistics keeps the selection.</summary>
        private TreeNode collapsedOverSelection;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(this, null);
            appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a));
            HideSelection = false;
        }

        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        public new TreeNodesCollection Nodes { get; }
        internal TreeNodeCollection BaseNodes => base.Nodes;
        public Override Override { get; set; } = new Override();

        /// <summary>Sorts all nodes again (after their texts changed).</summary>
        public void RefreshSort() { RefreshSort(Nodes, true); }

        public void RefreshSort(TreeNodesCollection nodes, bool recursive)
        {
            nodes.Sort();
            if (!recursive) return;
            foreach (UltraTreeNode node in nodes.All) RefreshSort(node.Nodes, true);
        }
        public NodeLevelOverridesCollection NodeLevelOverrides { get; } = new NodeLevelOverridesCollection();
        public DefaultableBoolean UseFlatMode { get; set; }
        public IUIElementCursorFilter CursorFilter { get; set; }
        public Color NodeConnectorColor { get => LineColor; set => LineColor = value; }
        public Color ImageTransparentColor { get; set; }
        /// <summary>The size of the node images: the tree's image list takes it.</summary>
        public Size LeftImagesSize
        {
            get => ImageList?.ImageSize ?? Size.Empty;
            set { if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit }; if (ImageList.Images.Count == 0) ImageList.ImageSize = value; }
        }
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;
        private UltraTreeNode hoverNode;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var n = GetNodeFromPoint(e.Location);
            if (CursorFilter != null)
            {
                var cursor = Cursors.Default;
                CursorFilter.BeforeSetCursor(n == null ? new UIElement(this, ClientRectangle) : new NodeTextUIElement(this, n.Bounds, n), true, ref cursor);
                Cursor = cursor;
            }
            if (n == hoverNode) return;
            if (hoverNode != null) MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new NodeTextUIElement(this, hoverNode.Bounds, hoverNode)));
            hoverNode = n;
            if (n != null) MouseEnterElement?.Invoke(this, new UIElementEventArgs(new NodeTextUIElement(this, n.Bounds, n)));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hoverNode != null) MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new NodeTextUIElement(this, hoverNode.Bounds, hoverNode)));
            hoverNode = null;
        }
        /// <summary>
        /// Only on or off is kept. Any style but None turns on the TreeView's lines and reads back
        /// as Dotted, so Dashed, Solid and Inset are never drawn as Infragistics would draw them.
        /// </summary>
        public NodeConnectorStyle NodeConnectorStyle { get => ShowLines ? NodeConnectorStyle.Dotted : NodeConnectorStyle.None; set => ShowLines = value != NodeConnectorStyle.None; }
        /// <summary>
        /// The view style is only stored; the tree is always drawn as a standard TreeView.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        /// <summary>
        /// Any border style other than None becomes a single line, so reading it back gives Solid.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; set => base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        /// <summary>
        /// Each call builds a new collection that reads the TreeView's one selected node, so it
        /// holds at most one node.
        /// </summary>
        public SelectedNodesCollection SelectedNodes => new SelectedNodesCollection(this, null);
        public UIElement UIElement => new UIElement(this, ClientRectangle, null, p => { var n = GetNodeFromPoint(p); return n == null ? null : new NodeTextUIElement(this, n.Bounds, n); });

        /// <summary>
        /// The node that has the focus. It is the active node while its selection runs, so that the events that the
        /// selection raises (its parent expanded to show it) find it; then the node that ended up selected.
        /// </summary>
        public UltraTreeNode ActiveNode
        {
            get => activeNode ?? SelectedNode as UltraTreeNode;
            set { activeNode = value; SelectedNode = value; activeNode = SelectedNode as UltraTreeNode; }
        }

        internal bool KeyInUse(string key)
        {
            return !string.IsNullOrEmpty(key) && GetNodeByKey(key) != null;
        }

        public UltraTreeNode GetNodeByKey(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            return Find(Nodes, key);
        }

        private static UltraTreeNode Find(TreeNodesCollection nodes, string key)
        {
            foreach (var n in nodes) { if (n.Key == key) return n; var c = Find(n.Nodes, key); if (c != null) return c; }
            return null;
        }

        public UltraTreeNode GetNodeFromPoint(Point point) { return GetNodeAt(point) as UltraTreeNode; }
        public UltraTreeNode GetNodeFromPoint(int x, int y) { return GetNodeAt(x, y) as UltraTreeNode; }

        public bool PerformAction(UltraTreeAction action, bool shift, bool control)
        {
            switch (action)
            {
                case UltraTreeAction.ExpandNode: ActiveNode?.Expand(); return ActiveNode != null;
                case UltraTreeAction.CollapseNode: ActiveNode?.Collapse(); return ActiveNode != null;
                case UltraTreeAction.FirstNode: if (Nodes.Count > 0) ActiveNode = Nodes[0]; return Nodes.Count > 0;
                case UltraTreeAction.LastNode: if (Nodes.Count > 0) ActiveNode = Nodes[Nodes.Count - 1]; return Nodes.Count > 0;
                // RefreshVisibleIndexes and any other action not handled above only repaint the
                // control in this stub, and still report success.
                default: Invalidate(); return true;
            }
        }

        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeNodeSelectEventHandler BeforeSelect;
        public new event BeforeNodeChangedEventHandler BeforeExpand;
        public new event BeforeNodeChangedEventHandler BeforeCollapse;
        public new event AfterNodeChangedEventHandler AfterCollapse;
        public event BeforeNodeChangedEventHandler BeforeActivate;

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (e.Node == collapsedOverSelection) { collapsedOverSelection = null; e.Cancel = true; return; }
            var node = e.Node as UltraTreeNode;
            if (node != null && !node.Enabled) { e.Cancel = true; return; }
            if (BeforeActivate != null) { var a = new CancelableNodeEventArgs(node); BeforeActivate(this, a); if (a.Cancel) { e.Cancel = true; return; } }
            if (BeforeSelect != null) { var a = new BeforeSelectEventArgs(new SelectedNodesCollection(null, node)); BeforeSelect(this, a); e.Cancel = a.Cancel; }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            activeNode = e.Node as UltraTreeNode;
            OnAfterSelect(new SelectEventArgs(new SelectedNodesCollection(null, activeNode)));
        }

        protected virtual void OnAfterSelect(SelectEventArgs e) { AfterSelect?.Invoke(this, e); }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (BeforeExpand != null) { var a = new CancelableNodeEventArgs(e.Node as UltraTreeNode); BeforeExpand(this, a); e.Cancel = a.Cancel; }
        }


        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (BeforeCollapse != null) { var a = new CancelableNodeEventArgs(e.Node as UltraTreeNode); BeforeCollapse(this, a); e.Cancel = a.Cancel; }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            for (TreeNode n = SelectedNode?.Parent; n != null; n = n.Parent) if (n == e.Node) collapsedOverSelection = n;
            AfterCollapse?.Invoke(this, new NodeEventArgs(e.Node as UltraTreeNode));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
