using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GALNENIA.ConfigurationEditor
{
  /// <summary>
  ///   Internal Button to open a Popup
  /// </summary>
  internal class DropdownButton : Button
  {
    public static readonly DependencyProperty TargetPopupProperty =
      DependencyProperty.Register("TargetPopup", typeof (Popup), typeof (DropdownButton), new PropertyMetadata(null));

    /// <summary>
    ///   Target Popup
    /// </summary>
    public Popup TargetPopup
    {
      get { return (Popup) GetValue(TargetPopupProperty); }
      set { SetValue(TargetPopupProperty, value); }
    }

    /// <summary>
    ///   Open the Popup
    /// </summary>
    protected override void OnClick()
    {
      // The base click runs first, so Click handlers and any bound command fire before the popup
      // opens. Without a target the button behaves like a plain button.
      base.OnClick();
      if (TargetPopup != null)
        TargetPopup.IsOpen = true;
    }
  }
}
