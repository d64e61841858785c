using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A root folder of the user's settings (suspended, finished, pending, archive, inbox...): a physical folder
    /// shown under the name the user gave it (CustomizableName) instead of the folder's own name.
    /// </summary>
    internal class SpecialPhysFolderNode : PhysFolderNode
    {
        private string m_sCustomizableName = "";

        /// <summary>The clone's constructor (TreeNodeBase.CloneNew makes a node of the same type from its key).</summary>
        public SpecialPhysFolderNode(string sKey)
            : base(sKey)
        {
        }

        public SpecialPhysFolderNode(string sKey, string sPath, FolderType folderType)
            : this(sKey, sPath, folderType, null)
        {
        }

        public SpecialPhysFolderNode(string sKey, string sPath, FolderType folderType, bool? doesFolderExist)
            : base(sKey, sPath, folderType, doesFolderExist)
        {
            Trace.LogEnter("SpecialPhysFolderNode", "SpecialPhysFolderNode", "{0}, {1}", sKey, sPath);
            m_bRemovable = true;
        }

        internal string CustomizableName
        {
            get { return m_sCustomizableName; }
            set { SetCustomizableName(value, null); }
        }

        internal void SetCustomizableName(string sName, bool? doesFolderExist)
        {
            m_sCustomizableName = sName ?? "";
            setNodeText(FolderName, doesFolderExist);
        }

        /// <summary>Renaming gives the folder another shown name; the folder on disk keeps its own.</summary>
        internal override void rename(string sNewName, bool? doesFolderExist)
        {
            if (!Renamable) return;
            SetCustomizableName(sNewName, doesFolderExist);
        }

        /// <summary>The node shows the name the user gave the folder; the folder's own name while it has none.</summary>
        protected override void setNodeText(string sText, bool? doesFolderExist)
        {
            base.setNodeText(string.IsNullOrEmpty(m_sCustomizableName) ? sText : m_sCustomizableName, doesFolderExist);
        }

        protected override void copyOwnMembers(ref object clone)
        {
            base.copyOwnMembers(ref clone);
            ((SpecialPhysFolderNode)clone).m_sCustomizableName = m_sCustomizableName;
        }
    }
}
