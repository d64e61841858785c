using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GALNENIA.Common.UI
{
    public static class Helpers
    {
        /// <summary>The nearest element of the type above the element in the visual (or logical) tree; null if none.</summary>
        public static PARENTTYPE GetParent<PARENTTYPE>(DependencyObject current) where PARENTTYPE : DependencyObject
        {
            while (current != null)
            {
                var parent = current is Visual ? VisualTreeHelper.GetParent(current) : null;
                current = parent ?? LogicalTreeHelper.GetParent(current);
                if (current is PARENTTYPE found) return found;
            }
            return null;
        }

        /// <summary>Shows a message box over the main window, titled with the main window's title.</summary>
        public static MessageBoxResult ShowMessageBox(string message, MessageBoxImage image = MessageBoxImage.None, MessageBoxButton button = MessageBoxButton.OK, MessageBoxResult defaultResult = MessageBoxResult.OK)
        {
            var owner = Application.Current?.MainWindow;
            string caption = owner?.Title ?? "";
            return owner != null && owner.IsLoaded
                ? MessageBox.Show(owner, message, caption, button, image, defaultResult)
                : MessageBox.Show(message, caption, button, image, defaultResult);
        }

        /// <summary>The texts as one line for display: "a, b, c" (empty ones left out).</summary>
        public static string JoinStringListForDisplay(IEnumerable<string> items)
        {
            return string.Join(", ", items.Where(i => !string.IsNullOrEmpty(i)));
        }
    }
}
