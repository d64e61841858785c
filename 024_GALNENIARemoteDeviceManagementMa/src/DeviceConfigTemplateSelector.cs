using System.Data;
using System.Windows;
using System.Windows.Controls;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// This class is used to display different templates within the device assignment leave like a TreeView
  /// </summary>
  public class DeviceConfigTemplateSelector : DataTemplateSelector
  {
    #region properties
    /// <summary>
    /// Gets or sets the associated Parent DependencyObject.
    /// </summary>
    /// <value>The parent dependency object.</value>
    public FrameworkElement Parent { get; set; }
    #endregion

    #region methods
    /// <summary>
    /// Selects the template based on the DataType.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="container">The container.</param>
    /// <returns></returns>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      // Any item that is not a DataRowView gets no template.
      var row = item as DataRowView;

      if (row == null)
        return null;

      // Order matters: a row with Login wins over Serial, and a row with neither is drawn as a
      // device group. Parent must be set before the first call.
      if (!row.Row.IsNull("Login"))
        return Parent.FindResource("LoginTemplate") as DataTemplate;

      if (!row.Row.IsNull("Serial"))
        return Parent.FindResource("SerialTemplate") as DataTemplate;

      return Parent.FindResource("DeviceGroupTemplate") as DataTemplate;
    }
    #endregion
  }
}
