/*
 * Keeps one user's worklist settings for the author and transcriptionist roles in a single
 * dataset, and builds them from default items, system settings and a set of required folders for
 * each role. Loading runs in a fixed order: read the file, add default items, apply system
 * settings, add missing required folders, then clamp purge-day values. RoleID and the static
 * SettingsBase.isInTranscribeMode flag are shared state that decide which role's rows and which
 * folder set each step works on. Further members create linked transcription-pending folders from
 * a group relationship file, rewrite folder paths onto placeholder roots, and keep author profiles
 * as a Base64 setting. Saving replaces only the current role's rows inside an existing file.
 */
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using SpExec.Common.Profiles;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
	/// <summary>
	/// Folder creation in this class passes this.RoleID explicitly, so whatever role RoleID holds
	/// at call time is the role that receives the new folders.
	/// </summary>
	[ComVisible(false)]
	public class UserSettings: UserSettingsBase
    {
        // In constant "SAMPLE_TRANS_PENDING_FOLDER_ITEM" we store all attributes of a "normal" Transcription-Pending folder
        // When we create new Transcription-Pending folders from a Transcription-Group-Relationship, we will use these attributes from this constant
        // and only add and modify specific attributes which are different
        // In case that this sample folder item should change, only the values in this constant need to be changed and all other methods
        // creating these special folders will be updated automatically without further code changes.
        private static readonly FolderItem SAMPLE_TRANS_PENDING_FOLDER_ITEM = new FolderItem("", FolderType.TRAN_PENDING_FOLDER, "", "", 
                                                                                              true, true, true, false, false, true);

        /// <summary>
        /// Gets the current user file name.
        /// </summary>
        /// <value>The current user file name.</value>
        public static string CurrentUserFileName
        {
            // The logon name of the running process plus the settings extension; a logon name
            // "user1" yields "user1" followed by StringConstants.SETTINGS_FILE_EXTENSION.
            get { return Environment.UserName + StringConstants.SETTINGS_FILE_EXTENSION; }
        }

        /// <summary>
        /// Builds a file holding defaults for both roles, in two passes: an author object is
        /// created and saved, then a transcriptionist object reloads that file and saves again. The
        /// object returned is the transcriptionist one.
        /// </summary>
        public static UserSettings createNewWithSystemDefaults(
            string sNewUserFileSpec, bool bIsInTranscribeMode,
            bool bLoadFootControlInfoFromRegistry, bool bSaveFile)
        {
            Trace.LogEnter("UserSettings", "createNewWithSystemDefaults", "{0}, {1}, {2}, {3}",
                sNewUserFileSpec, bIsInTranscribeMode, bLoadFootControlInfoFromRegistry, bSaveFile);

            // create a new user settings object with author defaults first
            //
            UserSettings userSettings = new UserSettings(
                true, enWorklistUserRoleEnum.Author, true, bIsInTranscribeMode);
                // The foot control step runs only on request and is given the author role id.
                if(bLoadFootControlInfoFromRegistry) userSettings.setFootControlInfoFromRegistry((int) enWorklistUserRoleEnum.Author);
                // The author rows are written at this point because the transcriptionist pass
                // below reads the same file spec back in.
                if(bSaveFile) userSettings.saveToFile(sNewUserFileSpec);

            // create a new user settings object with transcription defaults
            //
            userSettings = new UserSettings(
                true, enWorklistUserRoleEnum.Transcriptionist, true, bIsInTranscribeMode);

            // Must re-read this desktop because new UserSetings was created BEFORE the
            // author INI file was saved, so new author folders would not have
            // been seen by the new transcriptionist folders. 
            userSettings.initFromFile(sNewUserFileSpec, true, false);
                // Same optional foot control step, this time for the transcriptionist role, after
                // the file content has been reloaded.
                if(bLoadFootControlInfoFromRegistry) userSettings.setFootControlInfoFromRegistry((int) enWorklistUserRoleEnum.Transcriptionist);
                // The second save stores the transcriptionist role, so that a saved file has both
                // roles after both passes.
                if(bSaveFile) userSettings.saveToFile(sNewUserFileSpec);

            // Callers get the transcriptionist-role object, not the author object built first.
            return userSettings;
        }

		/// <summary>
		/// Delegates to the SysSettings constructor, with the system settings obtained from
		/// SysSettingsController.GetSystemSettings(true).
		/// </summary>
		public UserSettings(): this( ValdeZa.SpeechExec.Common.SystemSettings.SysSettingsController.GetSystemSettings(true) )
        {
		}

        /// <summary>
        /// Fills both roles on one object: the base is built for Author, then the loop applies
        /// system settings and adds required folders once per role.
        /// </summary>
        public UserSettings( SysSettings systemSettings ): base( enWorklistUserRoleEnum.Author )
        {
            Trace.LogEnter("UserSettings", "UserSettings");

            foreach (enWorklistUserRoleEnum role in new enWorklistUserRoleEnum[] {enWorklistUserRoleEnum.Author, enWorklistUserRoleEnum.Transcriptionist})
            {
                // RoleID has to change before each pass, because addRequiredFolders reads RoleID
                // to choose the folder set and the prefix. After the loop RoleID stays
                // Transcriptionist.
                RoleID = (int)role;
                applySystemSettings(false, true, systemSettings );
                this.addRequiredFolders(false);
            }
        }


        /// <summary>
        /// Single-role variant. forceEnterpriseAppType is handed on to addRequiredFolders, where it
        /// selects the enterprise folder layout whatever AppType reports.
        /// </summary>
        public UserSettings( SysSettings systemSettings, enWorklistUserRoleEnum role, bool forceEnterpriseAppType = false ) : base( role )
        {
            Trace.LogEnter("UserSettings", "UserSettings");
            RoleID = (int)role;
            applySystemSettings(false, true, systemSettings );
            this.addRequiredFolders(forceEnterpriseAppType);
        }
        
        
        /// <summary>
        /// Full constructor used by createNewWithSystemDefaults. The optional systemSettings lets
        /// callers reuse settings they already loaded, and adding the required folders can be
        /// skipped.
        /// </summary>
        public UserSettings(bool bAddRequiredFolders, enWorklistUserRoleEnum roleID, bool bForceUseValuesFromSysDef, bool bIsInTranscribeMode, SysSettings systemSettings = null ): base( roleID )
		{
			Trace.LogEnter("UserSettings", "UserSettings", "{0}, {1}, {2}", bAddRequiredFolders, bForceUseValuesFromSysDef, bIsInTranscribeMode);

            // This flag is static on SettingsBase, so setting it here changes transcribe mode for
            // every settings object, including the folder choice made in any later
            // addRequiredFolders call.
            SettingsBase.isInTranscribeMode = bIsInTranscribeMode;
			
			// Default items come first, and system settings are applied afterwards on top of them.
			addAllDefaultSettingItems( RoleID );
            // A null argument falls back to GetSystemSettings(true), so both call styles end up
            // with a settings object.
            if (systemSettings == null)
            {
                systemSettings = ValdeZa.SpeechExec.Common.SystemSettings.SysSettingsController.GetSystemSettings(true);
            }
            this.applySystemSettings(false, bForceUseValuesFromSysDef, systemSettings);

            // When false, the object has default items and system values but no folders until
            // addRequiredFolders runs, for example through initFromFile.
            if( bAddRequiredFolders ) addRequiredFolders(false);
        }

        #region Methods (6) 

        /// <summary>
        /// Ensures each folder the current RoleID needs is present. Every add goes through
        /// addRequiredFolder or AddSpecialGenericFolder, and both skip folders that already exist,
        /// so calling this again after a load keeps user-changed paths and only fills gaps.
        /// </summary>
        private void addRequiredFolders(bool forceEnterpriseAppType = false)
        {
            Trace.LogEnter("UserSettings", "addRequiredFolders");

            // Author gives "a_"; any other role gives "t_". The prefix is passed to the helper
            // methods that build per-role default paths such as temp, inbox, sent, local work and
            // outbox.
            string rolePrefix = (RoleID == (int)enWorklistUserRoleEnum.Author ? "a_" : "t_");
            // The helper is told to use the admin/enterprise layout when forced, or when AppType.I
            // exists and reports admin or enterprise.
            UserFolderHelper folderHelper = new UserFolderHelper(forceEnterpriseAppType || ((AppType.I != null) && (AppType.I.IsAdmin || AppType.I.IsEnterprise)) );

            // Add the temp folder to both roles
            this.addRequiredFolder(FolderType.TEMP_FOLDER, folderHelper.TEMP_FOLDER(rolePrefix), true, false, false);


            // Author folders: suspended (except for DPM_DICTATE), finish, archive, backup, the two
            // enterprise-only generic folders, and the adaptation folder.
            if (RoleID == (int)enWorklistUserRoleEnum.Author)
            {
                // A DPM_DICTATE author gets no suspended folder.
                if (AppType.I.WorklistAppType != ValdeZa.SpeechExec.Common.Enums.WorklistAppType.DPM_DICTATE)
                {
                    this.addRequiredFolder(FolderType.AUTH_SUSPENDED_FOLDER, folderHelper.AUTH_SUSPENDED_FOLDER, true, true, false);
                }
                this.addRequiredFolder(FolderType.AUTH_FINISH_FOLDER, folderHelper.AUTH_FINISH_FOLDER, true, true, false);
                
                this.addRequiredFolder(FolderType.AUTH_ARCHIVE_FOLDER, folderHelper.AUTH_ARCHIVE_FOLDER, true, false, false);

                // Backup is added hidden (bVisible false) but still shows subfolders in the tree.
                this.addRequiredFolder(ValdeZa.SpeechExec.Common.IDs.FolderType.BACKUP_FOLDER, folderHelper.BACKUP_FOLDER, true, false, false);
                // add special folders for the enterprise application type
                if (forceEnterpriseAppType || AppType.I.IsEnterprise)
                {
                    // These two fixed IDs are resolved to display names and paths inside
                    // AddSpecialGenericFolder; they are added only for the enterprise layout and
                    // are hidden.
                    AddSpecialGenericFolder("conffoldidauth739562e92a7w23cy08", true, false, false);
                    AddSpecialGenericFolder("mytransfoldidauth4810rw3751no651", true, false, false);
                }

                // don't add adaptation folder to author if using DPM (Streaming)
                if (AppType.I.WorklistAppType != ValdeZa.SpeechExec.Common.Enums.WorklistAppType.DPM_DICTATE)
                {
                    // The adaptation folder is hidden and shows no subfolders; DPM_DICTATE authors
                    // do not get it.
                    this.AddSpecialGenericFolder("adaptationfoldidauth23zt5fzu3gpo", false, false, false);
                }
            }
            else
            {
                
                // The ternary means: skip when forceEnterpriseAppType is true, otherwise skip when
                // AppType.I.IsEnterprise. Only non-enterprise transcriptionists get this pending
                // folder, and its default path is the helper's AUTH_FINISH_FOLDER path.
                if (!(forceEnterpriseAppType ? true : AppType.I.IsEnterprise))
                {
                    this.addRequiredFolder(FolderType.TRAN_PENDING_FOLDER, folderHelper.AUTH_FINISH_FOLDER, true, true, true);
                }

                // If the user is in transcribe mode, add transcriber side folders
                if (SettingsBase.isInTranscribeMode)
                {
                    // In transcribe mode the transcriptionist gets only the finished and inbox
                    // folders, both visible and not showing subfolders in the tree.
                    this.addRequiredFolder(ValdeZa.SpeechExec.Common.IDs.FolderType.TRANSCRIBE_FINISHED_FOLDER, folderHelper.TRANSCRIBE_FINISHED_FOLDER, false, true, false);
                    this.addRequiredFolder(ValdeZa.SpeechExec.Common.IDs.FolderType.INBOX_FOLDER, folderHelper.INBOX_FOLDER(rolePrefix), false, true, false);
                }
                else
                {
                    // Outside transcribe mode the transcriptionist gets the full set: suspended,
                    // virtual, archive, inbox, backup and its own adaptation folder.
                    this.addRequiredFolder(FolderType.TRAN_SUSPENDED_FOLDER, folderHelper.TRAN_SUSPENDED_FOLDER, true, true, false);
                    // The virtual folder is created with an empty path.
                    this.addRequiredFolder(FolderType.VIRTUAL_FOLDER, "", false, true, false);
                    this.addRequiredFolder(FolderType.TRAN_ARCHIVE_FOLDER, folderHelper.TRAN_ARCHIVE_FOLDER, true, true, false);
                    this.addRequiredFolder(FolderType.INBOX_FOLDER, folderHelper.INBOX_FOLDER(rolePrefix), false, true, false);
                    this.addRequiredFolder(FolderType.BACKUP_FOLDER, folderHelper.BACKUP_FOLDER, true, false, false);
                    this.AddSpecialGenericFolder("adaptationfoldidtran8fgh4j75sh16", false, false, false);
                }

            }
            // Sent items is added for both roles, hidden, and shows subfolder contents.
            this.addRequiredFolder(ValdeZa.SpeechExec.Common.IDs.FolderType.SENT_FOLDER, folderHelper.SENTITEMS_FOLDER(rolePrefix), false, false, true);
            // Local work is visible only when not in transcribe mode; the visibility is fixed at
            // creation, because an existing folder is not touched.
            this.addRequiredFolder(ValdeZa.SpeechExec.Common.IDs.FolderType.LOCAL_WORK_FOLDER, folderHelper.LOCAL_WORK_FOLDER(rolePrefix), true, !SettingsBase.isInTranscribeMode, false);
            if (!SettingsBase.isInTranscribeMode)
            {
                // Outbox exists only outside transcribe mode.
                this.addRequiredFolder(FolderType.OUTBOX_FOLDER, folderHelper.OUTBOX_FOLDER(rolePrefix), false, false, true);
            }
            // Every role gets a visible DPM folder with an empty path.
            this.addRequiredFolder(FolderType.DPM_FOLDER, "", false, true, false);


        }
        /// <summary>
        /// Adds one folder keyed by its type; if a folder of that type already exists for this
        /// role, nothing changes. The parameter order here (visible before subfolder contents)
        /// differs from the FolderItem constructor order used below.
        /// </summary>
        private void addRequiredFolder(ValdeZa.SpeechExec.Common.IDs.FolderType folderType, string defaultPath, bool bShowSubfoldersInTree, bool bVisible, bool bShowSubfolderContents)
		{
			Trace.LogEnter("UserSettings", "addRequiredFolder", "{0}, {1}, {2}, {3}", defaultPath, bShowSubfoldersInTree, bVisible, bShowSubfolderContents);

			FolderItem fItem = getFolderItem( folderType );
            if (fItem == null)
            {
                // A fresh key is generated, and the display name comes from folderType.Text.
                // Arguments are reordered for the constructor: tree flag, subfolder-contents flag,
                // then visible.
                fItem = new FolderItem(FolderItem.createFolderKey(), folderType, defaultPath, folderType.Text, bShowSubfoldersInTree, bShowSubfolderContents, bVisible);
                // Stored under the current RoleID, so the role active at call time receives the
                // folder.
                this.setFolderItem(fItem, this.RoleID);
            }
		}

        /// <summary>
        /// Adds one of the fixed-ID generic folders. Its display name and default path are chosen
        /// from the ID, and the existence check uses that ID instead of a type, because all of
        /// these folders share GENERIC_FOLDER.
        /// </summary>
        private void AddSpecialGenericFolder( string folderID, bool bShowSubfoldersInTree, bool bVisible, bool bShowSubfolderContents)
        {
            Trace.LogEnter("UserSettings", "AddSpecialGenericFolder", "{0}, {1}, {2}, {3}", folderID, bShowSubfoldersInTree, bVisible, bShowSubfolderContents);

            string sFolderDisplayName   = "";
            string sFolderPath          = "";

            // Same admin/enterprise test as the helper in addRequiredFolders, but
            // forceEnterpriseAppType does not reach this method.
            bool isAdmin                = (AppType.I != null) && (AppType.I.IsAdmin || AppType.I.IsEnterprise);

            // The author confidential ID maps to USER_CONFIDENTIAL_FOLDER_AUTHOR and
            // AUTH_CONFIDENTIAL_FOLDER.
            if (folderID == "conffoldidauth739562e92a7w23cy08")
            {
                sFolderDisplayName = CommonStrings.USER_CONFIDENTIAL_FOLDER_AUTHOR;
                sFolderPath = (new UserFolderHelper(isAdmin)).AUTH_CONFIDENTIAL_FOLDER;
            }
            else if (folderID == "mytransfoldidauth4810rw3751no651")
            {
                sFolderDisplayName  = CommonStrings.USER_MYTRANS_FOLDER_AUTHOR;
                sFolderPath         = (new UserFolderHelper(isAdmin)).AUTH_MYTRANS_FOLDER;
            }
            else if ((folderID == "adaptationfoldidauth23zt5fzu3gpo") || (folderID == "adaptationfoldidtran8fgh4j75sh16"))
            {
                // Both adaptation IDs share one display name and one path, but remain separate
                // folders because their IDs differ.
                sFolderDisplayName  = CommonStrings.USER_ADAPTATION_FOLDER;
                sFolderPath         = (new UserFolderHelper(isAdmin)).ADAPTATION_FOLDER;
            }
            else
            {
                // An unrecognised ID adds nothing.
                return;
            }

            FolderItem fItem = this.getFolderItem(folderID);
            if (fItem == null)
            {
                // The fixed ID is reused as the folder key, so later lookups by that ID find it,
                // and so does PutPlaceholderPathsInFolderItemsPaths.
                fItem = new FolderItem(folderID, FolderType.GENERIC_FOLDER, sFolderPath, sFolderDisplayName, bShowSubfoldersInTree, bShowSubfolderContents, bVisible);
                this.setFolderItem(fItem, this.RoleID);
            }
        }

        #region Methods Used By Trans Pending/User Relationship Code

        /// <summary>
        /// Appends folder IDs to the comma-separated DeletedFoldersList setting; a null or empty
        /// list leaves it untouched. The IDs are only recorded here; removal happens in
        /// RemoveFoldersMarkedForDelete.
        /// </summary>
        public void AddNewDeletedFolderIDs(List<string> newlyDeletedFolderIDs)
        {
            Trace.LogEnter("UserSettings", "AddNewDeletedFolderIDs");
            if ((newlyDeletedFolderIDs != null) && (newlyDeletedFolderIDs.Count > 0))
            {
                SettingItemBase savedDeletedFolders = this.getItem(SettingIDs.DeletedFoldersList);
                // A missing setting counts as an empty saved list.
                string savedDeletedFoldersStr = ((savedDeletedFolders == null) ? "" : savedDeletedFolders.Value);

                // For example, ["f1","f2"] becomes "f1,f2" before it is merged with the saved
                // string through StringHelper.MergeStringLists.
                string newFoldersStr = string.Join(",", newlyDeletedFolderIDs.ToArray());
                List<string> mergedFoldersList = StringHelper.MergeStringLists(savedDeletedFoldersStr, newFoldersStr, 
                                                                               ",", false);
                string mergedFoldersStr = string.Join(",", mergedFoldersList.ToArray());

                // The merged list is joined with commas again and written back as one string.
                this.setItem(SettingIDs.DeletedFoldersList, mergedFoldersStr);
            }
        }
        /// <summary>
        /// Rebuilds the folder collection without every folder whose ID appears in
        /// DeletedFoldersList. The list itself is read but not changed here.
        /// </summary>
        public void RemoveFoldersMarkedForDelete()
        {
            Trace.LogEnter("UserSettings", "RemoveFoldersMarkedForDelete");

            // Get the list of element folder IDs to be deleted, and get the current list of
            // all existing folders, and return the list of existing folders without the marked ones
            SettingItemBase deletedFolders = this.getItem(SettingIDs.DeletedFoldersList);
            string deletedFoldersStr = ((deletedFolders == null) ? "" : deletedFolders.Value);
            if (!String.IsNullOrEmpty(deletedFoldersStr))
            {
                // RemoveEmptyEntries drops blanks, so "a,,b" gives ["a","b"].
                String[] deletedFolderArr = deletedFoldersStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if ((deletedFolderArr != null) && (deletedFolderArr.Length > 0))
                {
                    FolderItem[] allFolderItems = getFolderItems();
                    if ((allFolderItems != null) && (allFolderItems.Length > 0))
                    {
                        List<FolderItem> afterDeletionFolderList = new List<FolderItem>();
                        bool hasFolderToDelete = false;

                        foreach (FolderItem folderItem in allFolderItems)
                        {
                            if (folderItem != null)
                            {
                                // Reset for each folder, since a match on the previous folder must
                                // not carry over.
                                hasFolderToDelete = false;
                                foreach (string delID in deletedFolderArr)
                                {
                                    // The ignoreCase argument is false, so "ABC" and "abc" are
                                    // different IDs here, unlike the trimmed, lower-cased
                                    // comparisons elsewhere in this class.
                                    if (string.Compare(folderItem.ID, delID, false) == 0)
                                    {
                                        hasFolderToDelete = true;
                                        break;
                                    }
                                }

                                // Null entries are never added, so the rebuilt collection also
                                // loses any null slots the original had.
                                if (!hasFolderToDelete) afterDeletionFolderList.Add(folderItem);
                            }
                        }
                        // Re-create the full set of folders
                        setAllFolderItems(afterDeletionFolderList.ToArray(), true);
                    }
                }
            }
        }
        /// <summary>
        /// This method looks at each folder and each folderRule in this user set, and changes the path and rulePath, respectively if  
        /// a system.folderPath exists overriding these. It can also just proces folders or folderRules. 
        /// </summary>
        public virtual FolderItem[] PutPlaceholderPathsInFolderItemsPaths(SysSettings sysSett, string placeholderString, enWorklistUserRoleEnum role, bool overwriteSysIfNotLocked )
        {
            // Rewrites the paths of one role's folders to start with a placeholder root, unless
            // system settings protect them. Folder items are changed in place, stored with
            // setAllFolderItems, and the same array is returned.
            Trace.LogEnter("UserSettings", "PutPlaceholderPathsInFolderItemsPaths", "{0}, {1}", placeholderString, overwriteSysIfNotLocked);

            try
            {
                // Any placeholder other than the two dictation-root tokens (compared after trim
                // and lower-casing), an empty placeholder, or null system settings returns the
                // role's folders unchanged.
                if ((sysSett == null) || (String.IsNullOrEmpty(placeholderString)) || (placeholderString.Trim().ToLower() != "%SE_LOCAL_DICT_ROOT%".Trim().ToLower()
                     && placeholderString.Trim().ToLower() != "%SE_CENTRAL_DICT_ROOT%".Trim().ToLower()))
                {
                    return this.getFolderItems((int)role);
                }

                bool bSettingFolderOverriden = false;


                // First check for overriding
                SettingItemBase sysItem = sysSett.getItem((SettingIDs.Folder_OverrideSettingsItem).ID, (int)role);
                // When the system folder-override item is flagged SysOverride, every folder that
                // has a matching system folder keeps its path.
                if ((sysItem != null) && (sysItem.SysOverride))
                {
                    bSettingFolderOverriden = true;
                }

                // Author gives "a_" and any other role gives "t_"; used only in the local work and
                // temp paths below.
                string rolePrefix = (role == enWorklistUserRoleEnum.Author ? "a_" : "t_");

                // now create new collection of folder items
                // get the current settings references (out of scope of this function!!!)
                // get the current user settings references (out of scope of this function!!!)
                FolderItem[] sysSettingsFolderItems = sysSett.getFolderItems((int)role);
                // These are the live folder objects, so setting Path below changes the stored
                // items directly.
                FolderItem[] userFolderItems = this.getFolderItems((int)role);

                // now check if there is a system.folderPath for this userFolder
                bool bNoReplace = false;

                if (userFolderItems != null)
                {
                    for (int i = 0; i < userFolderItems.Length; i++)
                    {
                        FolderItem ufI = userFolderItems[i];
                        if (ufI != null)
                        {
                            // DPM and virtual folders keep their paths, since they have none to
                            // rebase.
                            if (ufI.Type == FolderType.DPM_FOLDER || ufI.Type == FolderType.VIRTUAL_FOLDER)
                            {
                                continue;
                            }

                            // Cleared for each folder; a true value left over from the previous
                            // folder would otherwise block this one.
                            bNoReplace = false;
                            // Single-instance folder types are matched to the system folder of the
                            // same type. With no matching system folder the path is always
                            // replaced.
                            if (FolderType.isOnlyOneAllowedFolderType(ufI.Type.ID))
                            {
                                if (sysSettingsFolderItems != null)
                                {
                                    foreach (FolderItem sysI in sysSettingsFolderItems)
                                    {
                                        if (sysI == null) continue;

                                        // Decision for a matching system folder: the path is
                                        // replaced only when there is no override, the system
                                        // folder is not locked for existing users, and
                                        // overwriteSysIfNotLocked is true (the early break skips
                                        // setting bNoReplace). Any other combination keeps the
                                        // path.
                                        if (sysI.Type == ufI.Type)
                                        {
                                            // Folder found, only replace path if not in override mode
                                            // Or the folder is not locked by the admin
                                            if (!bSettingFolderOverriden)
                                            {
                                                if (!sysI.LockedByAdminForExistingUser)
                                                {
                                                    if (overwriteSysIfNotLocked)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            bNoReplace = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (ufI.CreatedByAdmin == enFolderCreatedByAdmin.CREATED_BY_SYSADMIN)
                            {
                                // only take into account if admin override
                                if (bSettingFolderOverriden || ufI.LockedByAdminForExistingUser || !overwriteSysIfNotLocked)
                                {
                                    // Multi-instance folders created by the system admin keep
                                    // their path under override, when locked for existing users,
                                    // or when overwriteSysIfNotLocked is false. Other
                                    // multi-instance folders are always rebased.
                                    bNoReplace = true;
                                }
                            }

                            // Replace this userFolderItem's path if found in system 
                            if (!bNoReplace)
                            {
                                if (ufI.Type == FolderType.LOCAL_WORK_FOLDER)
                                {
                                    // Local work always goes to the local dictation root, whatever
                                    // the placeholder; for Author this gives
                                    // "%SE_LOCAL_DICT_ROOT%a_LocalWork".
                                    ufI.Path = "%SE_LOCAL_DICT_ROOT%" + rolePrefix + "LocalWork";
                                }
                                else if (ufI.Type == FolderType.TEMP_FOLDER)
                                {
                                    // Temp always goes under the local temp token:
                                    // "%SE_LOCAL_TEMP%", then "SpeechExec" passed through
                                    // addMissingBackslash, then the prefix and "Temp".
                                    ufI.Path = "%SE_LOCAL_TEMP%" + DirectoryHelper.addMissingBackslash("SpeechExec") + rolePrefix + "Temp";
                                }
                                else if (ufI.Type == FolderType.GENERIC_FOLDER)
                                {
                                    // this is a special generic folder
                                    if (ufI.ID.Trim().ToLower() == "conffoldidauth739562e92a7w23cy08".Trim().ToLower())
                                    {
                                        // "A_Confidential" json key
                                        ufI.Path = placeholderString + "A_Confidential";
                                    }
                                    else if (ufI.ID.Trim().ToLower() == "mytransfoldidauth4810rw3751no651".Trim().ToLower())
                                    {
                                        // "A_Mytrans" json key
                                        ufI.Path = placeholderString + "A_Mytrans";
                                    }
                                    else
                                    {
                                        // last resort, try to preserve what admin typed in and just replace placeholder
                                        // e.g. "%SE_CENTRAL_DICT_ROOT%\\A_CONFIDENTIAL\\%LOGON_USERNAME%" -> "%SE_LOCAL_DICT_ROOT%\\A_CONFIDENTIAL\\%LOGON_USERNAME%"
                                        // admin__typed = "%LOGON_USERNAME%\\A_dictation\\test" -> "%SE_LOCAL_DICT_ROOT%\\test"
                                        string myPathWithoutExtraBackslash = DirectoryHelper.removeExistingBackslashFromEnd(ufI.Path);
                                        // Paths ending in "%" are treated as a bare token root or
                                        // as a root followed by a user-name token; other %-ending
                                        // paths are left unchanged.
                                        if (myPathWithoutExtraBackslash.EndsWith("%"))
                                        {
                                            if (myPathWithoutExtraBackslash.Trim().ToLower() == "%SE_CENTRAL_DICT_ROOT%".Trim().ToLower()
                                                || myPathWithoutExtraBackslash.Trim().ToLower() == "%SE_LOCAL_DICT_ROOT%".Trim().ToLower()
                                                || myPathWithoutExtraBackslash.Trim().ToLower() == "%SE_LOCAL_TEMP%".Trim().ToLower())
                                            {
                                                // For example, "%SE_LOCAL_TEMP%\" is reduced to
                                                // "%SE_LOCAL_TEMP%" by the backslash removal,
                                                // matches here, and becomes just the placeholder.
                                                ufI.Path = placeholderString;
                                            }
                                            else if (myPathWithoutExtraBackslash.Trim().ToLower().EndsWith("%LOGON_USERNAME%".Trim().ToLower()))
                                            {
                                                // For example,
                                                // "%SE_CENTRAL_DICT_ROOT%\A\%LOGON_USERNAME%" ends
                                                // with the token and becomes placeholder +
                                                // "%LOGON_USERNAME%". The middle segments are
                                                // dropped.
                                                ufI.Path = placeholderString + "%LOGON_USERNAME%";
                                            }
                                            else if (myPathWithoutExtraBackslash.Trim().ToLower().EndsWith("%USERNAME%".Trim().ToLower()))
                                            {
                                                // Checked after LOGON_USERNAME, since
                                                // "%LOGON_USERNAME%" itself ends with "USERNAME%".
                                                ufI.Path = placeholderString + "%USERNAME%";
                                            }
                                        }
                                        else
                                        {
                                            // could also try just removing everything up to the final folder name
                                            int i1 = myPathWithoutExtraBackslash.LastIndexOf("\\");
                                            // Only the last segment survives: "X\A_dictation\test"
                                            // gives i1 at the last backslash and the result
                                            // placeholder + "test".
                                            if (i1 < 0)
                                            {
                                                // Without a backslash the last "%" is the cut point,
                                                // so "%ROOT%Sub" keeps "Sub". With neither
                                                // character, i1 stays -1 and the path is unchanged.
                                                i1 = myPathWithoutExtraBackslash.LastIndexOf("%");
                                            }
                                            if (i1 >= 0)
                                            {
                                                ufI.Path = myPathWithoutExtraBackslash.Remove(0, i1 + 1).Insert(0, placeholderString);
                                            }
                                        }

                                    }
                                }
                                // all other folders
                                else
                                {
                                    // Every other folder type gets the placeholder plus the
                                    // default directory name for its type and role.
                                    ufI.Path = placeholderString + DirectoryHelper.getDefaultDirectoryNameForFolderTypeAndRole(ufI.Type, role);
                                }
                            }
                        }
                    }
                }

                // And finally save the collection
                this.setAllFolderItems(userFolderItems, true, (int)role);

                // The returned array holds the same, now modified, objects that were stored just
                // above.
                return userFolderItems;
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                // The error is logged and then rethrown to the caller.
                throw exc;
            }
        }
        /// <summary>
        /// This behavior is pretty much described in the subject, but let's go into more detail. In the event of a folder item with the same
        /// name and path, we will not overwrite the one that is already in the settings,
        /// even if the ID is different, if the DisplayName and the Path are both the same. 
        /// </summary>
        public void CreateTransGroupDefinedRelationshipFolders()
        {
            // Turns group-wide transcription relationships into per-user transcription-pending
            // folders for the transcriptionist role. Failures are logged and not rethrown, so
            // callers cannot tell "nothing to do" from an error.
            Trace.LogEnter("UserSettings", "CreateTransGroupDefinedRelationshipFolders");

            try
            {
                // First check the validity and properties for the user relationship file
                //
                if ((GroupSettingsManager.I == null) || (SpeechExecEnvironment.I == null)
                    || String.IsNullOrEmpty(GroupSettingsManager.I.GroupName) || (GroupSettingsManager.I.OperatingMode != enOperatingMode.EXPERT)
                    || !DirectoryHelper.CommonFastFileExists(GroupSettingsManager.I.UserRelationshipFile, FileExistsCheckMethod.GetAttributes))
                {
                    // Runs only in EXPERT mode with a group name set and an existing relationship
                    // file. Otherwise there is nothing to link.
                    return;
                }

                // File exists, now load the file and check if we have a transcription group 
                // relationship defined
                DSUSERREL myRelFile = new DSUSERREL();
                // The file is loaded into a typed dataset, and all matching below is done in
                // memory.
                myRelFile.ReadXml(GroupSettingsManager.I.UserRelationshipFile);
                DSUSERREL.USERRELRow[] theGroupRelations = myRelFile.GetRelations(GroupSettingsManager.I.GroupName, RelationshipParticipantType.GROUP, enWorklistUserRoleEnum.Transcriptionist);

                // Check if this group  has relationships defined
                if ((theGroupRelations == null) || (theGroupRelations.Length == 0))
                {
                    // Without group relationships for the transcriptionist role, no folders are
                    // created, even if the user has relationships of their own.
                    return;
                }

                // The current user's existing transcriptionist relationships, used to avoid
                // copying a group entry the user already has.
                DSUSERREL.USERRELRow[] theUserRelations = myRelFile.GetRelations(SpeechExecEnvironment.I.UserName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Transcriptionist);
                bool relationshipExists = false;
                DSUSERREL.USERRELRow tempRelRow = null;

                // First check if the relationships defined for the Transcription Group apply to the current user as well.
                // If the relationship does not exist for the current user, then a relationship will be created for the
                // current user.
                foreach (DSUSERREL.USERRELRow relRow in theGroupRelations)
                {
                    if (relRow == null)
                    {
                        continue;
                    }

                    // Reset per group row. A user row counts as a match when author name and
                    // folder type are equal after trim and lower-casing; the path is not compared.
                    relationshipExists = false;

                    // Check if the current user has a relationship for the foldertype and author name as defined by the 
                    // Transcription Group Leader
                    if (theUserRelations != null)
                    {
                        foreach (DSUSERREL.USERRELRow userRelRow in theUserRelations)
                        {
                            if (   (userRelRow != null)
                                && (userRelRow.USERREL_AUTH_NAME.Trim().ToLower() == relRow.USERREL_AUTH_NAME.Trim().ToLower())
                                && (userRelRow.USERREL_FOLDERTYPE.Trim().ToLower() == relRow.USERREL_FOLDERTYPE.Trim().ToLower()))
                            {
                                relationshipExists = true;
                                break;
                            }
                        }
                    }

                    // Add the user relationship row if the relationship doesn't already exist:
                    if (!relationshipExists)
                    {
                        // The copy keeps author, folder type and transcription path from the group
                        // row, but gets a new folder key and names the current user as a USER
                        // participant.
                        tempRelRow = myRelFile.USERREL.NewUSERRELRow();
                        tempRelRow.USERREL_AUTH_NAME = relRow.USERREL_AUTH_NAME;
                        tempRelRow.USERREL_AUTH_TYPE = relRow.USERREL_AUTH_TYPE;
                        tempRelRow.USERREL_FOLDER_ID = FolderItem.createFolderKey();
                        tempRelRow.USERREL_FOLDERTYPE = relRow.USERREL_FOLDERTYPE;
                        tempRelRow.USERREL_TRAN_NAME = SpeechExecEnvironment.I.UserName;
                        tempRelRow.USERREL_TRAN_PATH = relRow.USERREL_TRAN_PATH;
                        tempRelRow.USERREL_TRAN_TYPE = RelationshipParticipantType.USER.ToString();
                        // Added to the loaded dataset, so the second GetRelations call below
                        // returns these rows together with the user's earlier ones.
                        myRelFile.USERREL.AddUSERRELRow(tempRelRow);
                    }
                }

                // now get all the relationships the current user has defined
                theUserRelations = myRelFile.GetRelations(SpeechExecEnvironment.I.UserName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Transcriptionist);
                // With no relationships for the user after copying, the folders are left as they
                // are.
                if ((theUserRelations == null) || (theUserRelations.Length == 0))
                {
                    return;
                }

                List<FolderItem> foldersAfterLinkedFoldersCreated = new List<FolderItem>();

                // The list starts as a copy of the existing non-null transcriptionist folders, so
                // new folders are appended after them.
                FolderItem[] oldSysfolders = this.getFolderItems((int)enWorklistUserRoleEnum.Transcriptionist);
                if (oldSysfolders != null)
                {
                    foreach (FolderItem curFolder in oldSysfolders)
                    {
                        if (curFolder != null)
                        {
                            // Null slots are skipped, so the list can be shorter than the original
                            // array.
                            foldersAfterLinkedFoldersCreated.Add(curFolder);
                        }
                    }
                }

                bool hasTransPendingFolder = false;
                string displayName = "";
                foreach (DSUSERREL.USERRELRow userRelRow in theUserRelations)
                {
                    if ((userRelRow != null) && (!String.IsNullOrEmpty(userRelRow.USERREL_FOLDER_ID)))
                    {
                        // Rows without a folder ID are skipped; the display name is built from
                        // folder type and author name and never left null.
                        displayName = UserSettings.GetDisplayNameForLinkedTransPendingFolder(userRelRow.USERREL_FOLDERTYPE, userRelRow.USERREL_AUTH_NAME);
                        if (displayName == null)
                        {
                            displayName = "";
                        }
                        
                        // Check for existing Linked Transcription Pending Folders, don't want to create a bunch of duplicate folders
                        hasTransPendingFolder = false;
                        foreach (FolderItem theFolder in foldersAfterLinkedFoldersCreated)
                        {
                            if (theFolder != null)
                            {
                                // Check for existing folder with the same ID or if the displayname and path already exists
                                if (    ((theFolder.ID.Trim().ToLower() == userRelRow.USERREL_FOLDER_ID.Trim().ToLower()))
                                    || (    (theFolder.DisplayName.Trim().ToLower() == displayName.Trim().ToLower())
                                         && (theFolder.Path.Trim().ToLower() == userRelRow.USERREL_TRAN_PATH.Trim().ToLower())))
                                {
                                    // A folder counts as existing if its ID matches, or if both
                                    // display name and path match (all compared trimmed and
                                    // case-insensitive), even when the IDs differ.
                                    hasTransPendingFolder = true;
                                    break;
                                }
                            }
                        }
                        // If not found, create the missing folder item and add it to the collection
                        if (!hasTransPendingFolder)
                        {
                            // Each new folder is a copy of the sample pending folder, carrying the
                            // relationship's folder ID and path.
                            foldersAfterLinkedFoldersCreated.Add(UserSettings.CreateTransPendingFolderItemFromSample(userRelRow.USERREL_FOLDER_ID, userRelRow.USERREL_TRAN_PATH, displayName));
                        }
                    }
                }

                // Reset the role collection to use the changed collection of folder Items, but only if the total number
                // of collection items is > the already existing folder items
                if ((foldersAfterLinkedFoldersCreated.Count > 0) && ((oldSysfolders == null) || (oldSysfolders.Length < foldersAfterLinkedFoldersCreated.Count)))
                {
                    // Stored and saved only when the list ended up longer than the old array; when
                    // every relationship already had a folder, nothing is written.
                    setAllFolderItems(foldersAfterLinkedFoldersCreated.ToArray(), true);
                    saveToFile();
                }
            }
            catch (Exception exc)
            {
                // The exception is only logged.
                Trace.LogError(exc);
            }
        }

        #endregion

        /// <summary>
        /// Makes a folder that takes type, visibility and lock flags from
        /// SAMPLE_TRANS_PENDING_FOLDER_ITEM, with the given ID, path and name. Returns null when
        /// the ID or display name is empty, or when construction throws.
        /// </summary>
        public static FolderItem CreateTransPendingFolderItemFromSample(string folderID, string folderPath, string displayName)
        {
            Trace.LogEnter("UserSettings", "CreateTransPendingFolderItemFromSample", "{0}, {1}, {2}", folderID, folderPath, displayName);
            try
            {
                // Check the validity of the folder definition
                if (!string.IsNullOrEmpty(folderID) && !string.IsNullOrEmpty(displayName))
                {
                    // A null path becomes an empty path, while the ID and display name must both
                    // be non-empty.
                    if (folderPath == null)
                    {
                        folderPath = "";
                    }
                    FolderItem newLinkedFolder = new FolderItem(folderID, 
                                                                UserSettings.SAMPLE_TRANS_PENDING_FOLDER_ITEM.Type,
                                                                folderPath, 
                                                                displayName,
                                                                UserSettings.SAMPLE_TRANS_PENDING_FOLDER_ITEM.ShowSubfoldersInTree,
                                                                UserSettings.SAMPLE_TRANS_PENDING_FOLDER_ITEM.ShowSubfolderContents, 
                                                                UserSettings.SAMPLE_TRANS_PENDING_FOLDER_ITEM.Visible,
                                                                UserSettings.SAMPLE_TRANS_PENDING_FOLDER_ITEM.LockedByAdminForNewUser,
                                                                UserSettings.SAMPLE_TRANS_PENDING_FOLDER_ITEM.LockedByAdminForExistingUser,
                                                                UserSettings.SAMPLE_TRANS_PENDING_FOLDER_ITEM.LockedForCurrentUser);
                    // Marked as created by a user relationship rather than by an admin;
                    // PutPlaceholderPathsInFolderItemsPaths treats only CREATED_BY_SYSADMIN
                    // folders specially.
                    newLinkedFolder.CreatedByAdmin = enFolderCreatedByAdmin.CREATED_BY_USER_RELATIONSHIP;
                    return newLinkedFolder;
                }
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
            }
            // Reached for invalid input and after a logged exception alike.
            return null;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Builds the display name that CreateTransGroupDefinedRelationshipFolders also uses to
        /// detect duplicate folders, so changing the format changes which existing folders count as
        /// the same.
        /// </summary>
        public static string GetDisplayNameForLinkedTransPendingFolder(string folderType, string authorName)
        {
            Trace.LogEnter("UserSettings", "GetDisplayNameForLinkedTransPendingFolder", "{0}, {1}", folderType, authorName);
            // An empty type or author gives "", which CreateTransPendingFolderItemFromSample then
            // rejects.
            if ((String.IsNullOrEmpty(folderType)) || (String.IsNullOrEmpty(authorName)))
            {
                return "";
            }

            // The folder type is matched case-insensitively against the AUTHOR_CONFIDENTIAL name;
            // for example "author_confidential" with author "X" gives
            // USER_CONFIDENTIAL_FOLDER_AUTHOR + " X".
            if (string.Compare(folderType, RelationshipFolderType.AUTHOR_CONFIDENTIAL.ToString(), true) == 0)
            {
                return CommonStrings.USER_CONFIDENTIAL_FOLDER_AUTHOR + " " + authorName;
            }
            else
            {
                // Every other folder type, for example a pending type with author "X", gives
                // TEXT_PENDING + " X".
                return CommonStrings.TEXT_PENDING + " " + authorName;
            }
        }
        
        #endregion

        #region Load and Save Settings

        /// <summary>
        /// Override that loads without forcing system defaults and without switching off the
        /// new-user wizard.
        /// </summary>
        public override void initFromFile(string sFileSpec)
		{
			Trace.LogEnter("UserSettings", "initFromFile", "{0}", sFileSpec);

			initFromFile(sFileSpec, false, false);
		}

		public void initFromFile(string sFileSpec, bool bForceUseValuesFromSysDef, bool bSwitchOffNewUserWizardStart)
		{
			Trace.LogEnter("UserSettings", "initFromFile", "{0}, {1}, {2}", sFileSpec, bForceUseValuesFromSysDef, bSwitchOffNewUserWizardStart);

			// Fetches the system settings with GetSystemSettings(true) and passes them to the full
			// overload.
			initFromFile( sFileSpec, bForceUseValuesFromSysDef, bSwitchOffNewUserWizardStart, SysSettingsController.GetSystemSettings(true) );
		}

		/// <summary>
		/// Full load sequence; the order matters because each step fills or overrides what the
		/// previous one produced.
		/// </summary>
		public void initFromFile(string sFileSpec, bool bForceUseValuesFromSysDef, bool bSwitchOffNewUserWizardStart, SysSettings sysSettings, bool forceEnterpriseAppType = false)
		{
			Trace.LogEnter("UserSettings", "initFromFile", "{0}, {1}, {2}", sFileSpec, bForceUseValuesFromSysDef, bSwitchOffNewUserWizardStart );

			// The file contents come first, so stored user values are in place before defaults
			// fill missing items.
			base.initFromFile(sFileSpec);

            // Default items for the current RoleID are added after the load;
            // bSwitchOffNewUserWizardStart is passed through here.
            addAllDefaultSettingItems(RoleID, bSwitchOffNewUserWizardStart);
			// System settings are applied over the loaded and default values, forced when
			// bForceUseValuesFromSysDef is true.
			applySystemSettings(false, bForceUseValuesFromSysDef, sysSettings);
            // Required folders are added last; folders already loaded from the file keep their
            // paths.
            addRequiredFolders(forceEnterpriseAppType);
			
			// Clamping runs after everything else, so values taken from the system settings are
			// checked as well.
			checkValues();
		}
		
		/// <summary>
		/// Clamps the archive, backup and general purge-day settings of both roles to 1..9999. A
		/// value that cannot be parsed or is missing is left as it is, because the inner catch
		/// swallows the error.
		/// </summary>
		private void checkValues()
		{
			Trace.LogEnter("UserSettings", "checkValues");
			
			try
			{
				DSSYSSETT.SETTINGRow row;
				SettingID[] saChecks = 
				{
					SettingIDs.WL_PurgeArchiveDays,
					SettingIDs.WL_PurgeBackupDays,
					SettingIDs.WL_PurgingDays
				};
				foreach ( SettingID setID in saChecks )
				{
				// i = 0 checks the author row and i = 1 the transcriptionist row, whatever RoleID
				// currently holds.
				for ( int i = 0; i < 2; i++ )
				{
						try
						{
							int iChecker = i == 0 ? (int) enWorklistUserRoleEnum.Author : (int) enWorklistUserRoleEnum.Transcriptionist;
					if ( ( row = getItemRow( setID, iChecker) ) != null )
					{
						// For example "0" becomes "1", "12000" becomes "9999", and "30" stays;
						// "abc" throws here and the row is skipped.
						int iRowVal = int.Parse( row.VALUE );
						if ( iRowVal < 1 )
						{
									row.VALUE = (1).ToString();
						}
						else if ( iRowVal > 9999 )
						{
									row.VALUE = (9999).ToString();
						}
					}
				}
						catch
						{
						}
					}
				}
			}
			catch ( Exception exc )
			{
				// Only failures outside the per-row try reach this handler, and they are logged.
				Trace.LogError( exc );
			}
		}
		
		/// <summary>
		/// Saves all roles as UserSettings to the given fileSpec.
		/// </summary>
		/// <param name="sFileSpec"></param>
		public virtual void saveAllRolesToFile( string sFileSpec )
		{
			Trace.LogEnter("UserSettings", "saveAllRolesToFile", "{0}", sFileSpec );

            // Goes to the base saveToXML directly, so the role-merging saveToXML override below is
            // bypassed.
            this.saveAllRolesToXML(sFileSpec);
        }

        public virtual void SetAuthorProfiles(ProfileCollection profiles, enWorklistUserRoleEnum role)
        {
            // Replaces the whole profile list for the role with the Base64 form of the given
            // collection.
            this.setItem(SettingIDs.Rules_AuthorProfiles, XMLProfileListHelper.toBase64(profiles), (int)role);
        }

        /// <summary>
        /// Adds or replaces one author profile in the role's Base64 profile list, optionally
        /// recording the author as active. A profile with the same author name (case-insensitive)
        /// is removed first, so the new one ends up last.
        /// </summary>
        public virtual void AddAuthorProfile(AuthorProfile authorProfile, string authorName, enWorklistUserRoleEnum role, bool setAsActive)
        {
            Trace.LogEnter("UserSettings", "AddAuthorProfile", "{0}, {1}", authorName, role);

            StringSettingItem item = this.getItem(SettingIDs.Rules_AuthorProfiles, (int)role) as StringSettingItem;

            ProfileCollection collection = null;

            // An empty string is treated like a missing item, and a decode that gives null also
            // starts a new collection.
            if (item != null && item.Value != "")
                collection = XMLProfileListHelper.fromBase64(item.Value);

            if (collection == null)
                collection = new ProfileCollection();
            else
            {
                int ind = -1;

                for (int i = 0; i < collection.Count; i++)
                {
                    // Only the first match is removed; with two entries of the same name, the
                    // second stays.
                    if (StringHelper.compare((collection[i] as AuthorProfile).AuthorName, authorProfile.AuthorName, true))
                    {
                        ind = i;
                        break;
                    }
                }

                if (ind > -1)
                    collection.RemoveAt(ind);
            }

            // add new profiles to the end
            collection.Add(authorProfile);

            // The whole updated list is encoded again and stored for the role.
            this.setItem(SettingIDs.Rules_AuthorProfiles, XMLProfileListHelper.toBase64(collection), (int)role);

            // Set active author
            if (setAsActive)
            {
                // The current active name is read with the getItem overload that takes no role;
                // the write below goes to the given role. The match uses authorName, not
                // authorProfile.AuthorName.
                item = this.getItem(SettingIDs.Rules_ActiveAuthorProfileName) as StringSettingItem;
                if (item == null || !StringHelper.compare(item.Value, authorName, true))
                    this.setItem(SettingIDs.Rules_ActiveAuthorProfileName, authorName, (int)role);
            }
        }

        /// <summary>
        /// Removes the first profile whose author name matches case-insensitively; the setting is
        /// rewritten only when a profile was removed.
        /// </summary>
        public virtual void RemoveAuthorProfile(AuthorProfile authorProfile, enWorklistUserRoleEnum role)
        {
            Trace.LogEnter("UserSettings", "RemoveAuthorProfile", "{0}", role);

            StringSettingItem item = this.getItem(SettingIDs.Rules_AuthorProfiles, (int)role) as StringSettingItem;
            ProfileCollection collection = null;
            // A missing item, an empty string or a failed decode leaves the setting unchanged.
            if (item != null && item.Value != "")
            {
                collection = XMLProfileListHelper.fromBase64(item.Value);
                if (collection != null)
                {
                    int ind = -1;
                    for (int i = 0; i < collection.Count; i++)
                    {
                        if (StringHelper.compare((collection[i] as AuthorProfile).AuthorName, authorProfile.AuthorName, true))
                        {
                            ind = i;
                            break;
                        }
                    }
                    if (ind > -1)
                    {
                        collection.RemoveAt(ind);
                        this.setItem(SettingIDs.Rules_AuthorProfiles, XMLProfileListHelper.toBase64(collection), (int)role);
                    }
                }
            }
        }

        /// <summary>
        /// Writes through the base saveToXML; used by saveAllRolesToFile and by saveToXML when the
        /// file does not exist yet.
        /// </summary>
        protected virtual void saveAllRolesToXML( string sFileSpec )
		{
			Trace.LogEnter("UserSettings", "saveAllRolesToXML", "{0}", sFileSpec );
			
            base.saveToXML( sFileSpec );
        }

        /// <summary>
        /// Saves only the current role into an existing file, so the other role's rows in the file
        /// are kept. A missing file gets a full write of this object's dataset.
        /// </summary>
        protected override void saveToXML( string sFileSpec )
		{
			Trace.LogEnter("UserSettings", "saveToXML", "{0}", sFileSpec );
			
			if ( !DirectoryHelper.CommonFastFileExists(sFileSpec, FileExistsCheckMethod.GetAttributes) )
			{
				saveAllRolesToXML( sFileSpec );
			}
			else
			{
				SettingDSFileWrapper dsFile = null;
				
				try
				{
					// The file wrapper is opened here and closed in finally, also when deleting,
					// merging or writing throws.
					dsFile = new SettingDSFileWrapper( sFileSpec, true );
					// Removes this role's rows from the file's dataset before the in-memory rows
					// are merged in, so that no stale rows for this role remain.
					deleteRoleRows(
                        dsFile.DS,
                        RoleID );
                    mergeDSs(
                        this.m_DS,
                        dsFile.DS,
                        RoleID );
                    // The file now holds the other role's original rows plus this object's rows
                    // for RoleID.
                    dsFile.writeFile();
				}
				finally
				{
					if ( dsFile != null ) dsFile.closeStream();
				}
			}
		}
		
		#endregion
		
		#region Private Utility Methods

        /// <summary>
        /// Copies one role's rows from source to target, replacing the target's rows for that role.
        /// </summary>
        private void mergeDSs(
            DSSYSSETT sourceDS,
            DSSYSSETT targetDS,
            int iRole )
		{
			Trace.LogEnter("UserSettings", "mergeDSs", "{0}", iRole );
			
			// first remove role settings in target
			deleteRoleRows( targetDS, iRole );
			// Rows are collected from the SETTING, HOTKEYS and FOLDERS tables for this role.
			DataRow[] drs = getRoleRows( sourceDS, iRole );
            if ( drs != null && drs.Length > 0 )
            {
                // An empty source leaves the target with that role's rows removed and nothing
                // merged in.
                targetDS.Merge( drs );
                // Merged rows are accepted so the dataset has no pending changes before it is
                // written.
                targetDS.AcceptChanges();
            }
        }
		
		/// <summary>
		/// Marks each of the role's rows deleted and then accepts the changes, which removes them
		/// from their tables.
		/// </summary>
		private void deleteRoleRows( DSSYSSETT ds, int iRole )
		{
			Trace.LogEnter("UserSettings", "deleteRoleRows", "{0}", iRole );
			
            DataRow[] drs = getRoleRows( ds, iRole );
			if ( drs != null && drs.Length > 0 )
			{
				for ( int i = 0; i < drs.Length; i++ )
				{
					drs[i].Delete();
				}

				// Skipped when there were no rows, so nothing is accepted without a delete.
				ds.AcceptChanges();
			}
        }
		
        /// <summary>
        /// Gathers one role's rows across the three role-keyed tables into one array; no matching
        /// rows give an empty array, not null.
        /// </summary>
        private DataRow[] getRoleRows( DSSYSSETT ds, int iRoleID )
		{
			Trace.LogEnter("UserSettings", "getRoleRows", "{0}", iRoleID );

			ArrayList alRows = new ArrayList( 200 );
			// Only these three tables are filtered by ROLE; the other tables in the dataset are
			// not role-scoped here.
			string[] saTableNames =
				{
					ds.SETTING.TableName,
					ds.HOTKEYS.TableName,
					ds.FOLDERS.TableName
				};
            foreach ( string strTableName in saTableNames )
            {
                // The filter is a DataTable.Select expression, for example "ROLE = 1", with the
                // number formatted by NumberHelper.intToInnerString.
                DataRow[] drs = ds.Tables[strTableName].Select( "ROLE = " + NumberHelper.intToInnerString( iRoleID ) );
                if ( drs != null && drs.Length > 0 )
                {
                    alRows.AddRange( drs );
                }
            }
            // ToArray(typeof(DataRow)) yields a DataRow[] in table order: settings, then hotkeys,
            // then folders.
            return alRows.ToArray( typeof( DataRow ) ) as DataRow[];
		}
		
		private void setFootControlInfoFromRegistry( int iRoleID )
		{
			Trace.LogEnter("UserSettings", "setFootControlInfoFromRegistry", "{0}", iRoleID );

            // Uses the shared CommonInstance of the registry settings.
            CommonRegistrySettings currentSettings = CommonRegistrySettings.CommonInstance;
            _ = currentSettings.FootControlSerialPort;
        }

		#endregion
    }
}
