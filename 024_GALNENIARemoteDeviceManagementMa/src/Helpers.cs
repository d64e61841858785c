using System;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// some helper methods
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Gets the parent of a desired parent type
        /// </summary>
        /// <returns>returns null if the parent is not found</returns>
        public static PARENTTYPE GetParent<PARENTTYPE>(DependencyObject current) where PARENTTYPE : DependencyObject
        {
            Trace.LogEnter("Helpers", "GetParent", "PARENTTYPE={0}, current={1}", typeof(PARENTTYPE), current);

            // The search starts at the parent, so current itself is never returned even if it
            // matches PARENTTYPE.
            if (current == null) return null;

            DependencyObject parent = VisualTreeHelper.GetParent(current);
            if (parent == null)
            {
                Trace.LogInfo("parent not found");
                return null;
            }

            if (parent is PARENTTYPE)
            {
                return (PARENTTYPE)parent;
            }
            else
            {
                return Helpers.GetParent<PARENTTYPE>(parent);
            }
        }

        /// <summary>
        /// show an error message using a standardised Management Console dialog window.
        /// </summary>
        public static void ShowError(string errorMessage)
        {
            // This needs Application.Current.MainWindow to be set and must be called on the UI
            // thread. It blocks until the user closes the dialog.
            MessageBox.Show(Application.Current.MainWindow, errorMessage, Res.ManagementConsole_MessageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Traverses the logical control tree to find a tab page by name.
        /// </summary>
        /// <param name="tabControl">the tab control</param>
        /// <param name="pageName">the page name</param>
        /// <param name="visiblePageOnly">controls whether to return hidden pages</param>
        /// <returns>the tab page if found, otherwise null</returns>
        public static TabItem FindTabPageByName(TabControl tabControl, string pageName, bool visiblePageOnly)
        {
            Trace.LogEnter("Helpers", "FindTabPageByName");
            // A "Page:" prefix is removed before matching. For example, "Page:Network" matches the
            // tab names that contain "Network".
            if (pageName.StartsWith("Page:"))
                pageName = pageName.Substring(5);

            // Every item must be a TabItem; the foreach cast throws otherwise.
            foreach (TabItem page in tabControl.Items)
            {
                // The match is a substring test, and only the first tab that matches is
                // considered. If that tab is hidden and visiblePageOnly is set, the result is
                // null, even when a later tab would match.
                if (page.Name.Contains(pageName))
                {
                    if (visiblePageOnly)
                    {
                        if (page.Visibility == System.Windows.Visibility.Visible)
                            return page;
                        else
                            return null;
                    }
                    else
                        return page;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the focus on the specified element.
        /// </summary>
        /// <param name="target">the element where the focus should be applied</param>
        public static void SetFocus(UIElement target)
        {
            Trace.LogEnter("Helpers", "SetFocus");
            // Focus can fail before the element is loaded or visible, so it is tried once more
            // after pending layout, at Input priority.
            if (target.Focus() == false)
            {
                target.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new ThreadStart(delegate { target.Focus(); }));
            }
        }

        /// <summary>
        /// Checks if the TYPE parameter is found in the visual parent hierarchy.
        /// </summary>
        /// <typeparam name="TYPE">The parent type searched for.</typeparam>
        /// <param name="source">The object that should be checked for.</param>
        /// <returns>true, if the parent type is found, otherwise false.</returns>
        public static bool CheckParentType<TYPE>(DependencyObject source)
        {
            // Unlike GetParent, the check includes source itself. A null source returns false.
            for (DependencyObject viewObject = source; viewObject != null; viewObject = VisualTreeHelper.GetParent(viewObject))
            {
                if (viewObject is TYPE)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recursive function that returns all exception messages and types of a aggregate exception.
        /// </summary>
        /// <param name="sourceException">The source exception.</param>
        public static string GetErrorText( Exception sourceException )
        {
            var result = new StringBuilder();
            AddException( sourceException, 0 );
            return result.ToString();

            void AddException( Exception currentException, int indent )
            {
                if ( currentException == null )
                    return;

               
                switch(currentException)
                {
                    case AggregateException innerException:
                        {
                            // Flatten unwraps nested aggregates, so their inner exceptions are
                            // listed at the same indent level. The aggregate's own message is left
                            // out.
                            foreach (Exception ex in innerException.Flatten().InnerExceptions)
                            {
                                AddException(ex, indent);
                            }
                        }
                        break;

                    default:
                        {
                            // Each level of inner exception adds two spaces of indent. For
                            // example, the third level is indented by 4 spaces.
                            result.AppendLine(new string(' ', indent * 2) + currentException.Message + " (" + currentException.GetType().ToString() + ")");
                            AddException(currentException.InnerException, indent + 1);
                        }
                        break;

                }
            }
        }
    }
}
