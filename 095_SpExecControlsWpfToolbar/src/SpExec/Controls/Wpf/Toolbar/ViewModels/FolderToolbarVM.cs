using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Resources;
using SpExec.Functionality.Main;

namespace SpExec.Controls.Wpf.Toolbar.ViewModels
{
    /// <summary>The small toolbar above the folder and device trees: a row of tools in the order they were added.</summary>
    public class FolderToolbarVM : ToolbarVMBase
    {
        public FolderToolbarVM(Dictionary<MainFunctionality, FunctionalityBinding> bindings, ResourceManager resourceManager)
            : base(bindings, resourceManager)
        {
        }

        public ObservableCollection<ToolbarTool> Tools { get; } = new ObservableCollection<ToolbarTool>();

        protected override IEnumerable<ToolbarTool> AllTools => Tools;

        /// <summary>Adds a tool for the function; a function the application doesn't bind adds nothing.</summary>
        public void AddTool(MainFunctionality functionality)
        {
            var tool = CreateTool(functionality);
            if (tool != null)
            {
                Tools.Add(tool);
            }
        }

        public void FunctionalityEnabledChanged(MainFunctionality functionality, bool isEnabled)
        {
            SetFunctionalityEnabled(functionality, isEnabled);
        }
    }
}
