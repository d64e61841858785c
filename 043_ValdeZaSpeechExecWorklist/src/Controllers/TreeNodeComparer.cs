namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    using System;
    using System.Collections;

    using ValdeZa.SpeechExec.Common.IDs;
    using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
    using ValdeZa.SpeechExec.Worklist.FolderManagement;

    using Infragistics.Shared;

    /// <summary>
    /// Compares 2 tree nodes.
    /// These are the rules:
    /// - For a typist the virtual folder comes first, then the typist tray input folders
    /// - Rest is sorted by text and, if the text is equal, by key
    /// </summary>
    public class TreeNodeComparer : IComparer
    {
        /// <summary>
        /// <para>Author tree</para>
        /// <para>Sorted by text and in case of an equal text, by key.</para>
        /// <para> </para>
        /// <para>Typist tree</para>
        /// <para>Sorted by text and in case of an equal text, by key.</para>
        /// <para>Except for the virtual folder and the typist tray input folders which are always at the top</para>
        /// </summary>
        /// <returns>0 if x and y are equal; a negative value if x is less than y; a positive value if x is greater than y</returns>
        /// 
        /// <remarks>Comparison is done on the text followed by the key</remarks>
        public int Compare(object x, object y)
        {
            Trace.LogEnter("TreeNodeComparer", "Compare");
            // Objects that are not FolderNodeBase become null here, so they are sorted like null
            // entries.
            FolderNodeBase left = x as FolderNodeBase;
            FolderNodeBase right = y as FolderNodeBase;
            // Null or non-folder entries go to the end of the list.
            if (left == null)
            {
                return 1;
            }

            if (right == null)
            {
                return -1;
            }

            // This is a reference check, so two distinct nodes with equal text and key still go on
            // to the text comparison.
            if (left == right)
            {
                return 0;
            }

            // The role is read on every call, so the order follows the role that is current at
            // sort time.
            if (RoleInfo.IsAuthor == false)
            {
                // virtual folder always first
                if (left.FolderType == FolderType.VIRTUAL_FOLDER)
                {
                    // This check comes before the tray checks so that the virtual folder stays
                    // above the tray input folders.
                    return -1;
                }
                else if (right.FolderType == FolderType.VIRTUAL_FOLDER)
                {
                    return 1;
                }

                // typist tray folder above all others
                if (TypistTrayManager.IsTypistTrayInputFolder(left.FolderType))
                {
                    if (TypistTrayManager.IsTypistTrayInputFolder(right.FolderType))
                    {
                        // Tray input folders are ordered among themselves by text and key, below
                        // the virtual folder.
                        return this.compareByTextAndKey(left, right);
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (TypistTrayManager.IsTypistTrayInputFolder(right.FolderType))
                {
                    return 1;
                }

                return this.compareByTextAndKey(left, right);
            }
            else
            {
                return this.compareByTextAndKey(left, right);
            }
        }

        /// <summary>
        /// Compares 2 folders by text and key
        /// </summary>
        /// <param name="x"> folder x</param>
        /// <param name="y"> folder y</param>
        /// <returns>0 if x and y are equal; a negative value if x is less than y; a positive value if x is greater than y</returns>
        private int compareByTextAndKey(FolderNodeBase x, FolderNodeBase y)
        {
            Trace.LogEnter("TreeNodeComparer", "compareByTextAndKey");

            if (x == null)
            {
                return 1;
            }

            if (y == null)
            {
                return -1;
            }

            if (x == y)
            {
                return 0;
            }

            // Text and key are joined into one string, so "Ab" with key "1" gives "Ab1", which
            // sorts before "Ab2". String.CompareTo uses the current culture.
            return (x.Text + x.Key).CompareTo(y.Text + y.Key);
        }
    }
}
