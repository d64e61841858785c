namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.IDs;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.DictController;
    using ValdeZa.SpeechExec.Shared;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.Worklist.Controllers;
    using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
    using ValdeZa.SpeechExec.Worklist.Forms;
    using ValdeZa.SpeechExec.Worklist.Resources;
    using SpExec.Core.UI.Resources;

    /// <summary>
    /// This is the Class definition for Archive Helper
    /// </summary>
    internal sealed class ArchiveHelper
    {

        /// <summary>
        /// Archive Folder name prefix
        /// </summary>
        internal const string ARCHIVE_SUBFOLDER_PREFIX = "ARCH_";

        /// <summary>
        /// Constructor for Archive Helper
        /// </summary>
        private ArchiveHelper()
        {
        }

        /// <summary>
        /// Archive a single dictation
        /// </summary>
        /// <param name="sDictFileSpec">Dictation file to archive</param>
        /// <param name="bDeleteOrigFile">True if original dictation should be deleted after archiving</param>
        /// <param name="password">the password (if encryption was used)</param>
        /// <returns>true if successfull, otherwise false</returns>
        internal static bool ArchiveDictation(string sDictFileSpec, bool bDeleteOrigFile, string password)
        {
            string s;
            return ArchiveDictation(sDictFileSpec, bDeleteOrigFile, password, out s);
        }

        /// <summary>
        /// Archive a single dictation
        /// </summary>
        /// <param name="sDictFileSpec">Dictation file to archive</param>
        /// <param name="bDeleteOrigFile">True if original dictation should be deleted after archiving</param>
        /// <param name="password">the password (if encryption was used)</param>
        /// <param name="destinationFilePath">the path to the destination</param>
        /// <returns>true if successfull, otherwise false</returns>
        internal static bool ArchiveDictation(string sDictFileSpec, bool bDeleteOrigFile, string password, out string destinationFilePath)
        {
            Trace.LogEnter("ArchiveHelper", "ArchiveDictation", "{0}, {1}", sDictFileSpec, bDeleteOrigFile);

            // This runs before the archive folder is resolved, so the attached document is copied
            // or decrypted even if archiving later stops. The password it returns is reused at 90
            // so the user is asked at most once per dictation.
            string usedPassword = ArchiveDocument(sDictFileSpec, password);
            destinationFilePath = "";

            try
            {
                // create/getArchive Folder
                string sArchFolder = createArchiveFolder(DateTime.Now, RoleInfo.UserRole);
                // An empty path means either no archive base folder is configured for the role or
                // the folder could not be created. In the second case createArchiveFolder has
                // already shown the error.
                if (sArchFolder == "")
                {
                    // No archive folder defined
                    return false;
                }

                // The dated archive folder can be split further into subfolders derived from the
                // dictation's properties, and the dictation is copied into that subfolder.
                sArchFolder = CreateSubfolderByDictPropsHelper.I.getAndCreatePropertyBasedSubFolder(sArchFolder, DictContWrapper.getDictationPropertyObject(sDictFileSpec), true);

                // and archive the dictation
                DictCopyHelper.copyDictations(sArchFolder, new string[] { sDictFileSpec }, bDeleteOrigFile, false, WLStrings.PROGRESS_TITLE_ARCHIVING);
                // This is the path the caller gets back. It is built from the source file name, so
                // it is only correct while copyDictations keeps the name unchanged.
                destinationFilePath = Path.Combine(sArchFolder, Path.GetFileName(sDictFileSpec));

                // decrypt the document if parameter is set, even when not working on an attached document
                if (UserSettController.QuickAccess.WL_Archive_DecryptEncryptedDocument)
                {
                    // This acts on the copy in the archive folder, not on the source. The password
                    // found here is discarded because the two-argument overload passes a throwaway
                    // ref.
                    DecryptDocument(destinationFilePath, usedPassword);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowErrorMessage(ex);
                return false;
            }

            // successfull archived dict
            return true;
        }

        /// <summary>
        /// Archiving attached document (if used)
        /// </summary>
        /// <param name="dictationFilePath">dictation path</param>
        /// <param name="password">password if encrypted</param>
        /// <returns>string</returns>
        internal static string ArchiveDocument(string dictationFilePath, string password)
        {
            Trace.LogEnter("ArchiveHelper", "ArchiveDocument", "{0}", dictationFilePath);

            IDictationProperty dictProp = null;
            string usedPassword = password;

            // decrypt the document if parameter is set, even when not working on an attached document
            if (UserSettController.QuickAccess.WL_Archive_DecryptEncryptedDocument)
            {
                // Decryption happens here before the copy below. The copy is then taken from the
                // already decrypted source document, and usedPassword carries the password that
                // worked.
                dictProp = DecryptDocument(dictationFilePath, password, ref usedPassword);
            }

            // copy document
            if (UserSettController.QuickAccess.WL_Archive_CopyAttachedDocumentToAnExternalFolder)
            {
                if (
                    !DirectoryHelper.directoryWritable(
                        UserSettController.QuickAccess.WL_Archive_ExternalFolderPath))
                {
                    MessageBox.Show(
                        CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED,
                        Strings.ERROR_GENERIC_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    // The early return skips the copy, but any decryption above has already been
                    // done. The caller still gets the password for reuse.
                    return usedPassword;
                }

                // get the property
                if (dictProp == null)
                {
                    // If the decrypt setting is off, or the dictation file was not found
                    // (DecryptDocument returns null), the properties are read here instead.
                    dictProp = DictContWrapper.getDictationPropertyObject(dictationFilePath);
                }

                string docName = dictProp.MainDocumentFileName;
                if (docName != null)
                {
                    // check if we need to ensure rename from RTF to DOC
                    string tmpDocName = docName;
                    // Only the name of the copy changes; the file content stays as it is. ToLower
                    // makes ".RTF" and ".Rtf" match too.
                    if (UserSettController.QuickAccess
                            .WL_Archive_RenameCopiedDocumentToDocIfRtf
                        && Path.GetExtension(docName).ToLower() == ".rtf")
                    {
                        tmpDocName = Path.GetFileNameWithoutExtension(docName) +
                                     ".doc";
                    }

                    string docFileSpec =
                        Path.Combine(Path.GetDirectoryName(dictationFilePath), docName);
                    string archFileSpec = Path.Combine(
                        UserSettController.QuickAccess.WL_Archive_ExternalFolderPath,
                        tmpDocName);
                    try
                    {
                        // The encryption check and decryption below run on the external copy, so
                        // the source document is left as it was.
                        DirectoryHelper.copyFile(docFileSpec, archFileSpec);

                        // check if the file is encrypted
                        if (DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(
                            archFileSpec))
                        {
                            // Passwords are kept in the form
                            // FrmPwdDlg.EncryptionObject.DecryptString accepts. They are turned
                            // into plain text only at the point of use. A blank or wrong password
                            // falls through to the profile or temp-password lookup.
                            if (string.IsNullOrWhiteSpace(usedPassword) ||
                                !DictContWrapper.DictFileMan
                                .IsPasswordValidForFileWithSpeechExecEncryption(
                                    archFileSpec,
                                    FrmPwdDlg.EncryptionObject
                                        .DecryptString(usedPassword)))
                            {
                                // first try to get from author profile or temp pwd
                                usedPassword = EncryptionHelper.GetPasswordForFile(
                                    archFileSpec,
                                    dictProp.Author,
                                    UserSettController.QuickAccess
                                        .Encr_UseAuthorProfilePwd
                                        ? EncryptionHelper
                                            .enCheckAuthorProfiles.YES
                                        : EncryptionHelper
                                            .enCheckAuthorProfiles.NO,
                                    EncryptionHelper.enUseTmpPassword.YES,
                                    false,
                                    null);

                                // always clear temp password no matter whether it worked or not.
                                EncryptionHelper.clearTempPassword();
                            }

                            // decrypt document with the pwd if possible
                            if (!string.IsNullOrEmpty(usedPassword))
                            {
                                // If no password could be obtained, the copy stays encrypted and
                                // no error is raised.
                                DictContWrapper.DictFileMan
                                    .DecryptFileWithSpeechExecEncryption(
                                        archFileSpec,
                                        FrmPwdDlg.EncryptionObject.DecryptString(
                                            usedPassword));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Copy and decrypt failures are only logged at debug level; archiving of
                        // the dictation itself goes on.
                        Trace.LogDebug(
                            "WorkflowManager.ArchiveDocument - Couldn't copy document {0} to {1}.",
                            docFileSpec,
                            archFileSpec);
                        Trace.LogDebug(ex);
                    }
                }
            }

            return usedPassword;
        }

        /// <summary>
        /// Decrypt a document (or an dictation) if it has a password
        /// </summary>
        /// <param name="dictationFilePath">dictation path</param>
        /// <param name="password">the password</param>
        /// <returns>dictation property</returns>
        private static IDictationProperty DecryptDocument(string dictationFilePath, string password)
        {
            string decryptionPassword = null;
            // A local throwaway receives the password that was used, so callers of this overload
            // cannot reuse it.
            return DecryptDocument(dictationFilePath, password, ref decryptionPassword);
        }

        /// <summary>
        /// Decrypt a document (or an dictation) if it has a password
        /// </summary>
        /// <param name="dictationFilePath">dictation path</param>
        /// <param name="password">the password</param>
        /// <param name="usedPassword">the password which was used for the document - is used in following calls based on the used dictation as well to avoid multiple requests</param>
        /// <returns>dictation property</returns>
        private static IDictationProperty DecryptDocument(string dictationFilePath, string password, ref string usedPassword)
        {
            // only if dictation exists (otherwise only via multiple select we get here and can cause problems because control still locks files or because files with the same name exits in a different dir)
            if (DirectoryHelper.CommonFastFileExists(dictationFilePath, FileExistsCheckMethod.FileExists))
            {
                IDictationProperty dictProp = DictContWrapper.getDictationPropertyObject(dictationFilePath);

                // If there is no attached document, there is nothing to decrypt. The properties
                // are still returned so the caller need not read them again.
                if (string.IsNullOrEmpty(dictProp.MainDocumentFileName))
                {
                    return dictProp;
                }

                // If an attached document is named but missing beside the dictation, it is skipped
                // the same way.
                if (!DirectoryHelper.CommonFastFileExists(Path.Combine(Path.GetDirectoryName(dictationFilePath), dictProp.MainDocumentFileName), FileExistsCheckMethod.FileExists))
                {
                    return dictProp;
                }

                try
                {
                    string docFileSpec = Path.Combine(
                        Path.GetDirectoryName(dictationFilePath),
                        dictProp.MainDocumentFileName);
                    // check if this document is encrypted
                    if (
                        DictContWrapper.DictFileMan
                        .IsFileSpeechExecEncrypted(docFileSpec))
                    {
                        // we have an encrypted document --> decrypt it
                        usedPassword = password;

                        // maybe the password isn't correct
                        if (string.IsNullOrWhiteSpace(usedPassword)
                            || !DictContWrapper.DictFileMan
                                .IsPasswordValidForFileWithSpeechExecEncryption(
                                    docFileSpec,
                                    FrmPwdDlg.EncryptionObject.DecryptString(
                                        usedPassword)))
                        {
                            // first try to get from author profile or temp pwd
                            usedPassword = EncryptionHelper.GetPasswordForFile(
                                docFileSpec,
                                dictProp.Author,
                                UserSettController.QuickAccess
                                .Encr_UseAuthorProfilePwd
                                ? EncryptionHelper.enCheckAuthorProfiles.YES
                                : EncryptionHelper.enCheckAuthorProfiles.NO,
                                EncryptionHelper.enUseTmpPassword.YES,
                                false,
                                string.Format(
                                    WLStrings.TEXT_PASSWORD_FOR_ARCHIVED_DOCUMENT,
                                    Path.GetFileName(dictationFilePath)));

                            // always clear temp password no matter whether it worked or not.
                            EncryptionHelper.clearTempPassword();
                        }

                        // decrypt with the pwd if possible
                        if (!string.IsNullOrEmpty(usedPassword))
                        {
                            // This decrypts the document in place, next to the dictation.
                            DictContWrapper.DictFileMan
                                .DecryptFileWithSpeechExecEncryption(
                                    docFileSpec,
                                    FrmPwdDlg.EncryptionObject.DecryptString(
                                        usedPassword));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogDebug(
                        "WorkflowManager.ArchiveDocument - Couldn't decrypt encrypted document {0}.",
                        Path.Combine(
                            Path.GetDirectoryName(dictationFilePath),
                            dictProp.MainDocumentFileName));
                    Trace.LogDebug(ex);
                }

                return dictProp;
            }

            // Null tells ArchiveDocument that it must read the dictation properties itself.
            return null;
        }

        /// <summary>
        /// function to compose the archive folder path
        /// </summary>
        /// <param name="baseFolder">Basis folder</param>
        /// <param name="date">datum, used for subsubfolder creation</param>
        /// <returns>archive folder name</returns>
        internal static string getArchiveFolder(string baseFolder, DateTime date)
        {
            // An empty or null base folder yields "", which callers treat as "no archive folder".
            string sArchFolder = string.IsNullOrEmpty(baseFolder) ? "" : DirectoryHelper.resolvePath(baseFolder);
            if (sArchFolder != "")
            {
                // The prefix and the eight-digit yyyyMMdd date are appended straight onto the
                // resolved path with no separator inserted. For example, the result looks like
                // <resolved base>ARCH_ followed by the date digits.
                sArchFolder += ArchiveHelper.ARCHIVE_SUBFOLDER_PREFIX + createDatePostfix(date);
            }

            return sArchFolder;
        }

        /// <summary>
        /// Create an archive folder
        /// </summary>
        /// <param name="date">date for the folder (used as name)</param>
        /// <param name="role">worklist role</param>
        /// <returns>folder path</returns>
        internal static string createArchiveFolder(DateTime date, enWorklistUserRoleEnum role)
        {
            // get base path
            FolderItem baseFolderItem = UserSettController.I.getFolderItem(
                    (role == enWorklistUserRoleEnum.Author)
                        ? FolderType.AUTH_ARCHIVE_FOLDER
                        : FolderType.TRAN_ARCHIVE_FOLDER);
            // The role chooses between the author and transcriptionist archive base folders; any
            // role other than author uses the transcriptionist one.
            string sArchFolder = getArchiveFolder(baseFolderItem.Path, date);

            // check if the folder exist, and create if not
            if (sArchFolder != "")
            {
                try
                {
                    DirectoryHelper.createDirectory(sArchFolder);

                    // refresh dir info in the tree as the date might created folders
                    FolderNodeBase node = FolderTreeController.getNode(baseFolderItem.ID);
                    if (node != null)
                    {
                        node.refreshInfo();
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    FormManager.MsgBox(
                           string.Format(
                               WLStrings.MESSAGE_ERROR_CANT_CREATE_ARCHIVE_FOLDER_X,
                               sArchFolder),
                           Strings.ERROR_GENERIC_TITLE,
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Error);
                    // An empty string signals failure, the same as an unconfigured folder. The
                    // error message has already been shown, so callers only need to stop.
                    return "";
                }
            }

            return sArchFolder;
        }

        /// <summary>
        /// Create a string to be used as name extension for an archive folder. Format: YYYYMMDD
        /// </summary>
        /// <param name="date">date for the extension</param>
        /// <returns>extension string</returns>
        private static string createDatePostfix(DateTime date)
        {
            // A fixed yyyyMMdd pattern keeps folder names sortable and gives one archive folder
            // per calendar day.
            return date.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Get the path to the archive folder for the current day
        /// Create folder if necessary.
        /// Wrapper functions allows to use the information not related to a history file
        /// </summary>
        /// <returns>path to archive folder</returns>
        internal static string createTodaysArchiveFolder()
        {
            // The current date and the current user's role decide the folder.
            return createArchiveFolder(DateTime.Now, RoleInfo.UserRole);
        }

        /// <summary>
        /// Get the path to the archive folder for the current day
        /// Create folder if necessary.
        /// </summary>
        /// <param name="role">Author or Transcriptionist role</param>
        /// <returns>path to archive folder</returns>
        internal static string createTodaysArchiveFolder(enWorklistUserRoleEnum role)
        {
            return createArchiveFolder(DateTime.Now, role);
        }
    }
}
