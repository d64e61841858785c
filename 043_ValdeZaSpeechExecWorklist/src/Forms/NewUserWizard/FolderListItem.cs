/*
 * Wraps a FolderItem so that a folder list shows it as its display name plus resolved path, and so
 * that list lookups match either another wrapper or the bare item held inside.
 */
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Worklist.Forms.NewUserWizard
{
    /// <summary>
    /// Wrapper class for Folder Items, used to display folders in a folder list.
    /// </summary>
    internal class FolderListItem
    {
        private FolderItem m_FolderItem;

        public FolderListItem(FolderItem folderItem)
        {
            Trace.LogEnter("FolderListItem", "FolderListItem");

            m_FolderItem = folderItem;
        }

        public FolderItem FolderItem
        {
            get { return m_FolderItem; }
            set { m_FolderItem = value; }
        }

        /// <summary>
        /// Ignores the Enable-Status when Comparing FolderItems
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FolderListItem) 
            {
                // Two wrappers are equal when their wrapped items compare equal with the
                // FolderItem == operator.
                return ((FolderListItem) obj).FolderItem == this.FolderItem;
            }
            else if (obj is FolderItem)
            {
                // With obj typed as object, this compares references, so only the exact held
                // instance matches.
                return obj == this.FolderItem;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public override string ToString()
        {
            // Dereferences the held item, so a null FolderItem throws here.
            return m_FolderItem.DisplayName + " (" + DirectoryHelper.resolvePath(m_FolderItem.Path) + ")";
        }
    }
}
