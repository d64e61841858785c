/*
 * Shows a modal dialog in which the administrator picks one group from a tree read from the
 * domain. getADDomainGroups has to run before the dialog is shown. It clears the tree, adds
 * ADFunctionality.Root as the only top node and fills it recursively through AddMemberGroups,
 * which asks ADFunctionality for the member groups of each node's text. SelectedGroup then returns
 * the text of the chosen node, and the root node itself can also be chosen.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using SpExec.Enterprise.ADSync.Common;
    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.UICommon.Forms;

    /// <summary>
    /// The groups of the domain as a tree under the SEE root group, to choose one of them (e.g. as a group's name).
    /// </summary>
    internal class FrmADGroupsTree : FrmBase
    {
        /// <summary>
        /// HideSelection is false so the chosen node stays highlighted while the focus is on the
        /// buttons.
        /// </summary>
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        internal FrmADGroupsTree()
        {
            this.Text = EMStrings.TEXT_MORE_GROUPS_FROM_ACTIVE_DIRECTORY;
            this.ClientSize = new Size(360, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            var cancel = new Button { Text = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_CANCEL, DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            // A double click on a node closes the dialog as if OK were pressed, and the selected
            // node becomes the result.
            this._tree.NodeMouseDoubleClick += (s, e) => { this.DialogResult = DialogResult.OK; };
            this.Controls.Add(this._tree);
            // The tree is added before the button panel, so the panel takes the bottom strip first
            // and the filled tree gets only the space left.
            this.Controls.Add(buttons);
        }

        /// <summary>
        /// The name of the chosen group; null when none is chosen.
        /// </summary>
        internal string SelectedGroup
        {
            get { return this._tree.SelectedNode == null ? null : this._tree.SelectedNode.Text; }
        }

        /// <summary>
        /// Reads the groups of the domain below the SEE root group.
        /// </summary>
        internal void getADDomainGroups()
        {
            Trace.LogEnter("FrmADGroupsTree", "getADDomainGroups");
            ADFunctionality ad = ObjectFactory.GetInstance<ADFunctionality>();
            this._tree.Nodes.Clear();
            TreeNode root = this._tree.Nodes.Add(ADFunctionality.Root);
            // The set starts with the root and ignores case. A group reached a second time at any
            // depth, such as a group that is a member of its own member, is skipped instead of
            // recursing forever. Each group therefore appears only once, under the first parent
            // that reaches it.
            this.AddMemberGroups(ad, root, new HashSet<string>(System.StringComparer.OrdinalIgnoreCase) { ADFunctionality.Root });
            root.ExpandAll();
        }

        /// <summary>
        /// Works depth first: each new group is added under node, and its own member groups are
        /// read before the next sibling is handled.
        /// </summary>
        private void AddMemberGroups(ADFunctionality ad, TreeNode node, HashSet<string> added)
        {
            foreach (string group in ad.GetMemberGroups(node.Text))
            {
                if (added.Add(group))
                {
                    this.AddMemberGroups(ad, node.Nodes.Add(group), added);
                }
            }
        }
    }
}
