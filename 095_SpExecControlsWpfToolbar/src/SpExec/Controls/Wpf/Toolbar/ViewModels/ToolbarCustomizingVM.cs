using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SpExec.Functionality.Main;

namespace SpExec.Controls.Wpf.Toolbar.ViewModels
{
    /// <summary>The toolbar page of the settings: the groups whose tools the user shows or hides, and a reset to the
    /// default toolbar's choice.</summary>
    public class ToolbarCustomizingVM
    {
        private readonly Dictionary<MainFunctionality, bool> _defaultVisibilities;

        public ToolbarCustomizingVM(Dictionary<MainFunctionality, bool> defaultVisibilities)
        {
            _defaultVisibilities = defaultVisibilities ?? new Dictionary<MainFunctionality, bool>();
        }

        public ObservableCollection<ToolbarToolGroup> Groups { get; set; }

        public bool IsInAdminMode { get; set; }

        /// <summary>Gives every tool the visibility of the default toolbar (shown when the default has no such tool).</summary>
        public void ResetToDefaults()
        {
            if (Groups == null) return;
            foreach (var group in Groups)
            {
                foreach (var tool in group.Tools)
                {
                    bool visible;
                    tool.IsVisible = !_defaultVisibilities.TryGetValue(tool.Functionality, out visible) || visible;
                }
            }
        }
    }
}
