/*
 * Shows the preview settings as a single line of text, rebuilt whenever any of the five
 * object-typed dependency properties changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.Core.UI.Wpf.Controls
{
    /// <summary>
    /// Preview of a recorder's display in the chosen appearance. The device images it would draw are
    /// not part of this program, so it shows the settings it is given as text.
    /// </summary>
    public class DisplayPreview : ContentControl
    {
        public static readonly DependencyProperty LanguageKeysProperty = Register(nameof(LanguageKeys));
        public static readonly DependencyProperty DeviceDisplayAppearanceProperty = Register(nameof(DeviceDisplayAppearance));
        public static readonly DependencyProperty DeviceWritingSupportProperty = Register(nameof(DeviceWritingSupport));
        public static readonly DependencyProperty PreviewDeviceTypeProperty = Register(nameof(PreviewDeviceType));
        public static readonly DependencyProperty SlideSwitchModeProperty = Register(nameof(SlideSwitchMode));

        private static DependencyProperty Register(string name)
        {
            // All five properties share this registration: type object, default null and a change
            // callback into Update. LanguageKeys is included, although its value never appears in
            // the text.
            return DependencyProperty.Register(name, typeof(object), typeof(DisplayPreview), new PropertyMetadata(null, (d, e) => ((DisplayPreview)d).Update()));
        }

        public object LanguageKeys { get => GetValue(LanguageKeysProperty); set => SetValue(LanguageKeysProperty, value); }
        public object DeviceDisplayAppearance { get => GetValue(DeviceDisplayAppearanceProperty); set => SetValue(DeviceDisplayAppearanceProperty, value); }
        public object DeviceWritingSupport { get => GetValue(DeviceWritingSupportProperty); set => SetValue(DeviceWritingSupportProperty, value); }
        public object PreviewDeviceType { get => GetValue(PreviewDeviceTypeProperty); set => SetValue(PreviewDeviceTypeProperty, value); }
        public object SlideSwitchMode { get => GetValue(SlideSwitchModeProperty); set => SetValue(SlideSwitchModeProperty, value); }

        private void Update()
        {
            // Null values format as empty text, and Trim removes only the outer spaces. Type "X"
            // alone gives "X", but "X" with only SlideSwitchMode "Y" keeps three spaces between
            // them. Every change replaces the old TextBlock with a new one.
            Content = new TextBlock { Text = string.Format("{0} {1} {2} {3}", PreviewDeviceType, DeviceDisplayAppearance, DeviceWritingSupport, SlideSwitchMode).Trim() };
        }
    }
}
