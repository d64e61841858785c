/*
 * Builds the recorder settings dialog with the given MoreRecorderSettingsVM as data context. It
 * copies the view model's HelpID into HelpId once, so a null view model throws
 * NullReferenceException.
 */
using SpExec.Core.UI.Wpf.Foundation.Commands;
using SpExec.Core.UI.WinForms.Windows;
using System.Windows;
using SpExec.Core.UI.Wpf.Windows;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Windows
{
    /// <summary>
    /// Interaction logic for WndRecorderSettings.xaml
    /// </summary>
    public partial class WndRecorderSettings : WndBaseWithHelp
    {

        public WndRecorderSettings(MoreRecorderSettingsVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;

            this.HelpId = vm.HelpID;
        }
    }
}
