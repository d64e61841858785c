using System;
using System.IO;
using System.Collections.Generic;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Logging;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;

using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Handles the importing of adaptations created by the same user on an other device
    /// While recognition should only be handling the ones made by the allusers profile.
    /// This is to be used in the user initialization phase.
    /// </summary>
    public class UserBackupImporter
    {
        /// <summary>
        /// Move all adaptation backups from the user profile localappdata to the all users profile
        /// This way the recognition will be triggered by another user and adapt all local profiles
        /// </summary>
        public virtual List<string> TryImport()
        {
            Trace.LogEnter("UserBackupImporter", "TryImport");
            // The list returned holds the backup folder names that could not be moved.
            IOOperation fileOperation = ObjectFactory.GetInstance<IOOperation>(true);

            List<string> failedDirectories = new List<string>();
            if (!fileOperation.DirectoryExists(DirectoryHelper.USER_LOCAL_SR_PROFILE_BACKUP_FOLDER))
            {
                // If no user backup folder exists, there is nothing to import and an empty list is
                // returned.
                return failedDirectories;
            }

            string[] userDirs;
            try
            {
                userDirs = fileOperation.GetDirectories(DirectoryHelper.USER_LOCAL_SR_PROFILE_BACKUP_FOLDER);    
            }
            catch (UnauthorizedAccessException ex)
            {
                // Only access denial is rethrown, with a localized message. Other errors from
                // listing the folder propagate unchanged.
                throw new CurrentUserBackupImportFailedException(ex.Message,
                    RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_PROFILE_BACKUP + "\r\n" + String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, DirectoryHelper.USER_LOCAL_SR_PROFILE_BACKUP_FOLDER));
            }
            
            if (userDirs.Length > 0)
            {
                //Only create the all users profile backup directory if there are directories to import
                if (!fileOperation.DirectoryExists(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER))
                {
                    fileOperation.CreateDirectory(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER);
                }
            }

            //try to move the adaptation dataset xml and profile dir to the all users profile
            ProfileBackupRestoreHelper profileBackupRestoreHelper;
            foreach (string dirName in userDirs)
            {
                try
                {
                    profileBackupRestoreHelper = ObjectFactory.GetInstance<ProfileBackupRestoreHelper>(true);
                    string allUsersBackupDirPath = Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, Path.GetFileName(dirName));
                    // If the target folder already exists, the user's copy is deleted instead of
                    // being moved.
                    if (fileOperation.DirectoryExists(allUsersBackupDirPath))
                    {
                        // address the very unlikely case if the same timestamp folder exists for the imported case
                        string dirNameSuffixed = profileBackupRestoreHelper.AppendSuffixToDirIfNeeded(dirName);
                        fileOperation.DeleteDirectory(dirNameSuffixed);
                    }
                    else
                    {
                        // Must move before creating the placeholder, because the placeholder goes
                        // into the moved folder.
                        fileOperation.MoveDirectory(dirName, allUsersBackupDirPath);
                        // failed adaptation placeholder
                        fileOperation.CreateFile(Path.Combine(allUsersBackupDirPath, profileBackupRestoreHelper.GetAdaptationInProgressPlaceholderFileName()));
                    }
                }
                catch (System.Exception ex)
                {
                    Trace.LogError(ex);
                    // A failure on one folder is recorded and the loop continues with the
                    // remaining folders.
                    failedDirectories.Add(Path.GetFileName(dirName));
                }
            }
            //if all dirs were managed then remove the empty folder
            if (failedDirectories.Count == 0)//in that case there is no reason to keep the users profile backup folder
            {
                // Runs only if every folder was handled. Folders that failed stay in the user
                // folder so a later run can retry them.
                fileOperation.DeleteDirectory(DirectoryHelper.USER_LOCAL_SR_PROFILE_BACKUP_FOLDER);
            }
            return failedDirectories;
        }
    }
}
