using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using GALNENIA.Common.UI;

namespace GALNENIA.ConfigurationEditor
{
  /// <summary>
  ///   Internal Dropdown menu
  /// </summary>
  internal class DropdownPopup : Popup
  {
    /// <summary>
    ///   CTOR
    /// </summary>
    public DropdownPopup()
    {
      // Opens below the placement target; StaysOpen false lets a click outside close it without
      // extra code.
      Placement = PlacementMode.Bottom;
      StaysOpen = false;
      PopupAnimation = PopupAnimation.Slide;
    }

    /// <summary>
    ///   Called when Popup has been opened
    /// </summary>
    protected override void OnOpened(EventArgs e)
    {
      base.OnOpened(e);

      // Focus any controls in popup
      // CAUTION: Ensure that popup only contains shortcut buttons (e.g. with ACCESS ME)
      Child.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

      // Scrolling parent will close menu
      var scrollViewer = Helpers.GetParent<ScrollViewer>(this);
      // Without a scrolling ancestor the menu only closes by outside click or key. The handler is
      // never removed, so each opening adds another subscription to the same viewer.
      if (scrollViewer != null)
        scrollViewer.ScrollChanged += ScrollParent_ScrollChanged;
    }

    /// <summary>
    ///   Scrolling Parent will Close Menu
    /// </summary>
    private void ScrollParent_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      // Any change in extent, viewport or offset closes the menu, since a popup does not move with
      // scrolled content and would stay detached from its button.
      if (e.ExtentHeightChange != 0
          || e.ExtentWidthChange != 0
          || e.HorizontalChange != 0
          || e.VerticalChange != 0
          || e.ViewportHeightChange != 0
          || e.ViewportWidthChange != 0)
        IsOpen = false;
    }

    /// <summary>
    ///   Focus in Popup will not Lost Focus
    /// </summary>
    protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
    {
      // Focus moving between controls inside the popup also raises this event; those cases return
      // early so the user's chosen item keeps focus.
      base.OnLostKeyboardFocus(e);

      // Only one control of group has focus
      if (IsKeyboardFocusWithin)
        return;

      // If focus get lost leave focus to first dropdown menu item
      // CAUTION: Ensure that popup only contains shortcut buttons (e.g. with ACCESS ME)
      if (IsOpen)
        Child.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
    }

    /// <summary>
    ///   Cancel popup with Key Escape
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);

      if (e.Handled)
        return;

      // Return also closes, so confirming a choice by keyboard ends the menu like Escape does.
      // Keys already handled by a child are left alone.
      if (e.Key == Key.Escape || e.Key == Key.Return)
      {
        e.Handled = true;
        IsOpen = false;
      }
    }
  }
}
