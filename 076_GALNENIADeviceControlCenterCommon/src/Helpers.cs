using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;

namespace GALNENIA.DeviceControlCenter.Common
{
    public static class Helpers
    {
        /// <summary>
        /// The factory defaults of the devices (XML): per LFH the settings a device has with their factory values and
        /// its buttons with their default events, and the event lists of the editors.
        /// </summary>
        public static string FactoryDefaults => Properties.Resources.FactoryDefaults;

        /// <summary>Whether the application runs in a remote (terminal server) session.</summary>
        public static bool IsInTerminalSession => System.Windows.Forms.SystemInformation.TerminalServerSession;

        /// <summary>A path below the application's folder.</summary>
        public static string MakePath(string relativePath)
        {
            string folder = Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
            return Path.Combine(folder, relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>Shows the logo file of the setting LogoImage (a branded installation) instead of the window's own.</summary>
        public static void ChangeLogoImage(Image image)
        {
            string logo = Config.GetValue<string>("LogoImage", null, false);
            if (!string.IsNullOrEmpty(logo) && File.Exists(logo))
                image.Source = new BitmapImage(new Uri(Path.GetFullPath(logo)));
        }

        /// <summary>The tab of that name; with visibleOnly, only a tab that is not collapsed.</summary>
        public static TabItem FindTabPageByName(TabControl tabControl, string name, bool visibleOnly)
        {
            foreach (object item in tabControl.Items)
            {
                var tab = item as TabItem;
                if (tab != null && tab.Name == name && (!visibleOnly || tab.Visibility == Visibility.Visible))
                    return tab;
            }
            return null;
        }

        /// <summary>Selects the first visible tab when the selected one is hidden.</summary>
        public static void SelectVisibleTab(TabControl tabControl)
        {
            var selected = tabControl.SelectedItem as TabItem;
            if (selected != null && selected.Visibility == Visibility.Visible)
                return;
            foreach (object item in tabControl.Items)
            {
                var tab = item as TabItem;
                if (tab != null && tab.Visibility == Visibility.Visible)
                {
                    tabControl.SelectedItem = tab;
                    return;
                }
            }
        }

        /// <summary>Focuses the element, or the first focusable element in it.</summary>
        public static void SetFocus(UIElement element)
        {
            if (element == null)
                return;
            if (!element.Focus())
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        /// <summary>Scrolls a list to its first row.</summary>
        public static void ScrollToTop(DependencyObject list)
        {
            var viewer = FindChild<ScrollViewer>(list);
            viewer?.ScrollToTop();
        }

        private static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void StartProcess(string fileNameOrUrl)
        {
            Process.Start(fileNameOrUrl);
        }

        /// <summary>The character a key types, or the given text for a key that types none.</summary>
        public static string GetKeyCharText(Key key, string noncharText)
        {
            uint charCode = WinApi.MapVirtualKey((uint)KeyInterop.VirtualKeyFromKey(key), (uint)MAP_TYPE.MAPVK_VK_TO_CHAR) & 0xFFFF;
            return charCode == 0 || char.IsControl((char)charCode) ? noncharText : ((char)charCode).ToString();
        }

        /// <summary>The display text of a hotkey's key: the digit of a digit key, else the key's name.</summary>
        public static string Format(this Key key)
        {
            return key >= Key.D0 && key <= Key.D9 ? ((int)(key - Key.D0)).ToString() : key.ToString();
        }

        public static void ShowError(Exception ex, bool fatal)
        {
            ShowErrorWindow.ShowError(ex, fatal);
        }

        /// <summary>Shows a non-fatal error that happened in the named place.</summary>
        public static void ShowError(Exception ex, string context)
        {
            GALNENIA.Common.Logger.Trace.LogException(ex, context);
            ShowErrorWindow.ShowError(ex, false);
        }

        /// <summary>The keys a hotkey may have: letters, digits, function, number pad, navigation and punctuation keys.</summary>
        public static readonly ICollection<Key> ValidKeys = new HashSet<Key>(
            Enumerable.Range((int)Key.A, 26).Concat(Enumerable.Range((int)Key.D0, 10)).Concat(Enumerable.Range((int)Key.F1, 24))
                .Concat(Enumerable.Range((int)Key.NumPad0, 16)).Concat(Enumerable.Range((int)Key.Oem1, 11)).Select(k => (Key)k)
                .Concat(new[] { Key.Space, Key.Enter, Key.Tab, Key.Back, Key.Escape, Key.Insert, Key.Delete, Key.Home, Key.End,
                                Key.PageUp, Key.PageDown, Key.Left, Key.Right, Key.Up, Key.Down, Key.OemBackslash }));

        /// <summary>Key combinations of the system that a hotkey may not send.</summary>
        public static readonly IEnumerable<Hotkey> InvalidHotkeys = new[]
        {
            new Hotkey { Key = Key.Delete, Modifiers = ModifierKeys.Control | ModifierKeys.Alt },
            new Hotkey { Key = Key.F4, Modifiers = ModifierKeys.Alt },
            new Hotkey { Key = Key.Tab, Modifiers = ModifierKeys.Alt },
            new Hotkey { Key = Key.Escape, Modifiers = ModifierKeys.Control },
            new Hotkey { Key = Key.L, Modifiers = ModifierKeys.Windows },
        };
    }
}
