/*
 * A check box that copies its Title into its Content whenever Title changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.Core.UI.Wpf.Controls
{
    /// <summary>An on/off switch with its label (Title) beside it.</summary>
    public class SwitcherWithLabel : CheckBox
    {
        /// <summary>
        /// Only changes to Title reach Content; Content set directly is never copied back into
        /// Title.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(SwitcherWithLabel),
                new PropertyMetadata(null, (d, e) => ((SwitcherWithLabel)d).Content = e.NewValue));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
    }
}
