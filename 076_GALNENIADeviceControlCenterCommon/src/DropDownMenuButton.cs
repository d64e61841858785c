/*
 * A toggle button that opens its context menu below itself when checked and unchecks itself when
 * the menu closes, so the next click opens the menu again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>A tool bar button that drops down its context menu below itself when clicked.</summary>
    public class DropDownMenuButton : ToggleButton
    {
        public DropDownMenuButton()
        {
            Checked += (s, e) => IsMenuOpen = true;
        }

        public bool IsMenuOpen
        {
            get { return ContextMenu != null && ContextMenu.IsOpen; }
            set
            {
                // Without a context menu nothing opens, and the button stays checked.
                if (ContextMenu == null) return;
                ContextMenu.PlacementTarget = this;
                ContextMenu.Placement = PlacementMode.Bottom;
                // Removed before being added, so opening the menu repeatedly never attaches the
                // handler twice.
                ContextMenu.Closed -= ContextMenu_Closed;
                ContextMenu.Closed += ContextMenu_Closed;
                ContextMenu.IsOpen = value;
            }
        }

        private void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            IsChecked = false;
        }
    }
}
