using System;
using System.Collections.Generic;
using System.Data;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Shared;
using System.Linq;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// Summary description for UserSettingsBase.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class UserSettingsBase : SettingsBase
    {
        #region fields

        private int m_iRoleID = -1;
        /// <summary>
        /// Settings whose system value is copied onto the user row even when the item is neither
        /// overridden nor system-only and values are not being force-copied.
        /// </summary>
        private static HashSet<SettingID> _groupOverridesSettings;
        #endregion //fields

        #region static constructor
        /// <summary>
        /// Filled once per AppDomain; applySystemSettingItem only reads the set, so every instance
        /// shares it.
        /// </summary>
        static UserSettingsBase()
        {
            _groupOverridesSettings = new HashSet<SettingID>
            {
                SettingIDs.Enterprise_System_Variables, SettingIDs.SR_SpeechMagic_UserSyncBasePeriodHours, SettingIDs.SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes
            };
        }
        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="roleID"></param>
        /// <param name="settType"></param>
        protected UserSettingsBase(enWorklistUserRoleEnum roleID, SettingsType settType) : base(settType)
        {
            Trace.LogEnter("UserSettingsBase", "UserSettingsBase");
            // Stored as int because the SETTING and FOLDERS rows filter on an integer ROLE column.
            m_iRoleID = (int)roleID;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="roleID"></param>
        protected UserSettingsBase(enWorklistUserRoleEnum roleID) : this(roleID, SettingsType.USER)
        {
            Trace.LogEnter("UserSettingsBase", "UserSettingsBase");
        }
        #endregion //constructor

        #region properties
        /// <summary>
        /// Returns/Sets RoleID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int RoleID
        {
            get { return m_iRoleID; }
            protected set { m_iRoleID = value; }
        }
        #endregion //properties

        #region overrideable methods

        /// <summary>
        /// Apply any overriding settings from the system setting.  Use bAddEverything for example
        /// when you're dealing with a Folders settings item, where you must add the system settings
        /// folder items on this user even if the user doesn't yet have folders of his/her own.
        /// </summary>
        /// <param name="bOverrideOnly"></param>
        /// <param name="bAddEverything"></param>
        protected void applySystemSettings(bool bOverrideOnly, bool bAddEverything, SysSettings _sys)
        {
            Trace.LogEnter("UserSettingsBase", "applySystemSettings", "{0}, {1}", bOverrideOnly, bAddEverything);

            // With no system settings there is nothing to merge, and pending changes in m_DS are
            // left unaccepted.
            if (_sys == null)
            {
                return;
            }

            DSSYSSETT.SETTINGRow userRow = null;
            SettingItemBase sysItem = null;

            // copy all overrides
            foreach (DataRow row in m_DS.SETTING.Select())
            {
                userRow = (DSSYSSETT.SETTINGRow)row;

                // Only rows of this user's role are merged; rows of other roles in the same
                // DataSet are left untouched.
                if (userRow != null && userRow.ROLE == m_iRoleID)
                {
                    sysItem = _sys.getItem((SettingID)userRow.ID, m_iRoleID);

                    if (sysItem != null)
                        applySystemSettingItem(userRow, sysItem, bAddEverything);
                }
            }

            // The override-only pass skips adding missing items, pruning folders and copying
            // folders and hotkeys.
            if (!bOverrideOnly)
            {
                // copy every system setting the user does not already have
                foreach (SettingItemBase sysItemToAdd in _sys.getItemArray(RoleID))
                {
                    // System-only items are never added as new user rows, but existing ones still
                    // get their value through applySystemSettingItem.
                    if (!sysItemToAdd.SysOnly && getItem(sysItemToAdd.ID, RoleID) == null)
                        addItemRow(sysItemToAdd, RoleID);
                }

                // Administrators keep all their folders; only non-admin sessions prune folders
                // created by the admin that the system no longer defines.
                if (!AppType.I.IsAdmin)
                {
                    // A-W-80606 Delete Non-Admin User Folders that do not exist at System Level
                    string strAndFilter = string.Format("{0}={1} AND {2}={3}", m_DS.FOLDERS.CREATED_BY_ADMINColumn.ColumnName, 1, m_DS.FOLDERS.ROLEColumn.ColumnName, m_iRoleID);
                    // The cast yields null if Select does not return a FOLDERSRow array, so no
                    // folders are pruned in that case.
                    DSSYSSETT.FOLDERSRow[] rows = m_DS.FOLDERS.Select(strAndFilter) as DSSYSSETT.FOLDERSRow[];

                    if (rows != null)
                    {
                        foreach (DSSYSSETT.FOLDERSRow userFolder in rows)
                        {
                            if (userFolder != null && _sys.getFolderItem(userFolder.ID, m_iRoleID) == null)
                            {
                                userFolder.Delete();
                                // Accepting right after Delete detaches the row, so the removal is
                                // not saved back later as a pending delete.
                                userFolder.AcceptChanges();
                            }
                        }
                    }
                }

                // copy the Folder_OverrideSettingsItem if this user doesn't have it (this one we do with an addItemRow b/c it might be sysOnly by now)
                SettingItemBase sOverrideSettingsItem = _sys.getItem(SettingIDs.Folder_OverrideSettingsItem, m_iRoleID);
                // The folder override item is looked up directly instead of relying on the earlier
                // add loop, because it may be system-only and so would not have been added.
                bool bOverrideSettings = sOverrideSettingsItem != null && sOverrideSettingsItem.SysOverride;

                FolderItem[] userFolderItems = getFolderItems(RoleID);

                // When the admin overrides folders, the system folders replace the user's and the
                // existing ones are deleted. When the user has no folders, they are copied in and
                // the existing ones are deleted.
                if (bOverrideSettings || userFolderItems == null || userFolderItems.Length == 0)
                    // this one, we copy everything b/c there were no system level folders, for some reason, that are
                    // being treated as overrides by this point.
                    setAllFolderItems(_sys.getFolderItems(RoleID), true, RoleID);
                else
                    setAllLockedFolderItems(_sys.getFolderItems(RoleID), bAddEverything, RoleID);

                // copy the system hotkeys if they override the user's or the user has none of his/her own
                SettingItemBase sHotkeyOverrideSettingsItem = _sys.getItem(SettingIDs.WL_HotkeyOverrideSettingsItem, m_iRoleID);
                bool bHotkeyOverrideSettings = sHotkeyOverrideSettingsItem != null && sHotkeyOverrideSettingsItem.SysOverride;

                // Under an override the user's hotkeys are not read, because they get replaced
                // anyway.
                HotkeyItem[] userHotkeyItems = bHotkeyOverrideSettings ? null : getAllHotkeyItems(RoleID);
                // With bAddEverything, a user whose hotkeys are all unassigned counts as having
                // none, so the system set is copied.
                bool bNeedToCopyHotkeys = bHotkeyOverrideSettings || userHotkeyItems == null || userHotkeyItems.Length == 0 ||
                                            (bAddEverything && !isThereEnabledHotkeyItem(userHotkeyItems));

                if (bNeedToCopyHotkeys)
                    setAllHotkeyItems(_sys.getAllHotkeyItems(RoleID), true, RoleID);
            }

            // Commits the merged rows so the system values do not appear as user edits waiting to
            // be saved.
            m_DS.AcceptChanges();
        }

        /// <summary>
        /// True if at least one hotkey has Assigned set; a null or empty array gives false.
        /// </summary>
        private bool isThereEnabledHotkeyItem(HotkeyItem[] arrHotkeyItems)
        {
            Trace.LogEnter("UserSettingsBase", "isThereEnabledHotkeyItem");

            if (arrHotkeyItems == null || arrHotkeyItems.Length == 0)
                return false;

            for (int i = 0; i < arrHotkeyItems.Length; i++)
            {
                if (((HotkeyItem)arrHotkeyItems[i]).Assigned)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// uses sysItem to set the userRow.
        /// </summary>
        /// <param name="userRow"></param>
        /// <param name="sysItem"></param>
        /// <param name="bAlwaysCopyValues"></param>
        protected void applySystemSettingItem(DSSYSSETT.SETTINGRow userRow, SettingItemBase sysItem, bool bAlwaysCopyValues)
        {
            Trace.LogEnter("UserSettingsBase", "applySystemSettingItem", "{0}", bAlwaysCopyValues);

            // The lock state is always taken from the system item, whatever its value is.
            userRow.SYS_OVERRIDE = sysItem.SysOverride;

            if (userRow.SYS_OVERRIDE)
                userRow.USR_LOCKED = false;       // If admin locks it, this user cannot override the admin setting.

            userRow.SYS_ONLY = sysItem.SysOnly;

            // Group autotexts are merged separately so that per-user usage counts survive. They
            // return before the generic value copy below.
            if (sysItem.ID == SettingIDs.SR_SpeechMagic_GroupLevelAutotexts)
            {
                SetGroupAutotext(userRow, sysItem);
                return;
            }

            // Otherwise the user's own value is kept; only overridden, system-only, forced or
            // group-override settings take the system value.
            if (userRow.SYS_OVERRIDE || userRow.SYS_ONLY || bAlwaysCopyValues || _groupOverridesSettings.Contains(sysItem.ID))
                userRow.VALUE = sysItem.Value;

        }
        /// <summary>
        /// Sets autotext value for group autotext and restores usage cuount for the autotext existing in the db
        /// </summary>
        /// <param name="userRow"></param>
        /// <param name="sysItem"></param>
        private static void SetGroupAutotext(DSSYSSETT.SETTINGRow userRow, SettingItemBase sysItem)
        {
            Trace.LogEnter("UserSettingsBase", "SetGroupAutotext");

            // With no stored value there are no counts to keep, so the system value is taken as it
            // is.
            if (userRow.IsVALUENull() || string.IsNullOrWhiteSpace(userRow.VALUE))
            {
                userRow.VALUE = sysItem.Value;
                return;
            }

            var groupAutotext = Base64Helper.FromBase64WithXmlSerializer<AutotextList>(sysItem.Value);

            // If the system value cannot be deserialized, the user's stored value is left
            // unchanged.
            if (groupAutotext != null)
            {
                var autotextsInDb = Base64Helper.FromBase64WithXmlSerializer<AutotextList>(userRow.VALUE);

                // A stored value that cannot be read has no usable counts, so the system value
                // replaces it.
                if (autotextsInDb == null)
                {
                    userRow.VALUE = sysItem.Value;
                    return;
                }

                foreach (var autotext in groupAutotext)
                {
                    var autotextInDb = autotextsInDb.FirstOrDefault(x => x.Id == autotext.Id);
                    if (autotextInDb != null)
                    {
                        autotext.UsageCount = autotextInDb.UsageCount;
                    }
                }

                // Written back at group level, so the stored value is the system list with
                // the user's counts.
                userRow.VALUE = groupAutotext.ToBase64(AutotextLevel.Group);
            }


        }

        #endregion //overrideable methods

        #region non-overrideable methods

        /// <summary>
        ///  Updates GUI & db,
        /// </summary>
        /// <param name="settID"></param>
        /// <param name="iRoleID"></param>
        /// <param name="bUserLocked"></param>
        public void setItemUserLocked(SettingID settID, int iRoleID, bool bUserLocked)
        {
            Trace.LogEnter("UserSettingsBase", "setItemUserLocked", "{0}, {1}", iRoleID, bUserLocked);

            // No null check: an unknown settID makes the next line throw.
            SettingItemBase settItem = getItem(settID, iRoleID);
            settItem.setUserLocked(bUserLocked);
            setItem(settItem, iRoleID);
        }

        /// <summary>
        /// Sets the folderItem to the Settings DataSet
        /// </summary>
        /// <param name="folderItem"></param>
        public void setFolderItem(FolderItem folderItem)
        {
            Trace.LogEnter("UserSettingsBase", "setFolderItem");

            // All wrappers below pin the role to this instance's RoleID.
            base.setFolderItem(folderItem, RoleID);
        }

        /// <summary>
        /// Sets all of the FolderItems to the Settings DataSet
        /// </summary>
        /// <param name="folderItem"></param>
        /// <param name="bDeleteExisting"></param>
        public void setAllFolderItems(FolderItem[] folderItem, bool bDeleteExisting)
        {
            Trace.LogEnter("UserSettingsBase", "setAllFolderItems", "{0}", bDeleteExisting);

            base.setAllFolderItems(folderItem, bDeleteExisting, RoleID);
        }

        /// <summary>
        /// Sets FolderItems for specified role to the Settings DataSet
        /// </summary>
        /// <param name="folderItem"></param>
        /// <param name="bDeleteExisting"></param>
        /// <param name="sDeleteSpecific"></param>
        public void setAllFolderItems(FolderItem[] folderItem, bool bDeleteExisting, string sDeleteSpecific)
        {
            Trace.LogEnter("UserSettingsBase", "setAllFolderItems", "{0}, {1}", bDeleteExisting, sDeleteSpecific);

            base.setAllFolderItems(folderItem, bDeleteExisting, sDeleteSpecific, RoleID);
        }

        /// <summary>
        /// Returns the specified FolderItem from the Settings DataSet
        /// </summary>
        /// <param name="sID"></param>
        /// <returns></returns>
        public new FolderItem getFolderItem(string sID)
        {
            Trace.LogEnter("UserSettingsBase", "getFolderItem", "{0}", sID);

            return getFolderItem(sID, RoleID);
        }

        /// <summary>
        /// Returns the specified FolderItem from the Settings DataSet
        /// </summary>
        /// <param name="folderType"></param>
        /// <returns></returns>
        public new FolderItem getFolderItem(FolderType folderType)
        {
            Trace.LogEnter("UserSettingsBase", "getFolderItem");
            return getFolderItem(folderType, RoleID);
        }

        /// <summary>
        /// Returns all Hotkey setting items
        /// </summary>
        /// <returns></returns>
        public new HotkeyItem[] getAllHotkeyItems()
        {
            Trace.LogEnter("UserSettingsBase", "getAllHotkeyItems");
            return getAllHotkeyItems(RoleID);
        }

        /// <summary>
        /// Returns hotkey setting item
        /// </summary>
        /// <param name="hotkeyID"></param>
        /// <returns></returns>
        public new HotkeyItem getHotkeyItem(HotkeyableFunctionID hotkeyID)
        {
            Trace.LogEnter("UserSettingsBase", "getHotkeyItem");
            return getHotkeyItem(hotkeyID, RoleID);
        }

        /// <summary>
        /// Returns all FolderItems
        /// </summary>
        /// <returns></returns>
        public new FolderItem[] getFolderItems()
        {
            Trace.LogEnter("UserSettingsBase", "getFolderItems");
            return getFolderItems(RoleID);
        }
        /// <summary>
        /// Returns all FolderItems
        /// </summary>
        /// <returns></returns>
        public new FolderItem[] getFolderItems(FolderType folderType)
        {
            Trace.LogEnter("UserSettingsBase", "getFolderItems");
            return getFolderItems(folderType, RoleID);
        }

        /// <summary>
        /// Returns the item from the DataSet as a SettingItem
        /// </summary>
        /// <param name="id"> The IDs.SettingID that specifies which item</param>
        /// <returns></returns>
        public new SettingItemBase getItem(SettingID id)
        {
            Trace.LogEnter("UserSettingsBase", "getItem");
            return base.getItem(id, RoleID);
        }

        /// <summary>
        /// Sets the item as a Settings Item or inherited type
        /// </summary>
        /// <param name="settItem"></param>
        public new void setItem(SettingItemBase settItem)
        {
            Trace.LogEnter("UserSettingsBase", "setItem");
            base.setItem(settItem, RoleID);
        }

        /// <summary>
        /// Sets the item as a string value
        /// </summary>
        /// <param name="settID"></param>
        /// <param name="sStringValue"></param>
        public new void setItem(SettingID settID, string sStringValue)
        {
            Trace.LogEnter("UserSettingsBase", "setItem", "{0}", sStringValue);
            setItem(settID, sStringValue, RoleID);
        }

        #endregion //non-overrideable methods

        #region hidden base methods
        /// <summary>
        /// Returns all SettingItemBases for the specified role from the DataSet
        /// </summary>
        /// <param name="iRoleID"></param>
        /// <returns></returns>
        public override SettingItemBase[] getItemArray(int iRoleID)
        {
            Trace.LogEnter("UserSettingsBase", "getItemArray", "{0}", iRoleID);

            // The iRoleID argument is ignored; only this user's RoleID is ever read.
            return base.getItemArray(RoleID);
        }

        /// <summary>
        /// Returns the specified item as a SettingItemBase
        /// </summary>
        /// <param name="id"></param>
        /// <param name="iRoleID"></param>
        /// <returns></returns>
        public override SettingItemBase getItem(SettingID id, int iRoleID)
        {
            Trace.LogEnter("UserSettingsBase", "getItem", "{0}", iRoleID);
            // The iRoleID argument is ignored as well; this calls getItem(SettingID), which uses
            // RoleID, so this does not recurse.
            return getItem(id);
        }
        #endregion //hidden base methods
    }
}
