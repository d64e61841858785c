using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using NLog;

using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Diagnostics;

namespace GALNENIA.ConfigurationEditor
{
  /// <summary>
  ///   Interaction logic for SettingListEditorControl.xaml
  /// </summary>
  public partial class SettingListEditorControl : UserControl
  {
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>
    ///   Dependency Property EditorConfiguration
    /// </summary>
    public static readonly DependencyProperty EditorConfigurationProperty = DependencyProperty.Register("EditorConfiguration", typeof (object),
                                                                                                         typeof (SettingListEditorControl),
                                                                                                         new UIPropertyMetadata(
                                                                                                           EditorConfiguration_Changed));

    /// <summary>
    ///   Save all GridViewRowPresenter to refresh columns on configuration changed
    /// </summary>
    private readonly List<GridViewRowPresenter> RowPresenterList = new List<GridViewRowPresenter>();

    /// <summary>
    ///   Save Presenter
    /// </summary>
    private GridViewHeaderRowPresenter HeaderRowPresenter;

    /// <summary>
    ///   CTOR
    /// </summary>
    public SettingListEditorControl()
    {
      InitializeComponent();
    }

    /// <summary>
    ///   For better user experience
    /// </summary>
    private void ContentScrollView_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      // Keep header up-to-date with content
      RightScollbarWidthPlaceholder.Width = Math.Max(0, ContentScrollView.ActualWidth - ContentScrollView.ViewportWidth);
      HeaderScrollView.ScrollToHorizontalOffset(e.HorizontalOffset);
    }

    /// <summary>
    ///   The EditorConfiguration inherits from EditorConfigurationBase.
    /// </summary>
    public object EditorConfiguration
    {
      // The value is cast to EditorConfigurationBase, so assigning any other type throws on read.
      get { return (EditorConfigurationBase)GetValue(EditorConfigurationProperty); }
      set { SetValue(EditorConfigurationProperty, value); }
    }

    /// <summary>
    ///   Handle EditorConfiguration changed
    /// </summary>
    public static void EditorConfiguration_Changed(DependencyObject source, DependencyPropertyChangedEventArgs e)
    {
      logger.Enter();

      var control = (SettingListEditorControl)source;

      // Columns are detached from every presenter first. A GridViewColumnCollection can serve only
      // one header presenter, so reassigning without clearing could fail when the new collection
      // equals the old.
      SetColumnOnAllSavedPresenters(control, null);
      SetColumnOnAllSavedPresenters(control, control.GetCurrentColumnDefinition());
    }

    private static void SetColumnOnAllSavedPresenters(SettingListEditorControl control, GridViewColumnCollection editorColumnList)
    {
      // The header may not be loaded yet; it then picks up the columns in its own Loaded handler.
      if (control.HeaderRowPresenter != null)
        control.HeaderRowPresenter.Columns = editorColumnList;
      control.RowPresenterList.ForEach(x => x.Columns = editorColumnList);
    }

    /// <summary>
    ///   Return Columns if currently set, else return null;
    /// </summary>
    private GridViewColumnCollection GetCurrentColumnDefinition()
    {
      // The designer has no real configuration, so no columns are supplied there. A null
      // configuration also yields null.
      if (DesignerProperties.GetIsInDesignMode(this))
        return null;
      return ((EditorConfigurationBase)EditorConfiguration)?.EditorColumnList;
    }

    /// <summary>
    ///   CALLED TO INIT HEADER COLUMNS
    /// </summary>
    private void ListHeaderRowPresenterInTemplate_Loaded(object sender, RoutedEventArgs e)
    {
      var presenter = (GridViewHeaderRowPresenter)sender;
      presenter.Columns = GetCurrentColumnDefinition();
      // Only the last loaded header is tracked; Unloaded clears it only if it is still that
      // instance, so a stale unload cannot drop a newer header.
      HeaderRowPresenter = presenter;
    }

    /// <summary>
    ///   CALLED TO DISCONNECT HEADER COLUMNS
    /// </summary>
    private void ListHeaderRowPresenterInTemplate_Unloaded(object sender, RoutedEventArgs e)
    {
      var presenter = (GridViewHeaderRowPresenter)sender;
      if (HeaderRowPresenter == presenter)
        HeaderRowPresenter = null;
    }

    /// <summary>
    ///   CALLED TO INIT LIST COLUMNS
    /// </summary>
    private void ListItemRowPresenterInTemplate_Loaded(object sender, RoutedEventArgs e)
    {
      var presenter = (GridViewRowPresenter)sender;

      // Init Column
      presenter.Columns = GetCurrentColumnDefinition();

      // Recursion guard
      if (!RowPresenterList.Contains(presenter))
        RowPresenterList.Add(presenter);
      // More than 250 live row presenters is treated as runaway loading and throws, which stops
      // the UI rather than looping. A settings list with more visible rows would also hit this
      // limit.
      if (RowPresenterList.Count > 250)
      {
        logger.Error("EDITOR LOAD RECURSION ERROR");
        throw new InvalidOperationException("EDITOR LOAD RECURSION ERROR");
      }
    }

    /// <summary>
    ///   CALLED TO DISCONNECT LIST COLUMNS
    /// </summary>
    private void ListItemRowPresenterInTemplate_Unloaded(object sender, RoutedEventArgs e)
    {
      var presenter = (GridViewRowPresenter)sender;
      // Unloaded rows are dropped so later configuration changes only touch presenters still on
      // screen.
      if (RowPresenterList.Contains(presenter))
        RowPresenterList.Remove(presenter);
    }
  }
}
