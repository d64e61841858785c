using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.ConfigurationEditor
{

  /// <summary>
  ///   Interaction logic for MultiselectionListPopup.xaml
  ///   Note: WPF Binding Problems with tooltip and datacontext. 
  ///         Therefore no XAML Binding -> The target objects are set in ItemTemplate_Changed.
  /// </summary>
  public partial class MultiselectionListPopup : UserControl
  {
    /// <summary>
    /// DependencyProperty ItemTemplate
    /// </summary>
    public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
      "ItemTemplate", typeof(DataTemplate), typeof(MultiselectionListPopup), new UIPropertyMetadata(null, ItemTemplate_Changed));

    /// <summary>
    /// CTOR
    /// </summary>
    public MultiselectionListPopup()
    {
      InitializeComponent();
    }

    /// <summary>
    /// For better user experience
    /// </summary>
    private void PopupScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      // Marking the event handled stops it from bubbling to the DropdownPopup's parent
      // ScrollViewer handler, which would otherwise close the popup while the list itself is
      // scrolled.
      e.Handled = true;
    }

    /// <summary>
    ///   DataTemplate for Items
    /// </summary>
    public DataTemplate ItemTemplate
    {
      get { return (DataTemplate)GetValue(ItemTemplateProperty); }
      set { SetValue(ItemTemplateProperty, value); }
    }

    /// <summary>
    ///   Initialize targets of TooltipSelectedList and TooltipFromGroupList
    /// </summary>
    private static void ItemTemplate_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      // Both tooltip lists share the popup's template. A null new value is ignored, so clearing
      // ItemTemplate leaves the previous template on the tooltip lists.
      var multiselectionListPopup = obj as MultiselectionListPopup;
      var template = e.NewValue as DataTemplate;
      if (multiselectionListPopup == null || template == null)
        return;
      multiselectionListPopup.TooltipSelectedList.ItemTemplate = template;
      multiselectionListPopup.TooltipFromGroupList.ItemTemplate = template;
    }
  }
}
