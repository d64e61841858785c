/*
 * Adds attached command properties that WPF markup can set on controls. The double-click
 * property's change callback hooks or unhooks a MouseDoubleClick handler on the control. When the
 * event fires, that handler looks up the currently attached command and runs it if it can execute.
 * The select-item property only stores a command and nothing here reacts to its value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  public static class ControlAdditions
  {
    /// <summary>
    /// Registered without a change callback, so setting it attaches no event handler.
    /// </summary>
    public static readonly DependencyProperty SelectItemCommandProperty = DependencyProperty.RegisterAttached("SelectItemCommand", typeof(ICommand), typeof(ControlAdditions),
                                                       new UIPropertyMetadata());

    /// <summary>
    /// Returns the command attached as SelectItemCommand.
    /// </summary>
    /// <param name="obj">The object.</param>
    public static ICommand GetSelectItemCommand(DependencyObject obj)
    {
      return (ICommand)obj.GetValue(SelectItemCommandProperty);
    }

    public static void SetSelectItemCommand(DependencyObject obj, ICommand value)
    {
      obj.SetValue(SelectItemCommandProperty, value);
    }

    public static readonly DependencyProperty DoubleClickCommandProperty = DependencyProperty.RegisterAttached("DoubleClickCommand", typeof(ICommand), typeof(ControlAdditions),
                                                       new UIPropertyMetadata(DoubleClickCommandChangedCallBack));

    /// <summary>
    /// Returns the command that is invoked when the user doubleclicks on the control.
    /// </summary>
    /// <param name="obj">The object.</param>
    public static ICommand GetDoubleClickCommand(DependencyObject obj)
    {
      return (ICommand)obj.GetValue(DoubleClickCommandProperty);
    }

    public static void SetDoubleClickCommand(DependencyObject obj, ICommand value)
    {
      obj.SetValue(DoubleClickCommandProperty, value);
    }

    /// <summary>
    /// Runs on every value change, and only Control instances get a handler. Removing before adding
    /// keeps a single handler when one command replaces another, because both delegates point to
    /// the same static method.
    /// </summary>
    private static void DoubleClickCommandChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      if (obj is Control control)
      {
        if (args.OldValue != null)
        {
          control.RemoveHandler(Control.MouseDoubleClickEvent, new RoutedEventHandler(DoubleClicked));
        }

        if (args.NewValue != null)
        {
          control.AddHandler(Control.MouseDoubleClickEvent, new RoutedEventHandler(DoubleClicked));
        }
      }
    }

    private static void DoubleClicked(object sender, RoutedEventArgs e)
    {
      // The command is read at click time, so it reflects the latest value, and CanExecute and
      // Execute both get a null parameter.
      var command = GetDoubleClickCommand(sender as Control);

      if (command != null && command.CanExecute(null))
      {
        command.Execute(null);
      }
    }

  }
}
