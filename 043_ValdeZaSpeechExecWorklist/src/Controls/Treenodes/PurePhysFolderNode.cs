using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>A subfolder shown below a root folder: a plain physical folder that may be renamed and deleted.</summary>
    internal class PurePhysFolderNode : PhysFolderNode
    {
        public PurePhysFolderNode()
            : base(FolderItem.createFolderKey())
        {
            setFolderType(FolderType.PUREPHYS_FOLDER);
            m_bRenamable = true;
            m_bDeletable = true;
        }
    }
}
