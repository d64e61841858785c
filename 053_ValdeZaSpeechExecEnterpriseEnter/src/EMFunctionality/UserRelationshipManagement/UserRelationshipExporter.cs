/*
 * Exports author–transcriptionist relationships as a separator-delimited text file built up in a
 * StringBuilder. ExportRelationships creates the target directory, truncates the file as a write
 * test, builds the whole text in _sb, and then writes it in one call. The text has two sections
 * separated by a row of seven empty cells. The first lists authors per group with their folder
 * relationships and linked transcriptionists, and the second lists transcriptionists per group
 * with their related authors. Every cell gets a trailing separator, and every row ends with one
 * more separator before the newline.
 */
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Shared;
using System;
using System.Data;
using System.IO;
using System.Text;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement
{
    /// <summary>
    /// Holds the separator and target path for one export; rows accumulate in _sb, which nothing in
    /// the class resets.
    /// </summary>
    class UserRelationshipExporter
    {
        /// <summary>
        /// Column titles of the author section header, in the order its rows fill them: group,
        /// author, short folder type, folder path, transcriptionist, linking group.
        /// </summary>
        private const string TextAuthorsGroup = "AUTHORS_GROUP:";
        private const string TextAuthors = "AUTHORS:";
        private const string TextFolder = "FOLDER:";
        private const string TextFolderSpec = "FOLDER SPEC:";
        private const string TextLinkedTrans = "LINKED TRANS:";
        private const string TextLinkedByGroup = "LINKED_BY_GROUP";

        /// <summary>
        /// Short folder-type labels written into the folder column of both sections, chosen by
        /// GetShortFolderTypeString.
        /// </summary>
        private const string TextConf = "Conf";
        private const string TextFinished = "Finished";
        private const string TextMyTrans = "My Trans";

        /// <summary>
        /// Titles of the transcriptionist section header, which is padded with empty titles so it
        /// spans the same eight columns as that section's rows.
        /// </summary>
        private const string TextTransGroup = "TRANS_GROUP:";
        private const string TextTrans = "TRANS:";
        private const string TextRelatedAuthors = "RELATED AUTHORS:";

        /// <summary>
        /// Exposed to callers; nothing in this class appends it to _filePath.
        /// </summary>
        internal const string CsvFileExtension = ".csv";

        /// <summary>
        /// Placed after every cell, including a row's last cell, so with ";" the cell "G" becomes
        /// "G;".
        /// </summary>
        private string _separator;
        private string _filePath;
        private StringBuilder _sb;

        internal UserRelationshipExporter(string separator, string filePath)
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(UserRelationshipExporter));
            _separator = separator;
            _filePath = filePath;

            _sb = new StringBuilder();
        }

        internal void ExportRelationships()
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(ExportRelationships));
            // The directory must exist before any StreamWriter is opened on _filePath.
            CreateContainingDirectoryIfNeeded();
            // Opens and truncates the file up front so an unwritable path throws before the group
            // and user queries run; if a later step throws, the file is left empty.
            CheckFileCreationPossibility();
            CreateFormattedCsvText();
            // The second open of the same path overwrites the empty file with the full text.
            WriteToFile(_sb.ToString());
        }

        private void CreateFormattedCsvText()
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(CreateFormattedCsvText));
            // add header
            AppendTexts(TextAuthorsGroup, TextAuthors, TextFolder, TextFolderSpec, TextLinkedTrans, TextLinkedByGroup);
            AppendLineEnd();

            // Groups without a member table are skipped.
            foreach (DSGROUPSETT.GROUPRow group in EMSystemManagementCenter.I.GroupManager.GetGroups(true, true, SortMode.ASC))
            {
                DSGROUPSETT.USERDataTable users = EMSystemManagementCenter.I.GetGroupMembers(group.GRP_ID);
                if (users == null)
                {
                    continue;
                }

                // The empty filter keeps every row; only the sort by user name ascending applies.
                DSGROUPSETT.USERRow[] sortedUsers = users.Select("", GroupManager.COLUMN_USER_NAME + " ASC") as DSGROUPSETT.USERRow[];
                // Cleared only once a row is actually written, so the group name lands on the
                // group's first written row even when earlier members are skipped.
                bool isFirstAuthorGroupLine = true;
                foreach (DSGROUPSETT.USERRow authorUser in sortedUsers)
                {
                    UserData authorUserData = EMSystemManagementCenter.I.GetUserData(authorUser.USR_NAME, true);
                    // Only users with the author role or both roles get author rows; users with no
                    // data are skipped.
                    if (authorUserData == null || (authorUserData.UserRole != enNewUserRole.AUTH && authorUserData.UserRole != enNewUserRole.BOTH))
                    {
                        continue;
                    }

                    bool isFirstUserLine = true;
                    // Fixed folder order per author: confidential, finished, then my
                    // transcriptionist; a folder type with no relations writes no rows.
                    RelationshipFolderType[] folderTypes = {
                        RelationshipFolderType.AUTHOR_CONFIDENTIAL,
                        RelationshipFolderType.AUTHOR_FINISHED,
                        RelationshipFolderType.AUTHOR_MY_TRANSCRIPTIONIST
                    };
                    foreach (RelationshipFolderType folderType in folderTypes)
                    {
                        DSUSERREL.USERRELRow[] userRels = UserRelationshipManager.I.GetAuthorRelations(authorUserData.UserName, RelationshipParticipantType.USER, folderType);
                        if (userRels == null || userRels.Length < 1)
                        {
                            continue;
                        }

                        // Group and author cells are filled only on the first row they apply to;
                        // later rows leave them empty with one separator so the columns stay
                        // aligned.
                        if (isFirstAuthorGroupLine)
                        {
                            AppendText(group.GRP_NAME);
                        }
                        else
                        {
                            AppendSeparatorChar(1);
                        }
                        isFirstAuthorGroupLine = false;

                        if (isFirstUserLine)
                        {
                            AppendText(authorUser.USR_NAME);
                        }
                        else
                        {
                            AppendSeparatorChar(1);
                        }
                        isFirstUserLine = false;

                        AppendText(GetShortFolderTypeString(folderType));
                        bool isFirstWriterLine = true;
                        foreach (var userRel in userRels)
                        {
                            if (userRel == null)
                            {
                                continue;
                            }

                            // The first relation continues the folder's row and fills the
                            // folder-spec cell from USERREL_TRAN_PATH; later relations start a new
                            // row with four empty cells (group, author, folder, folder spec).
                            if (isFirstWriterLine)
                            {
                                AppendText(userRel.USERREL_TRAN_PATH);
                            }
                            else
                            {
                                AppendSeparatorChar(4);
                            }
                            isFirstWriterLine = false;

                            // Finds the transcriptionist's group and checks whether this author is
                            // also related to that whole group for the same folder type; if so,
                            // the group name fills the last column.
                            GroupProperties linkedGroup = EMSystemManagementCenter.I.GroupManager.GetGroupPropertiesForUser(userRel.USERREL_TRAN_NAME);
                            bool isLinkedViaGroup = UserRelationshipManager.I.IsExistingRelationship(folderType, RelationshipParticipantType.USER, authorUser.USR_NAME, RelationshipParticipantType.GROUP, linkedGroup.Name);

                            // With ";", author A in group G and an unlinked Conf relation to T1
                            // with path P1 gives "G;A;Conf;P1;T1;;;"; a next relation to T2 linked
                            // through group TG gives ";;;;T2;TG;;".
                            AppendTexts(userRel.USERREL_TRAN_NAME, isLinkedViaGroup ? linkedGroup.Name : "");
                            AppendLineEnd();
                        }

                        // A row of seven empty cells closes each folder-type block.
                        AppendSeparatorChar(7, true);
                    }
                }
            }


            // This empty row sets the transcriptionist section apart from the author section.
            AppendSeparatorChar(7, true);
            AppendTexts(TextTransGroup, TextTrans, "", "", TextRelatedAuthors, "", TextFolder, TextFolderSpec);
            AppendLineEnd();

            // Stays true until the section's first data row, so no blank row comes before it.
            bool isFirstTransGroupLine = true;
            foreach (DSGROUPSETT.GROUPRow group in EMSystemManagementCenter.I.GroupManager.GetGroups(true, true, SortMode.ASC))
            {
                DSGROUPSETT.USERDataTable users = EMSystemManagementCenter.I.GetGroupMembers(group.GRP_ID);
                if (users == null)
                {
                    continue;
                }

                DSGROUPSETT.USERRow[] sortedUsers = users.Select("", GroupManager.COLUMN_USER_NAME + " ASC") as DSGROUPSETT.USERRow[];
                bool isFirstAuthorGroupLine = true;
                foreach (DSGROUPSETT.USERRow transcriptionistUser in sortedUsers)
                {
                    UserData transcriptionistUserData = EMSystemManagementCenter.I.GetUserData(transcriptionistUser.USR_NAME, true);
                    // Only users with the transcriptionist role or both roles are listed; users
                    // with no data are skipped.
                    if (transcriptionistUserData == null || !(transcriptionistUserData.UserRole == enNewUserRole.TRAN || transcriptionistUserData.UserRole == enNewUserRole.BOTH))
                    {
                        continue;
                    }

                    // Rows of one author are merged only when they come next to each other in this
                    // result.
                    var authorRels = UserRelationshipManager.I.GetRelations(transcriptionistUser.USR_NAME, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Transcriptionist, 
                        SortMode.ASC, SortMode.ASC);
                    if (authorRels == null || authorRels.Length < 1)
                    {
                        continue;
                    }

                    // Holds the previous row's author name; it starts empty for each
                    // transcriptionist, which also marks that transcriptionist's first row.
                    string lastTranscriptionist = "";
                    foreach (var authorRel in authorRels)
                    {
                        if (authorRel == null)
                        {
                            continue;
                        }

                        // A blank row comes before each change of author, including each new
                        // transcriptionist's first row, except for the section's first data row.
                        if (!isFirstTransGroupLine && authorRel.USERREL_AUTH_NAME != lastTranscriptionist)
                        {
                            AppendSeparatorChar(7, true);
                        }

                        if (isFirstAuthorGroupLine)
                        {
                            AppendText(group.GRP_NAME);
                        }
                        else
                        {
                            AppendSeparatorChar(1);
                        }

                        if (lastTranscriptionist == "")
                        {
                            AppendText(transcriptionistUser.USR_NAME);
                        }
                        else
                        {
                            AppendSeparatorChar(1);
                        }
                        // Two empty cells under the header's two blank titles.
                        AppendSeparatorChar(2);

                        // The author name is written only when it differs from the previous row's
                        // author.
                        if (authorRel.USERREL_AUTH_NAME != lastTranscriptionist)
                        {
                            AppendText(authorRel.USERREL_AUTH_NAME);
                        }
                        else
                        {
                            AppendSeparatorChar(1);
                        }
                        AppendSeparatorChar(1);
                        // With ";", transcriptionist T in group G with Conf (P1) and Finished (P2)
                        // relations to author A1 gives "G;T;;;A1;;Conf;P1;;" and then
                        // ";;;;;;Finished;P2;;".
                        AppendTexts(GetShortFolderTypeString(authorRel.USERREL_FOLDERTYPE), authorRel.USERREL_TRAN_PATH);
                        AppendLineEnd();

                        isFirstTransGroupLine = false;
                        isFirstAuthorGroupLine = false;
                        lastTranscriptionist = authorRel.USERREL_AUTH_NAME;
                    }
                }
            }
        }

        /// <summary>
        /// Any value other than confidential or finished, including the my-transcriptionist type,
        /// maps to "My Trans".
        /// </summary>
        private string GetShortFolderTypeString(RelationshipFolderType folderType) 
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(GetShortFolderTypeString));
            switch (folderType)
            {
                case RelationshipFolderType.AUTHOR_CONFIDENTIAL:
                    return TextConf;
                case RelationshipFolderType.AUTHOR_FINISHED:
                    return TextFinished;
                default:
                    return TextMyTrans;
            }
        }

        /// <summary>
        /// Applies the same mapping to a folder type given as a string, after converting it with
        /// UserRelationshipManager.GetRelationshipFolderTypeFromString.
        /// </summary>
        private string GetShortFolderTypeString(string longFolderTypeString)
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(GetShortFolderTypeString));
            RelationshipFolderType folderType = UserRelationshipManager.GetRelationshipFolderTypeFromString(longFolderTypeString);
            switch (folderType)
            {
                case RelationshipFolderType.AUTHOR_CONFIDENTIAL:
                    return TextConf;
                case RelationshipFolderType.AUTHOR_FINISHED:
                    return TextFinished;
                default:
                    return TextMyTrans;
            }
        }

        /// <summary>
        /// Appends each text as one cell; a null element becomes an empty cell, since concatenating
        /// null leaves only the separator, and a null array appends nothing.
        /// </summary>
        private void AppendTexts(params string[] texts) 
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(AppendTexts));
            if (_sb == null || texts == null)
            {
                return;
            }

            foreach (string text in texts)
            {
                _sb.Append(text + _separator);
            }
        }

        /// <summary>
        /// Unlike AppendTexts, this does not check _sb for null.
        /// </summary>
        private void AppendText(string text) 
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(AppendText));
            _sb.Append(text + _separator);
        }

        private void AppendSeparatorChar(int count) 
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(AppendSeparatorChar));
            AppendSeparatorChar(count, false);
        }

        /// <summary>
        /// Writes count empty cells and ends the row if asked; a count below one writes nothing,
        /// not even the newline.
        /// </summary>
        private void AppendSeparatorChar(int count, bool appendNewLineAtEnd)
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(AppendSeparatorChar));
            if (_sb == null || count < 1)
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                _sb.Append(_separator);
            }

            if (appendNewLineAtEnd)
            {
                _sb.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// Adds the extra trailing separator that every row carries before Environment.NewLine.
        /// </summary>
        private void AppendLineEnd()
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(AppendLineEnd));
            AppendSeparatorChar(1, true);
        }

        /// <summary>
        /// Derives the directory from _filePath with DirectoryHelper and creates it only when it is
        /// missing.
        /// </summary>
        private void CreateContainingDirectoryIfNeeded()
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(CreateContainingDirectoryIfNeeded));
            string directory = DirectoryHelper.getDirectory(_filePath);
            if (!DirectoryHelper.directoryExists(directory))
            {
                DirectoryHelper.createDirectory(directory);
            }
        }

        private void CheckFileCreationPossibility() 
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(CheckFileCreationPossibility));
            WriteToFile("");
        }

        private void WriteToFile(string text)
        {
            Trace.LogEnter(nameof(UserRelationshipExporter), nameof(WriteToFile));
            try
            {
                // StreamWriter(path) creates the file or overwrites any existing content, using
                // UTF-8 by default; the using block disposes it even when writing fails.
                using (var streamWriter = new StreamWriter(_filePath))
                {
                    streamWriter.Write(text);
                    streamWriter.Flush();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then passed on to the caller.
                Trace.LogError(ex);
                throw ex;
            }
        }
    }
}
