using System.Data;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>The transcriptionist's to-do folder: no folder of its own, it lists the dictations of the typist tray
    /// (the transcription pending folders).</summary>
    internal class VirtualFolderNode : PseudoFolderNode
    {
        public VirtualFolderNode(string sKey)
            : base(sKey, FolderType.VIRTUAL_FOLDER)
        {
            Trace.LogEnter("VirtualFolderNode", "VirtualFolderNode", "{0}", sKey);
            m_bRenamable = true;
        }

        internal override bool FolderContentsAvailable => true;

        internal override DataSet GetDictationList(bool? doesFolderExist)
        {
            return TypistTrayManager.I?.TypistTrayDictationsDS ?? FileListController.Instance.getEmptyDS();
        }
    }
}
