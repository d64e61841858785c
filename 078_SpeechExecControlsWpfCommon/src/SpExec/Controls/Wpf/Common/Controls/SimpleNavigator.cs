using System.Windows.Controls;

namespace SpExec.Controls.Wpf.Common.Controls
{
    /// <summary>A row of steps (the items); the one selected is the step shown, and choosing another raises SelectionChanged.</summary>
    public class SimpleNavigator : ListBox
    {
        public SimpleNavigator()
        {
            SelectionMode = SelectionMode.Single;
            var panel = new System.Windows.FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);
        }
    }
}
