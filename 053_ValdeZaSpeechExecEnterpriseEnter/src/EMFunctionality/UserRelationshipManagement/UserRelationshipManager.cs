namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.IO;
    using System.Linq;
    using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
    using ValdeZa.SpeechExec.Shared;

    /// <summary>
    /// The author / transcriptionist relationships of the SEE root (SystemConfiguration\UserRelationships): which
    /// transcriptionist or transcriptionist group gets which folder of an author. Links made or removed in this session
    /// are kept as pending folders of the transcriptionists (author, folder type, folder ID, path), which the System
    /// Management Center writes into their settings when it saves.
    /// </summary>
    internal class UserRelationshipManager
    {
        private static readonly UserRelationshipManager _instance = new UserRelationshipManager();

        private DSUSERREL _relations = new DSUSERREL();
        private string _file;

        private UserRelationshipManager()
        {
            this.TransPendingFoldersToCreate = new Dictionary<string, List<StringCollection>>(StringComparer.OrdinalIgnoreCase);
            this.TransPendingFoldersToDelete = new Dictionary<string, List<StringCollection>>(StringComparer.OrdinalIgnoreCase);
        }

        internal static UserRelationshipManager I
        {
            get { return _instance; }
        }

        /// <summary>
        /// Per transcriptionist, the folders to create: author, folder type, folder ID, path.
        /// </summary>
        internal Dictionary<string, List<StringCollection>> TransPendingFoldersToCreate { get; private set; }

        /// <summary>
        /// Per transcriptionist, the folders to delete: author, folder type, folder ID.
        /// </summary>
        internal Dictionary<string, List<StringCollection>> TransPendingFoldersToDelete { get; private set; }

        internal static RelationshipFolderType GetRelationshipFolderTypeFromString(string folderType)
        {
            return (RelationshipFolderType)Enum.Parse(typeof(RelationshipFolderType), (folderType ?? string.Empty).Trim(), true);
        }

        internal static RelationshipParticipantType GetRelationshipParticipantTypeFromString(string participantType)
        {
            return (RelationshipParticipantType)Enum.Parse(typeof(RelationshipParticipantType), (participantType ?? string.Empty).Trim(), true);
        }

        /// <summary>
        /// Reads the relationships of a SEE root (none when it has no relationship file) and forgets the pending
        /// folders.
        /// </summary>
        internal void Initialize(string relationshipFile)
        {
            Trace.LogEnter("UserRelationshipManager", "Initialize", "{0}", relationshipFile);
            this._file = relationshipFile;
            this._relations = new DSUSERREL();
            if (File.Exists(relationshipFile))
            {
                this._relations.ReadXml(relationshipFile);
            }

            this._relations.AcceptChanges();
            this.TransPendingFoldersToCreate.Clear();
            this.TransPendingFoldersToDelete.Clear();
        }

        /// <summary>
        /// Writes the relationships to their file.
        /// </summary>
        internal void Save()
        {
            Trace.LogEnter("UserRelationshipManager", "Save");
            this._relations.AcceptChanges();
            this._relations.WriteXml(this._file);
            this.TransPendingFoldersToCreate.Clear();
            this.TransPendingFoldersToDelete.Clear();
        }

        /// <summary>
        /// The relationships in which the named user or group takes part in the given role.
        /// </summary>
        internal DSUSERREL.USERRELRow[] GetRelations(string name, RelationshipParticipantType participantType, enWorklistUserRoleEnum role)
        {
            return this._relations.GetRelations(name, participantType, role);
        }

        internal DSUSERREL.USERRELRow[] GetRelations(string name, RelationshipParticipantType participantType, enWorklistUserRoleEnum role, RelationshipFolderType folderType)
        {
            return this.GetRelations(name, participantType, role).Where(x => IsFolderType(x, folderType)).ToArray();
        }

        /// <summary>
        /// The relationships of a user or group, sorted by the other side's name and then by folder type.
        /// </summary>
        internal DSUSERREL.USERRELRow[] GetRelations(string name, RelationshipParticipantType participantType, enWorklistUserRoleEnum role,
            SortMode otherNameSort, SortMode folderTypeSort)
        {
            Func<DSUSERREL.USERRELRow, string> other = x => role == enWorklistUserRoleEnum.Author ? x.USERREL_TRAN_NAME : x.USERREL_AUTH_NAME;
            IEnumerable<DSUSERREL.USERRELRow> rows = this.GetRelations(name, participantType, role);
            IOrderedEnumerable<DSUSERREL.USERRELRow> sorted = otherNameSort == SortMode.DESC
                ? rows.OrderByDescending(other, StringComparer.OrdinalIgnoreCase)
                : rows.OrderBy(x => otherNameSort == SortMode.NO_SORT ? string.Empty : other(x), StringComparer.OrdinalIgnoreCase);
            sorted = folderTypeSort == SortMode.DESC ? sorted.ThenByDescending(x => x.USERREL_FOLDERTYPE)
                : sorted.ThenBy(x => folderTypeSort == SortMode.NO_SORT ? string.Empty : x.USERREL_FOLDERTYPE);
            return sorted.ToArray();
        }

        /// <summary>
        /// The links of one folder type of an author.
        /// </summary>
        internal DSUSERREL.USERRELRow[] GetAuthorRelations(string authorName, RelationshipParticipantType authorType, RelationshipFolderType folderType)
        {
            return this.GetRelations(authorName, authorType, enWorklistUserRoleEnum.Author, folderType);
        }

        internal bool IsExistingRelationship(RelationshipFolderType folderType, RelationshipParticipantType authorType, string authorName,
            RelationshipParticipantType transType, string transName)
        {
            return this.FindLink(folderType, authorType, authorName, transType, transName) != null;
        }

        /// <summary>
        /// Links a folder of an author to a transcriptionist (or group) unless they are linked; a transcriptionist gets
        /// a pending folder for it.
        /// </summary>
        internal void CreateLink(RelationshipFolderType folderType, RelationshipParticipantType authorType, string authorName,
            RelationshipParticipantType transType, string transName, string transPath, string folderId)
        {
            Trace.LogEnter("UserRelationshipManager", "CreateLink", "{0}, {1}, {2}", folderType, authorName, transName);
            if (string.IsNullOrEmpty(authorName) || string.IsNullOrEmpty(transName) || this.IsExistingRelationship(folderType, authorType, authorName, transType, transName))
            {
                return;
            }

            DSUSERREL.USERRELRow row = this._relations.USERREL.NewUSERRELRow();
            row.USERREL_AUTH_NAME = authorName;
            row.USERREL_AUTH_TYPE = authorType.ToString();
            row.USERREL_TRAN_NAME = transName;
            row.USERREL_TRAN_TYPE = transType.ToString();
            row.USERREL_FOLDERTYPE = folderType.ToString();
            row.USERREL_FOLDER_ID = folderId ?? string.Empty;
            row.USERREL_TRAN_PATH = transPath ?? string.Empty;
            this._relations.USERREL.AddUSERRELRow(row);

            if (transType == RelationshipParticipantType.USER && !string.IsNullOrEmpty(folderId))
            {
                Pending(this.TransPendingFoldersToCreate, transName).Add(new StringCollection { authorName, folderType.ToString(), folderId, transPath ?? string.Empty });
            }
        }

        /// <summary>
        /// Removes the link of a folder of an author to a transcriptionist (or group); the transcriptionist's folder is
        /// deleted at saving, or not created when it was linked in this session.
        /// </summary>
        internal void DeleteLink(RelationshipFolderType folderType, RelationshipParticipantType authorType, string authorName,
            RelationshipParticipantType transType, string transName)
        {
            Trace.LogEnter("UserRelationshipManager", "DeleteLink", "{0}, {1}, {2}", folderType, authorName, transName);
            DSUSERREL.USERRELRow row = this.FindLink(folderType, authorType, authorName, transType, transName);
            if (row == null)
            {
                return;
            }

            if (transType == RelationshipParticipantType.USER)
            {
                List<StringCollection> created;
                int removed = this.TransPendingFoldersToCreate.TryGetValue(transName, out created)
                    ? created.RemoveAll(x => string.Equals(x[2], row.USERREL_FOLDER_ID, StringComparison.OrdinalIgnoreCase))
                    : 0;
                if (removed == 0 && !string.IsNullOrEmpty(row.USERREL_FOLDER_ID))
                {
                    Pending(this.TransPendingFoldersToDelete, transName).Add(new StringCollection { authorName, folderType.ToString(), row.USERREL_FOLDER_ID });
                }
            }

            row.Delete();
            this._relations.USERREL.AcceptChanges();
        }

        /// <summary>
        /// Removes every link in which the named user or group takes part in the given role; the number removed.
        /// </summary>
        internal int DeleteAllLinksOfParticipant(enWorklistUserRoleEnum role, RelationshipParticipantType participantType, string name)
        {
            Trace.LogEnter("UserRelationshipManager", "DeleteAllLinksOfParticipant", "{0}, {1}", role, name);
            DSUSERREL.USERRELRow[] rows = this.GetRelations(name, participantType, role);
            foreach (DSUSERREL.USERRELRow row in rows)
            {
                this.DeleteLink(GetRelationshipFolderTypeFromString(row.USERREL_FOLDERTYPE), GetRelationshipParticipantTypeFromString(row.USERREL_AUTH_TYPE),
                    row.USERREL_AUTH_NAME, GetRelationshipParticipantTypeFromString(row.USERREL_TRAN_TYPE), row.USERREL_TRAN_NAME);
            }

            return rows.Length;
        }

        /// <summary>
        /// How many of the given authors have the folder type linked to the transcriptionist (or group): none, one
        /// (all of them) or several (some of them).
        /// </summary>
        internal Cardinality GetCardinalityOfTransRelations(string transName, RelationshipParticipantType transType, IEnumerable<string> authorNames,
            RelationshipFolderType folderType)
        {
            List<string> authors = (authorNames ?? new string[0]).Where(x => !string.IsNullOrEmpty(x)).ToList();
            int linked = authors.Count(x => this.IsExistingRelationship(folderType, RelationshipParticipantType.USER, x, transType, transName));
            return linked == 0 ? Cardinality.ZERO : linked == authors.Count ? Cardinality.ONE : Cardinality.SEVERAL;
        }

        /// <summary>
        /// Of the given folder types, those the transcriptionist (or group) has links of.
        /// </summary>
        internal List<RelationshipFolderType> GetRelationshipFolderTypes(RelationshipParticipantType transType, string transName, IEnumerable<RelationshipFolderType> folderTypes)
        {
            DSUSERREL.USERRELRow[] rows = this.GetRelations(transName, transType, enWorklistUserRoleEnum.Transcriptionist);
            return folderTypes.Where(x => rows.Any(r => IsFolderType(r, x))).ToList();
        }

        /// <summary>
        /// The number of authors' folders of a type linked to the transcriptionist (or group).
        /// </summary>
        internal int GetNumberOfTransRelations(string transName, RelationshipParticipantType transType, RelationshipFolderType folderType)
        {
            return this.GetRelations(transName, transType, enWorklistUserRoleEnum.Transcriptionist, folderType).Length;
        }

        /// <summary>
        /// Per folder type, the transcriptionists (not groups) linked to it.
        /// </summary>
        internal Dictionary<RelationshipFolderType, List<string>> GetLinkedTranscriptionistNamesByFolderTypes()
        {
            var result = new Dictionary<RelationshipFolderType, List<string>>();
            foreach (RelationshipFolderType folderType in Enum.GetValues(typeof(RelationshipFolderType)))
            {
                result[folderType] = this._relations.USERREL
                    .Where(x => x.RowState != DataRowState.Deleted && IsFolderType(x, folderType) && IsType(x.USERREL_TRAN_TYPE, RelationshipParticipantType.USER))
                    .Select(x => x.USERREL_TRAN_NAME).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            }

            return result;
        }

        /// <summary>
        /// True when the transcriptionist got the folder of the author linked in this session (it is pending).
        /// </summary>
        internal bool TranscriptionistLinkedInCurrentSession(string transName, string authorName, string folderType)
        {
            List<StringCollection> created;
            return this.TransPendingFoldersToCreate.TryGetValue(transName ?? string.Empty, out created)
                && created.Any(x => string.Equals(x[0], authorName, StringComparison.OrdinalIgnoreCase) && string.Equals(x[1], folderType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// An author's folder moved: the links of that folder type point at the new path.
        /// </summary>
        internal void OnAuthorFolderPathChanged(string authorName, RelationshipFolderType folderType, string newPath)
        {
            Trace.LogEnter("UserRelationshipManager", "OnAuthorFolderPathChanged", "{0}, {1}, {2}", authorName, folderType, newPath);
            foreach (DSUSERREL.USERRELRow row in this.GetRelations(authorName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Author, folderType))
            {
                row.USERREL_TRAN_PATH = newPath ?? string.Empty;
            }
        }

        /// <summary>
        /// A group was renamed: its links carry the new name.
        /// </summary>
        internal void RenameGroup(string oldName, string newName)
        {
            foreach (DSUSERREL.USERRELRow row in this._relations.USERREL.Where(x => x.RowState != DataRowState.Deleted))
            {
                if (IsType(row.USERREL_AUTH_TYPE, RelationshipParticipantType.GROUP) && string.Equals(row.USERREL_AUTH_NAME.Trim(), oldName, StringComparison.OrdinalIgnoreCase))
                {
                    row.USERREL_AUTH_NAME = newName;
                }

                if (IsType(row.USERREL_TRAN_TYPE, RelationshipParticipantType.GROUP) && string.Equals(row.USERREL_TRAN_NAME.Trim(), oldName, StringComparison.OrdinalIgnoreCase))
                {
                    row.USERREL_TRAN_NAME = newName;
                }
            }
        }

        private static List<StringCollection> Pending(Dictionary<string, List<StringCollection>> pending, string transName)
        {
            List<StringCollection> folders;
            if (!pending.TryGetValue(transName, out folders))
            {
                pending[transName] = folders = new List<StringCollection>();
            }

            return folders;
        }

        private static bool IsFolderType(DSUSERREL.USERRELRow row, RelationshipFolderType folderType)
        {
            return string.Equals((row.USERREL_FOLDERTYPE ?? string.Empty).Trim(), folderType.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsType(string value, RelationshipParticipantType type)
        {
            return string.Equals((value ?? string.Empty).Trim(), type.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        private DSUSERREL.USERRELRow FindLink(RelationshipFolderType folderType, RelationshipParticipantType authorType, string authorName,
            RelationshipParticipantType transType, string transName)
        {
            return this.GetRelations(authorName, authorType, enWorklistUserRoleEnum.Author, folderType)
                .FirstOrDefault(x => IsType(x.USERREL_TRAN_TYPE, transType) && string.Equals(x.USERREL_TRAN_NAME.Trim(), (transName ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }
}
