using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.IDs {
    /// <summary>
    /// Represents special Speech Exec folder type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
        public class FolderType {
        /// <summary>
        /// Resource keys are this prefix plus the code, e.g. "FOLDER_TEXT_ASUS" for
        /// AUTH_SUSPENDED_FOLDER.
        /// </summary>
        const string RESID_PREFIX = "FOLDER_TEXT_";
        /// <summary>
        /// Authorization suspended folder.
        /// </summary>
        public static readonly FolderType AUTH_SUSPENDED_FOLDER = new FolderType(AUTH_SUSPENDED_FOLDER_ID);
        /// <summary>
        /// Authorization finished folder.
        /// </summary>
        public static readonly FolderType AUTH_FINISH_FOLDER = new FolderType(AUTH_FINISH_FOLDER_ID);
        /// <summary>
        /// Authorization archived folder.
        /// </summary>
        public static readonly FolderType AUTH_ARCHIVE_FOLDER = new FolderType(AUTH_ARCHIVE_FOLDER_ID);
        /// <summary>
        /// Transcription pending folder.
        /// </summary>
        public static readonly FolderType TRAN_PENDING_FOLDER = new FolderType(TRAN_PENDING_FOLDER_ID);
        /// <summary>
        /// Transcription archived folder.
        /// </summary>
        public static readonly FolderType TRAN_ARCHIVE_FOLDER = new FolderType(TRAN_ARCHIVE_FOLDER_ID);
        /// <summary>
        /// Transcription suspended folder.
        /// </summary>
        public static readonly FolderType TRAN_SUSPENDED_FOLDER = new FolderType(TRAN_SUSPENDED_FOLDER_ID);
        /// <summary>
        /// Generic folder type.
        /// </summary>
        public static readonly FolderType GENERIC_FOLDER = new FolderType(GENERIC_FOLDER_ID);
        /// <summary>
        /// Sent folder type.
        /// </summary>
        public static readonly FolderType SENT_FOLDER = new FolderType(SENT_FOLDER_ID);
        /// <summary>
        /// Local Worklist work folder.
        /// </summary>
        public static readonly FolderType LOCAL_WORK_FOLDER = new FolderType(LOCAL_WORK_FOLDER_ID);
        /// <summary>
        /// Virtual folder.
        /// </summary>
        public static readonly FolderType VIRTUAL_FOLDER = new FolderType(VIRTUAL_FOLDER_ID);
        /// <summary>
        /// Outbox folder.
        /// </summary>
        public static readonly FolderType OUTBOX_FOLDER = new FolderType(OUTBOX_FOLDER_ID);
        /// <summary>
        /// Inbox folder.
        /// </summary>
        public static readonly FolderType INBOX_FOLDER = new FolderType(INBOX_FOLDER_ID);
        /// <summary>
        /// Pure Physician folder.
        /// </summary>
        public static readonly FolderType PUREPHYS_FOLDER = new FolderType(PUREPHYS_FOLDER_ID);
        /// <summary>
        /// Temp (undeletable) folder.
        /// </summary>
        public static readonly FolderType TEMP_FOLDER = new FolderType(TEMP_FOLDER_ID);
        /// <summary>
        /// Backup folder.
        /// </summary>
        public static readonly FolderType BACKUP_FOLDER = new FolderType(BACKUP_FOLDER_ID);
        /// <summary>
        /// Dictation Pool Manager folder.
        /// </summary>
        public static readonly FolderType DPM_FOLDER = new FolderType( DPM_FOLDER_ID );
        /// <summary>
        /// Waiting list folder.
        /// </summary>
        public static readonly FolderType WAITING_LIST_FOLDER = new FolderType( WAITING_LIST_FOLDER_ID );
        /// <summary>
        /// Transcribe finished folder.
        /// </summary>
        public static readonly FolderType TRANSCRIBE_FINISHED_FOLDER = new FolderType(TRANSCRIBE_FINISHED_FOLDER_ID);

        /// <summary>
        /// These codes drive equality, hashing, lookup and resource keys; changing one changes all
        /// four.
        /// </summary>
        public const string AUTH_SUSPENDED_FOLDER_ID = "ASUS";
        public const string AUTH_FINISH_FOLDER_ID = "AFIN";
        public const string AUTH_ARCHIVE_FOLDER_ID = "AARC";
        public const string TRAN_PENDING_FOLDER_ID = "TPEN";
        public const string TRAN_ARCHIVE_FOLDER_ID = "TARC";
        public const string TRAN_SUSPENDED_FOLDER_ID = "TSUS";
        public const string GENERIC_FOLDER_ID = "GENE";
        public const string SENT_FOLDER_ID = "SENT";
        public const string LOCAL_WORK_FOLDER_ID = "WORK";
        public const string VIRTUAL_FOLDER_ID = "VIRT";
        public const string OUTBOX_FOLDER_ID = "OUT";
        public const string INBOX_FOLDER_ID = "INB";
        public const string PUREPHYS_FOLDER_ID = "PHYS";
        public const string TEMP_FOLDER_ID = "TEMP";
        public const string BACKUP_FOLDER_ID = "BCKP";
        public const string DPM_FOLDER_ID = "DPM";
        public const string WAITING_LIST_FOLDER_ID = "WAIT";
        public const string TRANSCRIBE_FINISHED_FOLDER_ID = "TRFIN";

        /// <summary>
        /// Folder type identifier.
        /// </summary>
        public readonly string ID;

        /// <summary>
        /// Static fields initialize in textual order, so this array must stay below the instances
        /// it lists, or it would hold nulls. PUREPHYS_FOLDER and WAITING_LIST_FOLDER are absent, so
        /// lookups treat their codes as unknown.
        /// </summary>
        static FolderType[] m_arrAllFolderTypes = new FolderType[]{AUTH_SUSPENDED_FOLDER, AUTH_FINISH_FOLDER, AUTH_ARCHIVE_FOLDER,
            TRAN_PENDING_FOLDER, TRAN_ARCHIVE_FOLDER, TRAN_SUSPENDED_FOLDER, TRANSCRIBE_FINISHED_FOLDER, GENERIC_FOLDER,
            SENT_FOLDER, LOCAL_WORK_FOLDER, VIRTUAL_FOLDER, OUTBOX_FOLDER, INBOX_FOLDER, TEMP_FOLDER,
            BACKUP_FOLDER, DPM_FOLDER};

        static FolderType[] m_arrAuthorCreatableFolderTypes = new FolderType[]{GENERIC_FOLDER};
        static FolderType[] m_arrAuthorAdminCreatableFolderTypes = new FolderType[]{GENERIC_FOLDER, AUTH_FINISH_FOLDER, AUTH_SUSPENDED_FOLDER,
            BACKUP_FOLDER, AUTH_ARCHIVE_FOLDER}; 
        static FolderType[] m_arrTranscriptionstCreatableFolderTypes = new FolderType[]{GENERIC_FOLDER, TRAN_PENDING_FOLDER};
        static FolderType[] m_arrTranscriptionstAdminCreatableFolderTypes = new FolderType[]{GENERIC_FOLDER, TRAN_PENDING_FOLDER, TRAN_SUSPENDED_FOLDER, TRAN_ARCHIVE_FOLDER};
        /// <summary>
        /// GENERIC_FOLDER and TRAN_PENDING_FOLDER are the listed kinds that may exist more than
        /// once.
        /// </summary>
        static FolderType[] m_arrOnlyOneAllowedFolderTypes = new FolderType[]{AUTH_SUSPENDED_FOLDER, AUTH_FINISH_FOLDER, AUTH_ARCHIVE_FOLDER, 
            TRAN_ARCHIVE_FOLDER, TRAN_SUSPENDED_FOLDER, TRANSCRIBE_FINISHED_FOLDER, SENT_FOLDER, LOCAL_WORK_FOLDER,  VIRTUAL_FOLDER, OUTBOX_FOLDER,
            INBOX_FOLDER, TEMP_FOLDER, BACKUP_FOLDER, DPM_FOLDER};

        /// <summary>
        /// Returns true if there are some predefined FolderType members having given <c>ID</c> property.
        /// </summary>
        /// <param name="s"></param>
        /// <returns>True if any predefined <c>FolderType</c> has given value of <c>ID</c> property.</returns>
        public static bool isSupportedFolderType(string s) 
        {
            foreach (FolderType ft in m_arrAllFolderTypes) 
            {
                // Linear scan of the shared list; a null argument simply finds no match.
                if (ft.ID == s) 
                    return true;
            }
            return false;
        }

        public static FolderType getFolderTypeByID(string s)
        {
            foreach (FolderType ft in m_arrAllFolderTypes)
            {
                if (ft.ID == s)
                    return ft;
            }
            // Unknown, unlisted or null codes give null, so callers must check before
            // dereferencing.
            return null;
        }
        /// <summary>
        /// Cast operator. Converts from <typeparamref name="FolderType"/> to string.
        /// </summary>
        public static explicit operator string(FolderType a) { return a.ID; }
        /// <summary>
        /// Checks if FolderTypes are equeal. FolderTypes are checked by their IDs.
        /// </summary>
        public static bool operator == (FolderType a, FolderType b) {
            // Casting to object avoids calling this operator again recursively; two nulls are
            // equal.
            if (((object)a) == null && ((object)b) == null) 
                return true;
            if( ((object)a)==null ||((object)b)==null)
                return false;
            // Requires a non-null ID on both sides; instances compare by code, not by reference.
            return a.ID.CompareTo(b.ID)==0; 
        }
        /// <summary>
        /// Checks if FolderTypes are unequeal. FolderTypes are checked by their IDs.
        /// </summary>
        public static bool operator != (FolderType a, FolderType b) { return !(a==b); }
        /// <summary>
        /// A non-FolderType argument becomes null through "as", so the result is false.
        /// </summary>
        public override bool Equals(object obj) { return (this == (obj as FolderType)); }
        /// <summary>
        /// Hash follows ID so that kinds equal by code hash alike.
        /// </summary>
        public override int GetHashCode() { return ID.GetHashCode(); }

        #region Internal - should not be used outside
        /// <summary>
        /// Internal so that only this assembly can add kinds beyond the predefined ones.
        /// </summary>
        internal FolderType(string sFolderType) { ID = sFolderType; }
        protected string m_sLocalizedText;
        /// <summary>
        /// Gets associated localized text corresponding to folder type id.
        /// </summary>
        /// <param name="sFolderTypeID"></param>
        /// <returns></returns>
        public static string getLocalizedText(string sFolderTypeID) {
            // ResourceManager.GetString returns null when no resource has this key, so Text can be
            // null.
            return CommonStrings.ResourceManager.GetString(RESID_PREFIX + sFolderTypeID);
        }
        #endregion


        #region EnumeratingÙ
        /// <summary>
        /// Gets list of all predefined FolderTypes.
        /// </summary>
        public static FolderType[] AllFolderTypes { get { return (FolderType[])(m_arrAllFolderTypes.Clone()) ; } }
        /// <summary>
        /// Gets list of all DictationFolderTypes, that can be created (as in authors block)
        /// </summary>
        public static FolderType[] AuthorCreatableFolderTypes { get { return (FolderType[])(m_arrAuthorCreatableFolderTypes.Clone()) ; } }
        /// <summary>
        /// Gets list of all DictationFolderTypes, that can be created (as in administrating author block)
        /// </summary>
        public static FolderType[] AuthorAdminCreatableFolderTypes { get { return (FolderType[])(m_arrAuthorAdminCreatableFolderTypes.Clone()) ; } }
        /// <summary>
        /// Gets list of all DictationFolderTypes, that can be created (as in transcriptionist block)
        /// </summary>
        public static FolderType[] TranscriptionstCreatableFolderTypes { get { return (FolderType[])(m_arrTranscriptionstCreatableFolderTypes.Clone()) ; } }
        /// <summary>
        /// Gets list of all DictationFolderTypes, that can be created (as in administrating transcriptionist block)
        /// </summary>
        public static FolderType[] TranscriptionstAdminCreatableFolderTypes { get { return (FolderType[])(m_arrTranscriptionstAdminCreatableFolderTypes.Clone()) ; } }

        public static bool isOnlyOneAllowedFolderType(string s)
        {
            foreach( FolderType ft in m_arrOnlyOneAllowedFolderTypes)
            {
                if( ft.ID == s ) 
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determines FolderTypes which are hidden in the dictation application.
        /// </summary>
        /// <returns>Array holding AUTH_SUSPENDED_FOLDER.</returns>
        public static FolderType[] getDictateHiddenFolderTypes() { return new FolderType[]{AUTH_SUSPENDED_FOLDER}; }
        /// <summary>
        /// Each call builds a new array, so callers may change it without affecting later calls.
        /// </summary>
        public static FolderType[] getTranscribeHiddenFolderTypes() { return new FolderType[]{OUTBOX_FOLDER,  VIRTUAL_FOLDER, TRAN_ARCHIVE_FOLDER, TRAN_SUSPENDED_FOLDER, DPM_FOLDER, BACKUP_FOLDER}; }
        public static FolderType[] getProTranscribeHiddenFolderTypes() { return new FolderType[] { TRANSCRIBE_FINISHED_FOLDER }; }
        public static FolderType[] getRoleAndWorkingStyleDependentCreatableFolderTypes(WorklistAppType appType, enWorklistUserRoleEnum role, bool adminMode) {
            // The transcription application offers no creatable kinds, whatever the role or admin
            // mode.
            if(appType==WorklistAppType.TRANSCRIBE)
                return new FolderType[0]; // B1018134-9923383
            if (adminMode) {
                switch( role ) {
                    case enWorklistUserRoleEnum.Author:
                        return FolderType.AuthorAdminCreatableFolderTypes;
                    case enWorklistUserRoleEnum.Transcriptionist:
                        return FolderType.TranscriptionstAdminCreatableFolderTypes;
                }
            } else {
                switch( role ) {
                    case enWorklistUserRoleEnum.Author:
                        return FolderType.AuthorCreatableFolderTypes;
                    case enWorklistUserRoleEnum.Transcriptionist:
                        return FolderType.TranscriptionstCreatableFolderTypes;
                }
            }
            // Roles other than Author and Transcriptionst get an empty array, never null.
            return new FolderType[0];
        }
        #endregion

        public string Text { get { return getLocalizedText(ID); } }
    }
    /// <summary>
    /// Unique configuration setting.
    /// </summary>
    public class SettingID {
        protected string m_sID;
        public string ID { get { return m_sID; } }
        /// <summary>
        /// Lets string literals stand where a SettingID is expected; each conversion makes a new
        /// instance, and equality goes by ID.
        /// </summary>
        public static implicit operator SettingID(string s) { return new SettingID(s); }
        public static bool operator ==(SettingID a, SettingID b) {
            // Casting to object keeps null checks from calling this operator again.
            if (((object)a) == null && ((object)b) == null) 
                return true;
            if( ((object)a)==null ||((object)b)==null)
                return false;
            // m_sID must be non-null here and in GetHashCode, otherwise these throw
            // NullReferenceException.
            return a.m_sID.CompareTo(b.m_sID)==0; 
        }
        public static bool operator !=(SettingID a, SettingID b) {return !(a==b);}
        /// <summary>
        /// Arguments that are not SettingID become null and compare unequal to this instance.
        /// </summary>
        public override bool Equals(object obj) { return (this == (obj as SettingID)); }
        public override int GetHashCode() { return m_sID.GetHashCode(); }
        public SettingID(string sSettingID) {m_sID = sSettingID;}
    }
}
