/*
 * Hosts the license warning dialog: after loading its XAML it sets the given LicenseWarningVM as
 * data context, so bindings and commands resolve against that view model.
 */
using System.Windows;
using SpExec.Core.UI.Wpf.Windows;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Windows
{
    /// <summary>
    /// Interaction logic for LicenseWarningWindow.xaml
    /// </summary>
    public partial class LicenseWarningWindow : WndBase
    {
        public LicenseWarningWindow(LicenseWarningVM vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
        }
    }
}
