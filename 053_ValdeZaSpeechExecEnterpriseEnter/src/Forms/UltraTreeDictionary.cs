namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using System;
    using System.Collections.Generic;
    using Infragistics.Win.UltraWinTree;

    /// <summary>
    /// The tree nodes of each user (a user may stand in the tree more than once), by user name without case.
    /// </summary>
    internal class UltraTreeDictionary : Dictionary<string, List<UltraTreeNode>>
    {
        internal UltraTreeDictionary()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        internal void Add(string userName, UltraTreeNode node)
        {
            List<UltraTreeNode> nodes;
            if (!this.TryGetValue(userName, out nodes))
            {
                this[userName] = nodes = new List<UltraTreeNode>();
            }

            nodes.Add(node);
        }
    }
}
