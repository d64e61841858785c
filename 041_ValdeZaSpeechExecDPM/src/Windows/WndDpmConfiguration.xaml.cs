using System;
using SpExec.Core.UI.Wpf.Foundation.Commands;
using SpExec.Core.UI.WinForms.Windows;
using System.Windows;
using SpExec.Core.UI.Wpf.Windows;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
using System.Windows.Controls;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Foundation.Extensions;

namespace ValdeZa.SpeechExec.DPM.Windows
{
    /// <summary>
    /// Interaction logic for of the Dictate Options dialog and for the DigitalMicrnoe.
    /// </summary>
    public partial class WndDpmConfiguration : WndBaseWithHelp
    {
        /// <summary>
        /// Constructor - creates the Configuration dialog
        /// </summary>
        /// <param name="vm">the VM that contains all the ViewModels of the configuration</param>
        public WndDpmConfiguration(Dpm4ConfigurationVM vm)
        {
            Trace.LogEnter("WndDpmConfiguration", "WndDpmConfiguration");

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
        /// Focusing an item by keyboard also selects it, so tabbing into the list switches the page
        /// just as a click does.
        /// </summary>
        private void ListBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ListBoxItem item = e.OriginalSource as ListBoxItem;
            if (item != null && !item.IsSelected)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// A wait cursor is shown while the new page builds; the cursor in place beforehand is
        /// saved so it can be restored.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._savedCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
        }

        /// <summary>
        /// LayoutUpdated fires often; the cursor is restored only while it is still the wait
        /// cursor, so other cursor changes are left alone.
        /// </summary>
        private void ContentControl_LayoutUpdated(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.Wait)
            {
                this.Cursor = this._savedCursor;
            }
        }

        /// <summary>
        /// Private variable for the ViewModel
        /// </summary>
        private Dpm4ConfigurationVM _vm;

    }
}
