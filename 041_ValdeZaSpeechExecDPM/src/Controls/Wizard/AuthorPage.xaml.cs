using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for AuthorPage.xaml
    /// </summary>
    public partial class AuthorPage : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AuthorPage()
        {
            // Loads the XAML so the named radio button exists before any other member runs.
            InitializeComponent();
        }
    }
}
