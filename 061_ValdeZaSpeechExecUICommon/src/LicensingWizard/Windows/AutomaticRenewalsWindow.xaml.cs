/*
 * Window that displays an AutomaticRenewalsVM handed in by the caller. Its content comes from XAML
 * bindings against that view model, which becomes the DataContext after the markup loads, and the
 * control box is hidden.
 */
using LP = ValdeZa.SpeechExec.UICommon.Properties.Resources;

using ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels;

using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Windows
{
    /// <summary>
    /// Interaction logic for AutomaticRenewalsWindow.xaml
    /// </summary>
    public partial class AutomaticRenewalsWindow : WndBase
    {
        public AutomaticRenewalsWindow(AutomaticRenewalsVM vm)
            : base()
        {
            InitializeComponent();
            DataContext = vm;
            ShowControlBox = false;
        }
    }
}
