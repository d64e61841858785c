using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
     /// <summary>
    /// A class to handle group data properties.
    /// </summary>
    internal class GroupData
    {
        private int m_id;
        private string m_name;
        private FolderItem m_finishedFolder;
        private bool m_folderOverrideItem;
        private string m_seCentralDictRootValue;

        /// <summary>
        /// A data structure for group details.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        internal GroupData(int id, string name, FolderItem finishedFolder, bool folderOverrideItem, string seCentralDictRootValue)
        {
            Trace.LogEnter("GroupData", "GroupData", "{0}, {1}, {2}, {3}", new object[] { id, name, folderOverrideItem, seCentralDictRootValue });
            this.m_id = id;
            this.m_name = name;
            this.m_finishedFolder = finishedFolder;
            this.m_folderOverrideItem = folderOverrideItem;
            this.m_seCentralDictRootValue = seCentralDictRootValue;
        }

        internal int ID
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }

        internal string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        internal FolderItem FinishedFolder
        {
            get
            {
                return this.m_finishedFolder;
            }
            set
            {
                this.m_finishedFolder = value;
            }
        }

        internal bool FolderOverrideItem
        {
            get
            {
                return this.m_folderOverrideItem;
            }
            set
            {
                this.m_folderOverrideItem = value;
            }
        }

        internal string SECentralDictRootValue
        {
            get
            {
                return this.m_seCentralDictRootValue;
            }
            set
            {
                this.m_seCentralDictRootValue = value;
            }
        }

        public bool IsSettingsXmlInaccessible { get; set; }

        /// <summary>
        /// Find the index of an item identified with its ID in the list. 
        /// If the named item is not contained in the list, -1 is returned.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static int IndexOf(List<GroupData> items, int id)
        {
            Trace.LogEnter("GroupData", "IndexOf", "{0}", new object[] { id });
            if (items.Count != 0)
            {
                // The list must be sorted ascending by ID for this search to work.
                return GroupData.IndexOf(items, id, 0, items.Count - 1);
            }
            return -1;
        }

        /// <summary>
        /// Find the index of an item identified with its ID in a given portion of the list. 
        /// If the named item is not contained in the list, -1 is returned.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="id"></param>
        /// <param name="idxMin"></param>
        /// <param name="idxMax"></param>
        /// <returns></returns>
        private static int IndexOf(List<GroupData> items, int id, int idxMin, int idxMax)
        {
            Trace.LogEnter("GroupData", "IndexOf", "{0}, {1}, {2}", new object[] { id, idxMin, idxMax });
            if (idxMax < idxMin)
            {
                return -1;
            }
            // Both ends are checked before the midpoint. A match at either end returns without
            // recursing.
            if (id == items[idxMin].m_id)
            {
                return idxMin;
            }
            if (id == items[idxMax].m_id)
            {
                return idxMax;
            }
            int idxMid = idxMin + (idxMax - idxMin) / 2;
            if (id == items[idxMid].m_id)
            {
                return idxMid;
            }
            if (id < items[idxMid].m_id)
            {
                // Both ends were already compared, so the next range leaves them out. With idxMin
                // 0, idxMax 10 and the midpoint 5, the search goes on in 1..4.
                return GroupData.IndexOf(items, id, idxMin + 1, idxMid - 1);
            }
            // With idxMin 0, idxMax 10 and the midpoint 5, the search goes on in 6..9.
            return GroupData.IndexOf(items, id, idxMid + 1, idxMax - 1);
        }

        /// <summary>
        /// Find the place at which to insert an item identified with its ID 
        /// in a given portion of the list. 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="id"></param>
        /// <param name="idxMin"></param>
        /// <param name="idxMax"></param>
        /// <returns></returns>
        private static int FindPlace(List<GroupData> items, int id, int idxMin, int idxMax)
        {
            Trace.LogEnter("GroupData", "FindPlace", "{0}, {1}, {2}", new object[] { id, idxMin, idxMax });
            if (idxMax < idxMin)
            {
                // When the range is empty, idxMin itself is the insertion point.
                return idxMin;
            }
            // An ID equal to the first item goes before it, so equal IDs stay grouped together.
            if (id <= items[idxMin].m_id)
            {
                return idxMin;
            }
            if (id >= items[idxMax].m_id)
            {
                // An ID equal to or above the last item goes after it. For the range 0..4, the
                // result is 5.
                return idxMax + 1;
            }
            int idxMid = idxMin + (idxMax - idxMin) / 2;
            if (id < items[idxMid].m_id)
            {
                // The midpoint stays in the range because the ID sorts below it and may need to go
                // right there.
                return GroupData.FindPlace(items, id, idxMin + 1, idxMid);
            }
            return GroupData.FindPlace(items, id, idxMid, idxMax - 1);
        }

        /// <summary>
        /// Add an item in structured data item into the sorted list items. 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="groupData"></param>
        /// <returns>Index of inserted item</returns>
        internal static int Add(List<GroupData> items, GroupData groupData, bool check)
        {
            Trace.LogEnter("GroupData", "Add", "{0}", new object[] { check });
            if (groupData != null)
            {
                // Negative IDs are rejected, so only IDs of 0 and above are ever stored.
                if (groupData.m_id < 0)
                {
                    return -1;
                }
                if (items.Count != 0)
                {
                    int insertIndex = GroupData.FindPlace(items, groupData.m_id, 0, items.Count - 1);
                    // With check set, an equal ID at the insertion point or just before it rejects
                    // the add and returns -1. Without check, duplicates are inserted next to each
                    // other.
                    if (check && ((insertIndex < items.Count && items[insertIndex].m_id == groupData.m_id) || (insertIndex > 0 && items[insertIndex - 1].m_id == groupData.m_id)))
                    {
                        return -1;
                    }
                    items.Insert(insertIndex, groupData);
                    return insertIndex;
                }
                // An empty list skips the search because FindPlace would be called with the range
                // 0..-1.
                items.Add(groupData);
                return 0;
            }
            return -1;
        }

    }

}
