/*
 * Menu item with one extra bindable slot, Tag1, so a second value can be attached besides Tag.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class MultiTagMenuItem : MenuItem
    {
        /// <summary>
        /// The default value is the boxed integer 0, not null.
        /// </summary>
        public static readonly DependencyProperty Tag1Property =
            DependencyProperty.Register(
                "Tag1",
                typeof(object),
                typeof(MultiTagMenuItem),
                new UIPropertyMetadata(0));

        public MultiTagMenuItem()
            : base() { }

        public object Tag1
        {
            set { SetValue(Tag1Property, value); }
            get { return GetValue(Tag1Property); }
        }
    }
}
