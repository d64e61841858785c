/*
 * Holds one author's relation to a transcriptionist folder, with the folder type parsed from text
 * at construction.
 */
using System;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Datasets
{
    public class RelationProperties
    {
        #region Constructors
        public RelationProperties(string authorName, string folderType, string folderPath)
        {
            AuthorName = authorName;
            TranscriptionistFolderPath = folderPath;
            // Trims, then parses case-sensitively. For example, " Shared " parses to the member
            // named Shared if one exists. An unknown name throws ArgumentException, and a null
            // folderType throws at Trim.
            RelationshipFolderType = (RelationshipFolderType)Enum.Parse(typeof(RelationshipFolderType), folderType.Trim());
        }
        #endregion

        #region Public Members
        public string AuthorName
        {
            get;
            private set;
        }

        public RelationshipFolderType RelationshipFolderType
        {
            get;
            private set;
        }

        /// <summary>
        /// The only publicly settable member; it is filled in after construction.
        /// </summary>
        public virtual string TranscriptionistFolderId
        {
            get;
            set;
        }

        public string TranscriptionistFolderPath
        {
            get;
            private set;
        }
        #endregion
    }
}
