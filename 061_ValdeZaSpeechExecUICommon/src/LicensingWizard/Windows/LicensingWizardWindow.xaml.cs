/*
 * Hosts any ILicensingWizardVM as the wizard's data context. Once the window has loaded, it asks
 * the view model to start its automatic step, which for UpdateRegistrationVM is the registration
 * query.
 */
using System.Windows;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Interfaces;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Windows
{
    /// <summary>
    /// Interaction logic for LicensingWizardWindow.xaml
    /// </summary>
    public partial class LicensingWizardWindow : WndBase
    {
        public LicensingWizardWindow(ILicensingWizardVM vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
        }

        /// <summary>
        /// Runs after Loaded so the window already exists when a result closes it. The cast throws
        /// if DataContext is not an ILicensingWizardVM.
        /// </summary>
        private void WndBase_Loaded(object sender, RoutedEventArgs e)
        {
            var myWindow = sender as WndBase;
            var myDataContrext = (ILicensingWizardVM)this.DataContext;
            myDataContrext.DoAutoLoginIfNeeded(myWindow);
        }
    }
}
