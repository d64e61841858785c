using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Controls.Primitives;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  public static class GridViewSort
  {
    public static readonly DependencyProperty AutoSortEnabledProperty = DependencyProperty.RegisterAttached("AutoSortEnabled", typeof(bool), typeof(GridViewSort),
                                                       new PropertyMetadata(AutoSortEnabledChangedCallBack));

    /// <summary>
    /// Determines whether automatic sorting of visible columns is enabled or not.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns></returns>
    public static bool GetAutoSortEnabled(DependencyObject obj)
    {
      return (bool)obj.GetValue(AutoSortEnabledProperty);
    }

    /// <summary>
    /// Sets the automatic sort enabled.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public static void SetAutoSortEnabled(DependencyObject obj, bool value)
    {
      obj.SetValue(AutoSortEnabledProperty, value);
    }

    /// <summary>
    /// Attaches or detaches the column header click handler
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="args"></param>
    private static void AutoSortEnabledChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      if (obj is ListView list)
      {
        // Values are compared by boxing, so turning the property off removes the handler and
        // turning it on adds it once.
        if (args.OldValue != null && args.OldValue.Equals(true))
        {
          list.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderColumnHeaderClicked));
        }

        if (args.NewValue != null && args.NewValue.Equals(true))
        {
          // Header clicks bubble to the ListView as ButtonBase.ClickEvent, so one handler covers
          // all columns.
          list.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderColumnHeaderClicked));
        }
      }
    }

    /// <summary>
    /// Handles a GridViewColumnHeader header clicl
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private static void GridViewColumnHeaderColumnHeaderClicked(object sender, RoutedEventArgs e)
    {
      var lv = sender as ListView;

      var headerClicked = e.OriginalSource as GridViewColumnHeader;

      // Padding headers fill the space right of the last column and have no column to sort.
      if (lv == null || headerClicked == null || headerClicked.Content == null || headerClicked.Role == GridViewColumnHeaderRole.Padding)
        return;

      // The default is an empty string, not null, so a column without a name is treated as
      // having no sort column and is not sorted.
      var sortColumn = GetSortColumnName(headerClicked.Column);

      var dataView = lv.Items;

      if (dataView != null && !string.IsNullOrEmpty(sortColumn))
      {
        SortList(dataView, sortColumn);
      }
    }

    /// <summary>
    /// Sorts a list based on its CurrentView property which returns an ICollectionView interface.
    /// This interface allows us to manipulate the view by means of grouping and sorting for example.
    /// </summary>
    /// <param name="viewToSort">the view to sort</param>
    /// <param name="columnName">Determines which column to sort on.</param>
    private static void SortList(ICollectionView viewToSort, string columnName)
    {
      ListSortDirection direction = ListSortDirection.Ascending;

      // determine the existing sort direction for a given column
      var sd = viewToSort.SortDescriptions.FirstOrDefault();

      // Clicking the column already sorted flips its direction; clicking another column starts it
      // ascending.
      if (sd.PropertyName == columnName)
      {
        direction = sd.Direction == ListSortDirection.Ascending
            ? ListSortDirection.Descending
            : ListSortDirection.Ascending;
      }

      // Clearing first keeps a single sort key, the last clicked column.
      viewToSort.SortDescriptions.Clear();

      // create a new sort descriptor and add it to the dataView
      var newSd = new SortDescription(columnName, direction);

      viewToSort.SortDescriptions.Add(newSd);
    }

    public static readonly DependencyProperty SortColumnNameProperty = DependencyProperty.RegisterAttached("SortColumnName", typeof(string), typeof(GridViewSort),
                                                       new UIPropertyMetadata(""));

    /// <summary>
    /// Returned the column to sort on
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns></returns>
    public static string GetSortColumnName(DependencyObject obj)
    {
      return (string)obj.GetValue(SortColumnNameProperty);
    }

    /// <summary>
    /// Sets the column name to sort on when clicking on column headers.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <param name="value">The column name.</param>
    public static void SetSortColumnName(DependencyObject obj, string value)
    {
      obj.SetValue(SortColumnNameProperty, value);
    }
  }
}
