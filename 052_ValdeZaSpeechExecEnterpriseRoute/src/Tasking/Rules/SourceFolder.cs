/*
 * A folder path and a flag for including subfolders, forming one source of a Rule. Both values are
 * settable, and Clone copies them.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules
{
    /// <summary>
    /// Defines a SourceFolder which is part of a Rule
    /// </summary>
    [Serializable]
    public class SourceFolder
    {
        private string m_folderPath;
        private bool m_includeSubfolders;

        public SourceFolder(string folderPath, bool includeSubFolders)
        {
            Trace.LogEnter("SourceFolder", "SourceFolder", "{0}, {1}", folderPath, includeSubFolders);
            m_folderPath = folderPath;
            m_includeSubfolders = includeSubFolders;
        }

        public SourceFolder Clone()
        {
            Trace.LogEnter("SourceFolder", "Clone");
            return new SourceFolder(m_folderPath, m_includeSubfolders);
        }

        public string FolderPath
        {
            get { return m_folderPath; }
            // Rule keys a folder by this path when it is added. Changing the path afterwards
            // leaves the stored key unchanged, and RemoveSourceFolder then looks up the new path.
            set { m_folderPath = value; }
        }

        public bool IncludeSubfolders
        {
            get { return m_includeSubfolders; }
            set { m_includeSubfolders = value; }
        }
    }
}
