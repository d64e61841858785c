using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
     /// <summary>
    /// A class to handle user data properties.
    /// </summary>
    internal class UserData
    {
         /// <summary>
        /// A data structure for user datails.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userRole"></param>
        internal UserData(string userName, string userDisplayName, enNewUserRole userRole, Dictionary<RelationshipFolderType, FolderItem> relationshipFolders)
         {
            Trace.LogEnter("UserData", "UserData", "{0}", new object[] { userName });
            this.UserName = userName;
            this.DisplayName = userDisplayName;
            this.UserRole = userRole;
            this.RelationshipFolders = relationshipFolders;
            // -1 marks that the user belongs to no author group yet; the same holds for the
            // transcriptionist group below.
            this.AuthorGroupID = -1;
            this.TranscriptionistGroupID = -1;
         }

        internal string UserName { get; set; }

        internal string DisplayName { get; set; }

        internal enNewUserRole UserRole { get; set; }

        internal Dictionary<RelationshipFolderType, FolderItem> RelationshipFolders { get; set; }

        
         internal int AuthorGroupID { get; set; }

         internal int TranscriptionistGroupID { get; set; }

         /// <summary>
         /// Only null counts as unset, so an empty display name still counts as set.
         /// </summary>
         internal bool IsDisplayNameSet => this.DisplayName != null;

         
         /// <summary>
        /// Find the index of an item identified with its user name in the list. 
        /// If the list has more than one item with this users name, 
        /// the index of the first item is returned.
        /// If the named item is not contained in the list, -1 is returned.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        internal static int IndexOf(List<UserData> items, string userName)
         {
            Trace.LogEnter("UserData", "IndexOf", "{0}", new object[] { userName });
            if (items.Count != 0)
            {
                // The name is lower-cased once here, so the search compares it against lower-cased
                // stored names. The list must be sorted by lower-cased user name for the search to
                // work.
                return UserData.IndexOf(items, userName.ToLower(), 0, items.Count - 1);
            }
            return -1;
         }

 
        /// <summary>
        /// Find the index of an item identified with its user name in a given portion of the list. 
        /// If the list has more than one item with this users name, 
        /// the index of the first item is returned.
        /// If the named item is not contained in the list, -1 is returned.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="userName"></param>
        /// <param name="idxMin"></param>
        /// <param name="idxMax"></param>
        /// <returns></returns>
        private static int IndexOf(List<UserData> items, string userName, int idxMin, int idxMax)
        {
            Trace.LogEnter("UserData", "IndexOf", "{0}, {1}, {2}", new object[] { userName, idxMin, idxMax });
            if (idxMax < idxMin)
            {
                return -1;
            }
            // Both ends are checked before the midpoint. A match at either end returns without
            // recursing.
            if (userName.CompareTo(items[idxMin].UserName.ToLower()) == 0)
            {
                return idxMin;
            }
            if (userName.CompareTo(items[idxMax].UserName.ToLower()) == 0)
            {
                return idxMax;
            }
            int idxMid = idxMin + (idxMax - idxMin) / 2;
            int comparison = userName.CompareTo(items[idxMid].UserName.ToLower());
            if (comparison == 0)
            {
                return idxMid;
            }
            if (comparison < 0)
            {
                // Both ends were already compared, so the next range skips them. With idxMin 0,
                // idxMax 10 and the midpoint 5, the search goes on in 1..4.
                return UserData.IndexOf(items, userName, idxMin + 1, idxMid - 1);
            }
            // The same rule holds on the upper side: with idxMin 0, idxMax 10 and the midpoint 5,
            // the search goes on in 6..9.
            return UserData.IndexOf(items, userName, idxMid + 1, idxMax - 1);
        }

        /// <summary>
        /// Find the place at which to insert an item identified with its user name 
        /// in a given portion of the list. 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="userName"></param>
        /// <param name="idxMin"></param>
        /// <param name="idxMax"></param>
        /// <returns></returns>
        private static int FindPlace(List<UserData> items, string userName, int idxMin, int idxMax)
        {
            Trace.LogEnter("UserData", "FindPlace", "{0}, {1}, {2}", new object[] { userName, idxMin, idxMax });
            if (idxMax < idxMin)
            {
                // When the range is empty, idxMin is the insertion point. For a name after every
                // entry of a 3-item list, that point is 3.
                return idxMin;
            }
            // A name equal to the first item goes before it, so equal names stay grouped together.
            if (userName.CompareTo(items[idxMin].UserName.ToLower()) <= 0)
            {
                return idxMin;
            }
            if (userName.CompareTo(items[idxMax].UserName.ToLower()) >= 0)
            {
                // A name equal to or after the last item goes after it. For the range 0..4, the
                // result is 5.
                return idxMax + 1;
            }
            int idxMid = idxMin + (idxMax - idxMin) / 2;
            if (userName.CompareTo(items[idxMid].UserName.ToLower()) < 0)
            {
                // The midpoint stays in the range because the name sorts before it, so the place
                // may be the midpoint itself.
                return UserData.FindPlace(items, userName, idxMin + 1, idxMid);
            }
            return UserData.FindPlace(items, userName, idxMid, idxMax - 1);
        }

        /// <summary>
        /// Add an item in structured data item into the sorted list items. 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="userData"></param>
        /// <returns>Index of inserted item</returns>
        internal static int Add(List<UserData> items, UserData userData, bool check)
        {
            Trace.LogEnter("UserData", "Add", "{0}", new object[] { check });
            if (userData != null)
            {
                // Null or empty names are never stored, so every stored item has a name to sort
                // and compare by.
                if (string.IsNullOrEmpty(userData.UserName))
                {
                    return -1;
                }
                if (items.Count != 0)
                {                    
                    // FindPlace expects a lower-cased name, just as the stored names are
                    // lower-cased when compared.
                    int insertIndex = UserData.FindPlace(items, userData.UserName.ToLower(), 0, items.Count - 1);
                    // With check set, an equal name, ignoring case, at the insertion point or just
                    // before it rejects the add. Without check, duplicates are inserted next to
                    // each other.
                    if (check && ((insertIndex < items.Count && items[insertIndex].UserName.ToLower().CompareTo(userData.UserName.ToLower()) == 0) || (insertIndex > 0 && items[insertIndex - 1].UserName.ToLower().CompareTo(userData.UserName.ToLower()) == 0)))
                    {
                        return -1;
                    }
                    items.Insert(insertIndex, userData);
                    return insertIndex;
                }
                // An empty list skips the search because FindPlace would be called with the range
                // 0..-1.
                items.Add(userData);
                return 0;
            }
            return -1;
        }

    }
}
