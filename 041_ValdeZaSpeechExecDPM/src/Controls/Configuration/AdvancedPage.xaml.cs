using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls.Configuration
{
    /// <summary>
    /// Interaction logic for AdvancedPage.xaml
    /// </summary>
    public partial class AdvancedPage : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedPage()
        {
            // Loads the XAML so the file name prefix radio button exists before use.
            InitializeComponent();
        }
    }
}
