using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls
{
    /// <summary>A keyword grid's voice command column: a template column whose Tag holds the command its editors bind to.</summary>
    public class VoiceCommandColumn : DataGridTemplateColumn
    {
        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register(nameof(Tag), typeof(object), typeof(VoiceCommandColumn));

        public object Tag
        {
            get => GetValue(TagProperty);
            set => SetValue(TagProperty, value);
        }
    }
}
