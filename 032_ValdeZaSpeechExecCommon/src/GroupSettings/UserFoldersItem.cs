/*
 * Holds finished and archive folder paths plus an array of SystemVariable values, all as plain
 * settable properties without checks.
 */
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    public class UserFoldersItem
    {
        public string FinishedFolderPath { get; set; }
        public string ArchiveFolderPath { get; set; }
        public SystemVariable[] FolderVariables { get; set; }
    }
}
