using System;
using System.Linq;
using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole.Service
{
    /// <summary>
    /// Settings of the current logged in user
    /// </summary>
    [DataContract]
    public class UserSettingsContext
    {
        /// <summary>
        /// User's settings's state/version GUID
        /// </summary>
        [DataMember]
        public Guid Version { get; set; }

        /// <summary>
        /// Keeps folders configurations for operations in WebDrive folders.
        /// </summary>
        [DataMember]
        public FolderConfiguration FolderConfiguration { get; set; }
    }

    /// <summary>
    /// Settings provided for folders to be synchronized with the current set of permissions
    /// </summary>
    [DataContract]
    public class FolderConfiguration
    {
        /// <summary>
        /// Folder configuration state/version GUID
        /// </summary>
        [DataMember]
        public Guid Version { get; set; }

        /// <summary>
        /// Can be used in same way for download and upload,
        /// directions tell where to use this folder (and should not repeat for upload and download)
        /// </summary>
        [DataMember]
        public WebDriveFolder[] Folders { get; set; }
    }


    /// <summary>
    /// Folders (WebDrive folders) visible and presumably will be synchronized by the client
    /// </summary>
    [DataContract]
    public class WebDriveFolder : UserFolder
    {
        /// <summary>
        /// Name of the owner of this WebDrive folder.
        /// </summary>
        [DataMember]
        public string OtherOwnerName { get; set; }

        /// <summary>
        /// Folder type from the perspective of the user that shared this folder.
        /// (e.g. ToSign folder for an author will have ToTranscribe value.)
        /// Update OfflineFolderTypeMapper.MapRoleToTypeFromPerspectiveOfTheOtherUser method when populating this field.
        /// </summary>
        [DataMember]
        public int FolderTypeByOther { get; set; }

        /// <summary>
        /// Does the current logged on user owns the folder or not
        /// </summary>
        [DataMember]
        public bool IsOwnedByMe { get; set; }
    }

    /// <summary>
    /// Folders (WebDrive folders) visible and presumably will be synchronized by the client
    /// </summary>
    [DataContract]
    public class UserFolder
    {
        /// <summary>
        /// Folder's unique ID
        /// </summary>
        [DataMember]
        public Guid FolderId { get; set; }

        /// <summary>
        /// the role of the current user on the described folder
        /// </summary>
        [DataMember]
        public int FolderType { get; set; }
    }
}
