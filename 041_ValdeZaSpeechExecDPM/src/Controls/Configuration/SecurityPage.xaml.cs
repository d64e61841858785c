using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls.Configuration
{
    /// <summary>
    /// Interaction logic for SecurityPage.xaml
    /// </summary>
    public partial class SecurityPage : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SecurityPage()
        {
            // Loads the XAML so the radio buttons and numeric editor exist before use.
            InitializeComponent();
        }
    }
}
