using System.Collections.ObjectModel;

namespace SpExec.Controls.Wpf.Toolbar.ViewModels
{
    /// <summary>A named group of tools; the toolbar shows the groups one after the other, divided by separators.</summary>
    public class ToolbarToolGroup
    {
        public ToolbarToolGroup(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public ObservableCollection<ToolbarTool> Tools { get; } = new ObservableCollection<ToolbarTool>();
    }
}
