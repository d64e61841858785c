/*
 * Keeps a backup copy of a Dragon profile under a shared backup root while the profile is adapted,
 * then restores or discards that copy. A backup is first written to a directory whose name ends in
 * _SE_DELETE_ME. It is renamed to the plain profile name only after the copy completes, so a
 * suffixed directory counts as incomplete or discarded. A placeholder file whose name carries the
 * Dragon major version marks a backup as still needed: restore needs it, and the obsolete-backup
 * sweep deletes backups without it. Free space is checked in whole megabytes with a 30 MB margin
 * before copying in either direction, and failures are wrapped in backup, restore or cleanup
 * exceptions chosen by the ProfileOperation argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public class ProfileBackupRestoreHelper
    {
        /// <summary>
        /// Marks a backup directory whose copy is incomplete or which is scheduled for deletion;
        /// GetRestoreableProfileNames skips such directories and DeleteObsoleteProfileBackups
        /// deletes them.
        /// </summary>
        public const string DIR_SUFFIX_SE_DELETE_ME = "_SE_DELETE_ME";
        
        /// <summary>
        /// Base of the marker file name; GetAdaptationInProgressPlaceholderFileName appends the
        /// Dragon major version to it.
        /// </summary>
        private const string ADAPTATION_IN_PROGRESS_PLACEHOLDER_FILE_NAME = "adaptation_in_progress";

        /// <summary>
        /// Divisor applied twice to turn a byte count into whole megabytes.
        /// </summary>
        private long FACTOR = 1024L;
        /// <summary>
        /// Margin in megabytes that free space must exceed on top of the profile size.
        /// </summary>
        private long MIN_EXTRA_FREE_SPACE = 30L;

        public ProfileBackupRestoreHelper()
        {
        }

        /// <summary>
        /// Builds the marker name from the Dragon major version: for example, version 15 gives
        /// "adaptation_in_progress_v15". A marker written under another major version therefore
        /// does not match, and its backup is deleted by the obsolete-backup sweep. The first read
        /// of DragonEnvironment may create it and load the Dragon information.
        /// </summary>
        public virtual string GetAdaptationInProgressPlaceholderFileName()
        {
            return ADAPTATION_IN_PROGRESS_PLACEHOLDER_FILE_NAME + "_v" + SingletonManager.DragonEnvironment.DragonMajorVersion.ToString();
        }

        /// <summary>
        /// Creates the shared backup root only when it is missing. profileName is used only in the
        /// error text, and any failure is rethrown as ProfileBackupException with the original as
        /// inner exception.
        /// </summary>
        public virtual void CreateProfileBackupRootDirectory(string profileName)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CreateProfileBackupRootDirectory");
            try
            {
                if (!DirectoryHelper.directoryExists(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER))
                {
                    DirectoryHelper.createDirectory(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER);
                }
            }
            catch (Exception e)
            {
                throw new ProfileBackupException(string.Format("Could not create root backup directory '{0}' to backup Dragon user '{1}'.",
                    DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName),
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_CREATE_ROOT_BACKUP_DIRECTORY, DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName), e);
            }
        }

        /// <summary>
        /// Removes one profile's backup in three steps: delete any leftover suffixed directory,
        /// rename the current backup to the suffixed name, then delete that suffixed directory. The
        /// first delete frees the suffixed name so the rename does not meet an existing directory.
        /// Because the rename comes before the final delete, a delete that stops part-way leaves a
        /// suffixed directory that later sweeps discard, not a half-deleted restorable backup.
        /// </summary>
        public virtual void CleanupProfileBackupDirectory(string profileName, ProfileOperation profileOperation)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CleanupProfileBackupDirectory");
            DeleteMarkedProfileBackupDir(profileName, profileOperation, true);
            MarkProfileBackupDirToDelete(profileName, profileOperation);
            DeleteMarkedProfileBackupDir(profileName, profileOperation, false);
        }

        /// <param name="isFatal"> if true, a failed deletion during restore is reported as a fatal error </param>
        private void DeleteMarkedProfileBackupDir(string profileName, ProfileOperation profileOperation, bool isFatal)
        {
            // Deletes the suffixed copy of the backup path. profileOperation picks which exception
            // type reports a failure, and any other value logs the error and returns without
            // throwing. isFatal reaches only the RESTORE exception.
            Trace.LogEnter("ProfileBackupRestoreHelper", "DeleteMarkedProfileBackupDir");
            string deleteDirPath = "";
            try
            {
                // GetProfileBackupPath strips a trailing backslash, so the suffix joins the folder
                // name itself, giving "...\Name_SE_DELETE_ME".
                deleteDirPath = GetProfileBackupPath(profileName) + DIR_SUFFIX_SE_DELETE_ME;
                DirectoryHelper.deleteDirectoryWithContent(deleteDirPath);
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
                switch (profileOperation)
                {
                    case ProfileOperation.BACKUP:
                        throw new ProfileBackupException(string.Format("Could not delete the backup directory of Dragon user '{0}'\r\nDelete" +
                            " the '{1}' backup folder manually, in order to ensure successful profile backup and to avoid undesired profile " +
                            "restore in the future.", profileName, deleteDirPath),
                            string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_DRAGON_USER_BACKUP_DIRECTORY, profileName) + "\r\n" +
                            String.Format(RecognitionErrorStrings.MESSAGE_COMMON_DELETE_BACKUP_DIR_MANUALLY, deleteDirPath), e);
                    case ProfileOperation.CLEANUP:
                        throw new ProfileCleanupException(string.Format("Could not delete the backup directory of Dragon user '{0}'.\r\nDelete" +
                            " the '{1}' backup folder manually, in order to ensure successful profile backup and to avoid undesired profile" +
                            " restore in the future.", profileName, deleteDirPath),
                            string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_DRAGON_USER_BACKUP_DIRECTORY, profileName) + "\r\n" +
                            String.Format(RecognitionErrorStrings.MESSAGE_COMMON_DELETE_BACKUP_DIR_MANUALLY, deleteDirPath), e);
                    case ProfileOperation.RESTORE:
                        throw new ProfileRestoreException(string.Format("The Dragon user has been restored successfully but its backup could not be deleted.\r\n" +
                            "Delete the '{0}' backup folder manually, in order to ensure successful profile backup and to avoid undesired profile " +
                            "restore in the future.", deleteDirPath),
                            RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_PROFILE_BACKUP_FOR_RESTORE + "\r\n"
                            + string.Format(RecognitionErrorStrings.MESSAGE_COMMON_DELETE_BACKUP_DIR_MANUALLY, deleteDirPath), e) { IsFatalError = isFatal };
                    default:
                        return;
                }
            }
        }

        public virtual void CheckFreeSpaceForProfileBackup(string profilePath)
        {
            // Takes the first three characters of the backup root as the drive root, such as
            // "C:\". The root must start with a drive-letter path of at least three characters, or
            // Substring throws.
            string onDrive = DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER.Trim().Substring(0, 3); // drive + :\ (e.g. "C:\")
            // Sizes the live profile being backed up against the drive that holds the backup root.
            // Exceptions from the size or drive query propagate unwrapped here, unlike in the
            // restore check.
            if (!CheckFreeSpace(profilePath, onDrive))
            {
                string profileName = DirectoryHelper.getLastDirectoryName(profilePath);
                throw new ProfileBackupException(string.Format("There is not enough free space on drive '{0}' to backup profile for '{1}'.",
                onDrive, profileName), string.Format(RecognitionErrorStrings.MESSAGE_ERROR_NOT_ENOUGH_FREE_SPACE_FOR_PROFILE_BACKUP, onDrive, profileName));
            }
        }

        /// <summary>
        /// Copies into the suffixed directory first and renames it to the plain name only after the
        /// copy succeeds. An interrupted backup therefore never appears under the restorable name,
        /// because a throw in the copy skips the rename.
        /// </summary>
        public virtual void CopyProfileIntoBackupDir(string profilePath)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CopyProfileIntoBackupDir");
            CopyProfileIntoMarkedProfileBackupDir(profilePath);
            UnMarkProfileBackupDir(DirectoryHelper.getLastDirectoryName(profilePath));
        }

        private void CopyProfileIntoMarkedProfileBackupDir(string profilePath)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CopyProfileIntoMarkedProfileBackupDir");
            string profileName = "";
            string copyToDirectory = "";
            try
            {
                profileName = DirectoryHelper.getLastDirectoryName(profilePath);
                copyToDirectory = Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName) + DIR_SUFFIX_SE_DELETE_ME;
                DirectoryHelper.createDirectory(copyToDirectory);
                // The ".dra" list matches the one CheckFreeSpace passes when sizing the profile.
                DirectoryHelper.copyDirectoryContent(profilePath, copyToDirectory, new List<string>() { ".dra" });
            }
            catch (Exception e)
            {
                throw new ProfileBackupException(string.Format("Could not backup (copy) the Dragon user '{0}' from '{1}' to '{2}'.",
                    profileName, profilePath, copyToDirectory),
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_COPY_DRAGON_USER, profileName, profilePath, copyToDirectory), e);
            }
        }

        /// <summary>
        /// Renames the suffixed backup directory to the plain backup path, which makes the copy
        /// visible to GetRestoreableProfileNames and IsProfileRestoreNeeded. The name variables are
        /// filled before the rename so the error text can show them.
        /// </summary>
        private void UnMarkProfileBackupDir(string profileName)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "UnMarkProfileBackupDir");
            string fromDirName = "";
            string toDirName = "";
            try
            {
                string profileBackupPath = GetProfileBackupPath(profileName);
                fromDirName = profileName + DIR_SUFFIX_SE_DELETE_ME;
                toDirName = GetProfileBackupPath(profileName) + DIR_SUFFIX_SE_DELETE_ME;
                DirectoryHelper.renameDirectory(toDirName, profileBackupPath);
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
                throw new ProfileBackupException(string.Format("Could not rename the directory '{0}' from '{1}' to '{2}' to backup Dragon user '{3}'.",
                    toDirName, fromDirName, profileName, profileName),
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_RENAME_DIRECTORY_FOR_DRAGON_PROFILE_BACKUP, toDirName, fromDirName, profileName, profileName), e);
            }
        }

        /// <summary>
        /// Writes the versioned marker file into the given folder through IOOperation. A backup
        /// folder holding this marker is the one IsProfileRestoreNeeded accepts and the
        /// obsolete-backup sweep keeps.
        /// </summary>
        public virtual void CreateAdaptationPlaceholderFile(string profilePath)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CreateAdaptationPlaceholderFile");
            string fileName = Path.Combine(profilePath, GetAdaptationInProgressPlaceholderFileName());
            ObjectFactory.GetInstance<IOOperation>().CreateFile(fileName);
        }

        /// <summary>
        /// Sweeps the backup root and deletes every top-level directory that either carries the
        /// suffix or lacks the versioned marker. An error on one directory is logged and the sweep
        /// moves on. An error while listing the root is logged and ends the sweep, and nothing is
        /// rethrown.
        /// </summary>
        public virtual void DeleteObsoleteProfileBackups()
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "DeleteObsoleteProfileBackups");
            try
            {
                var backupDir = new DirectoryInfo(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER);

                // A missing root means there is nothing to sweep.
                if (!backupDir.Exists)
                {
                    return;
                }

                var dirs = backupDir.GetDirectories("*", SearchOption.TopDirectoryOnly);

                if (dirs == null)
                {
                    return;
                }

                foreach ( var dir in dirs)
                {

                    // The marker is looked for inside each backup directory under the current
                    // version's name, so a marker from another major version counts as absent.
                    var dirFullPath = Path.Combine(dir.FullName, GetAdaptationInProgressPlaceholderFileName());
                    // If it's marked for deletion OR
                    // If adaptation_in progress file does not exist
                    //   -> delete backup
                    if (dir.Name.EndsWith(DIR_SUFFIX_SE_DELETE_ME) ||
                        !DirectoryHelper.CommonFastFileExists(dirFullPath, FileExistsCheckMethod.FileExists))
                    {
                        // This per-directory try keeps one undeletable directory from stopping the
                        // rest of the sweep.
                        try
                        {
                            DirectoryHelper.deleteDirectoryWithContent(dir.FullName);
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Restore is needed only when the plain backup directory exists and still holds the
        /// versioned marker. A suffixed directory is never checked, because the path is built from
        /// the plain profile name.
        /// </summary>
        public virtual bool IsProfileRestoreNeeded(string profileName)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "IsProfileRestoreNeeded");
            string profileBackupPath = Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName);
            IOOperation ioOp = ObjectFactory.GetInstance<IOOperation>();
            return ioOp.DirectoryExists(profileBackupPath) &&
                ioOp.FileExists(Path.Combine(profileBackupPath, GetAdaptationInProgressPlaceholderFileName()));
        }

        /// <summary>
        /// Deletes the live profile folder ahead of a restore. A failure is rethrown as
        /// ProfileRestoreException naming the folder, with IsFatalError left at its default.
        /// </summary>
        public virtual void DeleteCorruptedProfileDirectory(string corruptedProfilePath)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "DeleteCorruptedProfileDirectory");
            try
            {
                DirectoryHelper.deleteDirectoryWithContent(corruptedProfilePath);
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
                throw new ProfileRestoreException(string.Format("The current Dragon user has become corrupted but its folder could not be deleted.\r\n" +
                    "Delete the '{0}' folder manually, in order to be restored.", corruptedProfilePath),
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_CORRUPT_PROFILE, corruptedProfilePath), e);
            }
        }

        /// <summary>
        /// Sizes the backup copy rather than the live profile, against the drive the caller names.
        /// A false result and an exception from the check both end in ProfileRestoreException. The
        /// inner exception is set only when the check threw and is null when space was simply too
        /// low.
        /// </summary>
        public virtual void CheckFreeSpaceForProfileRestore(string profileName, string onDrive)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CheckFreeSpaceForProfileRestore");
            string profileBackupPath = Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName);
            bool areEnoughFreeSpace = false;
            Exception exFreeSpace = null;
            try
            {
                areEnoughFreeSpace = CheckFreeSpace(profileBackupPath, onDrive);
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
                exFreeSpace = e;
            }

            if (exFreeSpace != null || !areEnoughFreeSpace)
            {
                throw new ProfileRestoreException(string.Format("There is not enough free space on drive '{0}' to restore profile for '{1}'.",
                onDrive, profileName), string.Format(RecognitionErrorStrings.MESSAGE_ERROR_NOT_ENOUGH_FREE_SPACE_FOR_PROFILE_RESTORE,
                onDrive, profileName), exFreeSpace);
            }
        }

        /// <summary>
        /// Creates the target profile folder and copies the backup content into it, passing the
        /// versioned marker name as the copy's list argument. Any failure becomes
        /// ProfileRestoreException naming both paths.
        /// </summary>
        public virtual void CopyProfileBackup(string profileName, string dragonUserFolderPath)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CopyProfile");
            string profileBackupDir = "";
            try
            {
                profileBackupDir = Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName);
                IOOperation ioOp = ObjectFactory.GetInstance<IOOperation>();
                ioOp.CreateDirectory(dragonUserFolderPath);
                ioOp.CopyDirectoryContent(profileBackupDir, dragonUserFolderPath, new string[] { GetAdaptationInProgressPlaceholderFileName() });
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
                throw new ProfileRestoreException(string.Format("Could not restore (copy) the '{0}' Dragon user from '{1}' to '{2}'.",
                    profileName, profileBackupDir, dragonUserFolderPath),
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_RESTORE_PROFILE_COPY_FAILED,
                    profileName, profileBackupDir, dragonUserFolderPath), e);
            }
        }

        /// <summary>
        /// Renames the plain backup directory to its suffixed name. A failure is logged and mapped
        /// by profileOperation to a backup, cleanup or restore exception, and any other operation
        /// value returns silently.
        /// </summary>
        public virtual void MarkProfileBackupDirToDelete(string profileName, ProfileOperation profileOperation)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "MarkProfileBackupDirToDelete");
            string dirToCleanup = "";
            try
            {
                dirToCleanup = GetProfileBackupPath(profileName);
                AppendSuffixToDirIfNeeded(dirToCleanup);
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
                switch (profileOperation)
                {
                    case ProfileOperation.BACKUP:
                        throw new ProfileBackupException(string.Format("Dragon profile backup failed.\r\nDelete the '{0}' backup folder manually," +
                        " in order to ensure successful profile backup and to avoid undesired profile restore in the future.", dirToCleanup),
                        RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_PROFILE_BACKUP + "\r\n"
                        + String.Format(RecognitionErrorStrings.MESSAGE_COMMON_DELETE_BACKUP_DIR_MANUALLY, dirToCleanup), e);
                    case ProfileOperation.CLEANUP:
                        throw new ProfileCleanupException(string.Format("The previous operation finished successfully but the profile backup could not be deleted.\r\n" +
                            "Delete the '{0}' backup folder manually, in order to ensure successful profile backup and to avoid undesired profile restore in the future.", dirToCleanup),
                            RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_PROFILE_BACKUP_FOR_CLEANUP + "\r\n"
                            + String.Format(RecognitionErrorStrings.MESSAGE_COMMON_DELETE_BACKUP_DIR_MANUALLY, dirToCleanup), e);
                    case ProfileOperation.RESTORE:
                        throw new ProfileRestoreException(string.Format("The Dragon user has been restored successfully but its backup could not be deleted.\r\nDelete the '{0}' backup folder manually, in order to ensure successful profile backup and to avoid undesired profile restore in the future.", dirToCleanup),
                        RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_PROFILE_BACKUP_FOR_RESTORE + "\r\n"
                        + String.Format(RecognitionErrorStrings.MESSAGE_COMMON_DELETE_BACKUP_DIR_MANUALLY, dirToCleanup), e);
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Returns the suffixed path and renames the directory on disk only when the suffix is
        /// missing. For example, "...\Name" is renamed to "...\Name_SE_DELETE_ME", while
        /// "...\Name_SE_DELETE_ME" is returned unchanged with no disk access.
        /// </summary>
        public virtual string AppendSuffixToDirIfNeeded(string profileDirectory)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "AppendSuffixToDirIfNeeded");
            if (!profileDirectory.EndsWith(DIR_SUFFIX_SE_DELETE_ME))
            {
                string oldName = profileDirectory;
                profileDirectory = profileDirectory + DIR_SUFFIX_SE_DELETE_ME;
                IOOperation ioOp = ObjectFactory.GetInstance<IOOperation>();
                ioOp.DirectoryRename(oldName, profileDirectory);
            }
            return profileDirectory;
        }

        /// <summary>
        /// Lists the names of plain, unsuffixed backup directories without checking for the marker.
        /// Errors are logged and the names gathered so far are returned, so a missing root gives an
        /// empty list.
        /// </summary>
        public virtual List<string> GetRestoreableProfileNames()
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "GetRestoreableProfileNames");
            List<string> profileBackups = new List<string>();
            try
            {
                if (Directory.Exists(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER))
                {
                    string[] profileBackupDirs = Directory.GetDirectories(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER);
                    foreach (var profileDir in profileBackupDirs)
                    {
                        if (!profileDir.EndsWith(DIR_SUFFIX_SE_DELETE_ME))
                        {
                            profileBackups.Add(DirectoryHelper.getLastDirectoryName(profileDir));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
            }
            return profileBackups;
        }

        /// <summary>
        /// Removes the marker from the backup after a successful restore. Afterwards
        /// IsProfileRestoreNeeded returns false for this profile and the obsolete-backup sweep
        /// deletes the directory. A missing marker is not an error, and any failure is rethrown
        /// with IsFatalError set to true.
        /// </summary>
        public virtual void DeleteAdaptationInProgressPlaceholderFile(string profileName)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "DeleteAdaptationInProgressPlaceholderFile");
            string profileBackupPath = "";
            try
            {
                profileBackupPath = Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName);
                string placeholderFile = Path.Combine(profileBackupPath, GetAdaptationInProgressPlaceholderFileName());
                IOOperation ioOp = ObjectFactory.GetInstance<IOOperation>();
                if (ioOp.FileExists(placeholderFile))
                {
                    ioOp.DeleteFile(placeholderFile);
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e); // black box logging
                throw new ProfileRestoreException(string.Format("The Dragon user has been restored successfully but its " +
                    "backup could not be deleted.\r\nDelete the '{0}' backup " +
                    "folder manually, in order to ensure successful profile backup and to avoid undesired profile " +
                    "restore in the future.", profileBackupPath),
                    RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_DELETE_PROFILE_BACKUP_FOR_RESTORE + "\r\n"
                    + String.Format(RecognitionErrorStrings.MESSAGE_COMMON_DELETE_BACKUP_DIR_MANUALLY, profileBackupPath), e) { IsFatalError = true };
            }
        }

        /// <summary>
        /// A backup counts as old when its directory was created more than 24 hours before now. A
        /// missing directory also counts as old.
        /// </summary>
        public virtual bool IsProfileBackupOld(string profileName)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "IsProfileBackupOld");
            string profileBackupPath = Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName);
            IOOperation ioOp = ObjectFactory.GetInstance<IOOperation>();
            if (ioOp.DirectoryExists(profileBackupPath))
            {
                return ioOp.GetDirectoryCreationTime(profileBackupPath) < DateTime.Now.AddDays(-1);
            }
            return true;
        }

        /// <summary>
        /// Checks for the versioned marker under the plain backup path without testing the
        /// directory first.
        /// </summary>
        public virtual bool DoesAdaptationPlaceholderFileExistInBackupFolder(string profileName)
        {
            string placeHolderFile = Path.Combine(GetProfileBackupPath(profileName), GetAdaptationInProgressPlaceholderFileName());
            IOOperation ioOp = ObjectFactory.GetInstance<IOOperation>();
            return ioOp.FileExists(placeHolderFile);
        }

        /// <summary>
        /// Runs a full cleanup on each restorable backup that is older than a day and has no
        /// marker, so a backup still flagged for restore is kept however old it is. Failures for
        /// one profile, or while listing, are swallowed.
        /// </summary>
        public virtual void DeleteOutdatedBackups()
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "DeleteOutdatedBackups");
            try
            {
                List<string> profiles = GetRestoreableProfileNames();
                foreach (string profile in profiles)
                {
                    // try-catch silently on profile level.
                    // The abort of cleanup for a profile backup due to error is cheap, and not worth to be reported to the user. 
                    try
                    {
                        if (IsProfileBackupOld(profile) && !DoesAdaptationPlaceholderFileExistInBackupFolder(profile))
                        {
                            CleanupProfileBackupDirectory(profile, ProfileOperation.CLEANUP);
                        }
                    }
                    catch
                    {
                        // Ignore
                    }
                }
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// Converts both the directory size and the free space to whole megabytes by integer
        /// division, then requires free space strictly above size plus 30. For example, a 150.9 MB
        /// profile counts as 150, so the drive needs at least 181 whole megabytes free, and exactly
        /// 180 fails.
        /// </summary>
        private bool CheckFreeSpace(string profilePath, string onDrive)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "CheckFreeSpace");
            long profileSize = DirectoryHelper.GetDirectorySize(profilePath, new List<string>() { ".dra" }) / FACTOR / FACTOR; //bytes to MB
            // DriveInfo takes a drive root such as "C:\". The backup check derives it from the
            // backup root, and the restore check gets it from its caller.
            DriveInfo drive = new DriveInfo(onDrive);
            return (drive.AvailableFreeSpace / FACTOR / FACTOR) > (profileSize + MIN_EXTRA_FREE_SPACE);
        }

        /// <summary>
        /// Joins the backup root and the profile name and drops any trailing backslash, so callers
        /// can append the suffix directly to the folder name.
        /// </summary>
        public virtual string GetProfileBackupPath(string profileName)
        {
            Trace.LogEnter("ProfileBackupRestoreHelper", "GetProfileBackupPath");
            return DirectoryHelper.removeExistingBackslashFromEnd(Path.Combine(DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, profileName));
        }
    }
}
