using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using SpExec.Functionality.Main;

namespace SpExec.Controls.Wpf.Toolbar.ViewModels
{
    /// <summary>
    /// The worklist's main toolbar: the groups of the user's stored toolbar (the default toolbar when none is
    /// stored or it can't be read), holding only the functions the application binds for the user's role.
    /// The application sends enabled, checked and availability changes per function.
    /// </summary>
    public class MainToolbarVM : ToolbarVMBase
    {
        /// <summary>The functions that a connected device offers; they stay off the toolbar until it reports one.</summary>
        private static readonly MainFunctionality[] DeviceDependentFunctions =
        {
            MainFunctionality.WLResetSpeechMike, MainFunctionality.WLResetSpeechOne, MainFunctionality.WLResetFootController,
            MainFunctionality.FUNC_DPM_CONNECTED, MainFunctionality.FUNC_DL_FROM_DPM_OR_SA, MainFunctionality.SpeechAir
        };

        private bool _isToolbarButtonTextVisible = true;

        public MainToolbarVM(Dictionary<MainFunctionality, FunctionalityBinding> bindings, string toolbarGroupsXml, string defaultToolbarXml, ResourceManager resourceManager)
            : base(bindings, resourceManager)
        {
            var xml = new SpExec.Functionality.Main.ToolbarXml.ToolbarXml();
            var defaults = xml.Read(defaultToolbarXml) ?? new List<SpExec.Functionality.Main.ToolbarXml.ToolbarXml.Entry>();
            DefaultVisibilities = new Dictionary<MainFunctionality, bool>();
            foreach (var entry in defaults)
            {
                DefaultVisibilities[entry.Function] = entry.Visible;
            }

            var stored = xml.Read(toolbarGroupsXml);
            foreach (var entry in (stored != null && stored.Count > 0) ? stored : defaults)
            {
                var tool = CreateTool(entry.Function);
                if (tool == null)
                {
                    continue;
                }

                tool.IsVisible = entry.Visible;
                var group = Groups.FirstOrDefault(g => g.Name == entry.Group);
                if (group == null)
                {
                    group = new ToolbarToolGroup(entry.Group);
                    Groups.Add(group);
                }
                group.Tools.Add(tool);
            }
        }

        public ObservableCollection<ToolbarToolGroup> Groups { get; } = new ObservableCollection<ToolbarToolGroup>();

        /// <summary>Whether each function of the default toolbar is shown by default.</summary>
        public Dictionary<MainFunctionality, bool> DefaultVisibilities { get; }

        protected override IEnumerable<ToolbarTool> AllTools => Groups.SelectMany(g => g.Tools);

        public bool IsToolbarButtonTextVisible
        {
            get { return _isToolbarButtonTextVisible; }
            set
            {
                if (_isToolbarButtonTextVisible != value)
                {
                    _isToolbarButtonTextVisible = value;
                    OnPropertyChanged(nameof(IsToolbarButtonTextVisible));
                }
            }
        }

        /// <summary>Shows or hides the function's tools as the application offers the function or not.</summary>
        public void SetFunctionalityVisibility(MainFunctionality functionality, bool isVisible)
        {
            foreach (var tool in ToolsOf(functionality)) tool.IsAvailable = isVisible;
        }

        /// <summary>Shows or hides the function's tools while a state lasts (the recognition queue); the user's
        /// choice stays as it is.</summary>
        public void SetFunctionalityVisibilityTemporary(MainFunctionality functionality, bool isVisible)
        {
            SetFunctionalityVisibility(functionality, isVisible);
        }

        /// <summary>
        /// Hides the device-dependent tools until a device offers them. The flags name the docking-station,
        /// smart-card and command tools of a device; this toolbar has none of them, so they change nothing here.
        /// </summary>
        public void InitializeDeviceDependentItemsVisibility(bool isUndockDockEnabled, bool isSmartcardAppsEnabled, bool isSmartCardStatusEnabled, bool isCommandsEnabled)
        {
            foreach (var function in DeviceDependentFunctions)
            {
                SetFunctionalityVisibility(function, false);
            }
        }
    }
}
