using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Worklist.FolderManagement
{
    /// <summary>The names of files that lie in one folder (an entry of FilesByFolderCollection).</summary>
    internal class FilesByFolder
    {
        private readonly List<string> m_files = new List<string>();

        internal FilesByFolder(string sFolderSpec)
        {
            FolderSpec = sFolderSpec;
        }

        /// <summary>The folder, lower case with a trailing backslash.</summary>
        internal string FolderSpec { get; }

        internal void Add(string sFileName)
        {
            if (!m_files.Contains(sFileName))
            {
                m_files.Add(sFileName);
            }
        }

        internal string[] FilesAsArray => m_files.ToArray();
    }
}
