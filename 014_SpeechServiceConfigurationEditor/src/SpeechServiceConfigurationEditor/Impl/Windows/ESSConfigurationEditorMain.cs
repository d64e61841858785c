/*
 * Builds the editor window entirely in code: a grid with a 200-pixel column listing the titles of
 * the visible pages, and a second column holding a read-only, auto-scrolling text box with the
 * service's settings as indented JSON. Only one page, the service settings page, is created, over
 * a settings view model with that page switched on.
 */
namespace SpeechServiceConfigurationEditor.Impl.Windows
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Newtonsoft.Json;
    using SpExec.Core.UI.Wpf.Windows;
    using SpeechService.Common.Settings;
    using SpeechServiceConfigurationEditor.Impl.EditorPages.ViewModels;
    using SpeechServiceConfigurationEditor.Impl.Settings;

    /// <summary>
    /// The configuration editor of a speech service: its pages on the left, the configuration the service sent on the
    /// right.
    /// </summary>
    public class ESSConfigurationEditorMain : WndBaseWithHelp
    {
        public ESSConfigurationEditorMain(ESSSettings service, ESSConfigurationEditorSettings settings)
        {
            this.Service = service;
            this.Settings = settings;
            var essSettings = new ESSConfigurationSettingsVM { IsServiceSettingsPageEnabled = true };
            ESSConfigurationPageVMBase[] pages = { new ServiceSettingsPageVM(essSettings) };
            // Falls back to the service URL when the friendly name is null or empty.
            this.Title = string.IsNullOrEmpty(settings.ServiceFriendlyName) ? settings.ServiceURL : settings.ServiceFriendlyName;
            this.Width = 720;
            this.Height = 480;
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            var list = new ListBox { ItemsSource = pages.Where(x => x.IsVisible).Select(x => x.Title).ToList(), SelectedIndex = 0 };
            // The JSON is taken once, here; later changes to Service do not reach the text box.
            var text = new TextBox { Text = JsonConvert.SerializeObject(service, Formatting.Indented), IsReadOnly = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Grid.SetColumn(text, 1);
            grid.Children.Add(list);
            grid.Children.Add(text);
            this.Content = grid;
        }

        public ESSSettings Service { get; private set; }

        public ESSConfigurationEditorSettings Settings { get; private set; }
    }
}
