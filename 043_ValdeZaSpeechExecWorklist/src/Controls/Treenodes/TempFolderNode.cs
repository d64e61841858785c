using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>The user's temporary folder, a root folder whose path only the settings change.</summary>
    internal class TempFolderNode : SpecialPhysFolderNode
    {
        public TempFolderNode(string sKey, string sPath)
            : base(sKey, sPath, FolderType.TEMP_FOLDER)
        {
            Trace.LogEnter("TempFolderNode", "TempFolderNode", "{0}, {1}", sKey, sPath);
            FolderPathModifiableByUser = false;
        }
    }
}
