/*
 * Keeps one settings store in a typed DataSet, m_DS, and turns its rows into item objects. Plain
 * settings are keyed by setting ID and role, folders by ID and role, and hotkeys by function and
 * role. Hotkeys are split by function ID: IDs below HOTKEYS001_START_FUNCTION_ID live in
 * m_DS.HOTKEYS, and higher ones live in a per-role table in _newHotkeys001 that is stored as a
 * Base64 XML string in the WL_HotkeyItems001 setting, so InitializeHotKeysIfNeeded runs before any
 * hotkey lookup for a role. Loading a file replaces the whole DataSet and clears the per-role
 * tables, and saving writes the DataSet back as XML. The addAllDefaultSettingItems family fills in
 * missing rows for a role, and for four setting IDs it runs a migration from older settings
 * instead of writing the plain default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using SpExec.Common.Environment;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
    /// <summary>
    /// Abstract base for settings containers. All state sits in m_DS and _newHotkeys001. Derived
    /// classes pass their SettingsType to the constructor and can use the protected row helpers and
    /// the add-default methods.
    /// </summary>
    public abstract class SettingsBase
    {
        /// <summary>
        /// Function IDs at or above this value go to the role's table in _newHotkeys001 instead of
        /// m_DS.HOTKEYS. For example, function 164 is stored in the main table and function 165 in
        /// the per-role table.
        /// </summary>
        private const int HOTKEYS001_START_FUNCTION_ID = 165;

        /// <summary>
        /// Path of the last file handled by initFromFile, initFromFileWithoutFileExistsChecks or
        /// saveToFile(string). saveToFile() writes to it, so it stays empty until one of those has
        /// run.
        /// </summary>
        protected string                            m_sFile = "";
        /// <summary>
        /// The whole settings store. loadFromXML assigns a new instance, so table or row references
        /// taken from the old instance no longer belong to m_DS after a load.
        /// </summary>
        protected DSSYSSETT                         m_DS;
        /// <summary>
        /// IDs of folder rows that setAllFolderItems removed and that were absent from the incoming
        /// list. It is only added to here and is read through DeletedFoldersList.
        /// </summary>
        protected List<string>                       m_deletedFoldersList = new List<string>();
        /// <summary>
        /// Per-role tables for hotkey rows whose function ID is at or above
        /// HOTKEYS001_START_FUNCTION_ID. Entries are added by InitializeHotKeysIfNeeded or
        /// getHotkeysTableStorageByFunctionID, and the whole dictionary is cleared whenever a file
        /// is loaded.
        /// </summary>
        protected Dictionary<int, DSSYSSETT.HOTKEYSDataTable> _newHotkeys001;

        protected static bool isInTranscribeMode = false;

        /// <summary>
        /// Starts with an empty DataSet that holds a single SETTINGSTYPE row with the given type.
        /// AcceptChanges marks that row as unchanged, so it does not count as a pending addition.
        /// </summary>
        protected SettingsBase(SettingsType settingsType)
        {
            Trace.LogEnter("SettingsBase", "SettingsBase");
            m_DS = new DSSYSSETT();
            m_DS.SETTINGSTYPE.AddSETTINGSTYPERow((int)settingsType);
            m_DS.AcceptChanges();

            _newHotkeys001 = new Dictionary<int, DSSYSSETT.HOTKEYSDataTable>();
        }

        /// <summary>
        /// Reads the type from the first SETTINGSTYPE row. After a file load it reflects the loaded
        /// data, and it returns UNKNOWN when the loaded data has no such row.
        /// </summary>
        public SettingsType SettingsType
        {
            get
            {
                if (m_DS.SETTINGSTYPE.Rows.Count >= 1)
                    return (SettingsType)((DSSYSSETT.SETTINGSTYPERow)m_DS.SETTINGSTYPE.Rows[0]).TYPE;
                else
                    return SettingsType.UNKNOWN;
            }
        }

        public string FileName
        {
            get { return m_sFile; }
        }

        /// <summary>
        /// Recreates the list when the field is null, so callers always get a list they can add to.
        /// </summary>
        public List<string> DeletedFoldersList
        {
            get
            {
                if ( m_deletedFoldersList == null)
                    return m_deletedFoldersList = new List<string>();
                return m_deletedFoldersList;
            }
        }

        #region ### public function
        /// <summary>
        /// Returns one item per SETTING row of the role, in the order Select yields them. An entry
        /// is null where createItem finds no matching data type. A role without rows gives an empty
        /// array, not null.
        /// </summary>
        public virtual SettingItemBase[] getItemArray(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getItemArray", "{0}", iRoleID);
            DataRow[] rows = m_DS.SETTING.Select("[ROLE] = " + NumberHelper.intToInnerString(iRoleID));
            int iCount = 0;
            if (rows != null)
            {
                iCount = rows.Length;
            }
            SettingItemBase[] items = new SettingItemBase[iCount];
            DSSYSSETT.SETTINGRow row;
            for (int i = 0; i < iCount; i++)
            {
                row = rows[i] as DSSYSSETT.SETTINGRow;
                items[i] = createItem(row);
            }
            return items;
        }

        /// <summary>
        /// Looks up the row by setting ID and role. The result is null when the role has no row,
        /// because createItem maps a null row to null.
        /// </summary>
        public virtual SettingItemBase getItem(SettingID id, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getItem", "{0}", iRoleID);
            SettingItemBase item = createItem(getItemRow(id, iRoleID));

            return item;
        }

        /// <summary>
        /// Builds items from both hotkey stores of the role: rows of m_DS.HOTKEYS first, then rows
        /// of the role's _newHotkeys001 table. Rows whose FUNCTION value HotkeyableFunctionIDs does
        /// not know come back null from createHotkeyItem and are left out of the result.
        /// </summary>
        public HotkeyItem[] getAllHotkeyItems(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getAllHotkeyItems", "{0}", iRoleID);
            // This call comes first because it moves the role's high-ID rows out of m_DS.HOTKEYS.
            // Reading before it would still take those rows from the main table.
            InitializeHotKeysIfNeeded(iRoleID);
            var rows = new List<DSSYSSETT.HOTKEYSRow>(m_DS.HOTKEYS.Select("ROLE=" + NumberHelper.intToInnerString(iRoleID)) as DSSYSSETT.HOTKEYSRow[]);
            var result = new List<HotkeyItem>();

            foreach (var row in rows)
            {
                var item = createHotkeyItem(row);
                if (item != null)
                    result.Add(item);
            }

            // The per-role table can be absent when InitializeHotKeysIfNeeded returned early. That
            // happens when there is no serialized value and m_DS.HOTKEYS has no rows at all.
            if (_newHotkeys001.ContainsKey(iRoleID))
            {
                foreach (var row in _newHotkeys001[iRoleID].Select("ROLE=" + NumberHelper.intToInnerString(iRoleID)) as DSSYSSETT.HOTKEYSRow[])
                {
                    var item = createHotkeyItem(row);
                    if (item != null)
                        result.Add(item);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Reads from whichever store the function ID selects. The result is null when the role has
        /// no row for the function or when the row's FUNCTION value is unknown.
        /// </summary>
        public HotkeyItem getHotkeyItem(HotkeyableFunctionID function, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getHotkeyItem", "{0}", iRoleID);
            return createHotkeyItem(getHotkeyRow(function.FuncID, iRoleID));
        }

        /// <summary>
        /// Writes one binding into the store chosen by the function ID, creating the row if needed.
        /// Key and button bindings exclude each other: filling one side zeroes the other. When
        /// saveNewHotkeyItems is true and the row sits in the role's per-role table, the whole
        /// table is serialized into the WL_HotkeyItems001 setting, which is how it reaches the file
        /// on the next save.
        /// </summary>
        public void setHotKeyItem(HotkeyItem hotkeyItem, bool saveNewHotkeyItems, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setHotKeyItem", "{0}", iRoleID);

            if (hotkeyItem == null)
                return;

            // getHotkeyRow runs InitializeHotKeysIfNeeded, so the role's stores are prepared
            // before the lookup and before any row is created below.
            DSSYSSETT.HOTKEYSRow row = getHotkeyRow(hotkeyItem.Function.FuncID, iRoleID);
            if (row == null)
            {
                row = createAndAddHotkeyRow(hotkeyItem.Function.Id, iRoleID);
            }

            row.ISSPMIKEBUTTON = hotkeyItem.IsSpeechMikeItem;
            // Example: a key item with scan code 30 and Ctrl set stores SCANCODE 30, CTRL true and
            // SPMIKEBUTTONKEYCODE 0. A button item with code 5 stores SPMIKEBUTTONKEYCODE 5 and
            // clears the scan code and all three modifiers.
            if (hotkeyItem.IsKeyItem)
            {
                row.SCANCODE = hotkeyItem.ScanCode;
                row.CTRL = hotkeyItem.Ctrl;
                row.ALT = hotkeyItem.Alt;
                row.SHIFT = hotkeyItem.Shift;
                row.SPMIKEBUTTONKEYCODE = 0;
            }
            else
            {
                row.SCANCODE = 0;
                row.CTRL = false;
                row.ALT = false;
                row.SHIFT = false;
                row.SPMIKEBUTTONKEYCODE = hotkeyItem.SpeechMikeCode;
            }

            // Commits this row at once, so both new and edited rows are left unchanged rather than
            // pending.
            row.AcceptChanges();

            // row.Table is compared by reference to the role's per-role table, so only rows stored
            // there trigger serialization. Rows of m_DS.HOTKEYS are written out with the DataSet
            // itself.
            if (saveNewHotkeyItems && _newHotkeys001.ContainsKey(iRoleID) && row.Table == _newHotkeys001[iRoleID])
            {
                setItemValue(SettingIDs.WL_HotkeyItems001, Base64Helper.ToBase64WithXmlSerializer(_newHotkeys001[iRoleID]), iRoleID);
            }
        }

        /// <summary>
        /// Replaces or merges the role's bindings. With bDeleteExisting, rows in both stores are
        /// deleted and committed first. Each item is then written with saveNewHotkeyItems false,
        /// and the per-role table is serialized once at the end rather than once per item.
        /// </summary>
        public virtual void setAllHotkeyItems(HotkeyItem[] hotkeyItems, bool bDeleteExisting, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setAllHotkeyItems", "{0}, {1}", bDeleteExisting, iRoleID);
            if (bDeleteExisting)
            {
                foreach (DSSYSSETT.HOTKEYSRow row in getHotkeyRows(iRoleID))
                {
                    row.Delete();
                }
                // Committing the deletions removes the deleted rows from both tables before rows
                // with the same function and role are added again below.
                m_DS.HOTKEYS.AcceptChanges();
                if (_newHotkeys001.ContainsKey(iRoleID))
                {
                    _newHotkeys001[iRoleID].AcceptChanges();
                }
            }

            if (hotkeyItems == null)
                return;

            // Null entries are skipped. Two items for the same function are written to the same
            // row, so the later one wins.
            foreach (HotkeyItem hotkeyItem in hotkeyItems)
            {
                if (hotkeyItem != null)
                {
                    setHotKeyItem(hotkeyItem, false, iRoleID);
                }
            }

            m_DS.AcceptChanges();

            // The entry exists when InitializeHotKeysIfNeeded created it, or when setHotKeyItem
            // created it while storing a function ID at or above the threshold.
            if (_newHotkeys001.ContainsKey(iRoleID))
            {
                _newHotkeys001[iRoleID].AcceptChanges();
                setItemValue(SettingIDs.WL_HotkeyItems001, Base64Helper.ToBase64WithXmlSerializer(_newHotkeys001[iRoleID]), iRoleID);
            }
        }

        /// <summary>
        /// Passes a null type filter, so with bDeleteExisting every folder row of the role is a
        /// candidate for removal and for DeletedFoldersList.
        /// </summary>
        public virtual void setAllFolderItems(FolderItem[] folderItems, bool bDeleteExisting, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setAllFolderItems", "{0}, {1}", bDeleteExisting, iRoleID);
            setAllFolderItems(folderItems, bDeleteExisting, null, iRoleID);
        }

        /// <summary>
        ///  common folders are for all, so no need to add to the delete list as they are not launch, settings should just update to this element
        ///  specific folders or personal folders need addition to deletion list on launch to remove from folder configure on this current instance.
        /// </summary>
        /// <param name="folderItems"></param>
        /// <param name="bDeleteExisting"></param>
        /// <param name="sDeleteSpecific"></param>
        public virtual void setAllFolderItems(FolderItem[] folderItems, bool bDeleteExisting, string sDeleteSpecific, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setAllFolderItems", "{0}, {1}, {2}", bDeleteExisting, sDeleteSpecific, iRoleID);
            // Deletion pass. A row is added to DeletedFoldersList only when it matches the type
            // filter (or there is no filter) and no incoming item has the same ID. Example: rows A
            // of type T1 and B of type T2, filter T1, incoming items [A]. A is removed but not
            // listed, since it is written back below. B is neither removed nor listed.
            if (bDeleteExisting)
            {
                DSSYSSETT.FOLDERSRow[] folderRows = getFolderRows(null, iRoleID);
                if (null != folderRows)
                {
                    bool bAddToList = true;
                    foreach (DSSYSSETT.FOLDERSRow row in folderRows)
                    {
                        if (null != row)
                        {
                            bAddToList = String.IsNullOrEmpty(sDeleteSpecific) || (row.TYPE == sDeleteSpecific);
                            if (null != folderItems)
                            {
                                foreach (FolderItem item in folderItems)
                                {
                                    if (null != item && item.ID == row.ID)
                                    {
                                        bAddToList = false;
                                        break;
                                    }
                                }
                            }
                            if (bAddToList)
                                DeletedFoldersList.Add(row.ID);
                        }

                        // Removal uses the same type test as the listing step, so rows of other
                        // types stay. RemoveFOLDERSRow takes the row out of the table directly.
                        if (String.IsNullOrEmpty(sDeleteSpecific) || (row.TYPE == sDeleteSpecific))
                        {
                            m_DS.FOLDERS.RemoveFOLDERSRow(row);
                        }
                    }
                }
            }
            if (null == folderItems)
                return;

            // Each non-null item goes through setFolderItem, which may also drop other rows of a
            // single-instance folder type. The DataSet is committed after every item.
            for (int i = 0; i < folderItems.Length; i++)
            {
                FolderItem item = folderItems[i];
                if (item == null)
                {
                    continue;
                }
                setFolderItem(item, iRoleID);
                m_DS.AcceptChanges();
            }
        }


        /// <summary>
        /// Merges folders that carry admin lock flags, keeping whichever copy has the newer
        /// LastModified. newUser decides which admin flag becomes the item's LockedForCurrentUser
        /// for folders that already exist.
        /// </summary>
        public virtual void setAllLockedFolderItems(FolderItem[] folderItems, bool newUser, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setAllLockedFolderItems", "{0}, {1}", newUser, iRoleID);
            if (null == folderItems)
                return;

            for (int i = 0; i < folderItems.Length; i++)
            {
                FolderItem item = folderItems[i];
                if (item == null)
                {
                    continue;
                }

                DSSYSSETT.FOLDERSRow existingRow = m_DS.FOLDERS.FindByIDROLE(item.ID, iRoleID);
                if (null != existingRow)
                {
                    if (!existingRow.IsLAST_MODIFIEDNull() && existingRow.LAST_MODIFIED > item.LastModified) // on client side created folder, LAST_MODIFIED is not set ==> if GALNENIA/Enterprise language is changed by the user the folder is not translated because it is never saved/updated
                        continue;

                    // Reached only when the stored row is not newer than the item, or has no
                    // LAST_MODIFIED. The computed flag is written into the item itself, so callers
                    // see it after the call as well.
                    item.LockedForCurrentUser = (newUser ? item.LockedByAdminForNewUser : item.LockedByAdminForExistingUser);
                    // With equal timestamps the folder data is taken as unchanged, so only the
                    // per-user lock flag is refreshed and the full rewrite is skipped. An older
                    // row, or one without LAST_MODIFIED, falls through to setFolderItem.
                    if (!existingRow.IsLAST_MODIFIEDNull() && existingRow.LAST_MODIFIED == item.LastModified)
                    {
                        existingRow.LOCKED_FOR_CURRENT_USER = item.LockedForCurrentUser;
                        m_DS.AcceptChanges();
                        continue;
                    }
                }
                else
                {
                    // A missing folder of a type that allows only one instance is added only when
                    // the admin locked it for the relevant kind of user. All other types are
                    // always added. Example: newUser true with LockedByAdminForNewUser false skips
                    // the item.
                    if (IDs.FolderType.isOnlyOneAllowedFolderType(item.Type.ID))
                    {
                        if (newUser)
                        {
                            if (!item.LockedByAdminForNewUser)
                                continue;
                        }
                        else
                        {
                            if (!item.LockedByAdminForExistingUser)
                                continue;
                        }
                    }
                }

                // For a folder added here, the LockedForCurrentUser value already on the item is
                // stored unchanged.
                setFolderItem(item, iRoleID);
                m_DS.AcceptChanges();
            }
        }


        /// <summary>
        /// Inserts or updates the folder row keyed by ID and role, and commits that row at once.
        /// Every column is overwritten from the item, including LAST_MODIFIED, so the row takes the
        /// item's timestamp.
        /// </summary>
        public virtual void setFolderItem(FolderItem folderItem, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setFolderItem", "{0}", iRoleID);
            if (folderItem == null)
                return;

            // For types that allow only one folder, every existing row of that type for the role
            // is removed first, whatever its ID. The item then becomes the only row of its type,
            // and a row with the same ID is recreated rather than updated.
            if (IDs.FolderType.isOnlyOneAllowedFolderType(folderItem.Type.ID))
            {
                DSSYSSETT.FOLDERSRow[] existingRows = getFolderRows(folderItem.Type, iRoleID);
                if (null != existingRows)
                {
                    for (int i = 0; i < existingRows.Length; i++)
                    {
                        m_DS.FOLDERS.RemoveFOLDERSRow(existingRows[i]);
                    }
                }
            }
            DSSYSSETT.FOLDERSRow row = m_DS.FOLDERS.FindByIDROLE(folderItem.ID, iRoleID);
            bool bNewRow = false;
            if (null == row)
            {
                bNewRow = true;
                row = createFolderRow();
                row.ID = folderItem.ID;
                row.TYPE = folderItem.Type.ID;
                row.ROLE = iRoleID;
            }
            row.VISIBLE = folderItem.Visible;
            // Folders of type DPM_FOLDER always get the fixed text from CommonStrings, whatever
            // display name the item carries.
            row.DISPLAY_NAME = folderItem.Type == FolderType.DPM_FOLDER ? CommonStrings.FOLDER_TEXT_DPM : folderItem.DisplayName;
            row.PATH = folderItem.Path;
            row.ALLOW_SUBDIRS_IN_TREE = folderItem.ShowSubfoldersInTree;
            row.ALLOW_SUBFILES_IN_LIST = folderItem.ShowSubfolderContents;
            row.LOCKED_BY_ADMIN_FOR_NEW_USER = folderItem.LockedByAdminForNewUser;
            row.LOCKED_BY_ADMIN_FOR_EXISTING_USER = folderItem.LockedByAdminForExistingUser;
            row.LOCKED_FOR_CURRENT_USER = folderItem.LockedForCurrentUser;
            row.LAST_MODIFIED = folderItem.LastModified;
            row.CREATED_BY_ADMIN = (int)folderItem.CreatedByAdmin;
            // A new row joins the table only after all its columns are set.
            if (bNewRow)
                m_DS.FOLDERS.AddFOLDERSRow(row);
            row.AcceptChanges();
        }

        /// <summary>
        /// Attention: Null parameter results in all rows: TYPE is not present if null
        /// </summary>
        /// <param name="folderType"></param>
        /// <returns></returns>
        protected DSSYSSETT.FOLDERSRow[] getFolderRows(FolderType folderType, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getFolderRows", "{0}", iRoleID);
            // Builds the filter from the optional type. Example: type ID X and role 3 give TYPE =
            // 'X' AND followed by the ROLE test, with the number written by
            // NumberHelper.intToInnerString. A null type leaves only the ROLE test and so matches
            // every folder of the role.
            return (DSSYSSETT.FOLDERSRow[])m_DS.FOLDERS.Select(
                (folderType == null ? "": "TYPE = '" + folderType.ID + "' AND ") +
                    " ROLE=" + NumberHelper.intToInnerString(iRoleID));
        }

        /// <summary>
        /// Primary-key lookup on ID and role. The result is null when the row is missing or its
        /// TYPE is not a supported folder type.
        /// </summary>
        public FolderItem getFolderItem(string sID, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getFolderItem", "{0}, {1}", sID, iRoleID);
            return createFolderItem(getFolderRow(sID, iRoleID));
        }

        /// <summary>
        /// Returns the first row of the type that Select yields, which fits single-instance types.
        /// The result is null when the role has none.
        /// </summary>
        public FolderItem getFolderItem(FolderType folderType, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getFolderItem", "{0}", iRoleID);
            DSSYSSETT.FOLDERSRow[] rows = getFolderRows(folderType, iRoleID);
            if (null == rows || rows.Length == 0)
                return null;
            return createFolderItem(rows[0]);
        }
        
        /// <summary>
        /// A null type means every folder of the role. The query is built directly here so the type
        /// part is left out of the filter.
        /// </summary>
        public FolderItem[] getFolderItems(FolderType folderType, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getFolderItems", "{0}", iRoleID);
            // Attention: See getFolderRows()
            DSSYSSETT.FOLDERSRow[] rows = null;
            if (null == folderType)
            {
                rows = (DSSYSSETT.FOLDERSRow[])m_DS.FOLDERS.Select("ROLE =" + NumberHelper.intToInnerString(iRoleID));
            }
            else
            {
                rows = getFolderRows(folderType, iRoleID);
            }
            // Null, not an empty array, is returned when no rows match. If rows match but all have
            // unsupported types, the result is an empty array instead.
            if (null == rows || rows.Length == 0)
                return null;

            ArrayList alItems = new ArrayList(rows.Length);
            FolderItem item = null;
            for (int i = 0; i < rows.Length; i++)
            {
                item = createFolderItem(rows[i]);
                if (null != item)
                    alItems.Add(item);
            }
            return alItems.ToArray(typeof(FolderItem)) as FolderItem[];
        }

        /// <summary>
        /// Every folder of the role. The null-on-no-rows rule of the typed overload applies.
        /// </summary>
        public FolderItem[] getFolderItems(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getFolderItems", "{0}", iRoleID);
            return getFolderItems(null, iRoleID);
        }

        /// <summary>
        /// Loads the file if it exists. m_sFile is set afterwards even when the file was missing
        /// and nothing was loaded, so a later saveToFile() writes to that path.
        /// </summary>
        public virtual void initFromFile(string sFileSpec)
        {
            Trace.LogEnter("SettingsBase", "initFromFile", "{0}", sFileSpec);
            loadFromXML(sFileSpec);
            m_sFile = sFileSpec;
        }

        /// <summary>
        /// Same as initFromFile but without the existence check. A missing or unreadable file then
        /// surfaces as whatever SettingDSFileWrapper throws, and m_sFile stays unchanged because
        /// that assignment is never reached.
        /// </summary>
        public virtual void initFromFileWithoutFileExistsChecks(string sFileSpec)
        {
            Trace.LogEnter("SettingsBase", "initFromFileWithoutChecks", "{0}", sFileSpec);
            loadFromXML(sFileSpec, false);
            m_sFile = sFileSpec;
        }

        /// <summary>
        /// The path becomes the default for saveToFile(), and it is set only after the write has
        /// succeeded.
        /// </summary>
        public virtual void saveToFile(string sFileSpec)
        {
            Trace.LogEnter("SettingsBase", "saveToFile", "{0}", sFileSpec);
            saveToXML(sFileSpec);
            m_sFile = sFileSpec;
        }
        /// <summary>
        /// Writes to the path remembered from the last load or save.
        /// </summary>
        public virtual void saveToFile()
        {
            Trace.LogEnter("SettingsBase", "saveToFile");
            saveToXML(m_sFile);
        }
        #endregion

        #region ### protected function

        /// <summary>
        /// Existence check through DirectoryHelper, using the attribute-reading method.
        /// </summary>
        protected bool fileAvailableToRead(string sFileSpec)
        {
            Trace.LogEnter("SettingsBase", "fileAvailableToRead", "{0}", sFileSpec);
            return DirectoryHelper.CommonFastFileExists(sFileSpec, FileExistsCheckMethod.GetAttributes);
        }

        /// <summary>
        /// When the file passes the check, the loaded DataSet replaces m_DS completely and the
        /// per-role hotkey tables are dropped, to be rebuilt from the new data on next use. When
        /// the check fails, nothing changes. Errors while loading propagate; only errors while
        /// closing the stream are swallowed.
        /// </summary>
        protected void loadFromXML(string sFileSpec, bool checkFileExistsBeforeLoading = true)
        {
            Trace.LogEnter("SettingsBase", "loadFromXML", "{0} {1}", sFileSpec, checkFileExistsBeforeLoading);
            // True when checking is off, or when checking is on and the file can be read.
            if (!checkFileExistsBeforeLoading || (checkFileExistsBeforeLoading && fileAvailableToRead(sFileSpec)))
            {
                SettingDSFileWrapper fileWrapper = null;
                try
                {
                    fileWrapper = new SettingDSFileWrapper(sFileSpec, false);
                    m_DS = fileWrapper.DS;
                    // Clearing has to go with the DataSet swap. Otherwise per-role tables built
                    // from the old data would keep InitializeHotKeysIfNeeded from reading the new
                    // file's WL_HotkeyItems001 value.
                    _newHotkeys001.Clear();
                }
                finally
                {
                    if (fileWrapper != null)
                    {
                        try
                        {
                            fileWrapper.closeStream();
                        }
                        catch (Exception)
                        {
                            //Attention: Ignore errors here
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the entire DataSet as XML over the target file. Per-role hotkey tables are not
        /// written on their own; they reach the file only as the WL_HotkeyItems001 setting value.
        /// </summary>
        protected virtual void saveToXML(string sFileSpec)
        {
            Trace.LogEnter("SettingsBase", "saveToXML", "{0}", sFileSpec);
            FileStream myFileStream = null;
            // The read-only attribute is cleared and the folder created before opening, because
            // FileMode.Create fails on a read-only file or in a missing directory.
            DirectoryHelper.clearReadOnlyFileAttribute(sFileSpec);
            DirectoryHelper.createDirectory(DirectoryHelper.getDirectory(sFileSpec));

            try
            {
                m_DS.AcceptChanges();
                // FileMode.Create truncates an existing file. The stream is closed in finally even
                // when WriteXml throws.
                myFileStream = new FileStream(sFileSpec, FileMode.Create,
                                              FileAccess.Write);
                m_DS.WriteXml(myFileStream);
                myFileStream.Flush();
            }
            finally
            {
                if (myFileStream != null)
                    myFileStream.Close();
            }
        }

        /// <summary>
        /// Typed entry point: the enum value is passed on as its integer function ID.
        /// </summary>
        protected DSSYSSETT.HOTKEYSRow getHotkeyRow(enHotkeyableFunctionIDs functionId, int iRoleID)
        {
            return getHotkeyRowInner((int)functionId, iRoleID);
        }

        /// <summary>
        /// Prepares the role's hotkey stores, then looks up the row by function and role in the
        /// store the function ID selects. Null means the role has no binding row for that function
        /// yet.
        /// </summary>
        protected DSSYSSETT.HOTKEYSRow getHotkeyRowInner(int functionId, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getHotkeyRow", "{0} {1}", (enHotkeyableFunctionIDs)functionId, iRoleID);
            InitializeHotKeysIfNeeded(iRoleID);
            return getHotkeysTableStorageByFunctionID(functionId, iRoleID).FindByFUNCTIONROLE(functionId, iRoleID);
        }

        /// <summary>
        /// Chooses the storage by function ID alone. For IDs at or above the threshold, an empty
        /// entry in _newHotkeys001 is created for the role when none exists yet.
        /// </summary>
        protected DSSYSSETT.HOTKEYSDataTable getHotkeysTableStorageByFunctionID(int functionId, int iRoleID)
        {
            if (functionId >= HOTKEYS001_START_FUNCTION_ID)
            {
                // Creating the entry here also makes ContainsKey true. A later
                // InitializeHotKeysIfNeeded for this role then does nothing until the next file
                // load clears the dictionary.
                if (!_newHotkeys001.ContainsKey(iRoleID))
                    _newHotkeys001[iRoleID] = new DSSYSSETT.HOTKEYSDataTable();
                return _newHotkeys001[iRoleID];
            }
            return m_DS.HOTKEYS;
        }

        /// <summary>
        /// All hotkey rows of the role from both stores, main table first. setAllHotkeyItems uses
        /// this to delete everything before rewriting.
        /// </summary>
        protected DSSYSSETT.HOTKEYSRow[] getHotkeyRows(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getHotkeyRows", "{0}", iRoleID);
            InitializeHotKeysIfNeeded(iRoleID);
            var result =
                new List<DSSYSSETT.HOTKEYSRow>(
                    m_DS.HOTKEYS.Select(" ROLE=" + NumberHelper.intToInnerString(iRoleID)) as DSSYSSETT.HOTKEYSRow[]);
            if (_newHotkeys001.ContainsKey(iRoleID))
            {
                result.AddRange(
                    _newHotkeys001[iRoleID].Select(" ROLE=" + NumberHelper.intToInnerString(iRoleID)) as
                        DSSYSSETT.HOTKEYSRow[]);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Turns a row into an item. The result is null for a null row or for a FUNCTION value
        /// HotkeyableFunctionIDs does not know. ISSPMIKEBUTTON picks the constructor: button rows
        /// carry only their button code, key rows carry the scan code and the three modifiers.
        /// </summary>
        protected HotkeyItem createHotkeyItem(DSSYSSETT.HOTKEYSRow row)
        {
            Trace.LogEnter("SettingsBase", "createHotkeyItem");
            if (null == row)
                return null;

            var hotkeyID = HotkeyableFunctionIDs.getByIntID(row.FUNCTION);
            if (hotkeyID == null)
            {
                return null;
            }
            if (row.ISSPMIKEBUTTON)
                return new HotkeyItem(hotkeyID, row.SPMIKEBUTTONKEYCODE, row.ISSPMIKEBUTTON);
            return new HotkeyItem(hotkeyID, row.SCANCODE, row.CTRL, row.ALT, row.SHIFT);
        }

        /// <summary>
        /// Creates a row with only FUNCTION and ROLE set and adds it at once to the store the
        /// function ID selects; the caller then fills in the binding. FUNCTION and ROLE form the
        /// table's key, so setHotKeyItem looks the row up before calling this.
        /// </summary>
        protected DSSYSSETT.HOTKEYSRow createAndAddHotkeyRow(int funcID, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "createHotkeyRow", "{0}, {1}", funcID, iRoleID);
            InitializeHotKeysIfNeeded(iRoleID);
            var table = getHotkeysTableStorageByFunctionID(funcID, iRoleID);
            var row = table.NewHOTKEYSRow();
            row.FUNCTION = funcID;
            row.ROLE = iRoleID;
            table.AddHOTKEYSRow(row);
            return row;
        }

        /// <summary>
        /// Primary-key lookup. The result is null when the role has no folder with this ID.
        /// </summary>
        protected DSSYSSETT.FOLDERSRow getFolderRow(string sID, int iRole)
        {
            Trace.LogEnter("SettingsBase", "getFolderRow", "{0}, {1}", sID, iRole);
            return m_DS.FOLDERS.FindByIDROLE(sID, iRole);
        }

        /// <summary>
        /// Maps a row to an item and turns null columns into defaults: lock flags false,
        /// CREATED_BY_ADMIN 0, and a fixed early date when LAST_MODIFIED is null. Rows of
        /// unsupported types give null.
        /// </summary>
        protected FolderItem createFolderItem(DSSYSSETT.FOLDERSRow row)
        {
            Trace.LogEnter("SettingsBase", "createFolderItem");
            if (null == row)
                return null;

            if (!FolderType.isSupportedFolderType(row.TYPE))
                return null;

            return new FolderItem(row.ID, FolderType.getFolderTypeByID(row.TYPE), row.PATH,
                                  row.DISPLAY_NAME, row.ALLOW_SUBDIRS_IN_TREE,
                                  row.ALLOW_SUBFILES_IN_LIST, row.VISIBLE,
                                  !row.IsLOCKED_BY_ADMIN_FOR_NEW_USERNull() && row.LOCKED_BY_ADMIN_FOR_NEW_USER,
                                  !row.IsLOCKED_BY_ADMIN_FOR_EXISTING_USERNull() && row.LOCKED_BY_ADMIN_FOR_EXISTING_USER,
                                  !row.IsLOCKED_FOR_CURRENT_USERNull() && row.LOCKED_FOR_CURRENT_USER,
                                  row.IsLAST_MODIFIEDNull() ? new DateTime(1900, 1, 1) : row.LAST_MODIFIED,
                                  (enFolderCreatedByAdmin)(row.IsCREATED_BY_ADMINNull() ? 0 : row.CREATED_BY_ADMIN));
        }

        /// <summary>
        /// Returns a detached row with the FOLDERS schema. It joins the table only when
        /// setFolderItem adds it.
        /// </summary>
        protected DSSYSSETT.FOLDERSRow createFolderRow()
        {
            Trace.LogEnter("SettingsBase", "createFolderRow");
            return m_DS.FOLDERS.NewFOLDERSRow();
        }

        /// <summary>
        /// Sets only VALUE. If the role has no row, one is created first with an empty value and
        /// all flags false. Flags of an existing row are kept, and the change is not committed
        /// here.
        /// </summary>
        protected virtual void setItemValue(SettingID settID, string sValue, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setItemValue", "{0}, {1}", sValue, iRoleID);
            DSSYSSETT.SETTINGRow row = getItemRowOrCreateNew(settID, iRoleID);
            row.VALUE = sValue;
        }

        /// <summary>
        /// Should not be used to set value. Use inherited version instead
        /// </summary>
        /// <param name="settID"></param>
        /// <param name="sStringValue"></param>
        /// <param name="iRoleID"></param>
        public virtual void setItem(SettingID settID, string sStringValue, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setItem", "{0}, {1}", sStringValue, iRoleID);
            setItemValue(settID, sStringValue, iRoleID);
        }

        /// <summary>
        /// Writes the value, SysOverride and UserLocked. SYS_ONLY keeps its stored value on an
        /// existing row and is false on a new one.
        /// </summary>
        public virtual void setItem(SettingItemBase settItem, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "setItem", "{0}", iRoleID);
            DSSYSSETT.SETTINGRow row = getItemRowOrCreateNew(settItem.ID, iRoleID);
            row.VALUE = settItem.Value;
            row.SYS_OVERRIDE = settItem.SysOverride;
            row.USR_LOCKED = settItem.UserLocked;
        }

        #endregion

        #region ### private functions

        /// <summary>
        /// Primary-key lookup on setting ID and role. The result is null when the role has no such
        /// row.
        /// </summary>
        protected DSSYSSETT.SETTINGRow getItemRow(SettingID id, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getItemRow", "{0}", iRoleID);
            return m_DS.SETTING.FindByIDROLE(id.ID, iRoleID);
        }

        /// <summary>
        /// Every writer goes through this, so a value can be set for an ID the role has never had.
        /// </summary>
        protected DSSYSSETT.SETTINGRow getItemRowOrCreateNew(SettingID id, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "getItemRowOrCreateNew", "{0}", iRoleID);
            DSSYSSETT.SETTINGRow row = getItemRow(id, iRoleID);
            if (null == row)
            {
                row = addItemRow(id, iRoleID, "");
            }
            return row;
        }

        protected DSSYSSETT.SETTINGRow addItemRow(SettingID id, int iRoleID, string valueAsString)
        {
            Trace.LogEnter("SettingsBase", "addItemRow", "{0}, {1}", iRoleID, valueAsString);
            return addItemRow(id, iRoleID, valueAsString, false, false, false);
        }

        /// <summary>
        /// Row factory with every flag given by the caller. The row is added to SETTING right away
        /// and left uncommitted.
        /// </summary>
        protected DSSYSSETT.SETTINGRow addItemRow(SettingID id, int iRoleID, string valueAsString, bool bSysOnly, bool bSysOverride, bool bUserLocked)
        {
            Trace.LogEnter("SettingsBase", "addItemRow", "{0}, {1}, {2}, {3}, {4}", iRoleID, valueAsString, bSysOnly, bSysOverride, bUserLocked);
            DSSYSSETT.SETTINGRow row = m_DS.SETTING.NewSETTINGRow();
            row.ID = id.ID;
            row.SYS_ONLY = bSysOnly;
            row.SYS_OVERRIDE = bSysOverride;
            row.VALUE = valueAsString;
            row.USR_LOCKED = bUserLocked;
            row.ROLE = iRoleID;
            m_DS.SETTING.AddSETTINGRow(row);
            return row;
        }

        /// <summary>
        /// Copies SysOnly from the item as well, which setItem does not do.
        /// </summary>
        protected DSSYSSETT.SETTINGRow addItemRow(SettingItemBase settItem, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "addItemRow", "{0}", iRoleID);
            return addItemRow(settItem.ID, iRoleID, settItem.Value, settItem.SysOnly, settItem.SysOverride, settItem.UserLocked);
        }

        /// <summary>
        /// The item class follows the data type registered for the ID in SettingItemDefaults, not
        /// anything stored in the row. A null row, or a type outside the five handled here, gives
        /// null.
        /// </summary>
        protected SettingItemBase createItem(DSSYSSETT.SETTINGRow row)
        {
            Trace.LogEnter("SettingsBase", "createItem");
            SettingItemBase item = null;

            if (null != row)
            {
                SettingDataType type = SettingItemDefaults.I.getItemDefinition(row.ID).DataType;
                if (SettingDataType.STRING == type)
                    item = new StringSettingItem(row);
                else if (SettingDataType.BOOL == type)
                    item = new BoolSettingItem(row);
                else if (SettingDataType.FLOAT == type)
                    item = new FloatSettingItem(row);
                else if (SettingDataType.INT == type)
                    item = new IntSettingItem(row);
                else if (SettingDataType.AUDIO == type)
                    item = new AudioSettingItem(row);
            }
            return item;
        }

        /// <summary>
        /// Adds the definition's default only when the role has no row for the ID and
        /// ImportNewSettingsFromOldSettingsIfNeeded did not claim the ID. Existing values are never
        /// overwritten.
        /// </summary>
        protected void addDefaultItemIfNew(int iRoleID, SettingID id)
        {
            Trace.LogEnter("SettingsBase", "addDefaultItemIfNew", "{0}", iRoleID);
            DSSYSSETT.SETTINGRow row = getItemRow(id, iRoleID);
            // For the four migrated IDs, the import branch decides what is written. If it writes
            // nothing, the ID is still without a row after this call, as happens for
            // WL_FiltersLock when WL_Filters is also missing.
            if (null == row &&
                !ImportNewSettingsFromOldSettingsIfNeeded(iRoleID, id))
            {
                SettingItemDefinition itemDef = SettingItemDefaults.I.getItemDefinition(id);
                row = addItemRow(id, iRoleID, itemDef.DefaultValueAsString);
            }
        }

        /// <summary>
        /// Same rule, with the caller's default used instead of the definition's.
        /// </summary>
        protected void addDefaultItemIfNew(int iRoleID, SettingID id, string sDefaultValueAsString)
        {
            Trace.LogEnter("SettingsBase", "addDefaultItemIfNew", "{0}, {1}", iRoleID, sDefaultValueAsString);
            DSSYSSETT.SETTINGRow row = getItemRow(id, iRoleID);
            if (null == row && !ImportNewSettingsFromOldSettingsIfNeeded(iRoleID, id))
            {
                row = addItemRow(id, iRoleID, sDefaultValueAsString);
            }
        }

        /// <summary>
        /// Same rule, and it also sets SYS_ONLY, SYS_OVERRIDE and USR_LOCKED on a newly created
        /// row.
        /// </summary>
        protected void addDefaultItemIfNew(int iRoleID, SettingID id, string sDefaultValueAsString, bool bSysOnly,
                                           bool bSysOverride, bool bUserLocked)
        {
            Trace.LogEnter("SettingsBase", "addDefaultItemIfNew", "{0}, {1}", iRoleID, sDefaultValueAsString);
            DSSYSSETT.SETTINGRow row = getItemRow(id, iRoleID);
            if (null == row && !ImportNewSettingsFromOldSettingsIfNeeded(iRoleID, id))
            {
                row = addItemRow(id, iRoleID, sDefaultValueAsString, bSysOnly, bSysOverride, bUserLocked);
            }
        }

        /// <summary>
        /// Checks if the setting ID is one of the settings which replaced old settings to be imported into the new setting ID's.
        /// Add checks for any other such settings
        /// </summary>
        /// <param name="iRoleID">Role to be imported for</param>
        /// <param name="id">Setting id to import (if it is a relevant setting)</param>
        /// <returns>
        /// True - if old setting ID's were imported;
        /// False - if new default settings will be created instead
        /// </returns>
        private bool ImportNewSettingsFromOldSettingsIfNeeded(int iRoleID, SettingID id)
        {
            // Returns true for the four listed IDs whether or not the matching update wrote
            // anything. Every other ID gives false, and the caller then writes the plain default.
            Trace.LogEnter("SettingsBase", "UpdateSettingsIfNeeded", "{0}", iRoleID);

            if (id == SettingIDs.Enterprise_LicenseServerName)
            {
                UpdateEnterpriseLicenseServerSettingsIfNeeded(iRoleID);
            }
            else if (id == SettingIDs.Enterprise_BackendServerName)
            {
                UpdateEnterpriseBackendServerSettingsIfNeeded(iRoleID);
            }
            else if (id == SettingIDs.WL_FiltersLock)
            {
                UpdateFiltersLockSettingIfNeed(iRoleID);
            }
            else if (id == SettingIDs.SR_Master_DisableAll)
            {
                UpdateDragonSREnabledSettingIfNeeded(iRoleID);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Derives the SR_Master flags from SR_UseDragonRecognition, but only while
        /// SR_Master_DisableAll has no row. With neither present, recognition is disabled and all
        /// three allow flags are false. With the old flag present, its value picks between
        /// disabling all and allowing SR_Master_AllowDragon. In both cases SpeechMagic and
        /// SpeechKit are not allowed.
        /// </summary>
        private void UpdateDragonSREnabledSettingIfNeeded(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "UpdateDragonSREnabledSettingIfNeeded", "{0}", iRoleID);
            BoolSettingItem oldDragonSREnabled = getItem(SettingIDs.SR_UseDragonRecognition, iRoleID) as BoolSettingItem;
            SettingItemBase newSISR_DISABLE_ALL = getItem(SettingIDs.SR_Master_DisableAll, iRoleID);
            // An old value that is not a BoolSettingItem becomes null through the as cast and also
            // lands here. In addAllDefaultSettingItems, SR_Master_DisableAll is defaulted before
            // SR_UseDragonRecognition, so a role that has neither takes this branch.
            if (oldDragonSREnabled == null && newSISR_DISABLE_ALL == null)
            {
                setItem(SettingIDs.SR_Master_DisableAll, "true", iRoleID);
                setItem(SettingIDs.SR_Master_AllowDragon, "false", iRoleID);
                setItem(SettingIDs.SR_Master_AllowSpeechMagic, "false", iRoleID);
                setItem(SettingIDs.SR_Master_AllowSpeechKit, "false", iRoleID);
            }
            else if (oldDragonSREnabled != null && newSISR_DISABLE_ALL == null)
            {
                // Example: an old value of true gives DisableAll false and AllowDragon true, and
                // an old value of false gives DisableAll true and AllowDragon false.
                if (oldDragonSREnabled.BoolValue)
                {
                    setItem(SettingIDs.SR_Master_DisableAll, "false", iRoleID);
                    setItem(SettingIDs.SR_Master_AllowDragon, "true", iRoleID);
                }
                else
                {
                    setItem(SettingIDs.SR_Master_DisableAll, "true", iRoleID);
                    setItem(SettingIDs.SR_Master_AllowDragon, "false", iRoleID);
                }
                setItem(SettingIDs.SR_Master_AllowSpeechMagic, "false", iRoleID);
                setItem(SettingIDs.SR_Master_AllowSpeechKit, "false", iRoleID);
            }
        }

        /// <summary>
        /// Creates WL_FiltersLock from the Locked state of WL_Filters: "2" when locked, "0"
        /// otherwise. Nothing is written when WL_Filters is missing or when WL_FiltersLock already
        /// exists.
        /// </summary>
        private void UpdateFiltersLockSettingIfNeed(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "UpdateFiltersLockSettingIfNeed", "{0}", iRoleID);
            SettingItemBase oldFiltersSI = getItem(SettingIDs.WL_Filters, iRoleID);
            SettingItemBase newFiltersLockSI = getItem(SettingIDs.WL_FiltersLock, iRoleID);
            if (null != oldFiltersSI &&
                null == newFiltersLockSI)
            {
                // Create new setting based on old unlock setting
                if (oldFiltersSI.Locked)
                {
                    setItem(SettingIDs.WL_FiltersLock, "2", iRoleID);
                }
                else
                {
                    setItem(SettingIDs.WL_FiltersLock, "0", iRoleID);
                }
            }
        }

        /// <summary>
        /// Splits the old combined address setting into a name and a port when the new name is
        /// missing or empty, then copies the old row's UserLocked and SysOverride onto both new
        /// rows. Enterprise_LicenseServerAddressOld is defaulted before
        /// Enterprise_LicenseServerName in addAllDefaultSettingItems, so on a new role the split
        /// runs on the old setting's default value.
        /// </summary>
        private void UpdateEnterpriseLicenseServerSettingsIfNeeded(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "UpdateEnterpriseLicenseServerSettingsIfNeeded", "{0}", iRoleID);
            ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemBase oldSetting = getItem(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_LicenseServerAddressOld, iRoleID);
            ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemBase newSetting = getItem(SettingIDs.Enterprise_LicenseServerName, iRoleID);
            if (null != oldSetting)
            {
                if ((null == newSetting) || (string.IsNullOrEmpty(newSetting.Value)))
                {
                    if (!string.IsNullOrEmpty(oldSetting.Value))
                    {
                        // Create new ID settings from old LicenseServerAddress setting value
                        string serverAddress = oldSetting.Value;
                        // Splits at the first colon, but only when the colon is not the first
                        // character. Examples: abc:1234 gives name abc and port 1234. abc:x gives
                        // port 0 because parsing fails. :1234 has the colon at index 0, so the
                        // whole text is stored as the name with port 0.
                        int delimIdx = serverAddress.IndexOf(":");
                        if (delimIdx > 0)
                        {
                            setItem(SettingIDs.Enterprise_LicenseServerName, serverAddress.Substring(0, delimIdx), iRoleID);
                            int port;
                            // The port is stored from the parsed number, so a text port of 01234
                            // is saved as 1234.
                            if (!int.TryParse(serverAddress.Substring(delimIdx + 1), out port))
                                port = 0;
                            setItem(SettingIDs.Enterprise_LicenseServerPort, port.ToString(), iRoleID);
                        }
                        else
                        {
                            // Without a usable colon, the whole text becomes the name and the port
                            // is 0.
                            setItem(SettingIDs.Enterprise_LicenseServerName, serverAddress, iRoleID);
                            setItem(SettingIDs.Enterprise_LicenseServerPort, "0", iRoleID);
                        }
                    }
                    else
                    {
                        // An empty old value still creates both new rows, with an empty name and
                        // port 0.
                        setItem(SettingIDs.Enterprise_LicenseServerName, string.Empty, iRoleID);
                        setItem(SettingIDs.Enterprise_LicenseServerPort, "0", iRoleID);
                    }

                    // Re-reads the rows just written by setItem so the old setting's lock and
                    // override flags can be applied to them. setItem(SettingItemBase) then writes
                    // the value and both flags back.
                    SettingItemBase newFirstSetting = getItem(SettingIDs.Enterprise_LicenseServerName, iRoleID);
                    newFirstSetting.setUserLocked(oldSetting.UserLocked);
                    newFirstSetting.setSysOverride(oldSetting.SysOverride);
                    setItem(newFirstSetting, iRoleID);
                    SettingItemBase newSecondSetting = getItem(SettingIDs.Enterprise_LicenseServerPort, iRoleID);
                    newSecondSetting.setUserLocked(oldSetting.UserLocked);
                    newSecondSetting.setSysOverride(oldSetting.SysOverride);
                    setItem(newSecondSetting, iRoleID);
                }
            }
        }

        /// <summary>
        /// Same split-and-copy migration as UpdateEnterpriseLicenseServerSettingsIfNeeded, applied
        /// to Enterprise_BackendServerAddressOld and the backend name and port settings. It runs
        /// only when the old row exists and the new name is missing or empty.
        /// </summary>
        private void UpdateEnterpriseBackendServerSettingsIfNeeded(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "UpdateEnterpriseBackendServerSettingsIfNeeded", "{0}", iRoleID);
            ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemBase oldSetting = getItem(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_BackendServerAddressOld, iRoleID);
            ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemBase newSetting = getItem(SettingIDs.Enterprise_BackendServerName, iRoleID);
            if (null != oldSetting)
            {
                if ((null == newSetting) || (string.IsNullOrEmpty(newSetting.Value)))
                {
                    if (!string.IsNullOrEmpty(oldSetting.Value))
                    {
                        // Create new ID settings from old BackendServerAddress setting value
                        string serverAddress = oldSetting.Value;
                        // Same colon rule as for the license server: abc alone gives name abc and
                        // port 0, and abc:99 gives name abc and port 99.
                        int delimIdx = serverAddress.IndexOf(":");
                        if (delimIdx > 0)
                        {
                            setItem(SettingIDs.Enterprise_BackendServerName, serverAddress.Substring(0, delimIdx), iRoleID);
                            int port;
                            if (!int.TryParse(serverAddress.Substring(delimIdx + 1), out port))
                                port = 0;
                            setItem(SettingIDs.Enterprise_BackendServerPort, port.ToString(), iRoleID);
                        }
                        else
                        {
                            setItem(SettingIDs.Enterprise_BackendServerName, serverAddress, iRoleID);
                            setItem(SettingIDs.Enterprise_BackendServerPort, "0", iRoleID);
                        }
                    }
                    else
                    {
                        setItem(SettingIDs.Enterprise_BackendServerName, string.Empty, iRoleID);
                        setItem(SettingIDs.Enterprise_BackendServerPort, "0", iRoleID);
                    }

                    // The lock and override flags of the old combined setting carry over to both
                    // new rows, so an admin lock on the old address also applies to the name and
                    // the port.
                    SettingItemBase newFirstSetting = getItem(SettingIDs.Enterprise_BackendServerName, iRoleID);
                    newFirstSetting.setUserLocked(oldSetting.UserLocked);
                    newFirstSetting.setSysOverride(oldSetting.SysOverride);
                    setItem(newFirstSetting, iRoleID);
                    SettingItemBase newSecondSetting = getItem(SettingIDs.Enterprise_BackendServerPort, iRoleID);
                    newSecondSetting.setUserLocked(oldSetting.UserLocked);
                    newSecondSetting.setSysOverride(oldSetting.SysOverride);
                    setItem(newSecondSetting, iRoleID);
                }
            }
        }

        /// <summary>
        /// Defaults for audio, foot control, button, barcode and playback settings of the role.
        /// Each ID is added only when missing, so repeated calls leave existing values as they are.
        /// </summary>
        protected void addAudioDefaultSettingItems(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "addAudioDefaultSettingItems", "{0}", iRoleID);
            // General
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AcousticFeedbackEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_WindingSpeed);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_VoiceActivationLevel);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AutoBackspaceEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AutoBackspaceSeconds);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AutoBackspaceSecondsForSEPlayer);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AcousticRecordStandbyIndication);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AcousticSpokenInstructionIndication);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_EnableRecordStandby);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AcousticRecordingStartedIndication);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AcousticRecordingStartedIndicationLevel);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_AutoResumePlaybackAfterPosChange);
            addDefaultItemIfNew(iRoleID, SettingIDs.Audio_PushToTalkEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_ForceAppendMode);
            // Footcontrol
            addDefaultItemIfNew(iRoleID, SettingIDs.FootC_VECWarningDoNotShowAgain);
            // SpeechMike
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechM_EnableCMDForSpokenInstruction);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechM_EOLDoubleClickForPriority);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechM_RECButtonCreateNewDictation);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechM_PremiumAutoStopAfterPutOnDesk);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechM_SpeechMike2WarningDoNotShowAgain);
            // Barcode settings
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_EnableEventTriggeredScan);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_ScanToPropertyIDs);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_ConfirmScan);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_CreateOrOpenDictationWithPropertyID);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_DoNothingWithScannedBarcode);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_OpenDictationWithScannedBarcode);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_OpenOrCreateDictationWithScannedBarcode);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_CreateDictationWithScannedBarcode);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_ConfirmOpenDictationWithScannedBarcode);
            addDefaultItemIfNew(iRoleID, SettingIDs.BarCode_ConfirmCreateDictationWithScannedBarcode);
            // Labels
            addDefaultItemIfNew(iRoleID, SettingIDs.NewDict_WAVAudioFormatBinary);
            // Additional settings relevant for audio playback
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_PlaybackDevice);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_RecordingDevice);
        }

        /// <summary>
        /// Creates a default binding for every hotkeyable function that HotkeyableFunctionIDs lists
        /// for the role. Functions that already have a row keep it, and nothing happens when the
        /// list is null or empty.
        /// </summary>
        protected void addHotkeyDefaultSettingItems(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "addHotkeyDefaultSettingItems", "{0}", iRoleID);
            var IDs = HotkeyableFunctionIDs.getIDsByRole(iRoleID);
            if (null != IDs && IDs.Length > 0)
            {
                foreach (HotkeyableFunctionID ID in IDs)
                {
                    addHotkeyDefaultSettingItemIfNew(ID, iRoleID);
                }
            }
        }

        /// <summary>
        /// Acts only when the role has no row for the function in its store. The switch picks one
        /// of three default sources: a fixed button code, a copy of a counterpart function's
        /// binding from m_DS.HOTKEYS, or an empty key binding. The result is saved with
        /// serialization on, so a new high-ID row reaches WL_HotkeyItems001 at once.
        /// </summary>
        protected void addHotkeyDefaultSettingItemIfNew(HotkeyableFunctionID funcID, int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "addHotkeyDefaultSettingItemIfNew", "{0}", iRoleID);
            DSSYSSETT.HOTKEYSRow row = getHotkeyRow(funcID.FuncID, iRoleID);
            if (null == row)
            {
                enHotkeyableFunctionIDs overrideFunctionID = 0;
                HotkeyItem hotkeyItem = null;
                switch (funcID.FuncID)
                {
                    // The three-argument HotkeyItem stores a button code with the button flag set,
                    // the same form createHotkeyItem builds for rows with ISSPMIKEBUTTON set.
                    case enHotkeyableFunctionIDs.SELECT_WORDS_BACKWARD_CONTINOUSLY:
                        hotkeyItem = new HotkeyItem(funcID, 5, true);
                        break;
                    case enHotkeyableFunctionIDs.DISPLAY_CORRECTION_DIALOG:
                        hotkeyItem = new HotkeyItem(funcID, 6, true);
                        break;
                    case enHotkeyableFunctionIDs.COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION:
                        hotkeyItem = new HotkeyItem(funcID, 7, true);
                        break;
                    // Cases that only set overrideFunctionID leave hotkeyItem null. The block
                    // after the switch fills it from the counterpart's row.
                    case enHotkeyableFunctionIDs.SHOW_DICTATION_PROPERTIES_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.SHOW_DICTATION_PROPERTIES;
                        break;
                    case enHotkeyableFunctionIDs.STOP_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.STOP;
                        break;
                    case enHotkeyableFunctionIDs.FAST_FORWARD_ONLINE_RECORDER:
                        hotkeyItem = new HotkeyItem(funcID, 9, true);
                        break;
                    case enHotkeyableFunctionIDs.FAST_REWIND_ONLINE_RECORDER:
                        hotkeyItem = new HotkeyItem(funcID, 10, true);
                        break;
                    case enHotkeyableFunctionIDs.RECORD_STOP_DICTATION_TOGGLE_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.RECORD_STOP_DICTATION_TOGGLE;
                        break;
                    case enHotkeyableFunctionIDs.FINISH_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.FINISH;
                        break;
                    case enHotkeyableFunctionIDs.SUSPEND_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.SUSPEND;
                        break;
                    case enHotkeyableFunctionIDs.CANCEL_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.CANCEL;
                        break;
                    case enHotkeyableFunctionIDs.VOLUME_UP_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.VOLUME_UP;
                        break;
                    case enHotkeyableFunctionIDs.VOLUME_DOWN_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.VOLUME_DOWN;
                        break;
                    case enHotkeyableFunctionIDs.PLAY_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.PLAY_DICTATION_IN_PLAYER;
                        break;
                    case enHotkeyableFunctionIDs.GOTO_BEGINNING_OF_DICTATION_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.GOTO_BEGINNING_OF_DICTATION;
                        break;
                    case enHotkeyableFunctionIDs.GOTO_END_OF_DICTATION_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.GOTO_END_OF_DICTATION;
                        break;
                    case enHotkeyableFunctionIDs.ONLINE_HELP_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.ONLINE_HELP;
                        break;
                    case enHotkeyableFunctionIDs.COPY_TEXT_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.COPY_TEXT;
                        break;
                    case enHotkeyableFunctionIDs.CUT_TEXT_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.CUT_TEXT;
                        break;
                    case enHotkeyableFunctionIDs.PASTE_TEXT_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.PASTE_TEXT;
                        break;
                    case enHotkeyableFunctionIDs.BOLD_SELECTION_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.BOLD_SELECTION;
                        break;
                    case enHotkeyableFunctionIDs.ITALICIZE_SELECTION_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.ITALICIZE_SELECTION;
                        break;
                    case enHotkeyableFunctionIDs.UNDERLINE_SELECTION_ONLINE_RECORDER:
                        overrideFunctionID = enHotkeyableFunctionIDs.UNDERLINE_SELECTION;
                        break;
                    // Any other function gets scan code 0 with no modifiers. That still creates a
                    // row, so the function shows up in getAllHotkeyItems.
                    default:
                        hotkeyItem = new HotkeyItem(funcID, 0, false, false, false);
                        break;
                }
                // Zero means no counterpart was chosen, because the variable starts at 0 and only
                // the mapping cases change it.
                if (overrideFunctionID > 0)
                {
                    // The counterpart is looked up only in m_DS.HOTKEYS, by its integer ID. When
                    // that table has no row for it, the function gets the empty key binding.
                    var overridingRow = m_DS.HOTKEYS.FindByFUNCTIONROLE((int) overrideFunctionID, iRoleID);
                    if (overridingRow == null)
                    {
                        hotkeyItem = new HotkeyItem(funcID, 0, false, false, false);
                    }
                    else
                    {
                        // Copies the counterpart's binding: its button code if it is a button row,
                        // otherwise its scan code, plus all three modifier flags. Example: a
                        // counterpart with SCANCODE 20, CTRL true and no button flag gives the new
                        // function scan code 20 with Ctrl.
                        hotkeyItem = new HotkeyItem(funcID,
                            (overridingRow.ISSPMIKEBUTTON ? overridingRow.SPMIKEBUTTONKEYCODE : overridingRow.SCANCODE),
                            overridingRow.ISSPMIKEBUTTON);
                        hotkeyItem.Alt = overridingRow.ALT;
                        hotkeyItem.Ctrl = overridingRow.CTRL;
                        hotkeyItem.Shift = overridingRow.SHIFT;
                    }
                }
                // unregistering the previous shortcut key binding for current role.
                removeBindingOfExistingHotkeys(funcID, hotkeyItem, iRoleID);
                // Saved with serialization on, so a row that lands in the per-role table is also
                // written into WL_HotkeyItems001 right away.
                setHotKeyItem(hotkeyItem, true, iRoleID);
            }
        }

        /// <summary>
        /// Clears the binding of a function whose default the new one takes over, for the one pair
        /// getIDOfOverriddenItem knows. For every other function it does nothing.
        /// </summary>
        void removeBindingOfExistingHotkeys(HotkeyableFunctionID overridingFuncID, HotkeyItem overridingHotkeyItem, int iRoleID)
        {
            var overriddenItemId = getIDOfOverriddenItem(overridingFuncID, iRoleID);
            if (overriddenItemId != null)
            {
                var hotkeyItemRow = getHotkeyRow(overriddenItemId.Value, iRoleID);
                if (hotkeyItemRow != null)
                {
                    resetHotkeyItem(hotkeyItemRow);
                    hotkeyItemRow.Table.DataSet.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Clears both the key and the button fields. The row itself stays, so the function is
        /// still listed, with no binding.
        /// </summary>
        private void resetHotkeyItem(DSSYSSETT.HOTKEYSRow row)
        {
            if (row == null)
                return;
            row.ALT = false;
            row.CTRL = false;
            row.SHIFT = false;
            row.SPMIKEBUTTONKEYCODE = 0;
            row.SCANCODE = 0;
            row.ISSPMIKEBUTTON = false;
        }

        /// <summary>
        /// Only COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION has a function whose binding it
        /// replaces, DISPLAY_SPELL_DIALOG. Every other function gives null.
        /// </summary>
        enHotkeyableFunctionIDs? getIDOfOverriddenItem(HotkeyableFunctionID overridingFuncID, int iRoleID)
        {
            enHotkeyableFunctionIDs? overriddenItemId;
            overriddenItemId = null;
            if (overridingFuncID.FuncID ==
                enHotkeyableFunctionIDs.COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION)
                overriddenItemId = enHotkeyableFunctionIDs.DISPLAY_SPELL_DIALOG;
            return overriddenItemId;
        }

        /// <summary>
        /// Default set with the new-user wizard setting left at its definition default.
        /// </summary>
        protected virtual void addAllDefaultSettingItems(int iRoleID)
        {
            Trace.LogEnter("SettingsBase", "addAllDefaultSettingItems", "{0}", iRoleID);
            addAllDefaultSettingItems(iRoleID, false);
        }

        /// <summary>
        /// Adds every missing setting default for the role in a fixed order. The order matters:
        /// hotkey defaults come before WL_HotkeyItems001, so a value they serialized is kept rather
        /// than replaced by the default. Where an old setting is defaulted relative to the ID that
        /// triggers its migration decides what that migration sees.
        /// </summary>
        protected virtual void addAllDefaultSettingItems(int iRoleID, bool bSwitchOffNewUserWizardStart)
        {
            Trace.LogEnter("SettingsBase", "addAllDefaultSettingItems", "{0}, {1}", iRoleID, bSwitchOffNewUserWizardStart);
            addAudioDefaultSettingItems(iRoleID);
            // Runs before the WL_HotkeyItems001 default further down. setHotKeyItem may already
            // create that setting row with the serialized per-role table, and addDefaultItemIfNew
            // then leaves the row alone.
            addHotkeyDefaultSettingItems(iRoleID);
            addDefaultItemIfNew(iRoleID, SettingIDs.User_DisplayedName);
            addDefaultItemIfNew(iRoleID, SettingIDs.User_DefaultDictationProperties);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_System_Variables);

            // Dict
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_ModeDSS);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_ModeDSSPro);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DispDictPropDialogBeforeNewDictAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DispDictPropDialogBeforeEditDictAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DispDictPropDialogWhenSuspendDictAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DispDictPropDialogWhenFinishDictAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DispDictPropDialogBeforeStartTran);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DispDictPropDialogAtSuspendTran);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DispDictPropDialogAtFinishTran);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AutoReusePreviousDictPropAtNewDict);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AutoReusePreviousDictPropIDs);

            // Encrypt
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_UseDssProEncryptionWhenRecordingNewDss);
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_EncryptAllSuspendedFinishedAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_EncryptSentByMailFtpAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_AlwaysAskPwd);
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_UseAuthorProfilePwd);
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_UseMasterPwd);
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_MasterPassword);
            addDefaultItemIfNew(iRoleID, SettingIDs.Encr_EncryptPwdDeletingEnabled);

            // Filename
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_RenameNewDictFilenameUsingDictProps);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_RenameNewDictFilenameDictPropIDs);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_RenameNewDictFilenameSeparator);

            // SendByEmail
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_SendByMailWhenDictFinished);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_ActiveMailProfileIDWhenDictFinished);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AlwaysDisplayMailDialogWhenDictFinished);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_MailContentsXMLWhenDictFinished);

            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_SendByFTPWhenDictFinished);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_RemoveSuccessfulDeliveriesFromFinish);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_BackupWhenDictFinished);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AutoStartNextDictation);

            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_ExternalApp1StartWhenTranscriptionStarts);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_ExternalApp1FileSpec);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_ExternalApp1CommandLine);

            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_CustomStringPropValues);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_CustomStringPropValuesEnabled);

            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_UseWindowsUserName);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_UseCustomUserName);

            // Dictation Properties visibility
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DictPropsOrder);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_HiddenDictPropIDs);

            // Dict_Move
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_MoveSuspDictToDictSuspFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_MoveSuspTransToTransSuspFolderTrans);
            // Dict_Finish
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_DeleteWhenFinishedTrans);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_ArchiveWhenFinishedTrans);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_StartNextTransWhenFinishedPrevious);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_FinishTransOnlyAtTheEnd);

            // Dictation Author Notification
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AuthorNotifReceivedNoAction);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AuthorNotifReceivedMoveToArchiveFromSentItems);
            addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AuthorNotifReceivedDeleteFromSentItems);

            // Role 0 gets a false default here and every other role gets true. The same role-0
            // test picks the player defaults further down.
            if (iRoleID == 0)
            {
                addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AutomaticallyOpenLinkedDocument, "false");
            }
            else
            {
                addDefaultItemIfNew(iRoleID, SettingIDs.Dict_AutomaticallyOpenLinkedDocument, "true");
            }

            // Rules
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_AuthorProfiles);
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_ActiveAuthorProfileName);
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_CreateFinishSubfolderByDictPropertyEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_CreateFinishSubfolderByDictPropertyIDs);
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_EnableTemplates);
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_DefaultTemplatePath);
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_UserTemplates);
            addDefaultItemIfNew(iRoleID, SettingIDs.Rules_UseTemplatesForDPMDictations);

            // Delivery
            addDefaultItemIfNew(iRoleID, SettingIDs.Del_EmailUseQuickSend);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_EMailEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_ActiveMailProfileID);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_AlwaysDisplayMailDialog);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_MailContentsXML);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_FTPEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_LeaveOriginalDict);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_RemoveOriginalDict);
            addDefaultItemIfNew(iRoleID, SettingIDs.ManDel_AskToRemoveOriginalDict);

            // WorkList
            // Purging settings
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgingEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeManuallyEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeByCommonSetts);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeByIndiSetts);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgingAllFoldersEnable);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgingDays);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DoNotPurgeAttachedDocuments);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeArchiveFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeArchiveDays);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeArchiveKeepDocs);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeBackupFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeBackupDays);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_PurgeBackupKeepDocs);
            // Autosend
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AutoSendEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AutoSendMinutes);
            // delete behavior
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DeleteToRecycleBin);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowTypistToDeleteDictManually);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowTypistToRenameDictManually);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowAuthorToDeleteDictManually);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowAuthorToRenameDictManually);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowToDeleteDictManuallyAll);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowToDeleteDictManuallyOnlyOwn);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowToModifyAllDict);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ProhibitToModifySoundFile);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ProhibitToModifyAllFile);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowToModifyOwnSoundFile);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowToModifyAllOwnFile);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AllowTakeOverDictations);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ShowAppWhenDPMConnected);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DragDropDictOutsideWithMetadata);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DragDropDictFromOutsideEnforceStateChange);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AutomaticallyResetDictationPositionsWhenChangingDictationState);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ShowAppWhenFinishingOrSuspendingTranscription);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ShowAppWhenFinishingOrSuspendingRecording);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_CloseAppWhenClickingX);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_CarouselUserPhotosFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_UseSoftwareRendererForWPF);


            addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupUseAutoStartup);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupDelayAutoStartup);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupDelaySeconds);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupAutomaticallyCreateNewDictation);

            // The flag only changes the default for a role without a row. An existing
            // WL_StartupNewUserWizard value is kept either way.
            if (bSwitchOffNewUserWizardStart)
            {
                addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupNewUserWizard, "false");
            }
            else
            {
                addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupNewUserWizard);
            }

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupHiddenMode);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupAutoLoadedFolder);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_StartupDisableRedemption);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_EMailProfiles);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_FTPProfiles);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_FTPActiveProfileID);

            // Dial Up Display of worklist/online-recorder
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DialUpUseDialUp);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DialUpProfileName);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DialUpConfirmBeforeConnecting);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DialUpConfirmBeforeDisconnecting);

            //Misc
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_WorklistVisibleWhenDictateTranscribeAppActive);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_AutoResolveFilenameConflicts);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_LicenseServer);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_UseLicenseServer);

            // Worklist settings
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DictationListColumnsOrder);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_HiddenDictationListColumnIDs);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DictationListColumnEditPropertiesEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Filters);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_FiltersLock);

            // Archive
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Archive_CopyAttachDocumentToExternalFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Archive_ExternalFolderPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Archive_RenameCopiedDocumentIfRtf);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Archive_DecryptEncryptedDocument);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DisplayArchiveFolderVisibilityWarning);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DisplayM4aRecordingNotSupportedWarning);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_UseSrForNewDictationCommand);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DisplayLocalWorkWarningAtClose);

            addDefaultItemIfNew(iRoleID, SettingIDs.WL_LanguageSettings);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DoNotShowRecoveryLicenseInfoAgain);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_DragonCommandBindings);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ToolbarDisplayToolbarItemText);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ToolbarItemsVisibilityStandard);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ToolbarItemsVisibilityPro);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_ToolbarItemsVisibilityEnterprise);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_CustomLogLevelEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_CustomLogLevel);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_CustomLogFolderPathEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_CustomLogFolderPath);

            // Check for updates
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_CheckAutoForSpeechexecEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_CheckAutoForSpeechexecDays);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_CheckNowForSpeechexecEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_CheckAutoForDPMEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_CheckAutoForDPMDays);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_CheckNowForDPMEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_UseProxyEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_ProxyAddress);
            addDefaultItemIfNew(iRoleID, SettingIDs.UPD_ProxyPort);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Proxy_Mode);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Proxy_Address);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Proxy_Port);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Proxy_Auth_UseCustomProxyAuthentication);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Proxy_Auth_Username);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_Proxy_Auth_Password);

            // DPM
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_AutoDownloadEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_ManualDownloadEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_ShowDownloadProgress);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_AudioNotifEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_AudioNotifSoundfile);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_UseFileSizeLimitDuringDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_MaxFileSizeDuringDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_AssignPathAutomaticallyEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_AssignPathManuallyEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_ManuallyAssignedPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_DeleteFilesFromManualPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_DeviceType);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_SynchronizeTimeEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_LoadDPMSettingsAutomatically);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_StartExternalAppAfterDownloadEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_StartExternalAppPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_StartExternalAppCommandLine);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_DPMConfigButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_DPMWizardButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_ImportButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_ExportButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_TransferFromDPMButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_TransferToDPMButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_ResetDeviceEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_PINCodeButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_PUKCodeButtonEnabled);
            // Dictation Properties settings after downloading to server
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_CreateDictationPropertiesAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_DispDictPropDialogAfterDPMDownloadAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_DispDictPropDialogAfterDPMDownloadTran);
            // Encrypt after downloading to server
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_EncryptAfterDPMDownloadAuth);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_EncryptAfterDPMDownloadTrans);
            // Backup after downloading to server
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_BackupAfterDownload);
            // Force Tran Pending State when Downloading to Server
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_EnforceTranPendingStateForDPMDownloadedFiles);
            // Filename settings after downloading to server
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_RenameDownloadedDictFilenameUsingDictProps);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_RenameDownloadedDictFilenameDictPropIDs);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_RenameDownloadedDictFilenameSeparator);

            // SendByEmail after downloading to server
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_SendByMailAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_ActiveMailProfileIDAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_AlwaysDisplayMailDialogAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_MailContentsXMLAfterDownload);

            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_SendByFTPAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_RemoveSuccessfulDeliveriesAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_KeepSourceSubfolderStructure);

            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_DPM3WarningDoNotShowAgain);

            // SpeechAir
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_AutoDownloadEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_ManualDownloadEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_DeleteFilesAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_DispDictPropDialogAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_EnforceTranPendingStateForDownloadedFiles);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_BackupAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_DownloadFilterType);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_DownloadFilterAuthorMatchValue);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_SpeechAirWizardButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechAir_SpeechAirManagementButtonEnabled);

            // SpeechOne
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechOne_SpeechOneWizardButtonEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SpeechOne_SpeechOneResetButtonEnabled);

            // User List
            addDefaultItemIfNew(iRoleID, SettingIDs.List_PollingEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.List_PollingWindowsNetworkFoldersEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.List_PollingInterval);
            addDefaultItemIfNew(iRoleID, SettingIDs.List_DictationPriorityList);
            addDefaultItemIfNew(iRoleID, SettingIDs.List_PriorityThresholdForColoring);
            addDefaultItemIfNew(iRoleID, SettingIDs.List_DictationInfoTooltipDisplaySeconds);

            // Notifications
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_NotificationDisabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_AutoCloseNotificationEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_AutoCloseNotificationSeconds);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_SoundNotificationEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_SoundNotificationFileSpec);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_ForAllDictations);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_ForUrgentDictationsOnly);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_ReminderEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_ReminderIntervalMinutes);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_NotificationCriteriaEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Notif_NotificationCriteria);

            //Misc
            bool isTranscribeRole = iRoleID == 0;
            // Example: role 0 gets PR_PlayerUIMode "0" and PR_PlayerAlwaysOnTop "false", while
            // role 2 gets "1" and "true".
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_PlayerUIMode, isTranscribeRole ? "0" : "1");
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_PlayerAlwaysOnTop, isTranscribeRole ? "false" : "true");
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_AdditionalInfoInTitleBar, "0");
            // The compact-mode default depends on the application level: Workstation gets "1", and
            // any other level gets "0".
            if (ApplicationInfo.I.Level == ApplicationLevel.Workstation)
            {
                addDefaultItemIfNew(iRoleID, SettingIDs.PR_TitlebarInCompactMode, "1");
            }
            else
            {
                addDefaultItemIfNew(iRoleID, SettingIDs.PR_TitlebarInCompactMode, "0");
            }
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_UserLabelsEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_UserLabelIDs);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_SpecialInstructionsEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_CreateIndexMarkerEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_SpokenInstructionsEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_UseTempPathForDictationEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_CHK_PlayUnwantedQuality);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_SpecialInstructionToolsDisplayed);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_SpokenInstructionToolsDisplayed);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_EditToolsDisplayed);
            addDefaultItemIfNew(iRoleID, SettingIDs.PR_DisplaySpeechOneRecStbyWarning);

            addDefaultItemIfNew(iRoleID, SettingIDs.PR_DestinationFolderVisible);

            addDefaultItemIfNew(iRoleID, SettingIDs.Folder_OverrideSettingsItem);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_HotkeyOverrideSettingsItem);
            addDefaultItemIfNew(iRoleID, SettingIDs.WL_HotkeyItems001);

            // Other
            addDefaultItemIfNew(iRoleID, SettingIDs.DeletedFoldersList);
            addDefaultItemIfNew(iRoleID, SettingIDs.LastBrowsedFolderPath);

            // Dictation auto naming
            addDefaultItemIfNew(iRoleID, SettingIDs.NewDict_FilenamePrefix);
            addDefaultItemIfNew(iRoleID, SettingIDs.NewDict_FileCounterWidth);
            addDefaultItemIfNew(iRoleID, SettingIDs.NewDict_FileCounterValue);

            // Auto convert
            addDefaultItemIfNew(iRoleID, SettingIDs.AutoConv_AtOpenAutoConvEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.AutoConv_AtOpenWAVAudioFormatBinary);
            addDefaultItemIfNew(iRoleID, SettingIDs.AutoConv_AtFinishAutoConvEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.AutoConv_AtFinishWAVAudioFormatBinary);
            addDefaultItemIfNew(iRoleID, SettingIDs.AutoConv_AtDPMDownloadAutoConvEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.AutoConv_AtDPMDownloadWAVAudioFormatBinary);

            // Enterprise
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_BackendServerAddressOld);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_BackendServerName);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_BackendServerPort);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_LicenseServerAddressOld);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_LicenseServerName);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_LicenseServerPort);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_WaitingListEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_WaitingListFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_WaitingListAutomaticallyStartNewDictation);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_WaitingListAutomaticallyStartNewDictationOwnOnly);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_DataExchangeFileCreationDuringDictationWorkflowEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_DataExchangeFolderPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_IsSpeechServiceEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_SpeechServiceUrl);

            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_IsSpeechServiceTSEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_SpeechServiceAllowedTSLanguageCodes);

            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_IsSpeechServiceMultiSpeakerTSEnabled);

            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_IsSpeechServiceSREnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes);

            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_AutoImportDictPropsFromSEEConfigService);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_MasterDataServiceUrl);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_ShowMasterDataWarningAtDeviceDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.Enterprise_EnablePrefillDPMDictationsWithMasterData);

            addDefaultItemIfNew(iRoleID, SettingIDs.Ext_DoNotShowImportMetadataConfirmationAgain);
            addDefaultItemIfNew(iRoleID, SettingIDs.Ext_UseDictationExtensibility);
            addDefaultItemIfNew(iRoleID, SettingIDs.Ext_ExtensionsPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.Ext_UseTransEditorForEMIS);
            addDefaultItemIfNew(iRoleID, SettingIDs.Ext_UsePlayerForEMIS);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Email_Document);

            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_SrEnabledAfterDownload);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_SrAfterDownloadCriteriaEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_SrAfterDownloadCriteriaProperty);
            addDefaultItemIfNew(iRoleID, SettingIDs.DPM_SrAfterDownloadCriteriaValue);

            // When SR_Master_DisableAll is missing, its migration also writes all three allow
            // flags. The next three calls therefore find rows and change nothing.
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Master_DisableAll);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Master_AllowDragon);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Master_AllowSpeechMagic);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Master_AllowSpeechKit);
            // Defaulted after SR_Master_DisableAll, so the migration above cannot see a default
            // created here in the same pass.
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_UseDragonRecognition);
            
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DragonUserName);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DragonTopic);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DragonSpeaker);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DragonOfflineSpeaker);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DragonRoamingDirectory);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DragonAllowToShutDown);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_ShowDragonAAWarning);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_ShowCreateDragonProfileWarning);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DictFinishDisplayCorrectionWindow);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DictFinishSendToCorrWithoutCorrWindow);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DictFinishFinishWithoutCorrWindow);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_RecordingFormat_Native);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_RecordingFormat_QualityPlay);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Context_Adaptation_Enabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Online_Recognition_Enabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Batch_Recognition_Enabled);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_RecordingBackground);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_AllowToModifyDragonNSAppsIni);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Offline_Queue_Content);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DictFinishOptions);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_CollectAdaptationEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_AdaptationOfAllRoamingProfileEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_AdaptationFolderMonitorTimer);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_UseRecordingFrameAndBackgroundColor);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_StartQueueAutomaticallyAfterDictationWasAdded);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_ShowQueueDoesNotRunWarningAfterDictationWasAdded);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_IsDragonProcessAffinityMaskUsed);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_OnlineRecognitionFinishExportAction);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_OnlineRecognitionFinishExportPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_CorrectionFinishExportAction);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_CorrectionFinishExportPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_CorrectionEnableHighlight);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_CorrectionEnableAutoBackspace);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_CorrectionAutoBackspaceWordsCount);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_CorrectionUseDigitalTranscriptionWorkflowForPending);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_QueueForEnterpriseEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_QueueForEnterpriseFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_QueueForEnterpriseWatchFirstLevelSubfolders);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_QueueForEnterpriseWatchedSubfolderLevels);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_VocabularyExtensionSchedulingEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_VocabularyExtensionSchedule);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_VocabularyExtensionScheduleLastExecTime);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_AcousticAdaptationSchedulingEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_AcousticAdaptationSchedule);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_AcousticAdaptationScheduleLastExecTime);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_AutoSaveSeconds_AfterOpen);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_AutoSaveSeconds_Period);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_ExcludeSpokenInstructionsBeforeOfflineRecognition);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_AutoResetDuringOfflineSR);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_SpeechLiveAutoQueueDictations);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_SpeechLiveQueueMode);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_SpeechLiveQueueFilterCriteria);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_SpeechLiveStateAfterRecognition);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_SpeechLiveTargetDocumentFormat);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_QueueAutoRetryNospeechIdxEnabled);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_QueueAutoRetryNospeechIdxMaxRetryCount);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_TextFormattingSettings);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_UseCustomDragonProfileFolderPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_CustomDragonProfileFolderPath);

            // SR_server configurations to share dragon path from user to service
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Server_Dragon_UseCustomDragonProfileFolderPath, bool.FalseString, false, false, true);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Server_Dragon_CustomDragonProfileFolderPath, string.Empty, false, false, true);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Server_Dragon_AttemptServiceRestartMode);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Server_Dragon_AttemptServiceRestartAfterXMinutes);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_Dragon_SkipIntegrityCheckOfDragonProfiles);

            // SpeechMagic
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_UserName);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_Context);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_InputChannel);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_RecorderCompactMode);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_RecorderShowCommandExplorer);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_RecorderShowAutotextExplorer);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_VocalCommandsOrder);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_KeepSoundFileAndDocument);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_AskForConfirmationAtFinish);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_UseRecordingFrameAndBackgroundColor);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_RecordingBackgroundColor);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_AutotextHighlightColor);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_DefaultZoomLevel);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_GroupLevelAutotexts);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_UserLevelAutotexts);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_UserSyncBasePeriodHours);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_AutoSaveSeconds_AfterOpen);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechMagic_AutoSaveSeconds_Period);

            // Speech Kit
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_ServerName);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_ServerPort);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_OrganizationToken);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_ShowSelectProfile);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_UsePredefinedProfile);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_ProfileName);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_ShowSelectLanguageAndTopic);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_UsePredefinedLanguageAndTopic);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_LanguageAndTopic);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_ProfileNamesList);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_LanguageAndTopicsList);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_AutoSaveSeconds_AfterOpen);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_AutoSaveSeconds_Period);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_UseRecordingFrameAndBackgroundColor);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_RecordingBackgroundColor);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_RecorderCompactMode);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_DefaultZoomLevel);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportAction);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportPath);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionFinishExportAction);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionFinishExportPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionAllowListeningToImperfectAudio);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionZoomLevel);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionSyncAudioWithText);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionImperfectAudioPlayerVisible);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionEnableAutoBackspace);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionAutoBackspaceSeconds);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_CorrectionFootControlWarningDoNotShowAgain);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_SRServerQueuedDictationsPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_SRServerWatchFirstLevelSubfolders);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_SRServerWatchedSubfolderLevels);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_SRServerMaxNumberOfRetries);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_SRServerAudioLengthBasedTimeoutFactor);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_SRServerExtraTimeoutInSeconds);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_SRServerMaxNumberOfJobs);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_EnableBackgroundSR);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_BackgroundSRUseFinishedFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_BackgroundSRUseCustomFolder);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_BackgroundSROutputFolderPath);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_BackgroundSRDisplayOutputFolderVisibilityWarning);

            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_UseAuthorPropertyForOfflineSR);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_UsePredefinedProfileNameForOfflineSR);
            addDefaultItemIfNew(iRoleID, SettingIDs.SR_SpeechKit_TextFormattingSettings);
        }

        /// <summary>
        /// Prepares the role's per-role hotkey table once per load. It uses the WL_HotkeyItems001
        /// value when that deserializes. Otherwise it starts with an empty table and copies in the
        /// role's high-ID rows from m_DS.HOTKEYS. In both paths that build a table, those rows are
        /// then deleted from m_DS.HOTKEYS, so each function ID lives in one store only.
        /// </summary>
        private void InitializeHotKeysIfNeeded(int roleID)
        {
            Trace.LogEnter("SettingsBase", "InitializeHotKeysIfNeeded", "{0}", roleID);
            if (!_newHotkeys001.ContainsKey(roleID))
            {
                var hotkeyItemsSettings001 = getItemRow(SettingIDs.WL_HotkeyItems001, roleID);
                // True when there is no usable serialized value. It also marks that rows found in
                // the main table must be copied rather than discarded.
                bool createEmptyTables = hotkeyItemsSettings001 == null || string.IsNullOrEmpty(hotkeyItemsSettings001.VALUE);

                // With no serialized value and an empty main table there is nothing to build. No
                // entry is added, so the next call checks again.
                if (createEmptyTables && m_DS.HOTKEYS.Count == 0)
                {
                    return;
                }

                if (!createEmptyTables)
                {
                    var importedHotkeys001DataTable = Base64Helper.FromBase64WithXmlSerializer<DSSYSSETT.HOTKEYSDataTable>(hotkeyItemsSettings001.VALUE);
                    // A value that fails to deserialize is treated like a missing one: the role
                    // starts with an empty table that is filled from the main table.
                    if (importedHotkeys001DataTable == null)
                    {
                        _newHotkeys001[roleID] = new DSSYSSETT.HOTKEYSDataTable();
                        createEmptyTables = true;
                    }
                    else
                    {
                        _newHotkeys001[roleID] = importedHotkeys001DataTable;
                    }
                }
                else
                {
                    _newHotkeys001[roleID] = new DSSYSSETT.HOTKEYSDataTable();
                }


                // High-ID rows of this role are deleted from the main table, and they are copied
                // into this role's table only when no serialized value was used.
                foreach (var row in m_DS.HOTKEYS.Select("FUNCTION>=" + NumberHelper.intToInnerString(HOTKEYS001_START_FUNCTION_ID) + " AND ROLE=" + NumberHelper.intToInnerString(roleID)) as DSSYSSETT.HOTKEYSRow[])
                {
                    // Example: role 1, the main table holds FUNCTION 170 for role 1, and no value
                    // is stored. The row is cloned into the new table and deleted from the main
                    // one. If a serialized value had been used, the row would only be deleted and
                    // the serialized table would win.
                    if (createEmptyTables)
                        _newHotkeys001[roleID].AddClone(row);
                    row.Delete();
                }

                // Commits the deletions so the moved rows leave m_DS.HOTKEYS. Any other pending
                // changes in the DataSet are committed with them.
                m_DS.AcceptChanges();
            }
        }

        #endregion
    }
}
