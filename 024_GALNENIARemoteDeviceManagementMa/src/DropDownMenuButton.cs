using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// implements a toggle button with a dropdown menu. Used in the lower left corner of the configuration bar.
    /// </summary>
    public class DropDownMenuButton : ToggleButton
    {
        /// <summary>
        /// dependancy property used to implement data binding in XAML code
        /// </summary>
        public static readonly DependencyProperty DropDownMenuProperty = DependencyProperty.Register("DropDownMenu", typeof(ContextMenu), typeof(DropDownMenuButton),
            new UIPropertyMetadata(null));

        /// <summary>
        /// dependancy property used to implement data binding in XAML code
        /// </summary>
        public static readonly DependencyProperty MenuPositionProperty = DependencyProperty.Register("MenuPosition", typeof(MenuPositionType), typeof(DropDownMenuButton),
            new UIPropertyMetadata(MenuPositionType.Right));

        /// <summary>
        /// defines up/right position of the drop down menu
        /// </summary>
        public enum MenuPositionType
        {
            /// <summary>
            /// outside the popup, on the right side
            /// </summary>
            Right,
            /// <summary>
            /// outside the popup, below
            /// </summary>
            Down
        }

        /// <summary>
        /// The context menu of the drop down button.
        /// </summary>
        public ContextMenu DropDownMenu
        {
            get
            {
                return (ContextMenu)GetValue(DropDownMenuProperty);
            }
            set
            {
                SetValue(DropDownMenuProperty, value);
            }
        }

        /// <summary>
        /// The context menu position of the drop down button.
        /// </summary>
        public MenuPositionType MenuPosition
        {
            get
            {
                return (MenuPositionType)GetValue(MenuPositionProperty);
            }
            set
            {
                SetValue(MenuPositionProperty, value);
            }
        }

        /// <summary>
        /// Invoked when an unhandled Click routed event reaches an element in its route that is derived from this class.
        /// </summary>
        protected override void OnClick()
        {
            // The menu is only ever opened from here. A second click reopens it rather than
            // closing it, and the toggle's own checked-state change is not run because
            // base.OnClick is not called.
            IsMenuOpen = true;
        }

        /// <summary>
        /// Opens or closes the menu.
        /// </summary>
        public bool IsMenuOpen
        {
            get
            {
                ContextMenu dropDown = DropDownMenu;

                return (dropDown == null) ? false : dropDown.IsOpen;
            }
            set
            {
                ContextMenu dropDown = DropDownMenu;
                // Without a DropDownMenu, opening or closing does nothing, and the getter reports
                // false.
                if (dropDown == null)
                {
                    return;
                }

                // Placement is set again on every open, so a change to MenuPosition takes effect
                // the next time the menu is shown.
                dropDown.PlacementTarget = this;
                switch (MenuPosition)
                {
                    case MenuPositionType.Right:
                        dropDown.Placement = PlacementMode.Right;
                        break;
                    case MenuPositionType.Down:
                        dropDown.Placement = PlacementMode.Bottom;
                        break;
                }
                // Setting false also goes through the placement code above; only IsOpen decides
                // whether the menu is shown.
                dropDown.IsOpen = value;
            }

        }
    }
}
