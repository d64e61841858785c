/*
 * Code-behind for a WPF account-selection page defined in XAML; the constructor only loads the
 * markup.
 */
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Pages
{
    /// <summary>
    /// Interaction logic for SelectSpeechLiveAccountPage.xaml
    /// </summary>
    public partial class SelectSpeechLiveAccountPage : UserControl
    {
        public SelectSpeechLiveAccountPage()
        {
            InitializeComponent();
        }
    }
}
