using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    [ComVisible(false)]
    public sealed class ListBoxHelper
    {
        private ListBoxHelper()
        {
        }

        /// <summary>
        /// Marks a Listbox item, if a the the item text matches the given string
        /// </summary>
        public static void selectFirstByString(ListBox ls, string s)
        {
            int lDurationIndex;
            lDurationIndex = ls.FindStringExact(s);
            if (lDurationIndex > -1)
                ls.SelectedIndex = lDurationIndex;
        }
        /// <summary>
        /// Clamps the index into the valid range, so -5 selects item 0 and 99 on a three-item list
        /// selects item 2. An empty list is left unchanged.
        /// </summary>
        public static void safeSelectIndex(ListBox ls, int iIndex)
        {
            int iMax = 0;

            iMax = (ls.Items.Count - 1);

            if (iMax == -1)
                return;

            if (iIndex < 0) iIndex = 0;
            if (iIndex > iMax) iIndex = iMax;

            // Cannot be reached once the empty-list case has returned; the index is already at
            // least 0 here.
            if (iIndex < 0) return;

            try
            {
                ls.SelectedIndex = iIndex;
            }
            catch
            {
                // no action 
            }

        }
        /// <summary>
        /// Sets the checked state of all items given in a CheckedListBox control
        /// </summary>
        /// <param name="chkls">The List control</param>
        /// <param name="bNewChecked">New checked state</param>
        public static void setAllCheckedState(CheckedListBox chkls, bool bNewChecked)
        {
            // Raises ItemCheck for each item whose state is set.
            for (int i = 0; i < chkls.Items.Count; i++)
            {
                chkls.SetItemChecked(i, bNewChecked);
            }
        }



    }
}
