/*
 * Exports a local speaker profile to a shared roaming folder. The selected local profile directory
 * is first copied into a staging area under the roaming path's "Incoming" folder, guarded by a
 * lock file. It is then moved to its final location, registered with the profile manager, and the
 * roaming user list is refreshed. Setting RoamingPath loads both user lists, and setting
 * SelectedLocalUser or NewProfileName recomputes every derived path, so these setters must run
 * before Export. The open lock-file stream is the shared state; PerformCopy releases it and
 * deletes the staging area in a finally block.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export;
using ValdeZa.SpeechExec.Recognition.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Threading;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public class DragonProfileExportManager : ViewModelBase
    {
        #region CONSTANTS

        /// <summary>
        /// Name of the staging folder created directly under the roaming path.
        /// </summary>
        private const string ROAMING_INCOMING_FOLDER_SUFFIX = "Incoming";
        /// <summary>
        /// Lock file placed in the per-profile staging root, next to the copied profile folder.
        /// </summary>
        private const string ROAMING_INCOMING_FOLDER_LOCK_FILENAME = "se.lck";

        #endregion

        #region EVENTS

        public event VoidDelegate ExportStarted;
        public event VoidDelegate DragonProfileChanged;

        #endregion

        #region MEMBERS

        private string _roamingPath;
        private List<string> _roamingUsers;
        private List<string> _localUsers;

        private string _selectedLocalUser;

        /// <summary>
        /// Derived paths written only by ActualizeMembers; they keep their previous values whenever
        /// the profile name is empty.
        /// </summary>
        private string _roamingIncomingFolderPath;
        private string _profileFolderPathInIncoming;
        private string _profileLockFilePath;
        private string _localUsersPath;
        private string _selectedLocalUserPath;
        private string _roamingDestinationProfilePath;
        private string _profileRootFolderPathInIncoming;

        private string _newProfileName;
        /// <summary>
        /// Open handle on the lock file; a non-null value means this instance currently holds the
        /// staging lock.
        /// </summary>
        private FileStream _incomingLockFile;

        #endregion
        #region CONSTRUCTORS

        /// <summary>
        /// The lists start out empty, so HasSelectedLocalUser returns false instead of throwing
        /// before RoamingPath is set.
        /// </summary>
        public DragonProfileExportManager()
        {
            _roamingUsers = new List<string>();
            _localUsers = new List<string>();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// PerformCopy throws on any failure, so AddUser registers the new roaming profile only
        /// after the copy and the move have both succeeded; the refresh afterwards raises
        /// DragonProfileChanged.
        /// </summary>
        public virtual void Export()
        {
            Trace.LogEnter("DragonProfileExportManager", "Export");
            this.PerformCopy();

            SingletonManager.DragonProfileManager.AddUser(_roamingPath, _newProfileName, false);
            UpdateRoamingUsers();
        }

        /// <summary>
        /// Path.Combine throws ArgumentNullException on null, so _roamingPath must be set first,
        /// and _selectedLocalUser must be non-null whenever a profile name is present.
        /// </summary>
        private void ActualizeMembers()
        {
            Trace.LogEnter("DragonProfileExportManager", "ActualizeMembers");

            this._localUsersPath = SingletonManager.DragonWrapper.DefaultSpeakerDirectory;

            this._roamingIncomingFolderPath = Path.Combine(_roamingPath, ROAMING_INCOMING_FOLDER_SUFFIX); 

            // Example with roaming path R and new name N: destination R\N, staging root
            // R\Incoming\N, staging profile folder R\Incoming\N\N, lock file R\Incoming\N\se.lck.
            if (!String.IsNullOrEmpty(this._newProfileName))
            {
                this._roamingDestinationProfilePath = Path.Combine(_roamingPath, this._newProfileName);
                this._profileRootFolderPathInIncoming = Path.Combine(_roamingIncomingFolderPath, this._newProfileName);
                this._profileFolderPathInIncoming = Path.Combine(_profileRootFolderPathInIncoming, this._newProfileName);
                this._profileLockFilePath = Path.Combine(_profileRootFolderPathInIncoming, ROAMING_INCOMING_FOLDER_LOCK_FILENAME);
                this._selectedLocalUserPath = Path.Combine(_localUsersPath, this._selectedLocalUser);
            }
        }

        /// <summary>
        /// Any failure here reaches the caller as NoPermissionOrNotEnoughFreeSpaceException,
        /// whether directoryWritable returned false or threw.
        /// </summary>
        public virtual void CheckRoamingFolderWritable()
        {
            Trace.LogEnter("DragonProfileExportManager", "CheckRoamingFolderWritable");
            try 
            { 
                if (!DirectoryHelper.directoryWritable(_roamingPath))
                {
                    throw new NoPermissionOrNotEnoughFreeSpaceException();
                }
            }
            catch(Exception ex)
            {
                throw new NoPermissionOrNotEnoughFreeSpaceException(ex);
            }
        }

        public virtual bool HasNameCollision()
        {
            Trace.LogEnter("DragonProfileExportManager", "CheckNameCollision");
            // Only the final destination is checked, so an existing folder with the same name
            // forces a rename before any staging work starts.
            return DirectoryHelper.directoryExists(this._roamingDestinationProfilePath);
        }

        /// <summary>
        /// The order is: root writable, no name collision, lock not held, staging folder usable,
        /// stale staging cleared, profile folders created, lock taken, event raised, copy, move.
        /// The destination folder appears only through the final move, after the copy has finished.
        /// </summary>
        public virtual void PerformCopy()
        {
            Trace.LogEnter("DragonProfileExportManager", "PerformCopy");
            CheckRoamingFolderWritable();

            if (HasNameCollision())
            {
                throw new RenameRequiredException(this._selectedLocalUser, RenameRequirementReason.TargetProfileWithSameNameExists);
            }

            // A lock still held here means an earlier export on this instance did not release it.
            if (this.IncomingLockState)
            {
                throw new Exception("DEVELOPER ERROR: In the PerformCopy the incomingLock is already added");
            }

            try
            {
                CheckRoamingIncomingFolderWritable();

                // Clearing the staging root fails while another export holds its lock file open,
                // and that failure is reported as a required rename.
                if (IsRoamingProfileIncomingFolderExistAndLocked())
                {
                    throw new RenameRequiredException(this._selectedLocalUser, RenameRequirementReason.TargetProfileIsLocked);
                }

                CheckRoamingIncomingProfileFolderWritable();

                // AddIncomingLock runs inside the try, so the finally cleanup also covers failures
                // after the lock is taken. If creating the lock itself fails, the state stays null
                // and the cleanup returns early.
                AddIncomingLock();

                // ExportStarted fires only after every check has passed and the lock is held.
                OnExportStartedEvent();

                try
                {
                    CopyProfileFromLocalToRoamingIncoming();
                }
                catch (Exception ex)
                {
                    throw new ExportCopyException(ex);
                }

                try
                {
                    MoveProfileFromRoamingIncomingToRoamingFinal();
                }
                catch (Exception ex)
                {
                    throw new ExportCopyException(ex);
                } 
            }
            finally
            {
                // The cleanup also deletes the whole staging root. After a failed copy this
                // includes partial data; after a successful move only the lock file and the empty
                // root remain.
                RemoveIncomingLock();
            }       
        }

        public virtual void MoveProfileFromRoamingIncomingToRoamingFinal()
        {
            Trace.LogEnter("DragonProfileExportManager", "MoveProfileFromRoamingIncomingToRoamingFinal");
            // Directory.Move throws if the destination already exists, which the earlier
            // HasNameCollision check is meant to rule out.
            Directory.Move(this._profileFolderPathInIncoming, this._roamingDestinationProfilePath);
        }

        public virtual void CopyProfileFromLocalToRoamingIncoming()
        {
            Trace.LogEnter("DragonProfileExportManager", "CopyProfileFromLocalToRoaming");
            CopyProfileFromTo(this._selectedLocalUserPath, this._profileFolderPathInIncoming);
        }

        public virtual void CopyProfileFromTo(string src, string target)
        {
            Trace.LogEnter("DragonProfileExportManager", "CopyProfileFromTo", "src: {0}, target: {1}", src, target);
            DirectoryHelper.copyDirectoryContent(src, target);
        }

        /// <summary>
        /// Creates R\Incoming when it is missing; creation errors are logged and wrapped, then
        /// write access is verified.
        /// </summary>
        public virtual void CheckRoamingIncomingFolderWritable()
        {
            Trace.LogEnter("DragonProfileExportManager", "CheckRoamingProfileIncomingFolderWritable");
            try
            { 
                if (!DirectoryHelper.directoryExists(this._roamingIncomingFolderPath))
                {
                    DirectoryHelper.createDirectory(this._roamingIncomingFolderPath);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw new NoPermissionOrNotEnoughFreeSpaceException(ex);
            }

            if (!DirectoryHelper.directoryWritable(this._roamingIncomingFolderPath))
            {
                throw new NoPermissionOrNotEnoughFreeSpaceException();
            }
        }

        /// <summary>
        /// Applies the same create-then-verify steps to both staging levels, first R\Incoming\N and
        /// then R\Incoming\N\N, because the copy targets the inner folder.
        /// </summary>
        public virtual void CheckRoamingIncomingProfileFolderWritable()
        {
            Trace.LogEnter("DragonProfileExportManager", "CheckRoamingProfileIncomingFolderWritable");
            try
            {
                if (!DirectoryHelper.directoryExists(this._profileRootFolderPathInIncoming))
                {
                    DirectoryHelper.createDirectory(this._profileRootFolderPathInIncoming);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw new NoPermissionOrNotEnoughFreeSpaceException(ex);
            }

            if (!DirectoryHelper.directoryWritable(this._profileRootFolderPathInIncoming))
            {
                throw new NoPermissionOrNotEnoughFreeSpaceException();
            }
            try
            {
                if (!DirectoryHelper.directoryExists(this._profileFolderPathInIncoming))
                {
                    DirectoryHelper.createDirectory(this._profileFolderPathInIncoming);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw new NoPermissionOrNotEnoughFreeSpaceException(ex);
            }

            if (!DirectoryHelper.directoryWritable(this._profileFolderPathInIncoming))
            {
                throw new NoPermissionOrNotEnoughFreeSpaceException();
            }
        }

        public virtual bool IncomingLockState
        {
            get { return (this._incomingLockFile != null); }
        }

        public virtual void AddIncomingLock()
        {
            if (this.IncomingLockState)
            {
                throw new Exception("DEVELOPER ERROR: The incomingLock is already added");
            }

            // FileMode.CreateNew fails if se.lck already exists. Keeping the stream open keeps the
            // file in use, which makes another export's File.Delete in
            // IsRoamingProfileIncomingFolderExistAndLocked fail.
            this._incomingLockFile = new FileStream(this._profileLockFilePath, FileMode.CreateNew, FileAccess.Write);
        }

        /// <summary>
        /// Does nothing when no lock is held. Errors from closing the stream or deleting the folder
        /// are swallowed, and the field is cleared in finally, so the lock state always resets.
        /// </summary>
        public virtual void RemoveIncomingLock()
        {
            if (!this.IncomingLockState)
            {
                return;
            }

            try
            {
                this._incomingLockFile.Close();

                DirectoryHelper.deleteDirectorySafe(this._profileRootFolderPathInIncoming, true);
            }
            catch (Exception)
            {
               // we don't care about these
            }
            finally
            {
                this._incomingLockFile = null;
            }
        }

        /// <summary>
        /// Leftovers from an earlier interrupted export, such as an unheld lock file and staged
        /// data, are deleted and false is returned. Any exception during cleanup, including one
        /// caused by a permission problem rather than a live lock, returns true.
        /// </summary>
        public virtual bool IsRoamingProfileIncomingFolderExistAndLocked()
        {
            Trace.LogEnter("DragonProfileExportManager", "DoesProfileIncomingFolderExist");

            try
            {
                if(File.Exists(_profileLockFilePath))
                {
                    File.Delete(_profileLockFilePath);
                }
                if(DirectoryHelper.directoryExists(this._profileRootFolderPathInIncoming))
                {
                    DirectoryHelper.deleteAllFromDirectoryRecursive(this._profileRootFolderPathInIncoming);
                }
            }
            catch
            {
                return true;
            }

            return false;
        }

        private void OnExportStartedEvent()
        {
            Trace.LogEnter("DragonProfileExportManager", "OnExportStartedEvent");
            // Handlers are optional; with no subscribers, nothing is raised.
            if (ExportStarted != null)
            {
                ExportStarted();
            }
        }

        private void OnDragonProfileChanged()
        {
            Trace.LogEnter("DragonProfileExportManager", "OnDragonProfileChanged");
            if (DragonProfileChanged != null)
            {
                DragonProfileChanged();
            }
        }

        #endregion

        #region PROPERTIES

        public bool HasSelectedLocalUser
        {
            get
            {
                // Requires both a non-empty local list and a non-empty selection.
                return (this._localUsers.Count > 0) && !String.IsNullOrEmpty(this._selectedLocalUser);
            }
        }

        /// <summary>
        /// UpdateRoamingUsers reassigns the field, so read this property again after
        /// DragonProfileChanged rather than keeping an older reference.
        /// </summary>
        public List<string> RoamingUsers
        {
            get
            {
                return this._roamingUsers;
            }
        }

        public string NewProfileName
        {
            get
            {
                return this._newProfileName;
            }

            // Recomputes the derived paths but raises no PropertyChanged.
            set
            {
              this._newProfileName = value;
              this.ActualizeMembers();                
            }
        }

        public string SelectedLocalUser
        {
            get
            {
                return this._selectedLocalUser;
            }

            // Resets the new profile name to the selection, so a rename must be set through
            // NewProfileName after choosing the user.
            set
            {
                this._selectedLocalUser = value;
                this._newProfileName = this._selectedLocalUser;
                this.ActualizeMembers();
                this.OnPropertyChanged("SelectedLocalUser");
                this.OnPropertyChanged("HasSelectedLocalUser");
            }
        }
        public List<string> LocalUsers
        {
            get
            {
                return this._localUsers;
            }
        }

        public virtual string RoamingPath
        {
            get
            {
                return this._roamingPath;
            }
            // Refreshes the roaming list (raising DragonProfileChanged), reloads local users and
            // recomputes the paths. A previously selected user is kept even if it is absent from
            // the new local list.
            set
            {
                this._roamingPath = value;
                UpdateRoamingUsers();
                this._localUsers = DragonUser.GetUserNames(SingletonManager.DragonProfileManager.GetLocalUsers());
                ActualizeMembers();
                this.OnPropertyChanged("LocalUsers");
                this.OnPropertyChanged("HasSelectedLocalUser");
            }
        }
        #endregion
        private void UpdateRoamingUsers()
        {
            Trace.LogEnter("DragonProfileExportManager", "UpdateRoamingUsers");
            // The roaming list is rebuilt from the profile manager and sorted by name on each
            // refresh.
            _roamingUsers = DragonUser.GetUserNames(SingletonManager.DragonProfileManager.GetUsers(_roamingPath, true));
            _roamingUsers.Sort();
            this.OnDragonProfileChanged();
        }
    }
}
