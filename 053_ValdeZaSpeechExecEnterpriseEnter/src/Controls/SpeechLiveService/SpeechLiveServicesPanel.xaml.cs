/*
 * Hosts the SpeechLive services list, selecting a row when it gets keyboard focus and asking the
 * view model to save when an edited text box loses focus.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.SpeechLiveService
{
    /// <summary>
    /// Interaction logic for SpeechLiveServicesPanel.xaml
    /// </summary>
    public partial class SpeechLiveServicesPanel : UserControl
    {
        /// <summary>
        /// Text of the text box that last gained focus, used as the baseline for detecting edits;
        /// it stays null until one does.
        /// </summary>
        private string _lastTextboxText;


        public SpeechLiveServicesPanel(SpeechLiveServicesPanelVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        protected void OnPreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ((ListViewItem)sender).IsSelected = true;
        }

        protected void OnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The old box is compared before the baseline is replaced with the new box's text.
            SaveChangesIfNeeded(e.OldFocus);
            if (e.NewFocus != null && e.NewFocus is System.Windows.Controls.TextBox)
            {
                _lastTextboxText = ((TextBox)e.NewFocus).Text;
            }
        }

        private void SaveChangesIfNeeded(object source)
        {
            if (source != null && source is System.Windows.Controls.TextBox)
            {
                // Saves when no baseline exists yet or the text differs from the baseline.
                if ((_lastTextboxText == null) || !StringHelper.compare(_lastTextboxText, ((TextBox)source).Text, true))
                {
                    ((SpeechLiveServicesPanelVM)DataContext).SaveChangesInTask();
                }
            }
        }
    }
}
