using System.Windows.Controls;
using SpExec.Core.UI.Wpf.Windows;
using System;
using System.Windows;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4;
using System.Windows.Input;

namespace ValdeZa.SpeechExec.DPM.Windows
{
    /// <summary>
    /// Interaction logic for WndDpmWizard.xaml
    /// </summary>
    public partial class WndDpmWizard : WndBaseWithHelp
    {
        /// <summary>
        /// Constructor for the WndDpmWizard class
        /// </summary>
        /// <param name="vm">The ViewModel to be displayed</param>
        public WndDpmWizard(Dpm4WizardVM vm)
        {
            Trace.LogEnter("Dpm4WizardVM", "WndDpmWizard");

            InitializeComponent();

            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            this.DataContext = vm;
            this._vm = vm;
        }

        /// <summary>
        /// Property to access the Help ID for the dialog.
        /// </summary>
        public override int HelpId
        {
            // The help ID always comes from the view model; the setter ignores any value assigned
            // to it.
            get
            {
                return this._vm.HelpID;
            }
            set
            {
            }
        }

        private Cursor _savedCursor = Cursors.Arrow;

        /// <summary>
        /// A wait cursor is shown while the next wizard page builds; the previous cursor is saved
        /// first.
        /// </summary>
        private void ArrowNavigator_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._savedCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
        }

        /// <summary>
        /// Once the page has laid out, the saved cursor is restored, but only if the wait cursor is
        /// still in place.
        /// </summary>
        private void CurrentPage_LayoutUpdated(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.Wait)
            {
                this.Cursor = this._savedCursor;
            }
        }

        /// <summary>
        /// Private variable for the ViewModel.
        /// </summary>
        private Dpm4WizardVM _vm;
    }
}
