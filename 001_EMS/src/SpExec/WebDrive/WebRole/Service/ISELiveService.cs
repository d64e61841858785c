/*
 * Declares the WCF operations a mobile client calls on the regional service, and which typed
 * faults each operation may return. Upload takes two calls. BeginUploadDictation takes the
 * client's file statuses and returns an array of BeginUploadResult. EndUploadDictation then passes
 * statuses carrying tokens, a target folder and the files to delete. GetBlobReferenceForUpload
 * returns a FileTransferToken for a folder and a transfer ID.
 */
using System;
using System.ServiceModel;
using EMS.Impl.RegionalService.Faults;
using SELive.Service.Web.Common.Types;
using ValdeZa.SpeechExec.WebRole.Service.Faults;

namespace SpExec.WebDrive.WebRole.Service
{
    /// <summary>
    /// The regional service of a mobile client: dictation upload in chunks, dictation states,
    /// attachment download and the user's settings. Each call carries the "TokenHeader" message header.
    /// </summary>
    [ServiceContract]
    public interface ISELiveService
    {
        /// <summary>
        /// Under WCF a client can catch as typed faults only the types listed. Besides the
        /// authentication faults, this call declares the three dictation conflict faults that
        /// EndUploadDictation shares.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(AccountSuspendedTooManyDevicesFault))]
        [FaultContract(typeof(DictationChangedOnServerFault))]
        [FaultContract(typeof(DictationDeletedOnServerFault))]
        [FaultContract(typeof(DictationFileAlreadyExistsFault))]
        [FaultContract(typeof(UnexpectedFault))]
        BeginUploadResult[] BeginUploadDictation(Guid dictationId, Guid sourceFolderId, WebDriveFileClientStatusForUpload[] dictationFileStatus);

        /// <summary>
        /// The only operation that declares FolderNotFoundFault, and the only one that takes a
        /// target folder ID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(AccountSuspendedTooManyDevicesFault))]
        [FaultContract(typeof(DictationChangedOnServerFault))]
        [FaultContract(typeof(DictationDeletedOnServerFault))]
        [FaultContract(typeof(DictationFileAlreadyExistsFault))]
        [FaultContract(typeof(FolderNotFoundFault))]
        [FaultContract(typeof(UnexpectedFault))]
        void EndUploadDictation(Guid dictationId, Guid sourceFolderId, Guid targetFolderId, WebDriveFileClientStatusForUploadWithToken[] dictationFileStatus,
            WebDriveFileClientStatusForUploadWithToken[] filesToDelete);

        /// <summary>
        /// Declares only the authentication and unexpected faults; transferId is a string, unlike
        /// the GUID IDs elsewhere.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(UnexpectedFault))]
        FileTransferToken GetBlobReferenceForUpload(Guid folderId, string transferId);

        /// <summary>
        /// Like GetNdevSrSettings, takes no parameters and declares only the authentication and
        /// unexpected faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(UnexpectedFault))]
        TranscriptionServiceAccountSettingsContext GetTranscriptionServiceAccountSettings();

        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(UnexpectedFault))]
        NdevSrSettingsContext GetNdevSrSettings();

        /// <summary>
        /// The only settings call that takes a user and role explicitly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(UnexpectedFault))]
        UserSettingsContext GetUserSettings(string userEmail, UserRole userRole);

        /// <summary>
        /// Takes many IDs in one call and, unlike GetAttachmentInfo, declares no not-found fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(UnexpectedFault))]
        DictationsContext GetDictationsInfo(Guid[] dictationIds);

        /// <summary>
        /// The only operation that declares DictationFileNotFoundFault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationHeaderCorruptFault))]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(DictationFileNotFoundFault))]
        [FaultContract(typeof(UnexpectedFault))]
        AttachmentInfo GetAttachmentInfo(Guid dictationId);
    }
}
