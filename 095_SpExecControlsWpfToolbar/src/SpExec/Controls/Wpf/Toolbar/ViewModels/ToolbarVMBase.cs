using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using SpExec.Functionality.Main;

namespace SpExec.Controls.Wpf.Toolbar.ViewModels
{
    /// <summary>
    /// What the main and the folder toolbars share: the application's bindings, the captions (the resource named
    /// like the binding's functionality ID, else the function's name) and the state changes the application sends
    /// for a function to every tool that stands for it.
    /// </summary>
    public abstract class ToolbarVMBase : INotifyPropertyChanged
    {
        private readonly Dictionary<MainFunctionality, FunctionalityBinding> _bindings;
        private readonly ResourceManager _resourceManager;

        protected ToolbarVMBase(Dictionary<MainFunctionality, FunctionalityBinding> bindings, ResourceManager resourceManager)
        {
            _bindings = bindings ?? new Dictionary<MainFunctionality, FunctionalityBinding>();
            _resourceManager = resourceManager;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Every tool of this toolbar.</summary>
        protected abstract IEnumerable<ToolbarTool> AllTools { get; }

        /// <summary>A tool for the function, or null when the application binds no such function.</summary>
        protected ToolbarTool CreateTool(MainFunctionality functionality)
        {
            FunctionalityBinding binding;
            if (!_bindings.TryGetValue(functionality, out binding))
            {
                return null;
            }

            string text = null;
            try
            {
                text = _resourceManager?.GetString(binding.FunctionalityID);
            }
            catch (MissingManifestResourceException)
            {
            }

            return new ToolbarTool(functionality, binding, string.IsNullOrEmpty(text) ? functionality.ToString() : text);
        }

        public void SetFunctionalityEnabled(MainFunctionality functionality, bool isEnabled)
        {
            foreach (var tool in ToolsOf(functionality)) tool.IsEnabled = isEnabled;
        }

        public void SetFunctionalityChecked(MainFunctionality functionality, bool isChecked)
        {
            foreach (var tool in ToolsOf(functionality)) tool.IsChecked = isChecked;
        }

        protected IEnumerable<ToolbarTool> ToolsOf(MainFunctionality functionality)
        {
            return AllTools.Where(t => t.Functionality == functionality).ToList();
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
