using System.Windows;
using System.Windows.Media;

namespace SpExec.Core.UI.Wpf.Extensions
{
    public static class DependencyObjectExtensions
    {
        /// <summary>The nearest element of type T up the visual tree from this one (itself included), or null.</summary>
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            for (DependencyObject current = child; current != null;
                 current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
            {
                if (current is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
