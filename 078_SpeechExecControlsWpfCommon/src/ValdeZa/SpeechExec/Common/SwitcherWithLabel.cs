namespace ValdeZa.SpeechExec.Common
{
    /// <summary>The on/off switch with its label, under the name the display page's XAML gives it.</summary>
    public class SwitcherWithLabel : ValdeZa.SpeechExec.Core.UI.Wpf.Controls.SwitcherWithLabel
    {
    }
}
