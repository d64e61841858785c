using System;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary> Folder item </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FolderItem : ICloneable
    {
        /// <summary> Name of the user&#39;s confidential folder file ID             </summary>
        public const string USER_CONFIDENTIAL_FOLDER_AUTHOR_ID = "conffoldidauth739562e92a7w23cy08";

        /// <summary> Name of the user&#39;s my transcriptionist folder file ID            </summary>
        public const string USER_MYTRANSCRIPTIONIST_FOLDER_AUTHOR_ID = "mytransfoldidauth4810rw3751no651";

        /// <summary>Name of the user author adaptation folder file ID</summary>
        public const string USER_ADAPTATION_FOLDER_AUTHOR_ID = "adaptationfoldidauth23zt5fzu3gpo";

        /// <summary>Name of the user transcriptionist adaptation folder file ID</summary>
        public const string USER_ADAPTATION_FOLDER_TRANS_ID = "adaptationfoldidtran8fgh4j75sh16";

        /// <summary> Name of the SpeechKit output folder file ID          </summary>
        public const string SPEECHKIT_OUTPUT_FOLDER_ID = "speechkitoutputfolderid";

        // Folder member variables
        private string m_sID;
        private FolderType m_folderType;
        private string m_sPath;
        private string m_sDisplayName;
        private bool m_bVisible;
        private bool m_bShowSubfoldersInTree;
        private bool m_bShowSubfolderContents;
        private bool m_bLockedByAdminForNewUser;
        private bool m_bLockedByAdminForExistingUser;
        private bool m_bLockedForCurrentUser;
        /// <summary>
        /// This is a fixed early default for items built without a timestamp. Because == also
        /// compares LastModified, two such items can only match if neither has been given a date.
        /// </summary>
        private DateTime m_dtLastModified = new DateTime(1900, 1, 1);
        private enFolderCreatedByAdmin m_bCreatedByAdmin;

        /// <summary> 
        /// 创建Folder的ID值，使用GUID
        /// </summary>
        /// <returns>string：Folder ID值</returns>
        public static string createFolderKey()
        {
            // The "N" format gives 32 lowercase hex digits with no hyphens or braces, so every new
            // folder key has the same fixed length.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary> constructor </summary>
        /// <param name="folderType">FolderType: 文件夹类型</param>
        /// <param name="sDisplayName">string: Folder display name</param>
        public FolderItem(FolderType folderType, string sDisplayName)
            : this(createFolderKey(), folderType, "", sDisplayName)
        {
        }

        /// <summary> constructor </summary>
        /// <param name="sPath">string：文件夹路径</param>
        /// <param name="sDisplayName">string: Folder display name</param>
        public FolderItem(string sID, FolderType folderType, string sPath, string sDisplayName)
        {
            m_sID = sID;
            m_folderType = folderType;
            // The path is assigned through the property rather than the field so the trimming in
            // the setter also applies during construction.
            this.Path = sPath;
            m_sDisplayName = sDisplayName;
        }

        /// <summary> constructor </summary>
        /// <param name="sPath">string：文件夹路径</param>
        /// <param name="sDisplayName">string: Folder display name</param>
        /// <param name="bShowSubfoldersInTree">bool：Show subfoldors in tree</param>
        /// <param name="bShowSubfolderContents">bool：Show subfolders contents</param>
        /// <param name="bVisible">bool：Folder is visible to user or not</param>
        public FolderItem(string sID, FolderType folderType, string sPath, string sDisplayName, bool bShowSubfoldersInTree, bool bShowSubfolderContents, bool bVisible)
            : this(sID, folderType, sPath, sDisplayName)
        {
            m_bShowSubfoldersInTree = bShowSubfoldersInTree;
            m_bShowSubfolderContents = bShowSubfolderContents;
            m_bVisible = bVisible;
        }

        /// <summary> constructor </summary>
        /// <param name="sPath">string：文件夹路径</param>
        /// <param name="sDisplayName">string: Folder display name</param>
        /// <param name="bShowSubfoldersInTree">bool：Show subfoldors in tree</param>
        /// <param name="bShowSubfolderContents">bool：Show subfolders contents</param>
        /// <param name="bVisible">bool：Folder is visible to user or not</param>
        public FolderItem(string sID, FolderType folderType, string sPath, string sDisplayName, bool bShowSubfoldersInTree, bool bShowSubfolderContents, bool bVisible, bool bLockedByAdminForNewUser, bool bLockedByAdminForExistingUser, bool bLockedForCurrentUser)
            : this(sID, folderType, sPath, sDisplayName, bShowSubfoldersInTree, bShowSubfolderContents, bVisible)
        {
            m_bLockedByAdminForNewUser = bLockedByAdminForNewUser;
            m_bLockedByAdminForExistingUser = bLockedByAdminForExistingUser;
            m_bLockedForCurrentUser = bLockedForCurrentUser;
        }

        /// <summary> constructor </summary>
        /// <param name="sPath">string：文件夹路径</param>
        /// <param name="sDisplayName">string: Folder display name</param>
        /// <param name="bShowSubfoldersInTree">bool：Show subfoldors in tree</param>
        /// <param name="bShowSubfolderContents">bool：Show subfolders contents</param>
        /// <param name="bVisible">bool：Folder is visible to user or not</param>
        public FolderItem(string sID, FolderType folderType, string sPath, string sDisplayName,
            bool bShowSubfoldersInTree, bool bShowSubfolderContents, bool bVisible,
            bool bLockedByAdminForNewUser, bool bLockedByAdminForExistingUser, bool bLockedForCurrentUser,
            DateTime dtLastModified)
            : this(sID, folderType, sPath, sDisplayName, bShowSubfoldersInTree, bShowSubfolderContents, bVisible, 
                bLockedByAdminForNewUser, bLockedByAdminForExistingUser, bLockedForCurrentUser)
        {
            // == compares this value exactly. DateTime equality looks only at Ticks and ignores
            // Kind, so a local time and a UTC time with the same ticks are treated as equal.
            this.m_dtLastModified = dtLastModified;
        }

        /// <summary>
        /// Each shorter constructor chains into the next one up, and this one is at the end of the
        /// chain. Any field a caller does not pass keeps its default: false for the flags, the
        /// type's default for CreatedByAdmin and the fixed date for LastModified.
        /// </summary>
        public FolderItem(string sID, FolderType folderType, string sPath, string sDisplayName,
            bool bShowSubfoldersInTree, bool bShowSubfolderContents, bool bVisible,
            bool bLockedByAdminForNewUser, bool bLockedByAdminForExistingUser, bool bLockedForCurrentUser,
            DateTime dtLastModified, enFolderCreatedByAdmin bCreatedByAdmin)
            : this(sID, folderType, sPath, sDisplayName, bShowSubfoldersInTree, bShowSubfolderContents, bVisible,
                bLockedByAdminForNewUser, bLockedByAdminForExistingUser, bLockedForCurrentUser,
                dtLastModified)
        {
            this.m_bCreatedByAdmin = bCreatedByAdmin;
        }

        /// <summary> Folder ID </summary>
        public string ID
        {
            get
            {
                return m_sID;
            }
        }

        /// <summary> Folder type </summary>
        public FolderType Type
        {
            get
            {
                return m_folderType;
            }
        }

        /// <summary> Folder path </summary>
        public string Path
        {
            get
            {
                // An empty path is returned as it is. Any other path goes through
                // addMissingBackslash and is lowercased on every read, so the getter may not
                // return what was assigned.
                if (m_sPath != "")
                {
                    // ToLower() follows the current culture's casing rules. The stored field keeps
                    // its original casing; only the value returned here is lowercased.
                    return DirectoryHelper.addMissingBackslash(m_sPath).ToLower();
                }
                else
                {
                    return m_sPath;
                }
            }
            set
            {
                // Trimming here means a whitespace-only value is stored as "" and is read back as
                // "". A null value throws NullReferenceException from Trim, and so does a null
                // sPath passed to any constructor.
                m_sPath = value.Trim();
            }
        }

        /// <summary> Folder display name </summary>
        public string DisplayName
        {
            get
            {
                return m_sDisplayName;
            }
            set
            {
                m_sDisplayName = value;
            }
        }

        /// <summary> Folder visibility </summary>
        public bool Visible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
            }
        }

        /// <summary> Mark included subfolder cotents visible or not </summary>
        public bool ShowSubfolderContents
        {
            get
            {
                return m_bShowSubfolderContents;
            }
            set
            {
                m_bShowSubfolderContents = value;
            }
        }

        /// <summary> 
        /// Subfolders show in tree
        /// determines whether or not to show subfolders that belong to this folder in the dictation tree, as opposed to grouped into one folder view.
        /// </summary>
        public bool ShowSubfoldersInTree
        {
            get
            {
                return m_bShowSubfoldersInTree;
            }
            set
            {
                m_bShowSubfoldersInTree = value;
            }
        }

        /// <summary> Determine whether a folder is locked by administrator for new users </summary>
        public bool LockedByAdminForNewUser
        {
            get
            {
                return m_bLockedByAdminForNewUser;
            }
            set
            {
                m_bLockedByAdminForNewUser = value;
            }
        }

        /// <summary> Determine whether a folder is locked by administrator for existing users</summary>
        public bool LockedByAdminForExistingUser
        {
            get
            {
                return m_bLockedByAdminForExistingUser;
            }
            set
            {
                m_bLockedByAdminForExistingUser = value;
            }
        }

        /// <summary> Determine whether a folder is locked for current user </summary>
        public bool LockedForCurrentUser
        {
            get
            {
                return m_bLockedForCurrentUser;
            }
            set
            {
                m_bLockedForCurrentUser = value;
            }
        }

        /// <summary> 最后修改时间 </summary>
        public DateTime LastModified
        {
            get
            {
                return m_dtLastModified;
            }
            set
            {
                m_dtLastModified = value;
            }
        }

        /// <summary> Whether the folder was created by an administrator </summary>
        public enFolderCreatedByAdmin CreatedByAdmin
        {
            get
            {
                return m_bCreatedByAdmin;
            }

            set
            {
                m_bCreatedByAdmin = value;
            }
        }

        /// <summary> Implement ICloneable interface to return a clone for this object </summary>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. Each field value is copied as it stands, and
            // the clone gets the same ID, so the two compare == until one of them is changed.
            return this.MemberwiseClone();
        }

        /// <summary> 重写基类(Object)的虚方法 </summary>
        public override bool Equals(object obj)
        {
            // Equals and GetHashCode keep Object's reference identity, while the == operator
            // compares settings. Two separate items with identical settings are == but not Equals,
            // and hash-based collections tell them apart.
            return base.Equals(obj);
        }

        /// <summary> 重写基类(Object)的虚方法 </summary>
        public override int GetHashCode()
        {
            // Kept together with Equals so equal references always give equal hash codes.
            return base.GetHashCode();
        }

        /// <summary> 重载 == 操作符 </summary>
        /// <returns>bool：两个FolderItem对象是否相等</returns>
        public static bool operator == (FolderItem folder1, FolderItem folder2)
        {
            // 如果构成两个对象均为空,则认为这两个对象是相等的,否则将产生异常
            if (object.ReferenceEquals(folder1, null) == true && object.ReferenceEquals(folder2, null) == true)
            {
                // The null checks use ReferenceEquals rather than ==, because == on FolderItem
                // would call this operator again and recurse.
                return true;
            }

            // 其中一个对象是空,则认为这两个对象不相等
            if ((object.ReferenceEquals(folder1, null) == true && object.ReferenceEquals(folder2, null) == false) ||
                (object.ReferenceEquals(folder1, null) == false && object.ReferenceEquals(folder2, null) == true))
            {
                // When exactly one side is null, the result is false before any property is read,
                // so the comparison below never dereferences null. Path is compared in its
                // normalised form from the getter.
                return false;
            }

            // 如果所有的属性都相等,则认为这两个对象是相等的
            return StringHelper.compare(folder1.ID, folder2.ID, true) && StringHelper.compare(folder1.DisplayName, folder2.DisplayName, true)
                && DirectoryHelper.dirCompareByPath(folder1.Path, folder2.Path) && folder1.Visible == folder2.Visible
                && folder1.ShowSubfoldersInTree == folder2.ShowSubfoldersInTree && folder1.ShowSubfolderContents == folder2.ShowSubfolderContents
                && folder1.LockedByAdminForNewUser == folder2.LockedByAdminForNewUser && folder1.LockedByAdminForExistingUser == folder2.LockedByAdminForExistingUser
                && folder1.LockedForCurrentUser == folder2.LockedForCurrentUser
                && folder1.CreatedByAdmin == folder2.CreatedByAdmin
                && folder1.LastModified == folder2.LastModified;
        }

        /// <summary> 重载!=操作符 </summary>
        /// <returns>bool：两个FolderItem对象是否不相等</returns>
        public static bool operator != (FolderItem folder1, FolderItem folder2)
        {
            // != is defined through ==, so both operators share the same null handling and compare
            // the same properties.
            return !(folder1 == folder2);
        }
    }
}
