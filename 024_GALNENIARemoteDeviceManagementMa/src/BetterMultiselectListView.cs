/*
 * A ListView that wraps each item in a BetterMultiselectListViewItem container, while items
 * already of that type are shown directly as their own containers.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class BetterMultiselectListView : ListView
    {
        #region Overrides
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new BetterMultiselectListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Returning false for any other item makes WPF call GetContainerForItemOverride to
            // create a wrapper for it.
            return item is BetterMultiselectListViewItem;
        }
        #endregion
    }
}
